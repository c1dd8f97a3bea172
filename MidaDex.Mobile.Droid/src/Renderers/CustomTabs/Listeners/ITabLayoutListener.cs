using MidaDex.Mobile.Attributes;
using Android.Support.Design.Widget;
using Xamarin.Forms;

namespace MidaDex.Mobile.Droid.Renderers.CustomTabs.Listeners
{
    /// <summary>
    /// Tab layout listener interface.
    /// </summary>
    public interface ITabLayoutListener
    {
        /// <summary>
        /// Adjusts the tab layout.
        /// </summary>
        /// <param name="tabLayout">Tab layout.</param>
        /// <param name="attribute">Attribute for tab layout.</param>
        /// <param name="tabbedPage">Tabbed page.</param>
        /// <returns>True if the tab layout is adjusted else returns false.</returns>
        bool AdjustTabLayout(TabLayout tabLayout, CustomTabLayoutAttribute attribute, TabbedPage tabbedPage);

        /// <summary>
        /// Adjusts the tabs.
        /// </summary>
        /// <param name="tabLayout">Tab layout.</param>
        /// <param name="tabbedPage">Tabbed page.</param>
        /// <returns>True if the tabs are adjusted else returns false.</returns>
        bool AdjustTabs(TabLayout tabLayout, TabbedPage tabbedPage);
    }
}
