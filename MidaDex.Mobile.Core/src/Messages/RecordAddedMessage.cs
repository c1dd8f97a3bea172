/*
 * Payload-free MvvmCross messenger message announcing that a record was added.
 */
using MvvmCross.Plugin.Messenger;

namespace MidaDex.Mobile.Core.Messages
{
    public class RecordAddedMessage : MvxMessage
    {
        public RecordAddedMessage(object sender)
            : base(sender)
        {

        }
    }
}
