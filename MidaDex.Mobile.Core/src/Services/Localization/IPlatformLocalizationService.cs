/*
 * Reads the device locale string and applies a CultureInfo to the platform.
 */
using System.Globalization;

namespace MidaDex.Mobile.Core.Services.Localization
{
	public interface IPlatformLocalizationService
	{
		string ResolveDeviceLocalization();
		void SetupLocales(CultureInfo cultureInfo);
	}
}
