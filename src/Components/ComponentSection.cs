/*
 * Exposes the component entries as one configuration section whose collection property falls back
 * to an empty collection instead of null, and which stays writable at runtime.
 */
using System.Configuration;

namespace ConfigurationManagementClient.Components {
    public class ComponentSection : ConfigurationSection {
        [ConfigurationProperty("ComponentSection")]
        public ComponentElementCollection ComponentSectionCollection {
            get {
                return ((ComponentElementCollection)(this["ComponentSection"])) ?? new ComponentElementCollection();
            }
        }

        public override bool IsReadOnly() {
            return false;
        }
    }
}
