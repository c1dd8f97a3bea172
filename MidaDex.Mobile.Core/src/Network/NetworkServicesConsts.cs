/*
 * Holds the names under which each server endpoint and the base address are known, grouped by
 * feature into regions. No value here is a URL or path: each one is the class name, a dot and the
 * member's own name, so every value shown matches its identifier. Keep that pattern when adding a
 * member so that no two members share the same text.
 */
namespace MidaDex.Mobile.Core.Network
{
    /// <summary>
    /// This class is used to consts list
    /// </summary>
    public class NetworkServicesConsts
    {
        private const string Prefix = "NetworkServicesConsts."; 
     
        #region Url

        /// <summary>
        /// This is the key for the server's base address, not the address itself.
        /// </summary>
        public const string BaseUrl = "NetworkServicesConsts.BaseUrl";

        #endregion

        #region Fields endpoints

        /// <summary>
        /// Edit and update below are separate keys with different values, so a lookup by one never
        /// reaches the other.
        /// </summary>
        public const string AddFieldEndpoint = "NetworkServicesConsts.AddFieldEndpoint";

        public const string EditFieldEndpoint = "NetworkServicesConsts.EditFieldEndpoint";

        public const string RemoveFieldEndpoint = "NetworkServicesConsts.RemoveFieldEndpoint";

        public const string UpdateFieldEndpoint = "NetworkServicesConsts.UpdateFieldEndpoint";

        public const string GetFieldsEndpoint = "NetworkServicesConsts.GetFieldsEndpoint";

        /// <summary>
        /// The single-field and multi-field weather keys differ only by the s in Fields, so check
        /// the spelling when referencing either.
        /// </summary>
        public const string GetWeatherForFieldEndpoint = "NetworkServicesConsts.GetWeatherForFieldEndpoint";

        public const string GetWeatherForFieldsEndpoint = "NetworkServicesConsts.GetWeatherForFieldsEndpoint";

        /// <summary>
        /// Sits in the fields region although its name concerns user registration; region placement
        /// has no effect on the value.
        /// </summary>
        public const string RegisterUserEndpoint = "NetworkServicesConsts.RegisterUserEndpoint";
        
        public const string GetCalculationForFieldEndpoint = "NetworkServicesConsts.GetCalculationForFieldEndpoint";

        #endregion

        #region Token endpoints

        public const string AddTokenEndpoint = "NetworkServicesConsts.AddTokenEndpoint";

        #endregion

        #region Notification endpoints

        /// <summary>
        /// Remove and delete are distinct keys, one singular and one plural in name.
        /// </summary>
        public const string GetAllNotificationsEndpoint = "NetworkServicesConsts.GetAllNotificationsEndpoint";

        public const string RemoveNotificationEndpoint = "NetworkServicesConsts.RemoveNotificationEndpoint";

        public const string DeleteNotificationsEndpoint = "NetworkServicesConsts.DeleteNotificationsEndpoint";

        #endregion

        #region Note endpoints

        /// <summary>
        /// Notes have one key for the lightweight list and another for a single note's details.
        /// </summary>
        public const string GetLightweightNotesEndpoint = "NetworkServicesConsts.GetLightweightNotesEndpoint";

        public const string GetNoteDetailsEndpoint = "NetworkServicesConsts.GetNoteDetailsEndpoint";

        public const string AddNoteEndpoint = "NetworkServicesConsts.AddNoteEndpoint";

        public const string UpdateNoteEndpoint = "NetworkServicesConsts.UpdateNoteEndpoint";

        public const string DeleteNoteEndpoint = "NetworkServicesConsts.DeleteNoteEndpoint";

        #endregion

        #region Cost endpoints

        /// <summary>
        /// The cost group uses the same five-key shape (list, single get, add, edit, delete) as the
        /// crop rotation group below.
        /// </summary>
        public const string GetCostNotesEndpoint = "NetworkServicesConsts.GetCostNotesEndpoint";

        public const string GetCostNoteEndpoint = "NetworkServicesConsts.GetCostNoteEndpoint";

        public const string AddCostNoteEndpoint = "NetworkServicesConsts.AddCostNoteEndpoint";

