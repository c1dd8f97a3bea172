/*
 * Provides the list of field categories, synchronously.
 */
using System.Collections.Generic;
using MidaDex.Mobile.Core.Model;

namespace MidaDex.Mobile.Core.Services.Abstractions
{
	public interface IFieldTypeService
	{
		IList<FieldCategory> GetFieldCategories();
	}
}
