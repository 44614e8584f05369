/*
 * Builds the clickable link for one configuration section, plus a companion label named "li_"
 * followed by the control id. A click switches the container to that section. CreateSectionLabel
 * reads ControlId and Title, so set them before calling it, and Container must be set before the
 * first click.
 */
using ConfigurationManagementClient.Components;
using ConfigurationManagementClient.EventHandlers;
using System;
using System.Windows.Forms;

namespace ConfigurationManagementClient.Controls {
    public class LinkLabelSectionControl : ILinkSectionEventHandler {
        protected LinkLabel control;
        protected Label li_Label;
        protected string description;
        string title;
        protected string controlId;
        protected IControlContainer container;

        public LinkLabelSectionControl() {
            this.control = null;
            this.li_Label = null;
        }

        public LinkLabel Control {
            get { return this.control; }
        }

        public string ControlId {
            get { return this.controlId; }
            set { this.controlId = value; }
        }

        public string Description {
            get { return this.description; }
            set { this.description = value; }
        }

        public Label LiLabel {
            get { return this.li_Label; }
        }

        public IControlContainer Container {
            get { return this.container; }
            set { this.container = value; }
        }

        public string Title {
            get { return this.title; }
            set { this.title = value; }
        }

        public void CreateSectionLabel() {
            // A fresh companion label is created on every call, while the link is created once and
            // reused.
            CreateLiLabel();
            if (this.control == null) {
                // The factory receives this object as the handler, so the configured wiring method
                // can attach controlLinkSection_Clicked.
                this.control = (LinkLabel) ComponentFactory.CreateControl("linklabel", this);
            }
            ConfiguratorControlStylesAndData.LinkControlSytleLabel(this.control, this.controlId, this.title);
        }

        public void controlLinkSection_Clicked(object sender, LinkLabelLinkClickedEventArgs e) {
            // If pending changes are not confirmed, the current section stays active.
            if (!this.Container.ConfirmChanges()) {
                return;
            }
            // The active section is set before reloading so that LoadSectionsControls builds the
            // clicked section. Errors from applying rules are swallowed.
            this.Container.ActiveSection = ((LinkLabel) sender).Name;
            this.Container.LoadSectionsControls();

            try {
                this.Container.ApplyRules();
            }
            catch (Exception) {
            }
        }

        protected void CreateLiLabel() {
            this.li_Label = ComponentFactory.CreateDescriptionControl();
            ConfiguratorControlStylesAndData.Li_SytleLabel(this.li_Label, "li_" + this.controlId);
        }

        #region Propiedades
        public System.Type EntryType {
            get { return typeof(LinkLabelSectionControl); }
        }

        #endregion

    }
}
