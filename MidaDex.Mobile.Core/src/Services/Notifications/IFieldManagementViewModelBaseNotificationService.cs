/*
 * Async field form validation messages for a missing name or type, an incorrect area, and a
 * duplicate field name.
 */
using System.Threading.Tasks;

namespace MidaDex.Mobile.Core.Services.Notifications
{
	public interface IFieldManagementViewModelBaseNotificationService
	{
		Task NotifyUserThatHeHasToNameField();
		Task NotifyUserThatHeHasToSelectFieldType();
		Task NotifyUserThatAreaIsIncorrect();
		Task NotifyUserThatFieldNameMustBeUnique();
	}
}
