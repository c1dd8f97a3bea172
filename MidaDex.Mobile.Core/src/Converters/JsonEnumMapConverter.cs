/*
 * Converts an enum to and from JSON strings named by a JsonEnumMapAttribute on every member. The
 * static constructor builds one shared value-to-name map on first use of each closed type, and all
 * three conversion members read it.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;

namespace MidaDex.Mobile.Core.Converters
{
    public class JsonEnumMapConverter<T> : JsonConverter where T : struct
    {
        protected static readonly IDictionary<T, string> Map;

        static JsonEnumMapConverter()
        {
            // Throwing inside a static constructor means callers see a TypeInitializationException
            // on first use of the type.
            if (!typeof(T).GetTypeInfo().IsEnum)
            {
                throw new ArgumentException($"This converter can be used only with enum types");
            }

            var entries = Enum.GetNames(typeof(T));
            Map = new ConcurrentDictionary<T, string>();

            var members = typeof(T).GetTypeInfo().DeclaredMembers.ToList();

            foreach (var entry in entries)
            {
                var member = members.First(p => p.Name == entry);
                var jsonEntryAttribute = member.GetCustomAttribute(typeof(JsonEnumMapAttribute)) as JsonEnumMapAttribute;

                if (jsonEntryAttribute == null)
                {
                    throw new ArgumentException($"Missing {nameof(JsonEnumMapAttribute)}");
                }

                // Members sharing one numeric value parse to the same key, so the later name wins.
                var value = (T)Enum.Parse(typeof(T), member.Name);
                Map[value] = jsonEntryAttribute.Name;
            }
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            var valueEntry = (T)value;
            // A value with no enum member behind it is not in the map, so the lookup throws
            // KeyNotFoundException.
            writer.WriteValue(Map[valueEntry]);
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            var enumString = (string)reader.Value;

            // Matching ignores case; a null or unknown string matches nothing, so the default
            // pair's Key, the enum's zero value, is returned.
            return Map
                .FirstOrDefault(p => p.Value != null && p.Value.ToLowerInvariant() == enumString?.ToLowerInvariant())
                .Key;
        }

        public override bool CanConvert(Type objectType) => true;

        public static string GetMappedName(T value) => Map[value];
    }
}
