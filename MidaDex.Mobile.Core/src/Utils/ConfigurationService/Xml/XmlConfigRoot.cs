/*
 * Maps a Config XML root holding a Settings list of Setting elements for deserialization.
 */
using System.Xml.Serialization;

namespace MidaDex.Mobile.Core.Utils.ConfigurationService.Xml
{
    [XmlRoot("Config")]
    public class XmlConfigRoot
    {
        [XmlArray("Settings")]
        [XmlArrayItem("Setting")]
        public XmlSetting[] Settings { get; set; }
    }
}
