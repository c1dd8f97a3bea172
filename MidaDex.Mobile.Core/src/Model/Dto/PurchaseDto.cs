/*
 * Plain holder for a purchase token and its order id, with no validation.
 */
namespace MidaDex.Mobile.Core.Model.Dto
{
    public class PurchaseDto
    {
        public string PurchaseToken { get; set; }

        public string OrderId { get; set; }
    }
}
