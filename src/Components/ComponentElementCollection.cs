/*
 * Holds the component entries keyed by their key attribute. Both indexer setters and Add throw a
 * plain Exception when given an entry whose key is already present.
 */
using System;
using System.Configuration;

namespace ConfigurationManagementClient.Components {
    public class ComponentElementCollection : ConfigurationElementCollection {
        public ComponentElement this[int index] {
            get { return BaseGet(index) as ComponentElement; }
            set {
                // The duplicate check runs before the removal, so any key already present is
                // rejected, even the key of the element being replaced at this position.
                if (BaseGet(value.Key) != null) {
                    throw new Exception(string.Format("El elemento con llave \"{0}\" ya existe", value.Key));
                }
                if (BaseGet(index) != null) {
                    BaseRemoveAt(index);
                }

                BaseAdd(index, value);
            }
        }

        public new ComponentElement this[string index] {
            get { return BaseGet(index) as ComponentElement; }
            set {
                if (BaseGet(value.Key) != null) {
                    throw new Exception(string.Format("El elemento con llave \"{0}\" ya existe", value.Key));
                }
                if (BaseGet(index) != null) {
                    BaseRemove(index);
                }
                // The replacement is appended at the end rather than placed where the removed
                // element was.
                BaseAdd(value);
            }
        }

        protected override ConfigurationElement CreateNewElement() {
            return new ComponentElement();
        }

        /// <summary>
        /// The key attribute is the identity used by BaseGet(string) and by every duplicate check.
        /// </summary>
        protected override object GetElementKey(ConfigurationElement element) {
            return ((ComponentElement)element).Key;
        }

        public override bool IsReadOnly() {
            return false;
        }

        public void Add(ComponentElement element) {
            if (BaseGet(element.Key) != null) {
                throw new Exception(string.Format("El elemento con llave \"{0}\" ya existe", element.Key));
            }
            BaseAdd(element);
        }
    }
}
