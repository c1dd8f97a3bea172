/*
 * Loads key/value settings from an XML stream into a dictionary, then serves them by key as
 * strings or as converted types.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace MidaDex.Mobile.Core.Utils.ConfigurationService.Xml
{
    public class XmlConfigService : IConfigService
    {

        public static readonly XmlConfigService Instance = new XmlConfigService();
        private readonly Dictionary<string, string> _SettingsDictionary = new Dictionary<string, string>();

        /// <summary>
        /// Takes ownership of the stream and disposes it after reading. Duplicate keys, whether
        /// within one file or across repeated calls, make Dictionary.Add throw.
        /// </summary>
        public void Initialize(Stream stream)
        {

            XmlSerializer serializer = new XmlSerializer(typeof(XmlConfigRoot));
            var result = serializer.Deserialize(stream) as XmlConfigRoot;
            foreach (var setting in result.Settings)
            {
                _SettingsDictionary.Add(setting.Key, setting.Value);
            }
            stream.Dispose();
        }

        public T GetValue<T>(string key)
        {
            if (!_SettingsDictionary.ContainsKey(key))
            {
                throw new KeyNotFoundException(string.Format("Key {0} was not found", key));
            }
            // Converts the stored text with Convert.ChangeType, so a value "30" read as int gives
            // 30, and a non-numeric value throws FormatException.
            return (T)Convert.ChangeType(_SettingsDictionary[key], typeof(T));
        }

        public string GetValue(string key)
        {
            if (!_SettingsDictionary.ContainsKey(key))
            {
                throw new KeyNotFoundException(string.Format("Key {0} was not found", key));
            }
            return _SettingsDictionary[key];
        }
    }
}
