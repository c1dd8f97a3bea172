/*
 * Ad kinds, each mapped to a JSON string by JsonEnumMap; Undefined is mapped to null.
 */
using MidaDex.Mobile.Core.Converters;

namespace MidaDex.Mobile.Core.Model.Enums
{
	public enum AdType
	{
		[JsonEnumMap(null)] Undefined = 0,
		[JsonEnumMap("NO_AD")] NoAd = 1,
		[JsonEnumMap("AD_MOB")] AdMob = 2,
		[JsonEnumMap("AD_EDGE")] AdEdge = 3,
	}
}
