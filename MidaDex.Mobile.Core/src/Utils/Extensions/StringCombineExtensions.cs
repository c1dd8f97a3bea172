/*
 * Joins two URI parts with exactly one slash, so "api/" and "/fields" give "api/fields".
 */
using System;

namespace MidaDex.Mobile.Core.Utils.Extensions
{
    public static class StringCombineExtensions
    {
        public static string CombineUri(this string uri1, string uri2)
        {
            uri1 = uri1.TrimEnd('/');
            uri2 = uri2.TrimStart('/');
            return string.Format("{0}/{1}", uri1, uri2);
        }
    }
}
