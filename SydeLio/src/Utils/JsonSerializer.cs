/*
 * Default ISerializer, built on Json.NET. Responses pass it the DTO type at runtime, and the
 * generic overload routes through the same Type-based call before casting the result to T.
 */
namespace SydeLio.Utils
{
    using Newtonsoft.Json;
    using System;

    /// <summary>
    /// Serializes to JSON.
    /// </summary>
    internal class JsonSerializer : ISerializer
    {
        public T Deserialize<T>(string serializedData)
        {
            return (T)Deserialize(serializedData, typeof(T));
        }

        public object Deserialize(string serializedData, Type serializedDataType)
        {
            return JsonConvert.DeserializeObject(serializedData, serializedDataType);
        }

        /// <summary>
        /// Serializes the data.
        /// </summary>
        /// <param name="data">The data.</param>
        public virtual string Serialize<T>(T data)
        {
            return JsonConvert.SerializeObject(data);
        }
    }
}
