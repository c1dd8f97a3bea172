/*
 * Provider form of the all-fields records query, which also returns FieldsRecordsList items.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using MidaDex.Mobile.Core.Model.Records;

namespace MidaDex.Mobile.Core.Services.FieldRecords.Abstractions
{
	public interface IFieldsRecordsProvider
	{
		Task<IList<FieldsRecordsList>> Query();
	}
}
