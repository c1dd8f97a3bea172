namespace MidaDex.Mobile.Droid.Services
{
    /// <summary>
    /// Assets localization service interface.
    /// </summary>
    public interface IAssetsLocalizationService
    {
        /// <summary>
        /// Gets the assets relative path.
        /// </summary>
        /// <param name="localizedFolder">Localized folder.</param>
        /// <param name="fileName">File name.</param>
        /// <returns>Asset's relative path.</returns>
        string GetAssetsRelativePath(string localizedFolder, string fileName);
    }
}
