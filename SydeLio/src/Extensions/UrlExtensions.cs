using System;
using System.Globalization;

namespace SydeLio.Extensions
{
    public static class UrlExtensions
    {
        /// <summary>
        /// Appends an escaped query parameter: "?" when the URL has no query yet, else "&amp;".
        /// Works on relative paths too. Booleans are written in lower case, other values in the
        /// invariant culture, null as an empty value.
        /// </summary>
        public static string AddUrlParameter(this string url, string name, object value)
        {
            var text = value is bool flag ? (flag ? "true" : "false") : Convert.ToString(value, CultureInfo.InvariantCulture) ?? string.Empty;
            var separator = url.Contains("?") ? "&" : "?";

            return url + separator + Uri.EscapeDataString(name) + "=" + Uri.EscapeDataString(text);
        }
    }
}
