// Plain stand-in of Android's widgets: layouts, text views, edit fields, images, radio groups and toasts. They
// hold their state for the device's screen; a toast is shown on the device until its next screen.
using System;
using System.Linq;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Text;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    public enum Orientation
    {
        Horizontal = 0,
        Vertical = 1
    }

    public class FrameLayout : ViewGroup
    {
        public FrameLayout(Context context) : base(context) { }
        public FrameLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }

    public class LinearLayout : ViewGroup
    {
        public LinearLayout(Context context) : base(context) { }
        public LinearLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public Orientation Orientation { get; set; }

        public new class LayoutParams : MarginLayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height) { }
        }
    }

    public class RelativeLayout : ViewGroup
    {
        public RelativeLayout(Context context) : base(context) { }
        public RelativeLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public new class LayoutParams : MarginLayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height) { }
        }
    }

    public class TextView : View
    {
        public TextView(Context context) : base(context) { }
        public TextView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public TextView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }

        public virtual string Text { get; set; }
        public Color TextColor { get; private set; }
        public TextUtils.TruncateAt Ellipsize { get; set; }
        public bool SingleLine { get; private set; }

        public void SetTextColor(Color color) => TextColor = color;
        /// <summary>
        /// Android's setWidth fixes both the minimum and maximum width and takes effect at the next
        /// layout; here Width is set at once.
        /// </summary>
        public void SetWidth(int pixels) => Width = pixels;
        public void SetSingleLine(bool singleLine) => SingleLine = singleLine;
    }

    public class EditText : TextView
    {
        public EditText(Context context) : base(context) { }
        public EditText(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }

    public class Button : TextView
    {
        public Button(Context context) : base(context) { }
        public Button(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public Button(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
    }

    public class CompoundButton : Button
    {
        bool _Checked;

        public CompoundButton(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }

        public event EventHandler CheckedChange;

        public virtual bool Checked
        {
            get => _Checked;
            set
            {
                if (_Checked == value)
                    return;
                _Checked = value;
                CheckedChange?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Unlike Android's CompoundButton, which toggles regardless of Enabled and returns what
        /// the base click returned, a disabled button returns false here and an enabled one always
        /// returns true.
        /// </summary>
        public override bool PerformClick()
        {
            if (!Enabled)
                return false;
            Checked = this is RadioButton || !Checked;
            base.PerformClick();
            return true;
        }
    }

    public class RadioButton : CompoundButton
    {
        public RadioButton(Context context) : this(context, null, 0) { }
        public RadioButton(Context context, IAttributeSet attrs) : this(context, attrs, 0) { }
        public RadioButton(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
    }

    /// <summary>A group of radio buttons, at most one checked; raises CheckedChange with the checked child's id.</summary>
    public class RadioGroup : LinearLayout
    {
        bool _Updating;

        /// <summary>
        /// Android's RadioGroup is vertical by default; this one keeps LinearLayout's default
        /// Orientation, Horizontal.
        /// </summary>
        public RadioGroup(Context context) : base(context) { }

        public event EventHandler<CheckedChangeEventArgs> CheckedChange;

        public int CheckedRadioButtonId { get; private set; } = -1;

        protected override void OnChildAdded(View child)
        {
            if (!(child is RadioButton radio))
                return;
            if (radio.Id == -1)
                radio.Id = GenerateViewId();
            radio.CheckedChange += (s, e) =>
            {
                if (_Updating || !radio.Checked)
                    return;
                SetChecked(radio.Id);
            };
            if (radio.Checked)
                SetChecked(radio.Id);
        }

        /// <summary>
        /// Android treats Check(-1) as ClearCheck; here an id that no radio button under the group
        /// has, -1 included, changes nothing.
        /// </summary>
        public void Check(int id)
        {
            if (FindViewById(id) is RadioButton radio)
                radio.Checked = true;
        }

        public void ClearCheck() => SetChecked(-1);

        void SetChecked(int id)
        {
            _Updating = true;
            try
            {
                foreach (var radio in Enumerable.Range(0, ChildCount).Select(GetChildAt).OfType<RadioButton>())
                    if (radio.Id != id)
                        radio.Checked = false;
            }
            finally
            {
                _Updating = false;
            }
            CheckedRadioButtonId = id;
            CheckedChange?.Invoke(this, new CheckedChangeEventArgs(id));
        }

        public class CheckedChangeEventArgs : EventArgs
        {
            public CheckedChangeEventArgs(int checkedId) { CheckedId = checkedId; }

            public int CheckedId { get; }
        }
    }

    public class ImageView : View
    {
        public ImageView(Context context) : base(context) { }
        public ImageView(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public Drawable Drawable { get; private set; }

        public void SetImageDrawable(Drawable drawable) => Drawable = drawable;

        public void SetImageResource(int resId) => Drawable = new Drawable { Source = DeviceHost.GetResourceName(resId) };
    }

    public enum ToastLength
    {
        Short = 0,
        Long = 1
    }

    public class Toast : Java.Lang.Object
    {
        readonly string _Text;

        Toast(string text) { _Text = text; }

        /// <summary>
        /// The context and duration are ignored here; Android shows the toast for a short or long
        /// time.
        /// </summary>
        public static Toast MakeText(Context context, string text, ToastLength duration) => new Toast(text);

        public void Show() => DeviceHost.ShowToast(_Text);
    }
}

namespace Android.Webkit
{
    public class WebSettings : Java.Lang.Object
    {
        public bool AllowUniversalAccessFromFileURLs { get; set; }
        public bool JavaScriptEnabled { get; set; }
    }

    /// <summary>A web view: the device shows the URL it was asked to load.</summary>
    public class WebView : Android.Views.View
    {
        public WebView(Context context) : base(context) { }

        public WebSettings Settings { get; } = new WebSettings();

        public string Url { get; private set; }

        /// <summary>
        /// Unlike Android's WebView, nothing is loaded; the URL is only stored, and the settings
        /// have no effect.
        /// </summary>
        public void LoadUrl(string url) { Url = url; DeviceHost.Touch(); }
    }
}

namespace Android
{
    /// <summary>The platform's own resource ids.</summary>
    public sealed class Resource
    {
        public sealed class Attribute
        {
            public const int AlertDialogIcon = 16843605;
        }
    }
}
