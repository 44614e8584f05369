/*
 * Static helpers that give the controls the viewer builds their name, text, docking, font and
 * tooltip. Combo boxes and text boxes register their tooltip on one shared ToolTip.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace ConfigurationManagementClient.Controls {
    /// <summary>
    /// Look and data of the controls the viewer places. The Name given is read back: a link's
    /// Name is its section id and an entry control's Name is its key.
    /// </summary>
    public static class ConfiguratorControlStylesAndData {
        /// <summary>
        /// A single ToolTip serves every control styled here; SetToolTip keeps one text per
        /// control, so styling a control again replaces its tooltip instead of adding a second one.
        /// </summary>
        private static readonly ToolTip toolTip = new ToolTip();

        public static void ControlStyleComboBox(ComboBox control, string name, ComboItem selected, List<ComboItem> items, string tooltip) {
            control.Name = name;
            control.DropDownStyle = ComboBoxStyle.DropDownList;
            // Each item is shown by its property named Text.
            control.DisplayMember = "Text";
            control.Dock = DockStyle.Fill;
            // Clearing first means a combo box that is styled again does not end up with duplicate
            // items. The selection is set only after the items are added, because the item is
            // looked up in the list.
            control.Items.Clear();
            control.Items.AddRange(items.ToArray());
            control.SelectedItem = selected;
            toolTip.SetToolTip(control, tooltip);
        }

        public static void ControlSytleTextBox(TextBox control, string name, string text, string tooltip, bool password) {
            control.Name = name;
            control.Text = text;
            control.Dock = DockStyle.Fill;
            control.UseSystemPasswordChar = password;
            toolTip.SetToolTip(control, tooltip);
        }

        public static void LinkControlSytleLabel(LinkLabel control, string name, string text) {
            control.Name = name;
            control.Text = text;
            control.AutoSize = true;
            control.Font = new Font("Microsoft Sans Serif", 10F);
        }

        public static void Li_SytleLabel(Label control, string name) {
            control.Name = name;
            // A fixed bullet character is used as the list marker next to a link.
            control.Text = "•";
            control.AutoSize = true;
        }

        public static void DescriptionControlSytleLabel(Label control, string name, string text) {
            control.Name = name;
            control.Text = text;
            control.Dock = DockStyle.Fill;
            control.TextAlign = ContentAlignment.MiddleLeft;
        }

        public static void HSubGroupControlSytleLabel(Label control, string name, string text) {
            control.Name = name;
            control.Text = text;
            control.Dock = DockStyle.Fill;
            control.TextAlign = ContentAlignment.BottomLeft;
            control.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Bold);
        }
    }
}
