/*
 * Single-line text entry with per-entry options and an optional mask, plus the Options registry of
 * keystroke transforms it consults. Each key press in the box passes through every recognised
 * comma-separated option in order and marks the entry modified. ValidData then rejects an empty
 * value unless the options mention "empty", and rejects text that fails the mask.
 */
using ConfigurationManagementClient.Components;
using ConfigurationManagementClient.EventHandlers;
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace ConfigurationManagementClient.Controls {

    public class TextEntryControl : EntryControl, ITextEventHandler {
        #region Metodos

        public override bool ValidData() {
            // Contains tests the raw options string, so "empty" anywhere in it allows a blank
            // value.
            if (!entryData.options.Contains("empty") && ((TextBox)control).Text == "") {
                errorMessage = "El valor no puede ser vacío";
                return false;
            }

            if (!entryData.mask.Equals("") && 
                !Regex.IsMatch(((TextBox)control).Text, entryData.mask)) {
                errorMessage = "El formato del campo no es válido - " +tooltip;
                return false;
            }
            return true;
        }

        public override void CreateControl(string controlType) {

            if (control == null) {
                control = ComponentFactory.CreateControl(controlType, this);
            }

            if (entryData != null) {
                ConfiguratorControlStylesAndData.ControlSytleTextBox((TextBox)control, entryData.key, entryData.value, tooltip, false);
            }   
        }

        public void controlText_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e) {
            // Options apply in the order listed. For example, "uppercase" turns a typed 'a' into
            // "A", and that string's first char 'A' replaces the key. Unknown options are ignored.
            foreach (string option in entryData.options.Split(',')) {
                if (Options.dcOptions.ContainsKey(option)) {
                    e.KeyChar = Options.dcOptions[option].Function(e.KeyChar.ToString())[0];
                }
            }
            // Any key press, including editing keys, marks the entry modified.
            modified = true;
        }

        protected override void LoadEntryData() {
            if (entryData.description != null && entryData.description != "") {
                this.tooltip = !(entryData.tooltip.Equals("")) ? (entryData.tooltip) : (entryData.description);
                CreateDescription();
                hasDescription = true;
            }

           
        }
        #endregion

        #region Propiedades
        public override System.Type EntryType {
            get { return typeof(TextEntryControl); }
        }

        public override void UpdateEntryValue() {

            if (modified) {
                entryData.value = ((TextBox)control).Text;
            }
        }
        #endregion

        public override float Height {
            get { return 30; }
        }
    }

    public sealed class Options {
        public readonly string Name;
        public readonly Func<string, string> Function;
        /// <summary>
        /// Filled by the constructor of each static instance below as the type initializer runs, so
        /// reading it already finds empty, uppercase and lowercase registered.
        /// </summary>
        public static Dictionary<string, Options> dcOptions { get; private set; }

        private Options(string name, Func<string, string> function) {
            
            // The dictionary starts null, so the first static instance constructed creates it. A
            // repeated name would make Add throw.
            dcOptions = dcOptions == null ? new Dictionary<string, Options>() : dcOptions;

            this.Name = name;
            this.Function = function;

            dcOptions.Add(name, this);
        }

        public static readonly Options Empty = new Options("empty", (s) => { return s; });
        public static readonly Options UpperCase = new Options("uppercase", (s) => { return s.ToUpper(); });
        public static readonly Options LowerCase = new Options("lowercase", (s) => { return s.ToLower(); });

    }
}
