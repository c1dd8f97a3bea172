/*
 * Payload-free MvvmCross messenger message announcing that the subscription has changed.
 */
using MvvmCross.Plugin.Messenger;

namespace MidaDex.Mobile.Core.Messages
{
    public class SubscriptionChangedMessage : MvxMessage
    {
        public SubscriptionChangedMessage(object sender)
            : base(sender)
        {

        }
    }
}
