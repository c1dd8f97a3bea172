// Plain stand-in of Android's resources, styled attributes and assets: ids come from the head's Resource class,
// values and files are read from the head's own Resources/ and Assets/ folders next to the program.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Android.Runtime;
using Android.Util;

namespace Android.Content.Res
{
    public class Resources : Java.Lang.Object
    {
        static Dictionary<string, string> _Values;

        public DisplayMetrics DisplayMetrics { get; } = new DisplayMetrics();

        /// <summary>The id of a named resource of the given kind ("drawable", "layout", ...); 0 when there is none.</summary>
        public int GetIdentifier(string name, string defType, string defPackage) => DeviceHost.GetResourceId(defType, name);

        /// <summary>
        /// An unknown id gives null here; Android throws NotFoundException.
        /// </summary>
        public string GetString(int id) => GetValue(id);

        /// <summary>A value resource ("color/brockSilver", "string/app_name", "style/X/item") from Resources/values/*.xml.</summary>
        public static string GetValue(string key)
        {
            if (_Values == null)
            {
                var values = new Dictionary<string, string>();
                var dir = DeviceHost.ResourcePath("values");
                if (Directory.Exists(dir))
                    foreach (var file in Directory.GetFiles(dir, "*.xml"))
                        foreach (var element in XDocument.Load(file).Root.Elements())
                        {
                            var name = ((string)element.Attribute("name"))?.Replace('.', '_');
                            if (element.Name.LocalName == "style")
                                foreach (var item in element.Elements("item"))
                                    values["style/" + name + "/" + (string)item.Attribute("name")] = item.Value.Trim();
                            else
                                values[element.Name.LocalName + "/" + name] = element.Value.Trim();
                        }
                _Values = values;
            }
            string value;
            return _Values.TryGetValue(key, out value) ? value : null;
        }

        public static string GetValue(int id)
        {
            var name = DeviceHost.GetResourceName(id);
            return name == null ? null : GetValue(name);
        }

        /// <summary>Follows references ("@color/x") to the plain value.</summary>
        public static string Resolve(string value)
        {
            for (int i = 0; i < 8 && value != null && value.StartsWith("@") && !value.StartsWith("@+"); i++)
                value = GetValue(value.Substring(1));
            return value;
        }

        public static int ParseColor(string value)
        {
            value = Resolve(value);
            if (string.IsNullOrEmpty(value) || value[0] != '#')
                throw new ArgumentException("Unknown color: " + value);
            var hex = value.Substring(1);
            if (hex.Length == 3 || hex.Length == 4)
                hex = string.Concat(hex.Select(c => new string(c, 2)));
            if (hex.Length == 6)
                hex = "FF" + hex;
            return (int)uint.Parse(hex, NumberStyles.HexNumber);
        }
    }

    /// <summary>Attribute values of a view: from its layout's attributes, else from the default style.</summary>
    public class TypedArray : Java.Lang.Object
    {
        readonly string[] _Values;
        readonly Context _Context;

        internal TypedArray(Context context, IAttributeSet set, int[] attrs, int defStyleRes)
        {
            _Context = context;
            var style = DeviceHost.GetResourceName(defStyleRes);
            _Values = attrs.Select(id =>
            {
                var name = DeviceHost.GetResourceName(id)?.Substring("attr/".Length);
                if (name == null)
                    return null;
                return set?.GetAttributeValue(null, name) ?? (style == null ? null : Resources.GetValue(style + "/" + name));
            }).ToArray();
        }

        public Android.Graphics.Color GetColor(int index, int defValue)
        {
            var value = Resources.Resolve(_Values[index]);
            return new Android.Graphics.Color(value == null ? defValue : Resources.ParseColor(value));
        }

        public int GetDimensionPixelSize(int index, int defValue)
        {
            var value = Resources.Resolve(_Values[index]);
            if (value == null)
                return defValue;
            var unit = new string(value.SkipWhile(c => char.IsDigit(c) || c == '.' || c == '-').ToArray());
            var number = float.Parse(value.Substring(0, value.Length - unit.Length), CultureInfo.InvariantCulture);
            var px = unit == "px" ? number : TypedValue.ApplyDimension(unit == "sp" ? ComplexUnitType.Sp : ComplexUnitType.Dip, number, _Context.Resources.DisplayMetrics);
            // Rounds half to even and lets a small size become 0; Android rounds half up and gives
            // at least 1 pixel.
            return (int)Math.Round(px);
        }

        /// <summary>
        /// Does nothing here; on Android, using the array after Recycle throws.
        /// </summary>
        public void Recycle()
        {
        }
    }

    /// <summary>The app's assets: files under the head's Assets/ folder.</summary>
    public class AssetManager : Java.Lang.Object
    {
        public static string Root => Path.Combine(DeviceHost.AppDirectory, "Assets");

        public string[] List(string path)
        {
            var dir = Path.Combine(Root, path ?? string.Empty);
            if (!Directory.Exists(dir))
                return new string[0];
            return Directory.GetFileSystemEntries(dir).Select(Path.GetFileName).OrderBy(n => n, StringComparer.Ordinal).ToArray();
        }

        public Stream Open(string fileName) => File.OpenRead(Path.Combine(Root, fileName));
    }
}
