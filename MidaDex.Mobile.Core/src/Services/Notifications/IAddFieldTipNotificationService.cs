/*
 * Shows the tip to tap the map to set the location.
 */
namespace MidaDex.Mobile.Core.Services.Notifications
{
	public interface IAddFieldTipNotificationService
	{
		void ShowTipTapOnMapToSetLocation();
	}
}
