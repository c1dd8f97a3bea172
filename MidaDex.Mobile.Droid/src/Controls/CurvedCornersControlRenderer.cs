/*
 * Renders a CurvedCornersControl on Android as a FrameLayout whose background is a rounded
 * rectangle built from the control's fill colour, stroke and corner radius. OnElementChanged
 * creates the native frame once and then applies both background and padding.
 * OnElementPropertyChanged redraws only the part whose property changed. Each background redraw
 * builds a new GradientDrawable instead of mutating the old one, and only the corner radius is
 * converted from dp to pixels.
 */
using Android.Content;
using Android.Graphics.Drawables;
using MidaDex.Mobile.Controls;
using MidaDex.Mobile.Droid.Controls;
using System;
using System.ComponentModel;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: ExportRenderer(typeof(CurvedCornersControl), typeof(CurvedCornersControlRenderer))]

namespace MidaDex.Mobile.Droid.Controls
{
    /// <inheritdoc />
    /// <summary>
    /// Curved corners control renderer class.
    /// </summary>
    public class CurvedCornersControlRenderer : ViewRenderer
    {
        /// <summary>
        /// Holds the most recent background drawable; every DrawBackground call replaces it.
        /// </summary>
        GradientDrawable _gradientBackground;

        /// <summary>
        /// Initializes a new instance of the <see cref="CurvedCornersControlRenderer"/> class.
        /// </summary>
        /// <param name="context">Context of app context.</param>
        public CurvedCornersControlRenderer(Context context) : base(context)
        {
        }

        /// <summary>
        /// On element change event method.
        /// </summary>
        /// <param name="e">Event to raise.</param>
        protected override void OnElementChanged(ElementChangedEventArgs<View> e)
        {
            base.OnElementChanged(e);

            // The FrameLayout is created only on first attach, so a later element change reuses
            // the same native view.
            if (Control == null)
            {
                var frame = new Android.Widget.FrameLayout(Context);
                SetNativeControl(frame);
            }

            // Stops here when the renderer is being detached, since both draw methods read the
            // element's properties.
            if (Element == null)
            {
                return;
            }

            this.DrawBackground();
            this.DrawPadding();
        }

        /// <inheritdoc />
        /// <summary>
        /// On element property changed event method.
        /// </summary>
        /// <param name="sender">Element which raised event.</param>
        /// <param name="propertyChangedEventArgs">Event to raise.</param>
        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs propertyChangedEventArgs)
        {
            base.OnElementPropertyChanged(sender, propertyChangedEventArgs);

            // Only these four property names rebuild the drawable. They are compared as literal
            // strings, so a renamed property would no longer trigger a redraw here.
            if (propertyChangedEventArgs.PropertyName == "CurvedBackgroundColor" || propertyChangedEventArgs.PropertyName == "CurvedCornerRadius"
                                                                                 || propertyChangedEventArgs.PropertyName == "CurvedStrokeColor"
                                                                                 || propertyChangedEventArgs.PropertyName == "CurvedStrokeThickness")
            {
                this.DrawBackground();
            }

            if (propertyChangedEventArgs.PropertyName == "Padding")
            {
                this.DrawPadding();
            }
        }

        /// <summary>
        /// Draw background.
        /// </summary>
        void DrawBackground()
        {
            var curvedCornersControl = Element as CurvedCornersControl;

            this._gradientBackground = new GradientDrawable();
            this._gradientBackground.SetShape(ShapeType.Rectangle);
            this._gradientBackground.SetColor(curvedCornersControl.CurvedBackgroundColor.ToAndroid());
            // Stroke thickness is handed to SetStroke as a pixel width without dp conversion,
            // unlike the corner radius below.
            this._gradientBackground.SetStroke(curvedCornersControl.CurvedStrokeThickness, curvedCornersControl.CurvedStrokeColor.ToAndroid());
            // For example, a radius of 8 dp on a screen with density 2.0 becomes 16 px.
            this._gradientBackground.SetCornerRadius(DpToPixels(this.Context, Convert.ToSingle(curvedCornersControl.CurvedCornerRadius)));

            Control.SetBackground(this._gradientBackground);
        }

        /// <summary>
        /// Draw padding.
        /// </summary>
        void DrawPadding()
        {
            if (!(Element is CurvedCornersControl curvedCornersControl))
            {
                return;
            }

            // Padding values are truncated to int and applied as raw pixels, so a Left of 10.7
            // becomes 10.
            Control.SetPadding((int)curvedCornersControl.Padding.Left, (int)curvedCornersControl.Padding.Top, (int)curvedCornersControl.Padding.Right, (int)curvedCornersControl.Padding.Bottom);
        }

        /// <summary>
        /// Convert dp to pixels.
        /// </summary>
        /// <param name="context">App context.</param>
        /// <param name="valueInDp">Value to convert.</param>
        /// <returns>Converted float value.</returns>
        public static float DpToPixels(Context context, float valueInDp)
        {
            var metrics = context.Resources.DisplayMetrics;
            // With the Dip unit the value is scaled by the display density, so 10 dp at density
            // 3.0 returns 30f.
            return Android.Util.TypedValue.ApplyDimension(Android.Util.ComplexUnitType.Dip, valueInDp, metrics);
        }
    }
}
