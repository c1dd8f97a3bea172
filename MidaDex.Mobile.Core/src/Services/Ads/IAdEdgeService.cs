/*
 * Ad image and viewed URLs derived from IAdData, plus a banner tap handler.
 */
using MidaDex.Mobile.Core.Model;

namespace MidaDex.Mobile.Core.Services.Ads
{
	public interface IAdEdgeService
	{
		string GetImageUrl(IAdData adData);
		string GetViewedUrl(IAdData adData);
		void BannerTapped(IAdData adData);
	}
}
