/*
 * User account actions: registration reports a bool, login and logout are async, and IsLoggedIn is
 * read-only.
 */
using System.Threading.Tasks;

namespace MidaDex.Mobile.Core.Services.Abstractions
{
	public interface IUserManagementService
	{
		Task<bool> RegisterUser();
		bool IsLoggedIn { get;}
        Task Login();
        Task Logout();
	}
}
