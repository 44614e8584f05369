/*
 * Contract for objects that handle clicks on section link labels.
 */
using System.Windows.Forms;

namespace ConfigurationManagementClient.EventHandlers {
    public interface ILinkSectionEventHandler : IEventHandler {
        void controlLinkSection_Clicked(object sender, LinkLabelLinkClickedEventArgs e);
    }
}
