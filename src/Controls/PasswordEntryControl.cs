/*
 * Password entry made of a main text box and a confirmation box. Both are created through the same
 * factory entry with this object as their KeyPress handler, and both are preloaded with the stored
 * value. Because the preloaded boxes already match, validation passes until the user types in the
 * main box, which clears the confirmation and marks the entry modified. ValidData checks the
 * optional regular-expression mask and that both boxes agree, and UpdateEntryValue copies only the
 * main box text.
 */
using ConfigurationManagementClient.Components;
using ConfigurationManagementClient.EventHandlers;
using System;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace ConfigurationManagementClient.Controls {
    public class PasswordEntryControl : EntryControl, IPasswordEventHandler {
        protected static string confirmMessage = "Confirme la contraseña";
        
        protected Label confirmLabel;
        protected Control confirmControl;

        #region Metodos
        public override bool ValidData() {
            // An empty mask skips the format check. Regex.IsMatch accepts a match anywhere in the
            // text, so a mask must be anchored to constrain the whole password.
            if (!entryData.mask.Equals("") && !Regex.IsMatch(((TextBox)control).Text, entryData.mask)) {
                errorMessage = "El formato de la contraseña no es válido: " + tooltip;
                return false;
            }

            if (!((TextBox)control).Text.Equals(((TextBox)confirmControl).Text)) {
                errorMessage = "La contraseña no coincide con la confirmación";
                return false;
            }
            return true;
        }

        public override void CreateControl(string controlType) {  
           
            if (control == null) {
                control = ComponentFactory.CreateControl(controlType, this);
            }
            // Used as the tooltip of the confirmation box, separate from confirmMessage, which
            // becomes the text of its label.
            string confirmMsg = "Confirmación de la contraseña";
            if (entryData != null) {
                ConfiguratorControlStylesAndData.ControlSytleTextBox((TextBox)control, entryData.key, entryData.value, tooltip, true);
            }

            if (confirmControl == null) {           
                confirmControl = ComponentFactory.CreateControl(controlType, this);
            }
            
            if (entryData != null) {
                ConfiguratorControlStylesAndData.ControlSytleTextBox((TextBox)confirmControl, "confirm_" + entryData.key, entryData.value, confirmMsg, true);
            }
        }

        public void controlPassword_KeyPress(object sender, KeyPressEventArgs e) {
            // Both boxes share this handler. Only the box whose Name equals the entry key clears
            // the confirmation, so the confirmation must be retyped.
            if (((TextBox)sender).Name == entryData.key) {
                this.confirmControl.Text = "";
                modified = true;
            }
        }

        protected override void LoadEntryData() {           
            if (entryData.description != null && entryData.description != "") {
                
                this.tooltip = !(entryData.tooltip.Equals("")) ? (entryData.tooltip) : (entryData.description);
                CreateDescription();
                hasDescription = true;                
            }
        }

        /// <summary>
        /// Adds the confirmation label next to the description. LoadEntryData calls this only for a
        /// non-empty description, so ConfirmLabel stays null otherwise.
        /// </summary>
        protected override void CreateDescription() {
            description = ComponentFactory.CreateDescriptionControl();
            ConfiguratorControlStylesAndData.DescriptionControlSytleLabel(description, "desc_"+entryData.key, entryData.description);
            confirmLabel = ComponentFactory.CreateDescriptionControl();     
            ConfiguratorControlStylesAndData.DescriptionControlSytleLabel(confirmLabel, "confirm_desc_" + entryData.key, confirmMessage);
        }
        #endregion

        #region Propiedades
        public override System.Type EntryType {
            get { return typeof(PasswordEntryControl); }
        }

        public Label ConfirmLabel {
            get { return confirmLabel; }
        }

        public Control ConfirmControl {
            get { return confirmControl; }
        }

        public override void UpdateEntryValue() {

            // Without a keystroke in the main box, the stored value is left unchanged.
            if (modified) {
                entryData.value = ((TextBox)control).Text;
            }
        }
        #endregion

        public override float Height {
            get { return 30; }
        }

        public float HeightConfirmControl {
            get { return 30; }
        }        
    }
}
