/*
 * Replaces Xamarin.Forms' Android renderer for every TabbedPage, so that pages whose type carries
 * CustomTabLayoutAttribute get their tab strip restyled by a listener. OnElementChanged reads the
 * attribute and asks the factory for a listener. DrawChild applies the listener's adjustments once
 * the TabLayout has one tab per child page, and stops repeating them after both adjustments report
 * success.
 */
using Android.Content;
using Android.Graphics;
using Android.Support.Design.Widget;
using MidaDex.Mobile.Attributes;
using MidaDex.Mobile.Droid.Renderers.CustomTabs.Listeners;
using System.Reflection;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: ExportRenderer(typeof(TabbedPage), typeof(MidaDex.Mobile.Droid.Renderers.CustomTabs.CustomTabbedRenderer))]

namespace MidaDex.Mobile.Droid.Renderers.CustomTabs
{
    public class CustomTabbedRenderer : Xamarin.Forms.Platform.Android.AppCompat.TabbedPageRenderer
    {
        #region fields
        private ITabLayoutListener _layoutListener;
        private CustomTabLayoutAttribute _attribute;
        private bool _tabAdjustmentsCompleted;
        #endregion


        public CustomTabbedRenderer(Context context)
            : base(context)
        {}


        #region protected
        protected override void OnElementChanged(ElementChangedEventArgs<TabbedPage> e)
        {
            base.OnElementChanged(e);
            // The attribute is read from the page's runtime type, so a subclass of TabbedPage must
            // carry it. Without it the method returns before any listener is chosen.
            _attribute = Element?.GetType().GetCustomAttribute<CustomTabLayoutAttribute>();
            if (_attribute == null)
            {
                return;
            }

            _layoutListener = CustomTabbedListenerFactory.CreateListener(_attribute);
        }

        protected override bool DrawChild(Canvas canvas, Android.Views.View child, long drawingTime)
        {
            if (child is TabLayout tabLayout)
            {
                // DrawChild runs on every draw. Waiting until the tab count equals the number of
                // child pages lets AdjustTabs index Children by tab position, and the flag keeps
                // the work from repeating.
                if (tabLayout.TabCount > 0 && tabLayout.TabCount == Element.Children.Count && !_tabAdjustmentsCompleted)
                {
                    var successLayout = _layoutListener?.AdjustTabLayout(tabLayout, _attribute, Element);
                    var successTabs = _layoutListener?.AdjustTabs(tabLayout, Element);
                    // The && short-circuits, so successTabs.Value is read only when a listener
                    // returned a layout result. With no listener the flag stays false, and the
                    // check simply repeats on later draws.
                    _tabAdjustmentsCompleted = (successLayout.HasValue && successLayout.Value) && successTabs.Value;
                }
            }

            return base.DrawChild(canvas, child, drawingTime);
        }
        #endregion
    }
}
