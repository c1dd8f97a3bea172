// Stand-in of FFImageLoading.Forms's image-source conversion (called members only), written from the
// caller (MainMenuEntryToImageConverter): the value-converter form of Forms' ImageSourceConverter.
using System;
using System.Globalization;
using Xamarin.Forms;

namespace FFImageLoading.Forms
{
    public static class ImageSourceConverterExtensions
    {
        /// <summary>
        /// A file name or an absolute URI becomes an ImageSource; an ImageSource is returned as it is;
        /// null or an empty string gives null.
        /// </summary>
        public static object Convert(this ImageSourceConverter converter, object value, Type targetType, object parameter, CultureInfo culture)
        {
            switch (value)
            {
                case ImageSource source:
                    return source;
                case string text when !string.IsNullOrWhiteSpace(text):
                    return converter.ConvertFromInvariantString(text);
                default:
                    return null;
            }
        }
    }
}
