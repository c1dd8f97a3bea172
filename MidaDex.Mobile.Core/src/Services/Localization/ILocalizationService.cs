/*
 * Sets up localization, returning the CultureInfo, and exposes the application language.
 */
using System.Globalization;

namespace MidaDex.Mobile.Core.Services.Localization
{
	public interface ILocalizationService
	{
		CultureInfo SetupLocalization();
		string ApplicationLanguage { get; }
	}
}
