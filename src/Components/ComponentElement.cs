/*
 * Describes one entry of the component configuration section. Its unique key names a component,
 * and ComponentFactory reads the two type names and the handler method name stored with it to
 * build and wire controls. All four attributes are required strings.
 */
using System.Configuration;

namespace ConfigurationManagementClient.Components {
    public class ComponentElement : ConfigurationElement {

        /// <summary>
        /// Returning false lets the setters change values loaded from the file instead of failing
        /// as read-only.
        /// </summary>
        public override bool IsReadOnly() {
            return false;
        }

        [ConfigurationProperty("key", DefaultValue = "", IsRequired = true, IsKey = true)]
        public string Key {
            get { return (string)this["key"]; }
            set { this["key"] = value; }
        }

        [ConfigurationProperty("entry", DefaultValue = "", IsRequired = true)]
        public string Entry {
            get { return (string)this["entry"]; }
            set { this["entry"] = value; }
        }

        [ConfigurationProperty("control", DefaultValue = "", IsRequired = true)]
        public string Control {
            get { return (string)this["control"]; }
            set { this["control"] = value; }
        }

        [ConfigurationProperty("handler", DefaultValue = "", IsRequired = true)]
        public string Handler {
            get { return (string)this["handler"]; }
            set { this["handler"] = value; }
        }
    }
}
