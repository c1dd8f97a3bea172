using System.Collections.Generic;

namespace MidaDex.Mobile.Core.Model.Records.Dto
{
    /// <summary>
    /// The records of one field in the all-fields summary, named by the field.
    /// </summary>
    public class FieldRecordsSummaryDto
    {
        public string FieldName { get; set; }

        public IList<CropProtectionRecordDto> CropProtectionRecords { get; set; }
    }
}
