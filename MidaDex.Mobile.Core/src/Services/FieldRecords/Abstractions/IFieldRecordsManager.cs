/*
 * Record manager across record types, keyed by field Guid.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using MidaDex.Mobile.Core.Model.Records;

namespace MidaDex.Mobile.Core.Services.FieldRecords.Abstractions
{
	/// <summary>
	/// QuerySingleFor also takes a FieldRecordType and returns it as the caller's T, which must be
	/// an IFieldRecord; AddFor and EditFor report success as bool.
	/// </summary>
	public interface IFieldRecordsManager
	{
		Task<T> QuerySingleFor<T>(Guid fieldId, Guid attachmentId, FieldRecordType recordType) where T : IFieldRecord;
		Task<IList<IFieldRecord>> QueryFor(Guid fieldId);
		Task<bool> AddFor(Guid fieldId, IFieldRecord attachment);
		Task<bool> EditFor(Guid fieldId, IFieldRecord attachment);
	}
}
