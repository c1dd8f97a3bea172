/*
 * Styles a TabLayout for pages marked "NoteTabLayout". AdjustTabLayout applies an optional minimum
 * height and background color from the attribute. AdjustTabs replaces each tab's view with an
 * inflated layout that shows the page title and icon. Both methods return true, which tells the
 * renderer to stop adjusting. Activity resources and the inflater come from CrossCurrentActivity.
 */
using Android.Graphics;
using Android.Support.Design.Widget;
using Android.Views;
using Android.Widget;
using MidaDex.Mobile.Attributes;
using Plugin.CurrentActivity;
using System;
using System.IO;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace MidaDex.Mobile.Droid.Renderers.CustomTabs.Listeners
{
    public class NoteTabLayoutListener : ITabLayoutListener
    {
        public bool AdjustTabLayout(TabLayout tabLayout, CustomTabLayoutAttribute attribute, TabbedPage tabbedPage)
        {
            if (attribute.TabsHeight.HasValue)
            {
                // TabsHeight is in dp and is scaled by the display density, for example 48 dp at
                // density 2.0 gives 96 px. The cast truncates any fraction.
                var tabsHeightPx = (int)Android.Util.TypedValue.ApplyDimension(Android.Util.ComplexUnitType.Dip,
                                              (float)attribute.TabsHeight.Value,
                                              CrossCurrentActivity.Current.Activity.Resources.DisplayMetrics);
                tabLayout.SetMinimumHeight(tabsHeightPx);
            }

            if (!string.IsNullOrEmpty(attribute.CustomBackgroundHex))
            {
                // ParseColor expects a "#RRGGBB" or "#AARRGGBB" string and throws on anything it
                // cannot parse.
                var color = Android.Graphics.Color.ParseColor(attribute.CustomBackgroundHex);
                tabLayout.SetBackgroundColor(color);
            }

            return true;
        }

        public bool AdjustTabs(TabLayout tabLayout, TabbedPage tabbedPage)
        {
            var inflater = LayoutInflater.FromContext(CrossCurrentActivity.Current.Activity);

            for (int i = 0; i < tabLayout.TabCount; i++)
            {
                // Tab i is paired with child page i, so tab order and page order must match. The
                // renderer calls this only when the counts are equal.
                AdjustTab(tabLayout.GetTabAt(i),tabbedPage.Children[i],  inflater);
            }

            return true;
        }

        #region privateMethods
        private static void AdjustTab(TabLayout.Tab tab, Page page, LayoutInflater inflater)
        {
            // A fresh view is inflated for each tab, because a view can have only one parent.
            var tabView = inflater.Inflate(Resource.Layout.tabLayout, null);

            var customTitleTextView = tabView.FindViewById<TextView>(Resource.Id.tabLayout_picker_title);
            var customImageView = tabView.FindViewById<ImageView>(Resource.Id.tabLayout_picker_icon);

            customTitleTextView.Text = page.Title;
            // page.Icon must be set. The extension is stripped so the name matches a drawable
            // resource, for example "note.png" becomes "note".
            var extension = System.IO.Path.GetExtension(page.Icon.File);
            var fileNameIcon = page.Icon.File;
            if (!string.IsNullOrEmpty(extension))
            {
                fileNameIcon = fileNameIcon.Replace(extension, string.Empty);
            }
            customImageView.SetImageDrawable(ResourceManager.GetDrawable(CrossCurrentActivity.Current.AppContext, fileNameIcon));

            tab.SetCustomView(tabView);
        }
        #endregion
    }
}
