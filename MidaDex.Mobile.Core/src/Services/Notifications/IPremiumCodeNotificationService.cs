/*
 * Declares four synchronous void notices about applying a premium code; callers cannot await any
 * of them.
 */
namespace MidaDex.Mobile.Core.Services.Notifications
{
    public interface IPremiumCodeNotificationService
    {
        void NotifyUserThatCodeWasSuccessfullyApplied();
        void NotifyUserThatHeAlreadyHasNumberOfFieldsGrantedByCode();
        void NotifyUserThatCodeIsInvalid();
        void NotifyUserThatCodeCannotBeEmpty();
    }
}
