using System.Xml.Serialization;

namespace ConfigurationManagement
{
    /// <summary>
    /// A section of the settings file with the keys it holds.
    /// </summary>
    [XmlRoot("Section")]
    public class Section
    {
        [XmlElement("KeyObject")]
        public SectionKeyObject[] KeyObject;
    }

    /// <summary>
    /// One key of the settings file: its value and how the viewer shows it. type names the
    /// component in Viewer.config.
    /// </summary>
    public class SectionKeyObject
    {
        [XmlAttribute] public string key;
        [XmlAttribute] public string value;
        [XmlAttribute] public string type;
        [XmlAttribute] public string mask;
        [XmlAttribute] public string show_on;
        [XmlAttribute] public string tooltip;
        [XmlAttribute] public string options;
        [XmlAttribute] public string description;
        [XmlAttribute] public bool enabled;
    }
}
