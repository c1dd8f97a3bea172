/*
 * MvvmCross messenger message carrying the new login state as a read-only flag set when
 * constructed.
 */
using MvvmCross.Plugin.Messenger;

namespace MidaDex.Mobile.Core.Messages
{
    public class LoginStatusChangedMessage : MvxMessage
    {
        public bool IsLoggedIn { get; }

        public LoginStatusChangedMessage(object sender, bool isLoggedIn)
            : base(sender)
        {
            IsLoggedIn = isLoggedIn;
        }
    }
}
