/*
 * Tells the user that no results matched the given criteria.
 */
namespace MidaDex.Mobile.Core.Services.Notifications
{
	public interface ICalculatorResultViewModelNotificationService
	{
		void NotifyUserThatThereAreNoPositiveResultsForProvidedCriteria();
	}
}
