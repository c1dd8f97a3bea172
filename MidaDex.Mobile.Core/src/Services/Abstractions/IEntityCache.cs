/*
 * Per-field cache of IEntity items: every call except ClearCache is scoped by a field Guid.
 */
using System;
using System.Collections.Generic;
using MidaDex.Mobile.Core.Model;

namespace MidaDex.Mobile.Core.Services.Abstractions
{
	/// <summary>
	/// ReplaceWith swaps in a field's whole list, UpdateItem and DeleteItem work on one entry, and
	/// ClearCache takes no field id.
	/// </summary>
	public interface IEntityCache<T> where T : IEntity
	{
		T GetItem(Guid fieldId, Guid itemId);
		IList<T> GetItems(Guid fieldId);
		void UpdateItem(Guid fieldId, T item);
		void DeleteItem(Guid fieldId, Guid itemId);
		void ReplaceWith(Guid fieldId, IList<T> items);
		void ClearCache();
	}
}
