/*
 * A RadioButton that paints a flat bar along its bottom edge, with one height when checked and
 * another when unchecked. The bar colour and both heights are read from styled attributes once, at
 * construction. OnDraw uses these stored values on every draw to decide whether to paint the bar
 * and how tall to make it.
 */
using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Widget;

namespace MidaDex.Mobile.Droid.Controls.Segmented
{
    /// <inheritdoc />
    public class SegmentedControlButton : RadioButton
    {
        int _LineHeightSelected;
        int _LineHeightUnselected;
        Paint _LinePaint;

        /// <inheritdoc />
        public SegmentedControlButton(Context context)
            : this(context, null)
        {
        }

        /// <inheritdoc />
        public SegmentedControlButton(Context context, IAttributeSet attributes)
            : this(context, attributes, Resource.Attribute.segmentedControlButtonStyle)
        {
        }

        /// <inheritdoc />
        public SegmentedControlButton(Context context, IAttributeSet attributes, int defStyle)
            : base(context, attributes, defStyle)
        {
            // The one- and two-argument constructors both chain here, so Initialize runs once per
            // instance.
            Initialize(attributes, defStyle);
        }

        void Initialize(IAttributeSet attributes, int defStyle)
        {
            var typedArray = Context.ObtainStyledAttributes(attributes, Resource.Styleable.SegmentedControlOption, defStyle, Resource.Style.SegmentedControlDefaultStyle);
            var linePaintColor = typedArray.GetColor(Resource.Styleable.SegmentedControlOption_floatingLineColor, 0);

            this._LinePaint = new Paint();
            this._LinePaint.Color = linePaintColor;

            this._LineHeightUnselected = typedArray.GetDimensionPixelSize(Resource.Styleable.SegmentedControlOption_floatingLineHeightUnselected, 0);
            this._LineHeightSelected = typedArray.GetDimensionPixelSize(Resource.Styleable.SegmentedControlOption_floatingLineHeightSelected, 0);

            // Recycle must follow the last read from typedArray; reading it afterwards is not
            // allowed.
            typedArray.Recycle();
        }

        /// <inheritdoc />
        protected override void OnDraw(Canvas canvas)
        {
            base.OnDraw(canvas);

            // A colour of 0 is fully transparent and is also the fallback when the attribute is
            // missing, so no bar is drawn.
            if (this._LinePaint.Color.ToArgb() == 0)
            {
                return;
            }

            if (this._LineHeightSelected <= 0 && this._LineHeightUnselected <= 0)
            {
                return;
            }

            // A zero height for one state hides the bar only in that state.
            var lineHeight = this.Checked ? this._LineHeightSelected : this._LineHeightUnselected;

            if (lineHeight <= 0)
            {
                return;
            }

            // For example, with Height 48 and lineHeight 4, the bar spans the full width from y 44
            // to 48.
            var rect = new Rect(0, Height - lineHeight, Width, Height);

            canvas.DrawRect(rect, this._LinePaint);
        }
    }
}
