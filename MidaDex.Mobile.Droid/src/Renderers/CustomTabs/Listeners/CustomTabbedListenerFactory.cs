/*
 * Picks the tab listener named by the attribute's TabLayout string: "NoteTabLayout" yields a
 * NoteTabLayoutListener, and any other value yields null, which leaves the tabs unstyled.
 */
using MidaDex.Mobile.Attributes;

namespace MidaDex.Mobile.Droid.Renderers.CustomTabs.Listeners
{
    public static class CustomTabbedListenerFactory
    {
        #region methods
        public static ITabLayoutListener CreateListener(CustomTabLayoutAttribute attribute)
        {
            if (attribute.TabLayout == "NoteTabLayout")
            {
                return new NoteTabLayoutListener();
            }

            return null;
        }
        #endregion
    }
}
