/*
 * Attribute holding one name string, fixed by the constructor and read through Name.
 */
using System;


namespace MidaDex.Mobile.Core.Converters
{
    public class JsonEnumMapAttribute : Attribute
    {
        public string Name { get; }

        public JsonEnumMapAttribute(string name)
        {
            Name = name;
        }
    }
}
