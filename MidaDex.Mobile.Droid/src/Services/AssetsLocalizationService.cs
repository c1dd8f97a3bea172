using MidaDex.Mobile.Core.Services.Localization;
using Plugin.CurrentActivity;
using System.Linq;

namespace MidaDex.Mobile.Droid.Services
{
    /// <summary>
    /// This is an Android specific assets localization service that says which assets (strings and images) should be used
    /// on starup of the application. We can use optimized assets for specific languages (like in server).
    /// </summary>
    public class AssetsLocalizationService : IAssetsLocalizationService
    {
        private readonly ILocalizationService _LocalizationService;
        private readonly ICurrentActivity _CurrentActivity;

        public AssetsLocalizationService(ILocalizationService localizationService, ICurrentActivity currentActivity)
        {
            _LocalizationService = localizationService;
            _CurrentActivity = currentActivity;
        }

        /// <summary>
        /// Resolves an asset path by trying the most specific language folder first. For example,
        /// with folder "html", language "pt-BR" and file "a.png", it tries "html-pt-BR/a.png", then
        /// "html-pt/a.png", and finally "html/a.png".
        /// </summary>
        public string GetAssetsRelativePath(string localizedFolder, string fileName)
        {
            var assets = _CurrentActivity.Activity.Assets;
            var applicationLanguage = _LocalizationService.ApplicationLanguage;
            var localizedFolderPath = $"{localizedFolder}-{applicationLanguage}";
            // The match is exact and case-sensitive against the names listed in that asset folder.
            if (assets.List(localizedFolderPath).Any(p => p == fileName))
                return System.IO.Path.Combine(localizedFolderPath, fileName);
            
            // Split always returns at least one element, so languageParts[0] is safe. With no hyphen it
            // equals the full language, and that folder gets checked a second time.
            var languageParts = applicationLanguage.Split(new[] {'-'});
            if (languageParts.Any())
            {
                var languageFolderPath = $"{localizedFolder}-{languageParts[0]}";
                if (assets.List(languageFolderPath).Any(p => p == fileName))
                    return System.IO.Path.Combine(languageFolderPath, fileName);
            }

            // Use default localized file.
            return System.IO.Path.Combine(localizedFolder, fileName);
        }
    }
}
