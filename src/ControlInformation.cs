using ConfigurationManagement;
using System.Collections.Generic;
using System.Linq;

namespace ConfigurationManagementClient
{
    /// <summary>
    /// A settings key shown by the viewer and the settings section it belongs to.
    /// </summary>
    public class ControlInformation
    {
        public ControlInformation(SectionKeyObject dataEntry, string sectionName)
        {
            DataEntry = dataEntry;
            SectionName = sectionName;
        }

        public SectionKeyObject DataEntry { get; set; }

        public string SectionName { get; set; }

        public static Section GetSectionFromListInformation(List<ControlInformation> information)
        {
            return new Section { KeyObject = information.Select(s => s.DataEntry).ToArray() };
        }
    }

    /// <summary>
    /// A key written together with a modified entry, in its own settings section.
    /// </summary>
    public class ControlDependency
    {
        public ControlDependency(Section dataEntry, string sectionName)
        {
            DataEntry = dataEntry;
            SectionName = sectionName;
        }

        public Section DataEntry { get; set; }

        public string SectionName { get; set; }
    }
}
