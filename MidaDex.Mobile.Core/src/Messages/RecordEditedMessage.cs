/*
 * Payload-free MvvmCross messenger message announcing that a record was edited.
 */
using MvvmCross.Plugin.Messenger;

namespace MidaDex.Mobile.Core.Messages
{
    public class RecordEditedMessage : MvxMessage
    {
        public RecordEditedMessage(object sender)
            : base(sender)
        {

        }
    }
}
