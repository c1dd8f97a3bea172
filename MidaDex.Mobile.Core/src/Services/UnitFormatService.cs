/*
 * Reports the unit system; it always returns Metric, with no setting or device check.
 */
using MidaDex.Mobile.Core.Model.Enums;
using MidaDex.Mobile.Core.Services.Abstractions;

namespace MidaDex.Mobile.Core.Services
{
    public class UnitFormatService : IUnitsFormatService
    {
        public UnitFormat GetUnitFormat()
        {
            return UnitFormat.Metric;
        }
    }
}
