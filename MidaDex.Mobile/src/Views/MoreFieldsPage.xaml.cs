/*
 * Shows the MoreFieldsViewModel page in the detail area of a master-detail layout and sizes its
 * banner to the device width when the page is built.
 */
using MidaDex.Mobile.Core.Services.Device;
using MvvmCross;
using MvvmCross.Forms.Presenters.Attributes;
using MvvmCross.Forms.Views;
using MidaDex.Mobile.Core.ViewModels;
using Xamarin.Forms;

namespace MidaDex.Mobile.Views
{
    [MvxMasterDetailPagePresentation(MasterDetailPosition.Detail)]
    public partial class MoreFieldsPage : MvxContentPage<MoreFieldsViewModel>
    {
        public MoreFieldsPage()
        {
            InitializeComponent();
            // Runs after InitializeComponent so that BannerHolder, created from the XAML, exists.
            CalculateBannerHeight();
        }

        private void CalculateBannerHeight()
        {
            var deviceInfoService = Mvx.IoCProvider.Resolve<IDeviceInfoService>();
            var deviceInfo = deviceInfoService.GetDeviceInfo();
            var deviceWidth = deviceInfo.DeviceWidth;
            // The height keeps a fixed aspect ratio; a width of 360 gives about 72.8.
            var bannerHeight =  deviceWidth * 0.2022;

            BannerHolder.HeightRequest = bannerHeight;
        }
    }
}
