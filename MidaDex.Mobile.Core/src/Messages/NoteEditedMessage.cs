/*
 * Payload-free MvvmCross messenger message announcing that a note was edited.
 */
using MvvmCross.Plugin.Messenger;

namespace MidaDex.Mobile.Core.Messages
{
    public class NoteEditedMessage : MvxMessage
    {
        public NoteEditedMessage(object sender)
            : base(sender)
        {

        }
    }
}
