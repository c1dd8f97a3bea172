/*
 * Picks an arrow image file name for a wind direction in degrees. It splits the compass into eight
 * 45-degree sectors centred on the main compass points, and each sector's file name comes from a
 * property set from outside. Values it cannot read fall back to the question mark file, and
 * conversion works in one direction only.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace MidaDex.Mobile.Converters
{
    public class WindDirectionToFileConverter : IValueConverter
    {
        public string NorthFile { get; set; }
        public string NorthWestFile { get; set; }
        public string WestFile { get; set; }
        public string SouthWestFile { get; set; }
        public string SouthFile { get; set; }
        public string SouthEastFile { get; set; }
        public string EastFile { get; set; }
        public string NorthEastFile { get; set; }
        public string QuestionMarkFile { get; set; }

        public object Convert (object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Only a boxed decimal passes the as test; null or any other type, double included,
            // becomes -1 and ends at the question mark file.
            var direction = value as decimal? ?? decimal.MinusOne;
            // Checks run from the top down, and a value exactly on a boundary falls to the lower
            // sector: 22.5 gives North, 100 gives East, and anything above 360 still gives North.
            if (direction > 337.5m)
            {
                return NorthFile;
            }
            else if (direction > 292.5m)
            {
                return NorthWestFile;
            }
            else if (direction > 247.5m)
            {
                return WestFile;
            }
            else if (direction > 202.5m)
            {
                return SouthWestFile;
            }
            else if (direction > 157.5m)
            {
                return SouthFile;
            }
            else if (direction > 112.5m)
            {
                return SouthEastFile;
            }
            else if (direction > 67.5m)
            {
                return EastFile;
            }
            else if (direction > 22.5m)
            {
                return NorthEastFile;
            }
            else if (direction >= 0)
            {
                return NorthFile;
            }

            return QuestionMarkFile;
        }

        public object ConvertBack (object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
