// Plain stand-in of Android's views: a tree of views holding their state (text, background, children);
// nothing is measured or drawn. The device reads the state and taps views through PerformClick.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Util;

namespace Android.Views
{
    public enum ViewStates
    {
        Visible = 0,
        Invisible = 4,
        Gone = 8
    }

    public class View : Java.Lang.Object
    {
        static int _NextId = 0x00FF0000;

        public View(Context context) : this(context, null, 0) { }
        public View(Context context, IAttributeSet attrs) : this(context, attrs, 0) { }
        /// <summary>
        /// The attribute set and style are ignored here, unlike Android, which applies them in this
        /// constructor; only Id is set, to -1 (Android's NO_ID).
        /// </summary>
        public View(Context context, IAttributeSet attrs, int defStyleAttr)
        {
            Context = context;
            Id = -1;
        }

        public Context Context { get; }
        public int Id { get; set; }
        public object Tag { get; set; }
        public ViewGroup Parent { get; internal set; }
        public ViewGroup.LayoutParams LayoutParameters { get; set; }
        public bool Clickable { get; set; }
        public virtual bool Enabled { get; set; } = true;
        public ViewStates Visibility { get; set; }
        /// <summary>
        /// Width and Height stay 0 unless a subclass sets them, since nothing here measures or lays
        /// out views as Android does.
        /// </summary>
        public int Height { get; protected set; }
        public int Width { get; protected set; }
        public int MinimumHeight { get; private set; }
        public Drawable Background { get; private set; }
        /// <summary>The resource name of the background set by id (e.g. "drawable/LeftRadioButton").</summary>
        public string BackgroundResourceName { get; private set; }
        public int BackgroundResourceId { get; private set; }
        public int[] Padding { get; } = new int[4];
        public Android.Content.Res.Resources Resources => Context.Resources;

        public event EventHandler Click;

        /// <summary>
        /// Android's generated ids start at 1 and wrap before 0x00FFFFFF; these start at 0x00FF0001
        /// and never wrap.
        /// </summary>
        public static int GenerateViewId() => ++_NextId;

        public void SetBackground(Drawable background) { Background = background; BackgroundResourceName = null; }

        public void SetBackgroundResource(int resid)
        {
            BackgroundResourceId = resid;
            BackgroundResourceName = DeviceHost.GetResourceName(resid) ?? resid.ToString();
            Background = new Drawable { Source = BackgroundResourceName };
        }

        public virtual void SetBackgroundColor(Color color) => Background = new ColorDrawable(color);

        public void SetPadding(int left, int top, int right, int bottom)
        {
            Padding[0] = left; Padding[1] = top; Padding[2] = right; Padding[3] = bottom;
        }

        public void SetMinimumHeight(int minHeight) => MinimumHeight = minHeight;

        public View FindViewById(int id) => FindView(id);

        public T FindViewById<T>(int id) where T : View => FindView(id) as T;

        protected virtual View FindView(int id) => Id == id ? this : null;

        /// <summary>A tap on the view (what the device's `tap` does).</summary>
        public virtual bool PerformClick()
        {
            // Android's performClick does not check Enabled and returns true only when a click
            // listener ran; here a disabled view returns false without raising Click.
            if (!Enabled)
                return false;
            DeviceHost.Touch();
            Click?.Invoke(this, EventArgs.Empty);
            return Click != null;
        }

        /// <summary>
        /// Android only schedules a later redraw; here OnDraw runs at once on a fresh Canvas.
        /// </summary>
        public void Invalidate() => OnDraw(new Canvas());

        protected virtual void OnDraw(Canvas canvas) { }

        /// <summary>This view and every view under it.</summary>
        public virtual IEnumerable<View> Descendants()
        {
            yield return this;
        }
    }

    public class ColorDrawable : Drawable
    {
        public ColorDrawable(Color color) { Color = color; Source = color.ToString(); }

        public Color Color { get; }
    }

    public class ViewGroup : View
    {
        readonly List<View> _Children = new List<View>();

        public ViewGroup(Context context) : base(context) { }
        public ViewGroup(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public ViewGroup(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }

        public int ChildCount => _Children.Count;

        public virtual void AddView(View child) => AddView(child, -1, child.LayoutParameters);

        public void AddView(View child, int width, int height) => AddView(child, -1, new LayoutParams(width, height));

        public void AddView(View child, LayoutParams layoutParams) => AddView(child, -1, layoutParams);

        public virtual void AddView(View child, int index, LayoutParams layoutParams)
        {
            if (child.Parent != null)
                throw new InvalidOperationException("The specified child already has a parent.");
            child.Parent = this;
            if (layoutParams != null)
                child.LayoutParameters = layoutParams;
            if (index < 0 || index > _Children.Count)
                _Children.Add(child);
            else
                _Children.Insert(index, child);
            OnChildAdded(child);
        }

        protected virtual void OnChildAdded(View child) { }

        public void RemoveView(View child)
        {
            if (_Children.Remove(child))
                child.Parent = null;
        }

        public void RemoveAllViews()
        {
            foreach (var child in _Children)
                child.Parent = null;
            _Children.Clear();
        }

        public int IndexOfChild(View child) => _Children.IndexOf(child);

        public View GetChildAt(int index) => index >= 0 && index < _Children.Count ? _Children[index] : null;

        protected override View FindView(int id) => base.FindView(id) ?? _Children.Select(c => c.FindViewById(id)).FirstOrDefault(v => v != null);

        public override IEnumerable<View> Descendants() => new View[] { this }.Concat(_Children.SelectMany(c => c.Descendants()));

        /// <summary>Draws the children (the device draws no pixels; renderers hook this to adjust their views).</summary>
        public void DrawChildren()
        {
            var canvas = new Canvas();
            foreach (var child in _Children.ToList())
                DrawChild(canvas, child, DateTime.UtcNow.Ticks / 10000);
        }

        protected virtual bool DrawChild(Canvas canvas, View child, long drawingTime)
        {
            child.Invalidate();
            (child as ViewGroup)?.DrawChildren();
            return true;
        }

        public class LayoutParams : Java.Lang.Object
        {
            public const int MatchParent = -1;
            public const int FillParent = -1;
            public const int WrapContent = -2;

            public LayoutParams(int width, int height) { Width = width; Height = height; }

            public int Width { get; set; }
            public int Height { get; set; }
        }

        public class MarginLayoutParams : LayoutParams
        {
            public MarginLayoutParams(int width, int height) : base(width, height) { }

            public int LeftMargin { get; set; }
            public int TopMargin { get; set; }
            public int RightMargin { get; set; }
            public int BottomMargin { get; set; }

            public void SetMargins(int left, int top, int right, int bottom)
            {
                LeftMargin = left; TopMargin = top; RightMargin = right; BottomMargin = bottom;
            }
        }
    }
}
