// Stand-in of the app's backend (stubs/Server): banner and interstitial ad data and the partners, served from
// small lists this server holds, and the content those answers link to (ad and partner images drawn here as
// PNGs, the view-counting pixel, the pages behind the links, a field's forecast page for notifications).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Text;

namespace MidaDex.Server
{
    public sealed partial class BackendServer
    {
        /// <summary>A house ad or a partner: an id, a title and text for its page, and the colour of its image.</summary>
        private sealed class Promotion
        {
            public string Id, Title, Text;
            public byte R, G, B;
        }

        private static readonly Promotion[] _HouseAds =
        {
            new Promotion { Id = "calculator", Title = "Spray calculator", Text = "Check the time windows with your own wind, temperature and humidity limits.", R = 46, G = 125, B = 50 },
            new Promotion { Id = "records", Title = "Crop protection records", Text = "Keep every treatment of your fields and export them by e-mail.", R = 21, G = 101, B = 192 },
            new Promotion { Id = "more-fields", Title = "More fields", Text = "Manage all your fields: ask for a premium code.", R = 239, G = 108, B = 0 },
        };

        private static readonly Promotion[] _Partners =
        {
            new Promotion { Id = "seeds", Title = "Seed supplier", Text = "Certified seed for grain, vegetables and fruit growers.", R = 124, G = 179, B = 66 },
            new Promotion { Id = "sprayers", Title = "Sprayer service", Text = "Calibration and servicing of field sprayers.", R = 0, G = 131, B = 143 },
            new Promotion { Id = "advice", Title = "Agronomy advice", Text = "Field visits and crop protection plans.", R = 141, G = 110, B = 99 },
        };

        /// <summary>Banner plan per page: pages not named here get AD_MOB (the app then shows its AdMob unit).</summary>
        private static readonly Dictionary<string, string> _BannerPlan = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            ["FieldsPage"] = "calculator",
            ["FieldPreviewPage"] = "records",
            ["FieldsRecordsPage"] = "more-fields",
            ["CalculatorResultsPage"] = "records",
            ["MapPage"] = null,
            ["AddFieldPage"] = null,
            ["EditFieldPage"] = null,
        };

        /// <summary>Quality 0 Low, 1 Medium, 2 High (number or name); Low when absent.</summary>
        private static int Quality(Call call)
        {
            string value = call.Query("quality");
            if (value == null) return 0;
            if (int.TryParse(value, out int number) && number >= 0 && number <= 2) return number;
            int index = Array.FindIndex(new[] { "Low", "Medium", "High" }, n => n.Equals(value, StringComparison.OrdinalIgnoreCase));
            return index >= 0 ? index : throw new HttpError(400, $"Unknown quality '{value}'.");
        }

        private static object AdData(string adType, Promotion ad, string kind, int width, int height, string page, string baseUrl) =>
            ad == null
                ? new { AdType = adType, BannerUrl = (string)null, ViewedUrl = (string)null, RedirectUrl = (string)null }
                : (object)new
                {
                    AdType = adType,
                    BannerUrl = $"{baseUrl}static/ads/{ad.Id}-{width}x{height}.png",
                    ViewedUrl = $"{baseUrl}static/ads/viewed.png?ad={ad.Id}&kind={kind}&page={Uri.EscapeDataString(page ?? string.Empty)}",
                    RedirectUrl = $"{baseUrl}static/ads/{ad.Id}.html",
                };

        /// <summary>Q pageName, quality → AdData: AD_EDGE with a house ad, NO_AD, or AD_MOB, by the page.</summary>
        private void GetBannerAd(Call call)
        {
            string page = call.Query("pageName");
            int quality = Quality(call);
            var size = new[] { (320, 50), (468, 60), (728, 90) }[quality];
            if (page == null || !_BannerPlan.TryGetValue(page, out var adId))
            {
                call.Json(AdData("AD_MOB", null, null, 0, 0, page, call.BaseUrl));
                return;
            }
            call.Json(adId == null
                ? AdData("NO_AD", null, null, 0, 0, page, call.BaseUrl)
                : AdData("AD_EDGE", _HouseAds.First(a => a.Id == adId), "banner", size.Item1, size.Item2, page, call.BaseUrl));
        }

        /// <summary>Q quality → AdData for the launch ad: the house ads in turn, one a day.</summary>
        private void GetInterstitialAd(Call call)
        {
            var size = new[] { (320, 480), (480, 800), (720, 1280) }[Quality(call)];
            var ad = _HouseAds[(int)(UtcNow() - DateTime.MinValue).TotalDays % _HouseAds.Length];
            call.Json(AdData("AD_EDGE", ad, "interstitial", size.Item1, size.Item2, null, call.BaseUrl));
        }

        /// <summary>Q quality → [{bannerUrl, redirectUrl}] with images sized for the quality.</summary>
        private void GetPartners(Call call)
        {
            var size = new[] { (320, 100), (480, 150), (750, 234) }[Quality(call)];
            call.Json(_Partners.Select(p => new
            {
                BannerUrl = $"{call.BaseUrl}static/partners/{p.Id}-{size.Item1}x{size.Item2}.png",
                RedirectUrl = $"{call.BaseUrl}static/partners/{p.Id}.html",
            }).ToList());
        }

