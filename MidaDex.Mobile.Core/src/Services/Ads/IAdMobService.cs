/*
 * Handles taps on banner and full-screen ads.
 */
namespace MidaDex.Mobile.Core.Services.Ads
{
	public interface IAdMobService
	{
		void BannerTapped();
		void FullScreenAdTapped();
	}
}
