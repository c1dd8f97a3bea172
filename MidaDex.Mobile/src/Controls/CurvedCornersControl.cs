/*
 * A content view that holds four bindable drawing settings for a rounded box: background color,
 * corner radius, stroke color and stroke thickness. The class only stores these values and reads
 * none of them itself. Because they are bindable properties, each can be set from XAML, styles or
 * data bindings.
 */
using Xamarin.Forms;

namespace MidaDex.Mobile.Controls
{
    public class CurvedCornersControl : ContentView
    {
        /// <summary>
        /// Both colors default to Color.Default, and radius and thickness both default to 0 until
        /// they are set.
        /// </summary>
        public static readonly BindableProperty CurvedBackgroundColorProperty =
            BindableProperty.Create (nameof (CurvedBackgroundColor),
                typeof(Color),
                typeof(CurvedCornersControl),
                Color.Default);

        /// <summary>
        /// Radius and thickness are typed as int rather than double, so they hold whole numbers
        /// only.
        /// </summary>
        public static readonly BindableProperty CurvedCornerRadiusProperty =
            BindableProperty.Create (nameof (CurvedCornerRadius),
                typeof(int),
                typeof(CurvedCornersControl),
                0);


        public static readonly BindableProperty CurvedStrokeColorProperty =
            BindableProperty.Create (nameof (CurvedStrokeColor),
                typeof(Color),
                typeof(CurvedCornersControl),
                Color.Default);

        public static readonly BindableProperty CurvedStrokeThicknessProperty =
            BindableProperty.Create (nameof (CurvedStrokeThickness),
                typeof(int),
                typeof(CurvedCornersControl),
                0);


        public Color CurvedBackgroundColor
        {
            get { return (Color)GetValue (CurvedBackgroundColorProperty); }
            set { SetValue (CurvedBackgroundColorProperty, value); }
        }

        public int CurvedCornerRadius
        {
            get { return (int)GetValue (CurvedCornerRadiusProperty); }
            set { SetValue (CurvedCornerRadiusProperty, value); }
        }


        public Color CurvedStrokeColor
        {
            get { return (Color)GetValue (CurvedStrokeColorProperty); }
            set { SetValue (CurvedStrokeColorProperty, value); }
        }

        public int CurvedStrokeThickness
        {
            get { return (int)GetValue (CurvedStrokeThicknessProperty); }
            set { SetValue (CurvedStrokeThicknessProperty, value); }
        }

    }
}
