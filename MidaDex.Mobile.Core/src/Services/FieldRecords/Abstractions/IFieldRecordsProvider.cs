using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using MidaDex.Mobile.Core.Model.Records;

namespace MidaDex.Mobile.Core.Services.FieldRecords.Abstractions
{
	/// <summary>
	/// Lists all records of one field as IFieldRecord, asynchronously.
	/// </summary>
	public interface IFieldRecordsProvider
	{
		Task<IList<IFieldRecord>> QueryFor(Guid fieldId);
	}
}
