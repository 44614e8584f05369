/*
 * Operations the hosting container offers to entry and section controls: switching sections,
 * confirming changes, applying rules and showing typed messages.
 */
namespace ConfigurationManagementClient {
    public interface IControlContainer {
        void ApplyRules();
        void ApplyRules(string controlName);
        void LoadSectionsControls();
        void LoadSections();
        bool ConfirmChanges();
        string ActiveSection { get; set; }
        void ShowMessage(string message, MessageTypes type);
    }

    public enum MessageTypes {
        Information,
        Error,
        Warning,
        Success
    }
}
