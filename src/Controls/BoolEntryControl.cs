using ConfigurationManagementClient.Components;
using ConfigurationManagementClient.EventHandlers;
using System;
using System.Windows.Forms;

namespace ConfigurationManagementClient.Controls {
    /// <summary>
    /// Yes/no entry whose value is "true" or "false".
    /// </summary>
    public class BoolEntryControl : EntryControl, IBoolEventHandler {
        #region Metodos
        public override bool ValidData() {
            return true;
        }

        public override void CreateControl(string controlType) {
            if (control == null) {
                control = ComponentFactory.CreateControl(controlType, this);
            }

            if (entryData != null) {
                control.Name = entryData.key;
                ((CheckBox)control).Checked = entryData.value == "true";
            }
        }

        /// <summary>
        /// A change marks the entry modified and writes the value at once, then reapplies rules
        /// for this control only; rule errors are ignored.
        /// </summary>
        public void controlBool_CheckedChanged(object sender, EventArgs e) {
            modified = true;
            UpdateEntryValue();
            try {
                Container.ApplyRules(((CheckBox)sender).Name);
            }
            catch (Exception) {
            }
        }
        #endregion

        #region Propiedades
        public override System.Type EntryType {
            get { return typeof(BoolEntryControl); }
        }

        public override void UpdateEntryValue() {
            if (modified) {
                entryData.value = ((CheckBox)control).Checked ? "true" : "false";
            }
        }
        #endregion

        public override float Height {
            get { return 30; }
        }
    }
}
