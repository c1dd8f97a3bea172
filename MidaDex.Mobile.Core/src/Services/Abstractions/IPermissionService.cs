/*
 * Asks for location access and returns whether it was granted.
 */
using System.Threading.Tasks;

namespace MidaDex.Mobile.Core.Services.Abstractions
{
	public interface IPermissionService
	{
		Task<bool> RequestLocationAccess();
	}
}
