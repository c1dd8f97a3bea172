/*
 * Too-many-fields prompts: one returns a ContactUsQuestionResult, the other a yes or no bool.
 */
using System.Threading.Tasks;

namespace MidaDex.Mobile.Core.Services.Notifications
{
	public interface IFieldsManagementNotificationService
	{
		Task<ContactUsQuestionResult> TooManyFieldsAskUserIfHeWantsToContactUs();
		Task<bool> TooManyFieldsAskUserIfHeWantsMoveToMoreFieldsPage();
	}
}
