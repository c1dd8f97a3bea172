using System;
using MidaDex.Mobile.Core.Converters;
using MidaDex.Mobile.Core.Model.Enums;
using Newtonsoft.Json;

namespace MidaDex.Mobile.Core.Model.Records.Dto
{
    /// <summary>
    /// A crop protection record as the server sends it: date and time in one value, the unit as
    /// its mapped name (e.g. "LITER_PER_HECTARE").
    /// </summary>
    public class CropProtectionRecordDto
    {
        public Guid? Id { get; set; }

        public DateTime ProtectionDateTime { get; set; }

        public string PlantName { get; set; }

        public string ProtectionProductName { get; set; }

        public decimal Area { get; set; }

        public decimal? ProtectionConcentration { get; set; }

        public decimal Dose { get; set; }

        [JsonConverter(typeof(JsonEnumMapConverter<DosageMeasureUnit>))]
        public DosageMeasureUnit DosageMeasureUnit { get; set; }

        public string ProtectionReason { get; set; }
    }
}
