/*
 * Stores typed settings in a repository as string key-value records and reads them back into the
 * key's type. GetValue picks a conversion by the runtime type of the key's default: Guid, enum, or
 * Convert.ChangeType for anything else. A null default takes the last path.
 */
using MidaDex.Mobile.Core.DatabaseModel;
using MidaDex.Mobile.Core.Services.Repository;
using System;

namespace MidaDex.Mobile.Core.Repositories
{
	public class ConfigurationRepository : IConfigurationRepository
	{
		private readonly IRepository _repository;

		public ConfigurationRepository(IRepository repository) 
		{
			_repository = repository;
		}

		public TValue GetValue<TValue>(SettingKey<TValue> settingKey)
		{
			// This is null when nothing is stored, and it falls back to the stored default text
			// when the stored value is empty.
			var setting = GetSetting(settingKey.Key);

			if (settingKey.DefaultValue is Guid)
			{
				// A missing or unparsable stored value gives the key's default.
				return Guid.TryParse(setting, out Guid guidValue) ? (TValue)(object)guidValue : (TValue)settingKey.DefaultValue;
			}

			if (settingKey.DefaultValue is Enum)
			{
				var settingValue = setting;

				if (string.IsNullOrWhiteSpace(settingValue))
					settingValue = settingKey.DefaultValue.ToString();

				// An empty stored value is replaced by the default's name, so Enum.Parse reads
				// back the same name that SetValue wrote with ToString.
				return (TValue) Enum.Parse(settingKey.DefaultValue.GetType(), settingValue);
			}

			if (string.IsNullOrEmpty(setting))
				return (TValue)Convert.ChangeType(settingKey.DefaultValue, typeof(TValue));

			// Example: stored text "42" with TValue int gives 42.
			return (TValue)Convert.ChangeType(setting, typeof(TValue));
		}

		public void SetValue<TValue>(SettingKey<TValue> settingKey, TValue value)
		{
			// The value and the default are stored as ToString text. A null value leaves Value
			// null, so GetSetting then returns the stored default.
			var setting = new ConfigurationItemModel
			{
				Key = settingKey.Key,
				Value = value?.ToString(),
				Default = settingKey.DefaultValue?.ToString()
			};

			SetSetting(setting);
		}

		private string GetSetting(string key)
		{
			var setting = _repository.GetObject<ConfigurationItemModel>(key, recursiveChildren: false);
			if (setting == null)
				return null;

			if (string.IsNullOrEmpty(setting.Value))
				return setting.Default;

			return setting.Value;
		}
		private void SetSetting(ConfigurationItemModel setting)
		{
			_repository.SaveObject(setting);
		}
	}
}
