using System.Threading.Tasks;

namespace MidaDex.Mobile.Core.Services.Abstractions
{
    public interface IVerificationPinProvider
    {
        /// <summary>
        /// Returns the email together with whether its pin was valid.
        /// </summary>
        Task<(string email, bool isValid)> GetVerificationCodeAsync();
    }
}
