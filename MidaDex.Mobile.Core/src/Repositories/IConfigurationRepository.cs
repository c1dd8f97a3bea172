/*
 * Settings store keyed by SettingKey<TValue>, so each key fixes the type that is read and written.
 */
namespace MidaDex.Mobile.Core.Repositories
{
	public interface IConfigurationRepository
	{
		TValue GetValue<TValue>(SettingKey<TValue> settingKey);
		void SetValue<TValue>(SettingKey<TValue> settingKey, TValue value);
	}
}
