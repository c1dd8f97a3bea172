/*
 * Payload-free MvvmCross messenger message announcing that a new field was added.
 */
using MvvmCross.Plugin.Messenger;

namespace MidaDex.Mobile.Core.Messages
{
    public class NewFieldAddedMessage : MvxMessage
    {
        public NewFieldAddedMessage(object sender)
            : base(sender)
        {

        }
    }
}
