/*
 * Chooses an icon file for a Weather object by matching its Icon code against eighteen fixed
 * strings, each paired with a property set from markup. Codes form two groups of nine, with the
 * same number prefixes and either a "d" or an "n" suffix, and each group has its own set of
 * properties. Null weather, a null code or any code not listed returns the undefined icon file, so
 * the view always gets some path unless the matched property itself was left unset. Conversion
 * runs one way.
 */
using System;
using System.Globalization;
using MidaDex.Mobile.Core.Model.Dto;
using Xamarin.Forms;

namespace MidaDex.Mobile.Converters
{
    public class WeatherIconToFileConverter : IValueConverter
    {
        #region Properties

        /// <summary>
        /// Returned for the exact code "01d"; the rest of this group follows the same
        /// prefix-plus-"d" pattern.
        /// </summary>
        public string WeatherIcon01dFile { get; set; }
        public string WeatherIcon02dFile { get; set; }
        public string WeatherIcon03dFile { get; set; }
        public string WeatherIcon04dFile { get; set; }
        public string WeatherIcon09dFile { get; set; }
        public string WeatherIcon10dFile { get; set; }
        public string WeatherIcon11dFile { get; set; }
        public string WeatherIcon13dFile { get; set; }
        public string WeatherIcon50dFile { get; set; }

        /// <summary>
        /// Returned for the exact code "01n"; this group mirrors the one above with an "n" suffix.
        /// </summary>
        public string WeatherIcon01nFile { get; set; }
        public string WeatherIcon02nFile { get; set; }
        public string WeatherIcon03nFile { get; set; }
        public string WeatherIcon04nFile { get; set; }
        public string WeatherIcon09nFile { get; set; }
        public string WeatherIcon10nFile { get; set; }
        public string WeatherIcon11nFile { get; set; }
        public string WeatherIcon13nFile { get; set; }
        public string WeatherIcon50nFile { get; set; }
        /// <summary>
        /// Fallback path for every code not matched below, including an empty code.
        /// </summary>
        public string WeatherIconUndefinedFile { get; set; }

        #endregion

        #region Implementation of IValueConverter

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var weather = value as Weather;
            // Null weather or a null Icon becomes an empty string, which matches no case and so
            // reaches the default.
            var iconName = weather?.Icon ?? string.Empty;

            // Matching is exact and case-sensitive: "10n" returns WeatherIcon10nFile, while "10N"
            // or " 10n" falls to the undefined file.
            switch (iconName)
            {
                case "01d":
                    return WeatherIcon01dFile;

                case "02d":
                    return WeatherIcon02dFile;

                case "03d":
                    return WeatherIcon03dFile;

                case "04d":
                    return WeatherIcon04dFile;

                case "09d":
                    return WeatherIcon09dFile;

                case "10d":
                    return WeatherIcon10dFile;

                case "11d":
                    return WeatherIcon11dFile;

                case "13d":
                    return WeatherIcon13dFile;

                case "50d":
                    return WeatherIcon50dFile;


                case "01n":
                    return WeatherIcon01nFile;

                case "02n":
                    return WeatherIcon02nFile;

                case "03n":
                    return WeatherIcon03nFile;

                case "04n":
                    return WeatherIcon04nFile;

                case "09n":
                    return WeatherIcon09nFile;

                case "10n":
                    return WeatherIcon10nFile;

                case "11n":
                    return WeatherIcon11nFile;

                case "13n":
                    return WeatherIcon13nFile;

                case "50n":
                    return WeatherIcon50nFile;

                // Any code outside the eighteen listed, such as a new code from the data source,
                // shows the undefined icon.
                default:
                    return WeatherIconUndefinedFile;
            }
        }

        /// <summary>
        /// Icon files cannot be mapped back to weather; converting back throws.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
