using System.Collections.Generic;

namespace MidaDex.Mobile.Core.Model.Records.Dto
{
    /// <summary>
    /// Every record of one field, by kind.
    /// </summary>
    public class FieldRecordsDto
    {
        public IList<CropProtectionRecordDto> CropProtectionRecords { get; set; }
    }
}
