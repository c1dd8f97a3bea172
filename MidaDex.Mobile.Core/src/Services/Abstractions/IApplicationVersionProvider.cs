/*
 * Returns the application version as a string.
 */
namespace MidaDex.Mobile.Core.Services.Abstractions
{
	public interface IApplicationVersionProvider
	{
		string GetAppVersion();
	}
}
