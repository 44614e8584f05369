/*
 * Contract for objects that handle key presses in password text boxes.
 */
using System.Windows.Forms;

namespace ConfigurationManagementClient.EventHandlers {
    public interface IPasswordEventHandler : IEventHandler {
        void controlPassword_KeyPress(object sender, KeyPressEventArgs e);
    }
}
