using System;
using System.IO;
using System.Xml.Serialization;

namespace ConfigurationManagement
{
    public static class ConfigurationManagement
    {
        /// <summary>
        /// Never null: text that does not parse gives a Section without KeyObject.
        /// </summary>
        public static Section ConvertXMLStringToSection(string xml)
        {
            try
            {
                return (Section)new XmlSerializer(typeof(Section)).Deserialize(new StringReader(xml));
            }
            catch (Exception)
            {
                return new Section();
            }
        }
    }
}