        /// <summary>GET static/...: ad and partner images and pages, the view pixel, a field's forecast page.</summary>
        private void StaticContent(Call call)
        {
            string[] parts = call.Path.Split('/');
            if (parts.Length == 2 && parts[1] == "forecast")
            {
                ForecastPage(call);
                return;
            }
            if (parts.Length == 3 && parts[1] == "ads" && parts[2] == "viewed.png")
            {
                string key = $"{call.RequiredQuery("ad")}/{call.Query("kind")}/{call.Query("page")}";
                _Store.AdViews[key] = _Store.AdViews.TryGetValue(key, out int views) ? views + 1 : 1;
                call.Bytes(Png(1, 1, 255, 255, 255), "image/png");
                return;
            }
            var list = parts.Length == 3 && parts[1] == "ads" ? _HouseAds : parts.Length == 3 && parts[1] == "partners" ? _Partners : null;
            if (list != null)
            {
                string name = parts[2];
                var promotion = list.FirstOrDefault(p => name.StartsWith(p.Id + "-") && name.EndsWith(".png") || name == p.Id + ".html");
                if (promotion != null && name.EndsWith(".html"))
                {
                    call.Text(Page(promotion.Title, $"<p>{WebUtility.HtmlEncode(promotion.Text)}</p>"), 200, "text/html; charset=utf-8");
                    return;
                }
                if (promotion != null)
                {
                    var size = name.Substring(promotion.Id.Length + 1, name.Length - promotion.Id.Length - 5).Split('x');
                    if (size.Length == 2 && int.TryParse(size[0], out int w) && int.TryParse(size[1], out int h) && w > 0 && h > 0 && w <= 2000 && h <= 2000)
                    {
                        call.Bytes(Png(w, h, promotion.R, promotion.G, promotion.B), "image/png");
                        return;
                    }
                }
            }
            throw new HttpError(404, $"No content /{call.Path}.");
        }

        /// <summary>Q fieldId: the field's forecast as an HTML table (the notifications' "read more").</summary>
        private void ForecastPage(Call call)
        {
            var field = FieldEntry(call.GuidQuery("fieldId")).Field;
            var now = UtcNow();
            var rows = new StringBuilder();
            for (int i = 0; i < Forecast.Slots; i++)
            {
                var start = Forecast.HourStart(now).AddHours(i);
                var h = Forecast.Hour(field.Latitude, field.Longitude, start);
                rows.AppendFormat(CultureInfo.InvariantCulture,
                    "<tr><td>{0:yyyy-MM-dd HH}:00 UTC</td><td>{1:0.0} °C</td><td>{2:0} %</td><td>{3:0.0} m/s</td><td>{4:0.00} mm</td><td>{5}</td><td>{6}</td></tr>\n",
                    start, h.Temperature, h.Humidity, h.WindSpeed, h.Rain + h.Snow,
                    Forecast.CountedStatus(field.Latitude, field.Longitude, start), Forecast.Status(field.Latitude, field.Longitude, start));
            }
            call.Text(Page($"Forecast for {field.Name}",
                "<table><tr><th>Hour</th><th>Temperature</th><th>Humidity</th><th>Wind</th><th>Precipitation</th><th>Good hours of 9</th><th>Status</th></tr>\n"
                + rows + "</table>"), 200, "text/html; charset=utf-8");
        }

        private static string Page(string title, string body) =>
            $"<!DOCTYPE html><html><head><meta charset=\"utf-8\"><title>{WebUtility.HtmlEncode(title)}</title></head><body><h1>{WebUtility.HtmlEncode(title)}</h1>{body}</body></html>";

        /// <summary>A PNG of one colour with a lighter band across its middle.</summary>
        private static byte[] Png(int width, int height, byte r, byte g, byte b)
        {
            var raw = new byte[(width * 3 + 1) * height];
            for (int y = 0; y < height; y++)
            {
                bool band = height > 2 && y >= height / 3 && y < height * 2 / 3;
                int row = y * (width * 3 + 1);
                for (int x = 0; x < width; x++)
                {
                    raw[row + 1 + x * 3] = band ? (byte)((r + 255) / 2) : r;
                    raw[row + 2 + x * 3] = band ? (byte)((g + 255) / 2) : g;
                    raw[row + 3 + x * 3] = band ? (byte)((b + 255) / 2) : b;
                }
            }
            byte[] compressed;
            using (var memory = new MemoryStream())
            {
                memory.WriteByte(0x78);
                memory.WriteByte(0x9C);
                using (var deflate = new DeflateStream(memory, CompressionLevel.Optimal, true)) deflate.Write(raw, 0, raw.Length);
                uint a = 1, c = 0;
                foreach (byte value in raw)
                {
                    a = (a + value) % 65521;
                    c = (c + a) % 65521;
                }
                WriteBigEndian(memory, (c << 16) | a);
                compressed = memory.ToArray();
            }
            using (var png = new MemoryStream())
            {
                png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
                var header = new MemoryStream();
                WriteBigEndian(header, (uint)width);
                WriteBigEndian(header, (uint)height);
                header.Write(new byte[] { 8, 2, 0, 0, 0 }, 0, 5);
                Chunk(png, "IHDR", header.ToArray());
                Chunk(png, "IDAT", compressed);
                Chunk(png, "IEND", new byte[0]);
                return png.ToArray();
            }
        }

        private static void Chunk(Stream png, string type, byte[] data)
        {
            WriteBigEndian(png, (uint)data.Length);
            var typeAndData = Encoding.ASCII.GetBytes(type).Concat(data).ToArray();
            png.Write(typeAndData, 0, typeAndData.Length);
            uint crc = 0xFFFFFFFF;
            foreach (byte value in typeAndData)
            {
                crc ^= value;
                for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
            }
            WriteBigEndian(png, crc ^ 0xFFFFFFFF);
        }

        private static void WriteBigEndian(Stream stream, uint value)
        {
            stream.WriteByte((byte)(value >> 24));
            stream.WriteByte((byte)(value >> 16));
            stream.WriteByte((byte)(value >> 8));
            stream.WriteByte((byte)value);
        }
    }
}
