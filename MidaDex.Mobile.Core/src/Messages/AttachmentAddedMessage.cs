/*
 * MvvmCross messenger message with no payload, announcing that an attachment was added.
 */
using MvvmCross.Plugin.Messenger;

namespace MidaDex.Mobile.Core.Messages
{
    public class AttachmentAddedMessage : MvxMessage
    {
        public AttachmentAddedMessage(object sender)
            : base(sender)
        {

        }
    }
}
