/*
 * Renders a SegmentedControl as a horizontal RadioGroup with one inflated SegmentedControlButton
 * per child. Selection flows both ways. When a radio is checked, the key at the same position in
 * ItemsSource is written to SelectedKey. When SelectedKey changes, the radio at
 * GetIndexOfSelectedKey is checked, or the group is cleared. The group is rebuilt for each new
 * element after the old element's handler is detached.
 */
using System.ComponentModel;
using System.Linq;
using Android.Content;
using Android.Graphics;
using Android.Support.V4.Content;
using Android.Text;
using Android.Views;
using Android.Widget;
using MidaDex.Mobile.Controls.Segmented;
using MidaDex.Mobile.Droid.Controls.Segmented;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Color = Android.Graphics.Color;
using RadioButton = Android.Widget.RadioButton;

[assembly: ExportRenderer(typeof(SegmentedControl), typeof(SegmentedControlRenderer))]

namespace MidaDex.Mobile.Droid.Controls.Segmented
{
    /// <inheritdoc />
    public class SegmentedControlRenderer : ViewRenderer<SegmentedControl, RadioGroup>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SegmentedControlRenderer"/> class.
        /// </summary>
        /// <param name="context">Context of app.</param>
        public SegmentedControlRenderer(Context context) : base(context)
        {
        }

        /// <inheritdoc />
        protected override void OnElementChanged(ElementChangedEventArgs<SegmentedControl> e)
        {
            base.OnElementChanged(e);

            if (e.OldElement != null)
            {
                // Unsubscribing keeps a replaced element from driving this renderer.
                e.OldElement.PropertyChanged -= this.ElementPropertyChangedHandler;
            }

            if (e.NewElement == null)
            {
                return;
            }

            var inflater = (LayoutInflater)Context.GetSystemService(Context.LayoutInflaterService);
            var radioGroup = new RadioGroup(Context)
            {
                Orientation = Android.Widget.Orientation.Horizontal
            };
            // Attached before the loop, so checking the initially selected radio below also raises
            // this handler and writes that key back. The element's own handler is attached only
            // later, at the end of this method.
            radioGroup.CheckedChange += this.RadioGroupOnCheckedChange;

            // If Children is null, the lifted comparison is false, the loop never runs, and the
            // group stays empty.
            for (var i = 0; i < e.NewElement.Children?.Count; i++)
            {
                // Inflated without attaching to the group; AddView below adds it.
                var radio = (SegmentedControlButton)inflater.Inflate(Resource.Layout.RadioButtonSegmented, radioGroup, false);

                radio.Text = e.NewElement.Children[i].Text;

                radio.Enabled = e.NewElement.IsEnabled;
                if (!radio.Enabled)
                {
                    radio.SetTextColor(new Color(ContextCompat.GetColor(Context, Resource.Color.brockSilver)));
                }

                radio.SetPadding(12, 0, 12, 0);
                radio.SetWidth(0);
                radio.Ellipsize = TextUtils.TruncateAt.End;
                // Long labels stay on one line and end in an ellipsis instead of wrapping.
                radio.SetSingleLine(true);

                radioGroup.AddView(radio);

                // Only the first and last segments get end backgrounds. With a single child, the
                // first branch wins, so it gets the left background only.
                if (i == 0)
                {
                    radio.SetBackgroundResource(Resource.Drawable.LeftRadioButton);
                }
                else if (i == e.NewElement.Children.Count - 1)
                {
                    radio.SetBackgroundResource(Resource.Drawable.RightRadioButton);
                }

                if (i == e.NewElement.GetIndexOfSelectedKey())
                {
                    radio.Checked = true;
                }
            }

            this.Element.PropertyChanged += this.ElementPropertyChangedHandler;
            this.SetNativeControl(radioGroup);
        }

        void RadioGroupOnCheckedChange(object sender, RadioGroup.CheckedChangeEventArgs checkedChangeEventArgs)
        {
            var radioGroup = sender as RadioGroup;

            if (radioGroup == null)
            {
                return;
            }

            // An id of -1 means nothing is checked, so SelectedKey is left unchanged.
            if (radioGroup.CheckedRadioButtonId == -1)
            {
                return;
            }

            var checkedView = radioGroup.FindViewById(radioGroup.CheckedRadioButtonId);
            // The radio's position among the group's children is used as the index into
            // ItemsSource.
            var checkedIndex = radioGroup.IndexOfChild(checkedView);

            this.Element.SelectedKey = this.Element.ItemsSource.ElementAt(checkedIndex).Key;
        }

        void ElementPropertyChangedHandler(object sender, PropertyChangedEventArgs args)
        {
            if (this.Control == null || args.PropertyName != "SelectedKey")
            {
                return;
            }

            // GetChildAt gives null for an out-of-range index, such as -1 when no item matches the
            // key, which leads to the clear below.
            var radio = this.Control.GetChildAt(this.Element.GetIndexOfSelectedKey()) as RadioButton;

            if (radio == null)
            {
                // Detaching the handler around ClearCheck keeps the clear from writing back to
                // SelectedKey.
                this.Control.CheckedChange -= this.RadioGroupOnCheckedChange;
                this.Control.ClearCheck();
                this.Control.CheckedChange += this.RadioGroupOnCheckedChange;

                return;
            }

            // Checking the radio raises CheckedChange, which writes the same key back to
            // SelectedKey.
            radio.Checked = true;
        }
    }
}
