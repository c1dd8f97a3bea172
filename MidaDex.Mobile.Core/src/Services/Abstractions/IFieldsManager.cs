/*
 * Field store: Add and Edit return the resulting Field, Delete reports success as a bool, QueryAll
 * lists every field, and ClearCache is synchronous.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using MidaDex.Mobile.Core.Model.Dto;

namespace MidaDex.Mobile.Core.Services.Abstractions
{
	public interface IFieldsManager
	{
		Task<Field> Add(Field field);
		Task<Field> Edit(Field field);
		Task<bool> Delete(Guid fieldId);
		Task<IList<Field>> QueryAll();
		void ClearCache();
	}
}
