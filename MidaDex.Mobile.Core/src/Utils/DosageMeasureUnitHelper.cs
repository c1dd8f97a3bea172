/*
 * Exposes every DosageMeasureUnit enum value, sorted by underlying value, as a new array on each
 * read.
 */
using System;
using MidaDex.Mobile.Core.Model.Enums;

namespace MidaDex.Mobile.Core.Utils
{
    public static class DosageMeasureUnitHelper
    {
        public static DosageMeasureUnit[] GetMeasureUnits
        {
            get
            {
                return (DosageMeasureUnit[]) Enum.GetValues(typeof(DosageMeasureUnit));
            }
        }
    }
}
