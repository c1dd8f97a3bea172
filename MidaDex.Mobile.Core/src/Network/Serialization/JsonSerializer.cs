using System;
using SydeLio.Utils;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace MidaDex.Mobile.Core.Network.Serialization
{
    /// <summary>
    /// Conversion between C# objects and JSON strings
    /// </summary>
    public class JsonSerializer : ISerializer
    {
        /// <summary>
        /// Deserializes JSON data to be of type 'T' class.
        /// </summary>
        /// <param name="serializedData">The serialized data.</param>
        /// <returns>The deserialized data.</returns>
        public T Deserialize<T>(string serializedData)
        {
            return JsonConvert.DeserializeObject<T>(serializedData);
        }

        public object Deserialize(string serializedData, Type serializedDataType)
        {
            return JsonConvert.DeserializeObject(serializedData, serializedDataType);
        }

        /// <summary>
        /// Output uses camelCase property names; deserializing uses default settings, which match
        /// names case-insensitively.
        /// </summary>
        public string Serialize<T>(T data)
        {
            return JsonConvert.SerializeObject(data, new JsonSerializerSettings
            {
                ContractResolver = new CamelCasePropertyNamesContractResolver()
            });
        }
    }
}
