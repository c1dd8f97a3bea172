/*
 * Main menu entries, numbered implicitly from zero in the order listed.
 */
namespace MidaDex.Mobile.Core.Model.Enums
{
	public enum MainMenuEntryType
	{
		FieldsList,
		FieldsRecords,
		MoreFields,
		Partners,
		Settings,
		LoginWithGoogle,
		Logout
	}
}
