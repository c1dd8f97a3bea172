/*
 * Service joining fields with their weather, read as a list or by Guid.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using MidaDex.Mobile.Core.Model;
using MidaDex.Mobile.Core.Model.Dto;

namespace MidaDex.Mobile.Core.Services.Abstractions
{
	/// <summary>
	/// AddField takes a plain Field while EditField takes a FieldWithWeather; add, delete and edit
	/// all report success as bool, and ClearCache is synchronous.
	/// </summary>
	public interface IMainManagementService
	{
		Task<IList<FieldWithWeather>> GetFieldsWithWeathers();
	    Task<FieldWithWeather> GetFieldWithWeather(Guid id);

		void ClearCache();
		Task<bool> AddField(Field field);
		Task<bool> DeleteField(Guid fieldId);
		Task<bool> EditField(FieldWithWeather field);
	}
}