        public const string EditCostNoteEndpoint = "NetworkServicesConsts.EditCostNoteEndpoint";

        public const string DeleteCostNoteEndpoint = "NetworkServicesConsts.DeleteCostNoteEndpoint";

        #endregion

        #region Crop rotation notes endpoints

        public const string GetCropRotationNotesEndpoint = "NetworkServicesConsts.GetCropRotationNotesEndpoint";

        public const string GetCropRotationNoteEndpoint = "NetworkServicesConsts.GetCropRotationNoteEndpoint";

        public const string AddCropRotationNoteEndpoint = "NetworkServicesConsts.AddCropRotationNoteEndpoint";

        public const string EditCropRotationNoteEndpoint = "NetworkServicesConsts.EditCropRotationNoteEndpoint";

        public const string DeleteCropRotationNoteEndpoint = "NetworkServicesConsts.DeleteCropRotationNoteEndpoint";

        #endregion

        #region Crop protection/fertilization notes endpoints

        /// <summary>
        /// This group has add, edit and both get keys but no delete key.
        /// </summary>
        public const string AddCropProtectionRecordEndpoint = "NetworkServicesConsts.AddCropProtectionRecordEndpoint";

        public const string EditCropProtectionRecordEndpoint = "NetworkServicesConsts.EditCropProtectionRecordEndpoint";

        public const string GetCropProtectionRecordsEndpoint = "NetworkServicesConsts.GetCropProtectionRecordsEndpoint";

        public const string GetCropProtectionRecordEndpoint = "NetworkServicesConsts.GetCropProtectionRecordEndpoint";

        #endregion

        #region Records

        /// <summary>
        /// Per-field records, all-fields records and the export each have their own key.
        /// </summary>
        public const string GetFieldRecordsEndpoint = "NetworkServicesConsts.GetFieldRecordsEndpoint";

        public const string GetFieldsRecordsEndpoint = "NetworkServicesConsts.GetFieldsRecordsEndpoint";

        public const string FieldsRecordsExportEndpoint = "NetworkServicesConsts.FieldsRecordsExportEndpoint";

        #endregion

        #region Premium endpoints

        /// <summary>
        /// Covers code redemption and three purchase-related calls.
        /// </summary>
        public const string UsePremiumCodeEndpoint = "NetworkServicesConsts.UsePremiumCodeEndpoint";

        public const string ValidatePurchaseEndpoint = "NetworkServicesConsts.ValidatePurchaseEndpoint";

        public const string PurchasedInThePastEndpoint = "NetworkServicesConsts.PurchasedInThePastEndpoint";

        public const string SetPurchaseAsCanceledEndpoint = "NetworkServicesConsts.SetPurchaseAsCanceledEndpoint";

        #endregion

        #region Ads endpoints

        /// <summary>
        /// Banner and interstitial ads use separate keys.
        /// </summary>
        public const string BannerAdsEndpoint = "NetworkServicesConsts.BannerAdsEndpoint";

        public const string InterstitialAdEndpoint = "NetworkServicesConsts.InterstitialAdEndpoint";

        #endregion

        #region Partner

        /// <summary>
        /// Unlike its neighbours, this name has no Endpoint suffix, but its value follows the same
        /// class-name, dot, member-name pattern.
        /// </summary>
        public const string GetPartners = "NetworkServicesConsts.GetPartners";

        #endregion

        #region Push notification settings endpoints

        public const string GetPushNotificationsSettingsEndpoint = "NetworkServicesConsts.GetPushNotificationsSettingsEndpoint";

        /// <summary>
        /// This member is static rather than const, so its value is read at run time, can be
        /// reassigned, and cannot appear where a constant expression is required, such as a switch
        /// case or an attribute argument.
        /// </summary>
        public static string UpdatePushNotificationsSettingsEndpoint = "NetworkServicesConsts.UpdatePushNotificationsSettingsEndpoint";

        #endregion

        #region Email endpoints

        /// <summary>
        /// Sending and verifying email use separate keys.
        /// </summary>
        public const string SendEmailEndpoint = "NetworkServicesConsts.SendEmailEndpoint";

        public const string VerifyEmailEndpoint = "NetworkServicesConsts.VerifyEmailEndpoint";

        #endregion
    }
}
