using MidaDex.Mobile.Core.ViewModels;
using MvvmCross.Forms.Presenters.Attributes;
using MvvmCross.Forms.Views;

namespace MidaDex.Mobile.Views
{
    /// <summary>
    /// The app's root: the side menu (MainMenuPage) as master and the current screen as detail,
    /// both opened by MainViewModel when this page appears.
    /// </summary>
    [MvxMasterDetailPagePresentation(MasterDetailPosition.Root, WrapInNavigationPage = false)]
    public class MainPage : MvxMasterDetailPage<MainViewModel>
    {
    }
}
