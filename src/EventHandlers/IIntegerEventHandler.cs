/*
 * Contract for objects that handle key presses in integer text boxes.
 */
using System.Windows.Forms;

namespace ConfigurationManagementClient.EventHandlers {
    public interface IIntegerEventHandler : IEventHandler {
        void controlInteger_KeyPress(object sender, KeyPressEventArgs e);
    }
}
