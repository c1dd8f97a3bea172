/*
 * Ad quality levels with explicit values 0 to 2, from Low to High.
 */
namespace MidaDex.Mobile.Core.Model.Enums
{
	public enum AdQuality
	{
		Low = 0,
		Medium = 1,
		High = 2,
	}
}
