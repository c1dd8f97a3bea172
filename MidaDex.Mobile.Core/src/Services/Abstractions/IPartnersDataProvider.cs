/*
 * Asynchronously queries the list of partners.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using MidaDex.Mobile.Core.Model;

namespace MidaDex.Mobile.Core.Services.Abstractions
{
	public interface IPartnersDataProvider
	{
		Task<IList<Partner>> Query();
	}
}
