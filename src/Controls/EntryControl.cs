/*
 * Base class that holds the state shared by every entry shown in a section. Setting EntryData runs
 * LoadEntryData, which picks the tooltip text and builds the description label. A subclass then
 * builds its own control in CreateControl. UpdateEntryValue copies the control's state back into
 * the same SectionKeyObject, and Modified marks entries that the user changed.
 */
using ConfigurationManagement;
using ConfigurationManagementClient.Components;
using System.Windows.Forms;

namespace ConfigurationManagementClient.Controls {
    /// <summary>
    /// Base of the section entries: the control built from the component list, its description
    /// label and the settings key it edits.
    /// </summary>
    public abstract class EntryControl {
        protected Control control;
        protected Label description;
        protected SectionKeyObject entryData;
        protected string tooltip;
        protected bool hasDescription;
        /// <summary>
        /// Set by subclass event handlers when the user edits; BoolEntryControl copies its value
        /// back only while this is true.
        /// </summary>
        protected bool modified;
        /// <summary>
        /// Filled by a subclass's ValidData when it returns false, as IntegerEntryControl does for
        /// text that is not a whole number.
        /// </summary>
        protected string errorMessage;
        protected string entrySectionName;
        protected IControlContainer container;

        #region Metodos
        public abstract bool ValidData();

        public abstract void CreateControl(string controlType);

        public abstract void UpdateEntryValue();

        /// <summary>
        /// Runs whenever EntryData is set, so the tooltip and description exist before
        /// CreateControl.
        /// </summary>
        protected virtual void LoadEntryData() {
            if (entryData.description != null && entryData.description != "") {
                // The tooltip is the entry's own tooltip, or its description when the tooltip is
                // empty. Entries without a description keep no tooltip or label, and
                // HasDescription stays false.
                this.tooltip = !(entryData.tooltip.Equals("")) ? (entryData.tooltip) : (entryData.description);
                CreateDescription();
                hasDescription = true;
            }
        }

        protected virtual void CreateDescription() {
            description = ComponentFactory.CreateDescriptionControl();
            // The "desc_" prefix keeps the label's Name apart from the entry control, whose Name
            // is the bare key.
            ConfiguratorControlStylesAndData.DescriptionControlSytleLabel(description, "desc_" + entryData.key, entryData.description);
        }
        #endregion

        #region Propiedades
        public abstract System.Type EntryType { get; }

        public abstract float Height { get; }

        public Control Control {
            get { return control; }
        }

        public Label Description {
            get { return description; }
        }

        public SectionKeyObject EntryData {
            get { return entryData; }
            // Assigning null stores null and skips LoadEntryData. Assigning again reruns it and
            // builds a new description label in place of the old one.
            set {
                entryData = value;
                if (entryData != null) {
                    LoadEntryData();
                }
            }
        }

        public string EntrySectionName {
            get { return entrySectionName; }
            set { entrySectionName = value; }
        }

        public IControlContainer Container {
            get { return container; }
            set { container = value; }
        }

        public bool HasDescription {
            get { return hasDescription; }
        }

        public bool Modified {
            get { return modified; }
            set { modified = value; }
        }

        public string ErrorMessage {
            get { return errorMessage; }
        }
        #endregion
    }
}
