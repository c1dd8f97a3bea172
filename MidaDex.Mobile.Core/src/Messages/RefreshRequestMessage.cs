/*
 * Payload-free MvvmCross messenger message that asks receivers to refresh their data.
 */
using MvvmCross.Plugin.Messenger;

namespace MidaDex.Mobile.Core.Messages
{
    public class RefreshRequestMessage : MvxMessage
    {
        public RefreshRequestMessage(object sender)
            : base(sender)
        {

        }
    }
}
