using MidaDex.Mobile.Core.Converters;
using MidaDex.Mobile.Core.Model.Enums;
using Newtonsoft.Json;

namespace MidaDex.Mobile.Core.Model.Dto
{
    /// <summary>
    /// An ad as the server describes it; the type travels as its mapped name (e.g. "AD_EDGE").
    /// </summary>
    public class AdData : IAdData
    {
        [JsonConverter(typeof(JsonEnumMapConverter<AdType>))]
        public AdType AdType { get; set; }

        public string BannerUrl { get; set; }

        public string ViewedUrl { get; set; }

        public string RedirectUrl { get; set; }
    }
}
