using MidaDex.Mobile.Core.Messages;
using MvvmCross;
using MvvmCross.Plugin.Messenger;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MidaDex.Mobile.Controls
{
    /// <summary>
    /// One tutorial page: the picture and description of a TutorialItemType. The picture is
    /// released when the tutorial closes (DisposeAllImagesFromTutorialMessage).
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TutorialItemView : ContentView
    {
        private readonly MvxSubscriptionToken _DisposeImagesToken;

        public TutorialItemView()
        {
            InitializeComponent();

            _DisposeImagesToken = Mvx.Resolve<IMvxMessenger>()
                .Subscribe<DisposeAllImagesFromTutorialMessage>(DisposeAllImagesMessageHandler);
        }

        private void DisposeAllImagesMessageHandler(DisposeAllImagesFromTutorialMessage message)
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                TutorialImage.RemoveBinding(Image.SourceProperty);
                TutorialImage.Source = null;
            });
        }
    }
}
