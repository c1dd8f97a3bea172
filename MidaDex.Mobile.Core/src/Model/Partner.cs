namespace MidaDex.Mobile.Core.Model
{
    /// <summary>
    /// A partner's banner and the link it opens; mapped by name from PartnerDto.
    /// </summary>
    public class Partner
    {
        public string BannerUrl { get; set; }

        public string RedirectUrl { get; set; }
    }
}
