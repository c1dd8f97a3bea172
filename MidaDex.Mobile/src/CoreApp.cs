/*
 * Extends the core app so that, after base initialization, a localization service is built,
 * registered with MvvmCross and its culture applied to the generated resources. Configuration
 * loading is a separate static step that reads an embedded XML file into a shared config service.
 */
namespace MidaDex.Mobile
{
	using System.Globalization;
	using System.IO;
	using System.Reflection;
	using MidaDex.Mobile.Core;
	using MidaDex.Mobile.Core.Services.Localization;
	using MidaDex.Mobile.Core.Utils;
	using MidaDex.Mobile.Core.Utils.ConfigurationService;
	using MidaDex.Mobile.Core.Utils.ConfigurationService.Xml;
	using MidaDex.Mobile.Localization;
	using MvvmCross;

	public class CoreApp : MidaDex.Mobile.Core.App
	{
		public override void Initialize()
		{
			base.Initialize();

			SetupLocalization();
		}

		private static void SetupLocalization()
		{
			// Both resolved services must already be registered with Mvx before this runs.
			var localizationService = new LocalizationService(
				"en",
				Mvx.Resolve<IPlatformLocalizationService>(),
				Mvx.Resolve<ILogWriter>());
			Mvx.RegisterSingleton<ILocalizationService>(localizationService);
			CultureInfo culture = localizationService.SetupLocalization();
			// A null culture leaves AppResources.Culture as it was.
			if (culture != null)
			{
				AppResources.Culture = culture;
			}
		}

		public static void InitializeConfigService()
		{
			var assembly = typeof(CoreApp).GetTypeInfo().Assembly;

			// Resolves to the manifest name "MidaDex.Mobile.Config.xml", so the file must stay
			// embedded under that namespace; a missing resource yields a null stream.
			Stream stream = assembly.GetManifestResourceStream(string.Format("{0}.{1}", "MidaDex.Mobile", "Config.xml"));
			XmlConfigService.Instance.Initialize(stream);
			// Registers the same instance initialized above, so anything resolving IConfigService
			// gets the configuration that was just loaded.
			Mvx.RegisterSingleton<IConfigService>(XmlConfigService.Instance);
		}
	}
}
