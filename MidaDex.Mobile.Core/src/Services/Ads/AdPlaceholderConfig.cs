/*
 * Holds the edge and AdMob ad services plus a device-info snapshot taken once in the constructor,
 * and offers a property-change event that subclasses raise through a protected helper.
 */
using System.ComponentModel;

namespace MidaDex.Mobile.Core.Services.Ads
{
    public class AdPlaceholderConfig : IAdPlaceholderConfig, INotifyPropertyChanged
    {
        public IAdEdgeService AdEdgeService { get; }
        public IAdMobService AdMobService { get; }
        public Device.DeviceInfo DeviceInfo { get; }

        public AdPlaceholderConfig(IAdEdgeService adEdgeService, IAdMobService adMobService, Device.IDeviceInfoService deviceInfoService)
        {
            AdEdgeService = adEdgeService;
            AdMobService = adMobService;
            DeviceInfo = deviceInfoService.GetDeviceInfo();
        }

        public event PropertyChangedEventHandler PropertyChanged;
        protected void NotifyPropertyChanged(PropertyChangedEventArgs eventArgs)
        {
            // With no subscribers the event is null, so the null-conditional call does nothing.
            PropertyChanged?.Invoke(this, eventArgs);
        }
    }
}
