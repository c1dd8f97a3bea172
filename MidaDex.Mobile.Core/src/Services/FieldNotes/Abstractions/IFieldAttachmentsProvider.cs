/*
 * Provider layer for field attachments; only the reads and AddFor are scoped by field Guid.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using MidaDex.Mobile.Core.Model;

namespace MidaDex.Mobile.Core.Services.FieldNotes.Abstractions
{
	/// <summary>
	/// Edit works from the attachment alone, and Delete takes only the attachment's Guid and
	/// returns a nullable bool, so callers must handle null apart from true and false.
	/// </summary>
	public interface IFieldAttachmentsProvider<T> where T : class, IEntity
	{
		Task<IList<T>> QueryFor(Guid fieldId);
		Task<T> QuerySingleFor(Guid fieldId, Guid attachmentId);
		Task<T> AddFor(Guid fieldId, T attachment);
		Task<T> Edit(T attachment);
        Task<bool?> Delete(Guid attachmentId);
    }
}
