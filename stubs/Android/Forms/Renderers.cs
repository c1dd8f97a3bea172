// Plain stand-in of Xamarin.Forms' Android renderers and effects: a renderer holds its Forms element and a native
// view; Forms' calls (SetElement → OnElementChanged, OnElementPropertyChanged, effects attached with their
// container and control) are made as Forms makes them. Nothing is measured or drawn.
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using Android.Content;
using Android.Runtime;
using Xamarin.Forms.Internals;
using AColor = Android.Graphics.Color;
using AView = Android.Views.View;
using AViewGroup = Android.Views.ViewGroup;

namespace Xamarin.Forms.Platform.Android
{
    public interface IVisualElementRenderer : IRegisterable, IDisposable
    {
        VisualElement Element { get; }
        AView View { get; }
        void SetElement(VisualElement element);
        event EventHandler<VisualElementChangedEventArgs> ElementChanged;
    }

    public class ElementChangedEventArgs<TElement> : EventArgs where TElement : Element
    {
        public ElementChangedEventArgs(TElement oldElement, TElement newElement)
        {
            OldElement = oldElement;
            NewElement = newElement;
        }

        public TElement OldElement { get; }
        public TElement NewElement { get; }
    }

    public class VisualElementChangedEventArgs : ElementChangedEventArgs<VisualElement>
    {
        public VisualElementChangedEventArgs(VisualElement oldElement, VisualElement newElement) : base(oldElement, newElement) { }
    }

    public abstract class VisualElementRenderer<TElement> : AViewGroup, IVisualElementRenderer, IEffectControlProvider where TElement : VisualElement
    {
        protected VisualElementRenderer(Context context) : base(context) { }

        public TElement Element { get; private set; }

        VisualElement IVisualElementRenderer.Element => Element;

        public AView View => this;

        public event EventHandler<VisualElementChangedEventArgs> ElementChanged;

        void IVisualElementRenderer.SetElement(VisualElement element) => SetElement((TElement)element);

        public void SetElement(TElement element)
        {
            var oldElement = Element;
            if (oldElement != null)
                oldElement.PropertyChanged -= ElementPropertyChanged;
            Element = element;
            if (element != null)
                element.PropertyChanged += ElementPropertyChanged;
            OnElementChanged(new ElementChangedEventArgs<TElement>(oldElement, element));
            EffectUtilities.RegisterEffectControlProvider(this, oldElement, element);
        }

        void ElementPropertyChanged(object sender, PropertyChangedEventArgs e) => OnElementPropertyChanged(sender, e);

        protected virtual void OnElementChanged(ElementChangedEventArgs<TElement> e) =>
            ElementChanged?.Invoke(this, new VisualElementChangedEventArgs(e.OldElement, e.NewElement));

        protected virtual void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
        }

        /// <summary>The native view an effect attached to the element works on.</summary>
        protected virtual AView EffectControl => this;

        void IEffectControlProvider.RegisterEffect(Effect effect)
        {
            if (effect is PlatformEffect platformEffect)
            {
                platformEffect.SetContainer(this);
                platformEffect.SetControl(EffectControl);
            }
        }
    }

    public abstract class ViewRenderer<TView, TNativeView> : VisualElementRenderer<TView> where TView : View where TNativeView : AView
    {
        protected ViewRenderer(Context context) : base(context) { }

        public TNativeView Control { get; private set; }

        protected override AView EffectControl => (AView)Control ?? this;

        protected void SetNativeControl(TNativeView control)
        {
            if (Control != null)
                RemoveView(Control);
            Control = control;
            if (control != null)
                AddView(control);
        }
    }

    public abstract class ViewRenderer : ViewRenderer<View, AView>
    {
        protected ViewRenderer(Context context) : base(context) { }
    }

    /// <summary>The renderer Forms uses for an element the app exports none for: a plain native view (for effects).</summary>
    public class DefaultRenderer : ViewRenderer<View, AView>
    {
        public DefaultRenderer(Context context) : base(context) { }

        protected override void OnElementChanged(ElementChangedEventArgs<View> e)
        {
            base.OnElementChanged(e);
            if (Control == null && e.NewElement != null)
                SetNativeControl(new AView(Context));
        }
    }

    public abstract class PlatformEffect : PlatformEffect<AViewGroup, AView>
    {
    }

    public class WebViewRenderer : ViewRenderer<WebView, global::Android.Webkit.WebView>
    {
        public WebViewRenderer(Context context) : base(context) { }

        protected override void OnElementChanged(ElementChangedEventArgs<WebView> e)
        {
            base.OnElementChanged(e);
            if (e.NewElement == null)
                return;
            if (Control == null)
                SetNativeControl(new global::Android.Webkit.WebView(Context));
            // Only a URL source is loaded here; Forms' own renderer also loads an
            // HtmlWebViewSource, which this stub leaves as an empty page.
            if (e.NewElement.Source is UrlWebViewSource source && source.Url != null)
                Control.LoadUrl(source.Url);
        }
    }

    public static class ColorExtensions
    {
        public static AColor ToAndroid(this Color self) =>
            self.IsDefault ? AColor.Transparent : new AColor((byte)(255 * self.R), (byte)(255 * self.G), (byte)(255 * self.B), (byte)(255 * self.A));
    }

    public static class ResourceManager
    {
        /// <summary>A drawable resource by name (without extension); null when the app has no such drawable.</summary>
        public static global::Android.Graphics.Drawables.Drawable GetDrawable(this Context context, string name)
        {
            var id = DeviceHost.GetResourceId("drawable", name);
            return id == 0 ? null : new global::Android.Graphics.Drawables.Drawable { Source = DeviceHost.GetResourceName(id) };
        }
    }
}

namespace Xamarin.Forms.Platform.Android.AppCompat
{
    using global::Android.Support.Design.Widget;

    /// <summary>A tabbed page: a tab strip with one tab per child page (titles), kept in step with the children.</summary>
    public class TabbedPageRenderer : VisualElementRenderer<TabbedPage>
    {
        TabLayout _TabLayout;

        public TabbedPageRenderer(Context context) : base(context) { }

        protected override void OnElementChanged(ElementChangedEventArgs<TabbedPage> e)
        {
            base.OnElementChanged(e);
            if (e.OldElement != null)
                ((INotifyCollectionChanged)e.OldElement.Children).CollectionChanged -= ChildrenChanged;
            if (e.NewElement == null)
                return;
            if (_TabLayout == null)
            {
                _TabLayout = new TabLayout(Context);
                AddView(_TabLayout);
            }
            ((INotifyCollectionChanged)e.NewElement.Children).CollectionChanged += ChildrenChanged;
            UpdateTabs();
        }

        void ChildrenChanged(object sender, NotifyCollectionChangedEventArgs e) => UpdateTabs();

        /// <summary>
        /// Only the tab titles are kept in step. Forms' AppCompat renderer also builds a pager that
        /// shows each child page's content and selects the current page; this stub creates no child
        /// views and ignores icons and selection.
        /// </summary>
        void UpdateTabs()
        {
            _TabLayout.RemoveAllTabs();
            foreach (var page in Element.Children)
                _TabLayout.AddTab(_TabLayout.NewTab().SetText(page.Title));
        }
    }
}
