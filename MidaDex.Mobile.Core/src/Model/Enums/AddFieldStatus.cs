/*
 * Steps of adding a field, numbered 0 to 3, with Undefined as the zero default.
 */
namespace MidaDex.Mobile.Core.Model.Enums
{
	public enum AddFieldStatus
	{
		Undefined = 0,
		SetLocation = 1,
		ConfirmLocation = 2,
		ReadyToAdd = 3
	}
}
