/*
 * Queries records for every field as a list of FieldsRecordsList.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using MidaDex.Mobile.Core.Model.Records;

namespace MidaDex.Mobile.Core.Services.FieldRecords.Abstractions
{
	public interface IFieldsRecordsManager
	{
		Task<IList<FieldsRecordsList>> Query();
	}
}
