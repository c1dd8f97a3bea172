using System;

namespace SydeLio.Utils
{
    /// <summary>
    /// Turns response bodies into objects and objects into request bodies.
    /// </summary>
    public interface ISerializer
    {
        T Deserialize<T>(string serializedData);

        object Deserialize(string serializedData, Type serializedDataType);

        string Serialize<T>(T data);
    }
}
