/*
 * Groups the two ad services with the DeviceInfo that an ad placeholder needs.
 */
using MidaDex.Mobile.Core.Services.Device;

namespace MidaDex.Mobile.Core.Services.Ads
{
	public interface IAdPlaceholderConfig
	{
		IAdEdgeService AdEdgeService { get; }
		IAdMobService AdMobService { get; }
		DeviceInfo DeviceInfo { get; }
	}
}
