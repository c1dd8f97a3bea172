/*
 * Purchase checks by id; each returns a nullable bool, so callers must handle true, false and null
 * as separate outcomes.
 */
using System.Threading.Tasks;

namespace MidaDex.Mobile.Core.Services.Abstractions
{
    public interface IPurchaseInformationService
    {
        Task<bool?> ValidatePurchase(string token, string orderId, string subscriptionId);
        Task<bool?> PurchasedInThePast(string purchaseId);
        Task<bool?> SetPurchaseAsCanceled(string purchaseId);
    }
}
