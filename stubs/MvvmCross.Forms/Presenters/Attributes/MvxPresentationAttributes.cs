// Stand-in of MvvmCross.Forms's presentation attributes (called members only), written from the callers.
using System;

namespace MvvmCross.Forms.Presenters.Attributes
{
    public enum MasterDetailPosition
    {
        Root,
        Master,
        Detail
    }

    public enum TabbedPosition
    {
        Root,
        Tab
    }

    /// <summary>How the presenter shows a page class.</summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = true)]
    public abstract class MvxPagePresentationAttribute : Attribute
    {
        /// <summary>Put the page in a new NavigationPage where it becomes a root (detail, modal, master). Default true.</summary>
        public bool WrapInNavigationPage { get; set; } = true;

        /// <summary>
        /// Detail: replaces the detail instead of pushing onto it. Content page: pushed directly above
        /// the navigation root, dropping the pages between.
        /// </summary>
        public bool NoHistory { get; set; }
    }

    /// <summary>Pushed onto the topmost NavigationPage (the top modal's, else the detail's).</summary>
    public class MvxContentPagePresentationAttribute : MvxPagePresentationAttribute
    {
    }

    public class MvxMasterDetailPagePresentationAttribute : MvxPagePresentationAttribute
    {
        public MvxMasterDetailPagePresentationAttribute(MasterDetailPosition position = MasterDetailPosition.Detail)
        {
            Position = position;
        }

        public MasterDetailPosition Position { get; set; }
    }

    public class MvxTabbedPagePresentationAttribute : MvxPagePresentationAttribute
    {
        public MvxTabbedPagePresentationAttribute(TabbedPosition position = TabbedPosition.Tab)
        {
            Position = position;
        }

        public TabbedPosition Position { get; set; }

        /// <summary>The tab's icon file.</summary>
        public string Icon { get; set; }
    }

    public class MvxModalPresentationAttribute : MvxPagePresentationAttribute
    {
    }
}
