using System;

namespace MidaDex.Mobile.Core.Model.Dto
{
	/// <summary>
	/// Contract for entities placed by latitude and longitude, with a name and a nullable Guid Id.
	/// </summary>
	public interface ILocalizableEntity
	{
		double Latitude { get; set; }
		double Longitude { get; set; }
		string Name { get; set; }
		Guid? Id { get; set; }
	}
}
