/*
 * Spray verdicts for a field; Undefined is zero and the default value.
 */
namespace MidaDex.Mobile.Core.Model.Enums
{
	public enum SprayStatus
	{
		Undefined = 0,
		Spray,
		CanSpray,
		DoNotSpray
	}
}
