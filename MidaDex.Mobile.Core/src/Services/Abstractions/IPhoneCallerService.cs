/*
 * Places a phone call to the given number string.
 */
namespace MidaDex.Mobile.Core.Services.Abstractions
{
    public interface IPhoneCallerService
    {
        void CallPhone(string phone);
    }
}
