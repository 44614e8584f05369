/*
 * Contract for objects that react to a change in a combo box selection.
 */
using System;

namespace ConfigurationManagementClient.EventHandlers {
    public interface IComboEventHandler : IEventHandler {
        void controlCombo_SelectedIndexChanged(object sender, EventArgs e);
    }
}
