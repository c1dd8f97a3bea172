/*
 * Reports the UnitFormat currently in use.
 */
using MidaDex.Mobile.Core.Model.Enums;

namespace MidaDex.Mobile.Core.Services.Abstractions
{
	public interface IUnitsFormatService
	{
		UnitFormat GetUnitFormat();
	}
}
