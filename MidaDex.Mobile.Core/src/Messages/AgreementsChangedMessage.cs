/*
 * MvvmCross messenger message with no payload, sent when agreements change.
 */
using MvvmCross.Plugin.Messenger;

namespace MidaDex.Mobile.Core.Messages
{
    public class AgreementsChangedMessage : MvxMessage
    {
        public AgreementsChangedMessage(object sender)
            : base(sender)
        {

        }
    }
}
