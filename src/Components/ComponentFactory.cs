/*
 * Builds WinForms controls and entry controls from the type names stored in Viewer.config, which
 * sits beside the executing assembly. CreateControl looks up the element for a control type and
 * instantiates its control type. It then uses reflection to call the private static wiring method
 * named by the element's handler attribute, which subscribes the given handler to the matching
 * event. CreateEntryControl instantiates the element's entry type without any wiring. Each lookup
 * reopens and parses the configuration file, and a failure in either public method yields null
 * instead of an exception.
 */
using ConfigurationManagementClient.Controls;
using ConfigurationManagementClient.EventHandlers;
using System;
using System.Configuration;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace ConfigurationManagementClient.Components {
    public class ComponentFactory {
        protected static string PATH_CONFIG = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
        protected static string CONFIG_FILE = "Viewer.config";
        private static string SECTION_TYPE_NAME = "ComponentSectionSettings";

        #region Manejadores de eventos
        /// <summary>
        /// Each wiring method casts the control and the handler to the pair its event needs. A
        /// mismatch throws InvalidCastException, which CreateControl turns into null.
        /// </summary>
        private static void AddBoolEventHandler(Control control, IEventHandler eventHandler) {
            ((CheckBox)control).CheckedChanged += ((IBoolEventHandler)eventHandler).controlBool_CheckedChanged;
        }

        private static void AddIntegerEventHandler(Control control, IEventHandler eventHandler) {
            ((TextBox)control).KeyPress += ((IIntegerEventHandler)eventHandler).controlInteger_KeyPress;
        }

        private static void AddLinkSectionEventHandler(Control control, IEventHandler eventHandler) {
            ((LinkLabel)control).LinkClicked += ((ILinkSectionEventHandler)eventHandler).controlLinkSection_Clicked;
        }

        private static void AddPasswordEventHandler(Control control, IEventHandler eventHandler) {
            ((TextBox)control).KeyPress += ((IPasswordEventHandler)eventHandler).controlPassword_KeyPress;
        }

        private static void AddTextEventHandler(Control control, IEventHandler eventHandler) {
            ((TextBox)control).KeyPress += ((ITextEventHandler)eventHandler).controlText_KeyPress;
        }

        private static void AddComboEventHandler(Control control, IEventHandler eventHandler) {
            ((ComboBox)control).SelectedIndexChanged += ((IComboEventHandler)eventHandler).controlCombo_SelectedIndexChanged;
        }
        #endregion

        #region Metodos 
        public static Control CreateControl(string controlType, IEventHandler eventHandler) {
            Control control = null;
            try {
                // Type.GetType returns null for an unknown name, which makes CreateInstance throw.
                // Names outside this assembly and mscorlib need assembly qualification.
                control = (Control)Activator.CreateInstance(GetControlType(controlType));
                string methodName = GetHandlerMethodManager(controlType);
                // The handler name is matched case-insensitively among non-public static methods.
                // If none matches, GetMethod returns null and the call throws, so the control
                // already created is dropped.
                typeof(ComponentFactory).GetMethod(methodName, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.IgnoreCase).Invoke(null, new object[] { control, eventHandler });
            }
            catch (Exception) {
                return null;
            }
            return control;
        }

        public static Label CreateDescriptionControl() {
            return new Label();
        }

        public static EntryControl CreateEntryControl(string entryType) {
            EntryControl entry = null;
            try {
                entry = (EntryControl)Activator.CreateInstance(GetEntryControlType(entryType));
            }
            catch (Exception) {
                return null;
            }
            return entry;
        }

        private static ComponentElement GetComponentElement(string controlType) {
            Configuration config =
            ConfigurationManager.OpenMappedExeConfiguration(new ExeConfigurationFileMap {
                ExeConfigFilename = Path.Combine(PATH_CONFIG, CONFIG_FILE)
            },
            ConfigurationUserLevel.None);
            // A missing section makes this throw NullReferenceException. An unknown key returns
            // null, and the callers then fail when reading its attributes; both public methods
            // catch either case.
            ComponentSection componentSection = (ComponentSection)config.GetSection(SECTION_TYPE_NAME);

            return componentSection.ComponentSectionCollection[controlType];
        }

        private static Type GetControlType(string controlType) {
            return Type.GetType(GetComponentElement(controlType).Control);
        }

        private static string GetHandlerMethodManager(string controlType) {
            return GetComponentElement(controlType).Handler;
        }

        private static Type GetEntryControlType(string entryType) {
            return Type.GetType(GetComponentElement(entryType).Entry);
        }

        #endregion
    }
}
