using System;

namespace MidaDex.Mobile.Core.Model.Dto
{
    /// <summary>
    /// Criteria of the spray calculator for one field; a null limit is not checked.
    /// </summary>
    public class CalculatorData
    {
        public Guid? FieldId { get; set; }

        public int? ConditionsPeriod { get; set; }

        public double? TemperatureMin { get; set; }

        public double? TemperatureMax { get; set; }

        public double? HumidityMin { get; set; }

        public double? HumidityMax { get; set; }

        public double? MaxWind { get; set; }
    }
}
