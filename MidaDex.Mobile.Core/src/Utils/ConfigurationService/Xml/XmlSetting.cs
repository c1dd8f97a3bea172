/*
 * One configuration entry, read from the Key and Value attributes of a Setting element.
 */
using System.Xml.Serialization;

namespace MidaDex.Mobile.Core.Utils.ConfigurationService.Xml
{
    public class XmlSetting
    {
        [XmlAttribute("Key")]
        public string Key { get; set; }
        [XmlAttribute("Value")]
        public string Value { get; set; }
    }
}
