using System.Collections.Generic;

namespace MidaDex.Mobile.Core.Model.Records
{
    /// <summary>
    /// The records of one field, named by the field: one group of the all-fields summary.
    /// </summary>
    public class FieldsRecordsList : List<IFieldRecord>
    {
        public FieldsRecordsList(string fieldName, IList<CropProtectionRecord> records) : base(records)
        {
            FieldName = fieldName;
        }

        public string FieldName { get; }
    }
}
