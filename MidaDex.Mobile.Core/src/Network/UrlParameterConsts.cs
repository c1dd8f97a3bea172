/*
 * Query parameter names shared by the network requests, so each key is spelled in one place.
 */
namespace MidaDex.Mobile.Core.Network
{
	/// <summary>
	/// Constant names are for callers; the strings are what is sent. Code and PinCode both hold
	/// "code", so a request that sets both produces the same key twice.
	/// </summary>
	public static class UrlParameterConsts
	{
		public const string Email = "email";
		public const string FieldId = "fieldId";
		public const string FieldRecordId = "fieldRecordId";
		public const string NoteId = "noteId";
		public const string DeviceId = "deviceId";
		public const string Lang = "lang";
		public const string Units = "units";
		public const string NotificationId = "notificationId";
		public const string Code = "code";
		public const string PremiumUser = "premiumUser";
		public const string PurchaseId = "purchaseId";
		public const string Quality = "quality";
		public const string PageName = "pageName";
		public const string PinCode = "code";
		public const string Excel = "excel";
	}
}
