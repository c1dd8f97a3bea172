/*
 * Analytics tracking of events, pages, and exceptions flagged as fatal or not.
 */
namespace MidaDex.Mobile.Core.Services.Abstractions
{
	public interface ITrackerService
	{
		void TrackEvent(string eventCategory, string eventAction);
        void TrackException(System.Exception e, bool isFatal);
        void TrackPage(string pageName);
    }
}
