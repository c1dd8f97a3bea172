/*
 * Payload-free MvvmCross message asking receivers to dispose all tutorial images.
 */
using MvvmCross.Plugin.Messenger;

namespace MidaDex.Mobile.Core.Messages
{
    public class DisposeAllImagesFromTutorialMessage : MvxMessage
    {
        public DisposeAllImagesFromTutorialMessage(object sender)
            : base(sender)
        {

        }
    }
}
