/*
 * Dosage units per hectare; each value is mapped to its JSON string by JsonEnumMap.
 */
using MidaDex.Mobile.Core.Converters;

namespace MidaDex.Mobile.Core.Model.Enums
{
	public enum DosageMeasureUnit
	{
		[JsonEnumMap("LITER_PER_HECTARE")] LiterPerHectare = 0,
		[JsonEnumMap("KILO_PER_HECTARE")] KiloPerHectare = 1,
	}
}
