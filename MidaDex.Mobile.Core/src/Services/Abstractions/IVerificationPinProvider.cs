using System.Threading.Tasks;

namespace MidaDex.Mobile.Core.Services.Abstractions
{
    public interface IVerificationPinProvider
    {
        /// <summary>
        /// Returns the pin the user typed together with whether the user canceled the dialog.
        /// </summary>
        Task<(string code, bool isCanceled)> GetVerificationCodeAsync();
    }
}
