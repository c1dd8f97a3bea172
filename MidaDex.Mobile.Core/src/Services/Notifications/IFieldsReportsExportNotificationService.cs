/*
 * Export messages: an incorrect email notice that is synchronous, and the sent and error notices
 * that are async.
 */
using System.Threading.Tasks;

namespace MidaDex.Mobile.Core.Services.Notifications 
{
    public interface IFieldsReportsExportNotificationService
    {
        void NotifyIncorrectEmail();
        Task NotifyExportRequestSent();
        Task NotifyExportRequestError();
    }
}
