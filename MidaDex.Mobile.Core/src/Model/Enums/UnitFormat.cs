/*
 * Unit systems; Undefined is zero, followed by Standard, Metric and Imperial.
 */
namespace MidaDex.Mobile.Core.Model.Enums
{
	public enum UnitFormat
	{
		Undefined = 0,
		Standard,
		Metric,
		Imperial
	}
}
