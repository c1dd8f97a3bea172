/*
 * Field-scoped manager for attachments of reference type T that implement IEntity.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using MidaDex.Mobile.Core.Model;

namespace MidaDex.Mobile.Core.Services.FieldNotes.Abstractions
{
	/// <summary>
	/// Every call, including Edit and Delete, takes the owning field's Guid. Reads return the item
	/// or list, writes return the resulting item, and Delete returns a plain bool.
	/// </summary>
	public interface IFieldAttachmentsManager<T> where T : class, IEntity
	{
		Task<IList<T>> QueryFor(Guid fieldId);
		Task<T> QuerySingleFor(Guid fieldId, Guid attachmentId);
		Task<T> AddFor(Guid fieldId, T attachment);
		Task<T> EditFor(Guid fieldId, T attachment);
		Task<bool> Delete(Guid fieldId, Guid attachmentId);
	}
}
