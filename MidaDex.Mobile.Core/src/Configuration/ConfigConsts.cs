/*
 * Holds configuration key names for log reporting, sales contacts, crop rotation years, the pro
 * version and interstitial ad inactivity, each built as the prefix, a dot and a name.
 */
namespace MidaDex.Mobile.Core.Configuration
{
    public class ConfigConsts
    {
        /// <summary>
        /// Changing this prefix renames every key in this class at once.
        /// </summary>
        private const string _Prefix = "ConfigConsts";

        // Keys
        public const string LogsPublicCryptoKey = _Prefix + ".LogsPublicCryptoKey";

        public const string LogsReportEmail = _Prefix + ".LogsReportEmail";

        public const string LogsReportEmailSubject = _Prefix + ".LogsReportEmailSubject";

        public const string SalesEmail = _Prefix + ".SalesEmail";

        public const string SalesPhoneNumber = _Prefix + ".SalesPhoneNumber";

        public const string CropRotationMinPickerYear = _Prefix + ".CropRotationMinPickerYear";

        public const string CropRotationMaxPickerYear = _Prefix + ".CropRotationMaxPickerYear";

        public const string CropRotationMinSupportedYear = _Prefix + ".CropRotationMinSupportedYear";

        public const string ProVersionSubscriptionId = _Prefix + ".ProVersionSubscriptionId";

        public const string ProVersionPlayStoreLink = _Prefix + ".ProVersionPlayStoreLink";

        public const string ProVersionWebPlayStoreLink = _Prefix + ".ProVersionWebPlayStoreLink";

        /// <summary>
        /// The key text is spelled differently from the member name; changing that text changes
        /// which key is looked up.
        /// </summary>
        public const string InterstitialAdsCloseInactivityThreshold = _Prefix + ".InterstitialAdsCloseInactivityThreeshold";
    }
}
