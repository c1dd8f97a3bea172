// Plain stand-in of android.util: the device's display metrics, unit conversion and a view's layout attributes.
using System.Collections.Generic;

namespace Android.Util
{
    /// <summary>The device's screen: 1080 x 1920 pixels at density 2.625 (420 dpi).</summary>
    public class DisplayMetrics : Java.Lang.Object
    {
        public float Density { get; set; } = 2.625f;
        public float ScaledDensity { get; set; } = 2.625f;
        public int WidthPixels { get; set; } = 1080;
        public int HeightPixels { get; set; } = 1920;
    }

    public enum ComplexUnitType
    {
        Px = 0,
        Dip = 1,
        Sp = 2,
        Pt = 3,
        In = 4,
        Mm = 5
    }

    public static class TypedValue
    {
        public static float ApplyDimension(ComplexUnitType unit, float value, DisplayMetrics metrics)
        {
            switch (unit)
            {
                case ComplexUnitType.Dip: return value * metrics.Density;
                case ComplexUnitType.Sp: return value * metrics.ScaledDensity;
                // Pt, In and Mm use a fixed 420 dpi here; Android uses metrics.Xdpi for these
                // units.
                case ComplexUnitType.Pt: return value * 420f / 72f;
                case ComplexUnitType.In: return value * 420f;
                case ComplexUnitType.Mm: return value * 420f / 25.4f;
                default: return value;
            }
        }
    }

    public interface IAttributeSet
    {
        int AttributeCount { get; }
        string GetAttributeName(int index);
        string GetAttributeValue(string namespaceUri, string name);
    }

    /// <summary>The attributes of one element of a layout file (names without their prefix).</summary>
    public class XmlAttributeSet : Java.Lang.Object, IAttributeSet
    {
        readonly List<KeyValuePair<string, string>> _Attributes;

        public XmlAttributeSet(List<KeyValuePair<string, string>> attributes) { _Attributes = attributes; }

        public int AttributeCount => _Attributes.Count;

        public string GetAttributeName(int index) => _Attributes[index].Key;

        public string GetAttributeValue(string namespaceUri, string name)
        {
            foreach (var attribute in _Attributes)
                if (attribute.Key == name)
                    return attribute.Value;
            return null;
        }
    }
}
