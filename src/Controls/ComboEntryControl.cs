/*
 * Drop-down entry whose options come from the entry's options string and whose selection is
 * written back to the entry value. The combo box is created once through ComponentFactory, with
 * this object passed as its handler, and is restyled whenever CreateControl runs with entry data.
 * A selection change marks the entry modified, copies the value and asks the container to reapply
 * the rules for that control.
 */
using ConfigurationManagementClient.Components;
using ConfigurationManagementClient.EventHandlers;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace ConfigurationManagementClient.Controls {
    public class ComboEntryControl : EntryControl, IComboEventHandler {

        public override bool ValidData() {
            return true;
        }
        
        public override void CreateControl(string controlType) {
            if (control == null) {
                control = ComponentFactory.CreateControl(controlType, this);
            }

            if (entryData != null) {
                List<ComboItem> items = ParseOptions(entryData.options);
                // A stored value that matches no option leaves the combo without a selection.
                ConfiguratorControlStylesAndData.ControlStyleComboBox((ComboBox)control, entryData.key, items.Where(w => w.Value == entryData.value).FirstOrDefault(), items, tooltip);
            }
        }
          
        /// <summary>
        /// Parses comma-separated value=text pairs. For example, "a=Alpha,b=Beta" gives one item
        /// with Value a and Text Alpha and one with Value b and Text Beta. Each pair must contain
        /// '=', or parts[1] throws.
        /// </summary>
        private List<ComboItem> ParseOptions(string options) {
            string[] itemsArray = options.Split(',');
            List<ComboItem> items = new List<ComboItem>();
            
            foreach (string item in itemsArray) {
                string[] parts = item.Split('=');
                items.Add(new ComboItem(parts[0], parts[1]));
            }

            return items;
        }
        
        protected override void LoadEntryData() {
            if (entryData.description != null && entryData.description != "") {
                // Uses the explicit tooltip when it is non-empty, otherwise the description. The
                // tooltip must not be null.
                this.tooltip = !(entryData.tooltip.Equals("")) ? (entryData.tooltip) : (entryData.description);
                CreateDescription();
                hasDescription = true;
            }
        }

        public void controlCombo_SelectedIndexChanged(object sender, EventArgs e) {
            // Set first because UpdateEntryValue copies nothing unless modified is true.
            modified = true;
            UpdateEntryValue();
            try {
                Container.ApplyRules(((ComboBox)sender).Name);
            }
            catch (Exception) {
            }
        }

        #region Propiedades
        public override System.Type EntryType {
            get { return typeof(ComboEntryControl); }
        }

        public override void UpdateEntryValue() {
            if (modified) {
                entryData.value = ((ComboItem)((ComboBox)control).SelectedItem).Value;
            }
        }
        #endregion

        public override float Height {
            get { return 30; }
        }
    }
}
