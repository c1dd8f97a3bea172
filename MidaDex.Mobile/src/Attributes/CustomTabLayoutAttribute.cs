using System;

namespace MidaDex.Mobile.Attributes
{
    /// <summary>
    /// Names the tab layout a platform renderer applies to a tabbed page, with the tabs' height in
    /// dp and an optional background colour ("#AARRGGBB").
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class CustomTabLayoutAttribute : Attribute
    {
        public CustomTabLayoutAttribute(string tabLayout, int tabsHeight)
        {
            TabLayout = tabLayout;
            TabsHeight = tabsHeight;
        }

        public string TabLayout { get; }

        public int? TabsHeight { get; }

        public string CustomBackgroundHex { get; set; }
    }
}
