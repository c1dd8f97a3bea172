/*
 * Declares key-based configuration lookup, as a string or as a caller-chosen type T.
 */
namespace MidaDex.Mobile.Core.Utils.ConfigurationService
{
    public interface IConfigService
    {
        string GetValue(string key);
        T GetValue<T>(string key);
    }
}
