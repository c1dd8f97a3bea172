/*
 * Pairs a setting's key with its default, boxed as object; the one-argument constructor leaves the
 * default null.
 */
namespace MidaDex.Mobile.Core.Repositories
{
    public class SettingKey<TValue>
    {
        public string Key { get; }
        public object DefaultValue { get; }

        public SettingKey(string key, TValue defaultValue)
        {
            Key = key;
            DefaultValue = defaultValue;
        }

        public SettingKey(string key)
        {
            Key = key;
        }
    }
}
