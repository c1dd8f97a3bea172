/*
 * Cost note validation messages: an empty title, an amount that is empty or incorrect, and an
 * empty currency.
 */
namespace MidaDex.Mobile.Core.Services.Notifications
{
	public interface IFieldCostNoteNotificationService
	{
		void NotifyUserThatTitleCannotBeEmpty();

		void NotifyUserThatAmountCannotBeEmpty();

		void NotifyUserThatAmountIsIncorrect();

		void NotifyUserThatCurrencyCannotBeEmpty();
	}
}
