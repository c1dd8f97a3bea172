/*
 * Asks the user to confirm deleting a field and returns the answer.
 */
using System.Threading.Tasks;

namespace MidaDex.Mobile.Core.Services.Notifications
{
	public interface IMainViewModelNotificationService
	{
		Task<bool> AskUserIfHeWantsToDeleteField();
	}
}
