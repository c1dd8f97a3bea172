/*
 * Parses a string into a nullable struct with Convert.ChangeType, reporting failure through the
 * return value instead of an exception.
 */
using System;

namespace MidaDex.Mobile.Core.Extensions
{
    public static class ConversionExtensions
    {
        public static bool TryConvertTo<T>(this string value, out T? converted) where T : struct
        {
            // Blank input counts as success with a null result.
            if (string.IsNullOrWhiteSpace(value))
            {
                converted = null;
                return true;
            }

            try
            {
                converted = (T)Convert.ChangeType(value, typeof(T));
                return true;
            }
            catch (Exception)
            {
                converted = null;
                return false;
            }
        }
    }
}
