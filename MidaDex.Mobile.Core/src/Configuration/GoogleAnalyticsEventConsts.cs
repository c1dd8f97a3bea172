/*
 * Holds the analytics event category names, one per screen or feature, each string equal to its
 * member name.
 */
namespace MidaDex.Mobile.Core.Configuration
{
    /// <summary>
    /// Values are plain literals rather than nameof, so renaming a member leaves its reported
    /// category text unchanged.
    /// </summary>
    public class GoogleAnalyticsEventConsts
    {
        /// <summary>
        /// Category names are sent as-is to analytics; renaming one starts a new category.
        /// </summary>
        public const string AddFieldCategory = "AddFieldCategory";

        public const string CalculatorResultCategory = "CalculatorResultCategory";

        public const string CalculatorCategory = "CalculatorCategory";

        public const string EditFieldCategory = "EditFieldCategory";

        public const string FieldManagementCategory = "FieldManagementCategory";

        public const string FieldPreviewCategory = "FieldPreviewCategory";

        public const string MainCategory = "MainCategory";

        public const string MapCategory = "MapCategory";

        public const string TermsAndConditionsCategory = "TermsAndConditionsCategory";

        public const string GDPRCategory = "GDPRCategory";

        public const string NotificationHistoryCategory = "NotificationHistoryCategory";

        public const string AdCategory = "AdCategory";
    }
}
