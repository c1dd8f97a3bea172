/*
 * Plain holder for a partner's banner image URL and redirect URL.
 */
namespace MidaDex.Mobile.Core.Model.Dto
{
    public class PartnerDto
    {
        public string BannerUrl { get; set; }

        public string RedirectUrl { get; set; }
    }
}
