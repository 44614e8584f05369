using ConfigurationManagementClient.EventHandlers;
using System.Windows.Forms;

namespace ConfigurationManagementClient.Controls {
    /// <summary>
    /// Whole-number entry, such as a port: a text entry where only digits can be typed.
    /// </summary>
    public class IntegerEntryControl : TextEntryControl, IIntegerEventHandler {
        #region Metodos
        public override bool ValidData() {
            int number;
            if (!int.TryParse(((TextBox)control).Text, out number)) {
                errorMessage = "El valor debe ser un número entero";
                return false;
            }
            return true;
        }

        /// <summary>
        /// Keys other than digits and control keys such as backspace are dropped.
        /// </summary>
        public void controlInteger_KeyPress(object sender, KeyPressEventArgs e) {
            if (!char.IsDigit(e.KeyChar) && !char.IsControl(e.KeyChar)) {
                e.Handled = true;
                return;
            }
            modified = true;
        }
        #endregion

        #region Propiedades
        public override System.Type EntryType {
            get { return typeof(IntegerEntryControl); }
        }
        #endregion
    }
}
