/*
 * Field filter choices; matches SprayStatus but adds All to select every field.
 */
namespace MidaDex.Mobile.Core.Model.Enums
{
	public enum FieldStateFilter
	{
		Undefined = 0,
		Spray,
		CanSpray,
		DoNotSpray,
		All
	}
}
