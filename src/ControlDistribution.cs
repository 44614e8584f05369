using System.Xml.Serialization;

namespace ConfigurationManagementClient
{
    /// <summary>
    /// ControlDistribution.xml: the sections the viewer shows, each naming the settings keys it
    /// edits.
    /// </summary>
    [XmlRoot("distribution")]
    public class distribution
    {
        [XmlElement("sectiongroup")]
        public distributionSectiongroup[] sectiongroup = new distributionSectiongroup[0];
    }

    /// <summary>
    /// A shown section: name is its id, section the settings section its keys are read from.
    /// </summary>
    public class distributionSectiongroup
    {
        [XmlAttribute] public string name;
        [XmlAttribute] public string title;
        [XmlAttribute] public string description;
        [XmlAttribute] public string section;

        [XmlElement("data")]
        public distributionSectiongroupData[] data;

        [XmlElement("subgroup")]
        public distributionSectiongroupSubgroup[] subgroup;
    }

    /// <summary>
    /// Keys shown under a header row.
    /// </summary>
    public class distributionSectiongroupSubgroup
    {
        [XmlAttribute] public string description;

        [XmlElement("data")]
        public distributionSectiongroupData[] data;
    }

    /// <summary>
    /// A settings key; section, when given, overrides the group's settings section.
    /// </summary>
    public class distributionSectiongroupData
    {
        [XmlAttribute] public string key;
        [XmlAttribute] public string section;
    }
}
