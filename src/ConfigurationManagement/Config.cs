/*
 * Reads and writes key values in XML settings files, parsing each file once and keeping the
 * document in memory by path, so later reads see earlier SetValue calls before anything is saved.
 * FindKey looks for a Section element with a matching name attribute, then for a KeyObject inside
 * it with a matching key attribute. GetValue returns a copy of that element wrapped in a new
 * Section root as XML text, while GetValueToString returns only its value attribute. Write saves
 * the cached document back to the same path.
 */
using System.Collections.Generic;
using System.Xml;

namespace ConfigurationManagement
{
    /// <summary>
    /// Settings files in XML: a root holding Section elements (attribute name), each holding
    /// KeyObject elements. A file is loaded on first use and kept in memory until Write.
    /// </summary>
    public class Config : IConfigurationManagement
    {
        private readonly bool writeOnSet;
        /// <summary>
        /// Keyed by the path string exactly as passed, so two spellings of one file are loaded as
        /// two separate documents.
        /// </summary>
        private readonly Dictionary<string, XmlDocument> documents = new Dictionary<string, XmlDocument>();

        /// <summary>
        /// With writeOnSet, every SetValue writes the file at once; otherwise only Write does.
        /// </summary>
        public Config(bool writeOnSet)
        {
            this.writeOnSet = writeOnSet;
        }

        public string GetValue(string file, string section, string key)
        {
            var result = new XmlDocument();
            result.AppendChild(result.CreateElement("Section"));
            var keyObject = FindKey(file, section, key);
            if (keyObject != null)
            {
                // ImportNode makes a deep copy for the new document, since a node cannot be
                // appended to another document; edits to the result never reach the cache. With no
                // match the text is just an empty Section element.
                result.DocumentElement.AppendChild(result.ImportNode(keyObject, true));
            }
            return result.OuterXml;
        }

        public string GetValueToString(string file, string section, string key)
        {
            var keyObject = FindKey(file, section, key);
            return keyObject != null ? keyObject.GetAttribute("value") : "";
        }

        public void SetValue(string file, string section, string key, string value)
        {
            // The key must already exist, because FindKey returns null for a missing one and this
            // line would then throw; keys are never created here.
            FindKey(file, section, key).SetAttribute("value", value);
            if (writeOnSet)
            {
                Write(file);
            }
        }

        public void Write(string file)
        {
            // Load parses the file first if it is not yet cached, so Write also works on a file
            // that was never changed.
            Load(file).Save(file);
        }

        private XmlDocument Load(string file)
        {
            if (!documents.ContainsKey(file))
            {
                var document = new XmlDocument();
                document.Load(file);
                documents.Add(file, document);
            }
            return documents[file];
        }

        private XmlElement FindKey(string file, string section, string key)
        {
            // GetElementsByTagName searches every descendant in document order, so with duplicate
            // sections or keys the first match wins.
            foreach (XmlElement sectionElement in Load(file).DocumentElement.GetElementsByTagName("Section"))
            {
                if (sectionElement.GetAttribute("name") != section)
                {
                    continue;
                }
                foreach (XmlElement keyObject in sectionElement.GetElementsByTagName("KeyObject"))
                {
                    if (keyObject.GetAttribute("key") == key)
                    {
                        return keyObject;
                    }
                }
            }
            return null;
        }
    }
}
