/*
 * Contract for objects that handle a change in a check box's checked state.
 */
using System;

namespace ConfigurationManagementClient.EventHandlers {
    public interface IBoolEventHandler : IEventHandler {
        void controlBool_CheckedChanged(object sender, EventArgs e);
    }
}
