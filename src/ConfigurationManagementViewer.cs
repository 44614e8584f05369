/*
 * Reads the layout file ControlDistribution.xml, which lists groups of configuration keys, and
 * fetches each key's stored entry through IConfigurationManagement. For every group with at least
 * one visible key it adds a clickable section entry. When a section becomes active,
 * LoadSectionsControls fills tblControls with one EntryControl per key, reusing controls cached
 * per section in sectionComponents. Save validates those controls and gathers their values, plus
 * any dependent entries registered by the rule methods, then stores them with SetValue and Write.
 * ApplyRules enables or disables related controls for three section names, and closing the form
 * warns about restarting when validation saw a modified control.
 */
using ConfigurationManagement;
using ConfigurationManagementClient.Controls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using ConfigurationManagementClient.Components;

namespace ConfigurationManagementClient
{
    /// <summary>
    /// Entry controls and section link labels get this form as their Container. The public
    /// ActiveSection, LoadSectionsControls, ApplyRules, ConfirmChanges and ShowMessage members are
    /// what they can reach through it.
    /// </summary>
    public class ConfigurationManagementViewer : System.Windows.Forms.Form, IControlContainer
    {
        /// <summary>
        /// Name of the section group currently shown, and the key for every per-section lookup. It
        /// starts empty, and methods that call First() on it throw InvalidOperationException until
        /// a section has been chosen.
        /// </summary>
        protected string activeSection;
        /// <summary>
        /// Outer key is the section group name and inner key is the data key. Controls stay cached
        /// across section switches, so returning to a section reuses the same EntryControl objects.
        /// </summary>
        private Dictionary<string, Dictionary<string, EntryControl>> sectionComponents;
        /// <summary>
        /// Ordered entry list per section group, built by
        /// CreateSectionFromControlDistributionGroup. Only groups that passed the visibility check
        /// are added, and Discard replaces a group's list.
        /// </summary>
        private Dictionary<string, List<ControlInformation>> sectionValuesInformation;
        /// <summary>
        /// Static, so the flag is shared by every instance of this form in the process. Once
        /// Validations sets it, it stays true until the process ends.
        /// </summary>
        private static bool showInstructionsDialog = false;
        /// <summary>
        /// Keyed by "section_key", for example the active section name plus "_password".
        /// ServidorBDDRules fills it and GetControlDependencies reads it when a modified control is
        /// saved.
        /// </summary>
        private Dictionary<string, List<ControlDependency>> updateEntries;
        protected IConfigurationManagement config;
        /// <summary>
        /// List order is display order in tblSections. The list is also where
        /// CreateHeaderGroupControlsRow finds the header text for the active section.
        /// </summary>
        private List<LinkLabelSectionControl> sectionLinkLabelControls;
        /// <summary>
        /// Kept after loading so Discard can rebuild a section's entries from the same layout.
        /// </summary>
        private distribution sections;

        //List of control names with dependencies, used to ApplyRules when a control has modifications
        //Order added: 1. Subscribes to control event. 2. Add control name to list.
        //Must be controls which enable or disable other controls
        //********************
        //IMPORTANT!!!!
        //Must be update in  ApplyRules()
        //********************
        private static List<string> saciSectionControlStates = new List<string>
        {
            "UseSSL"
        };

        /// <summary>
        /// Processed in list order by ApplyRules for the viewer section. A name not handled in
        /// ViewerSectionRules has no effect there.
        /// </summary>
        private static List<string> viewerSectionControlStates = new List<string>
        {
            "AddAdminUser",
            "UseSSL"
        };

        /// <summary>
        /// Handled by ServidorBDDRules, where "password" registers a dependent entry instead of
        /// toggling controls.
        /// </summary>
        private static List<string> servidorBDDControlStates = new List<string> { "password" };

        /// <summary>
        /// Deserializes the layout XML with XmlSerializer. On any exception it writes the stack
        /// trace to the console and returns the empty distribution created before the try, so it
        /// never returns null but may return one whose arrays are unset.
        /// </summary>
        public static distribution ConvertXMLStringToSectionDistribution(string xml)
        {
            var serializer = new XmlSerializer(typeof(distribution));
            var result = new distribution();

            try
            {
                result = (distribution)serializer.Deserialize(new StringReader(xml));
            }
            catch (Exception e)
            {
                Console.WriteLine(e.StackTrace);
                return result;
            }

            return result;
        }

        /// <summary>
        /// The collections and config must exist before LoadSections runs, because it builds
        /// entries by reading every key through config. The save and discard buttons stay disabled
        /// until a section's controls are loaded.
        /// </summary>
        public ConfigurationManagementViewer()
        {
            InitializeComponent();
            activeSection = "";
            sectionComponents = new Dictionary<string, Dictionary<string, EntryControl>>();
            updateEntries = new Dictionary<string, List<ControlDependency>>();
            sectionLinkLabelControls = new List<LinkLabelSectionControl>();
            sections = new distribution();
            sectionValuesInformation = new Dictionary<string, List<ControlInformation>>();
            config = new Config(false);

            LoadSections();
            // AddSectionsToTableControl adds its own row styles, so removing the initial style at
            // index 0 afterwards keeps each style index equal to its row index.
            tblSections.RowStyles.RemoveAt(0);
            btnGuardar.Enabled = false;
            btnDescartar.Enabled = false;
        }

        /// <summary>
        /// Load all the sections and create his LinkLabes
        /// </summary>
        public void LoadSections()
        {
            // Relative path, so the file is looked up in the process's current directory.
            if (!File.Exists(@"ControlDistribution.xml"))
            {
                MessageBox.Show(this, @"No se encontró el archivo ControlDistribution.xml");
                return;
            }

            // The stream is closed by the using block once the document is loaded. InnerXml then
            // turns the loaded document back into a string for the deserializer.
            var fs = new FileStream(@"ControlDistribution.xml", FileMode.OpenOrCreate, FileAccess.Read, FileShare.Read);
            var doc = new XmlDocument();
            using (fs)
            {
                doc.Load(fs);
            }
            sections = ConvertXMLStringToSectionDistribution(doc.InnerXml);

            if (sections != null && sections.sectiongroup.Length > 0)
            {
                foreach (var sectionGroup in sections.sectiongroup)
                {
                    // Builds the ordered entry list for this group, reading each key's stored
                    // entry through config.
                    var sectionInformation = CreateSectionFromControlDistributionGroup(sectionGroup);

                    //Verify that section has enabled elements
                    if (VerifyEnabledElements(ControlInformation.GetSectionFromListInformation(sectionInformation)))
                    {
                        // The group is kept only if at least one of its collected entries passes
                        // VerifyEneabledElement. Otherwise it gets neither a link label nor a
                        // sectionValuesInformation entry.
                        var linklabel = new LinkLabelSectionControl
                        {
                            Container = this,
                            ControlId = sectionGroup.name,
                            Title = sectionGroup.title,
                            Description = sectionGroup.description
                        };
                        
                        // Called before the label is stored, because AddSectionsToTableControl
                        // later places its LiLabel and Control in the table.
                        linklabel.CreateSectionLabel();

                        sectionLinkLabelControls.Add(linklabel);
                        // The group name becomes the dictionary key, and Dictionary.Add throws
                        // ArgumentException if two groups share a name.
                        sectionValuesInformation.Add(sectionGroup.name, sectionInformation);
                    }
                }

                // Runs once, after all groups are processed, so rows are laid out in file order.
                AddSectionsToTableControl();
                return;
            }
            
            // Reached when the distribution is null or has no section groups.
            MessageBox.Show(this, @"No se pudo cargar el archivo de configuración");
        }

        /// <summary>
        /// Builds one flat ordered list: first the group's top-level keys, then, for each subgroup,
        /// a synthetic header entry followed by that subgroup's keys. Each key is fetched with
        /// config.GetValue and parsed by ConvertXMLStringToSection, and only the first KeyObject is
        /// kept. Keys that yield no KeyObject are skipped without notice.
        /// </summary>
        private List<ControlInformation> CreateSectionFromControlDistributionGroup(distributionSectiongroup section)
        {
            var sectionInformation = new List<ControlInformation>();

            //Create controls that not belongs to subgroup
            if (section.data != null && section.data.Length > 0)
            {
                foreach (var data in section.data)
                {
                    // Per-key section override. For example, data.section "" with group section
                    // "X" reads the key from "X", while data.section "Y" reads it from "Y".
                    var sectionName = data.section != null && !data.section.Equals("") ? data.section : section.section;
                    var controlSection =
                        ConfigurationManagement.ConfigurationManagement.ConvertXMLStringToSection(
                            config.GetValue(ConfigurationManagement.AddConfigManager.ConfigFileManager.CONFIGURATION_FILE_WE,
                                sectionName, data.key));

                    if (controlSection.KeyObject != null && controlSection.KeyObject.Length > 0)
                    {
                        sectionInformation.Add(new ControlInformation(controlSection.KeyObject[0], sectionName));
                    }
                }
            }

            //Create controls that belongs to subgroup
            if (section.subgroup != null && section.subgroup.Length > 0)
            {
                // Counter per subgroup, so headers are keyed "Subgroup0", "Subgroup1", and so on
                // within one group.
                var i = 0;
                foreach (var group in section.subgroup)
                {
                    // The header entry carries the subgroup description as its value. Its other
                    // string fields are set to empty so the Equals("") checks elsewhere have
                    // non-null values to compare.
                    var sectionkeyObject = new SectionKeyObject();
                    sectionkeyObject.key = "Subgroup" + i;
                    i++;
                    sectionkeyObject.value = group.description;
                    sectionkeyObject.type = "HSubgroupHeader";
                    sectionkeyObject.mask = "";
                    sectionkeyObject.show_on = "";
                    sectionkeyObject.tooltip = "";
                    sectionkeyObject.options = "";

                    // A header is enabled only when at least one key in its subgroup would be
                    // shown, so LoadSectionsControls skips the headers of subgroups with nothing
                    // visible.
                    if (VerifyEnabledSubgroup(@group, section.section))
                    {
                        sectionkeyObject.enabled = true; 
                    }
                    else
                    {
                        sectionkeyObject.enabled = false;
                    }

                    // Given an empty section name because a header is drawn as a label row and
                    // never gets an EntryControl to save.
                    sectionInformation.Add(new ControlInformation(sectionkeyObject, ""));

                    foreach (var sbgData in group.data)
                    {
                        var sectionName = sbgData.section != null && !sbgData.section.Equals("") ? sbgData.section : section.section;
                        var controlSection =
                            ConfigurationManagement.ConfigurationManagement.ConvertXMLStringToSection(
                                config.GetValue(ConfigurationManagement.AddConfigManager.ConfigFileManager.CONFIGURATION_FILE_WE,
                                    sectionName, sbgData.key));

                        if (controlSection.KeyObject != null && controlSection.KeyObject.Length > 0)
                        {
                            sectionInformation.Add(new ControlInformation(controlSection.KeyObject[0], sectionName));
                        }
                    }
                }
            }

            return sectionInformation;
        }

        /// <summary>
        /// Uses the same section fallback as CreateSectionFromControlDistributionGroup. It returns
        /// true at the first visible key, and false when none is visible or the subgroup has no
        /// keys.
        /// </summary>
        private bool VerifyEnabledSubgroup(distributionSectiongroupSubgroup value, string sectionMainName)
        {
            foreach (var sbgData in value.data)
            {
                var sectionName = sbgData.section != null && !sbgData.section.Equals("") ? sbgData.section : sectionMainName;
                var controlSection =
                    ConfigurationManagement.ConfigurationManagement.ConvertXMLStringToSection(
                        config.GetValue(
                            ConfigurationManagement.AddConfigManager.ConfigFileManager.CONFIGURATION_FILE_WE,
                            sectionName, sbgData.key));

                if (controlSection.KeyObject != null && controlSection.KeyObject.Length > 0 &&
                    VerifyEneabledElement(controlSection.KeyObject[0]))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Returns true at the first visible key, and false for a null or empty KeyObject array.
        /// </summary>
        private bool VerifyEnabledElements(Section section)
        {
            if (section.KeyObject != null && section.KeyObject.Length > 0)
            {
                foreach (var key in section.KeyObject)
                {
                    if (VerifyEneabledElement(key))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// A key is visible only if it is enabled and its type is non-empty. An empty show_on means
        /// visible everywhere. Otherwise the stored InstallationType decides: "Local" shows
        /// everything, "Servidor" shows show_on "Local" or "Servidor", "Terminal" shows "Local" or
        /// "Terminal", and any other value shows the key. For example, InstallationType "Terminal"
        /// with show_on "Servidor" returns false.
        /// </summary>
        private bool VerifyEneabledElement(SectionKeyObject key)
        {
            if (key.enabled && !key.type.Equals(""))
            {
                if (!key.show_on.Equals(""))
                {
                    // Read from config on every call, so a change to InstallationType affects
                    // later checks without reloading.
                    var installationType = config.GetValueToString(ConfigurationManagement.AddConfigManager.ConfigFileManager.CONFIGURATION_FILE_WE, "ManagementConfiguration", "InstallationType");

                    try
                    {
                        // A null installationType matches no case label and falls to default,
                        // which shows the key. An exception inside this block also shows it.
                        switch (installationType)
                        {
                            case "Local":   //Local Then 
                                return true;
                            case "Servidor":  //Servidor Then
                                if (key.show_on.Equals("Local") || key.show_on.Equals("Servidor"))
                                {
                                    return true;
                                }
                                return false;
                            case "Terminal": //Terminal Then
                                if (key.show_on.Equals("Local") || key.show_on.Equals("Terminal"))
                                {
                                    return true;
                                }
                                return false;
                            default:
                                return true;
                        }
                    }
                    catch (Exception)
                    {
                        return true;
                    }
                }

                return true;
            }
            
            return false;
        }

        /// <summary>
        /// Requires activeSection to be a key of sectionValuesInformation, or First() throws. It
        /// clears the table, sets the header, then renders enabled headers and visible entries in
        /// list order. An exception from a single entry is swallowed so the remaining entries are
        /// still built.
        /// </summary>
        public void LoadSectionsControls()
        {
            var values = sectionValuesInformation.Where(w => w.Key == activeSection).First().Value;
            Dictionary<string, EntryControl> components = null;

            ClearControlsLayout();
            CreateHeaderGroupControlsRow();

            // An empty list leaves only the header set, with the buttons in their previous state.
            if (values != null && values.Count > 0) //Check that at least one control has ben created
            {
                components = new Dictionary<string, EntryControl>();
                // An existing cache for the section is kept, so CreateEntryData finds previously
                // built controls there instead of in the new dictionary.
                if (!sectionComponents.ContainsKey(activeSection))
                {
                    sectionComponents.Add(activeSection, components);
                }

                foreach (var info in values)
                {
                    // Disabled headers fall through to the else branch. VerifyEneabledElement then
                    // returns false for them because enabled is false.
                    if (info.DataEntry.type.Equals("HSubgroupHeader") && info.DataEntry.enabled)
                    {
                        CreateHSoubGroupControlsRow(info.DataEntry.value);
                    }
                    else
                        if (VerifyEneabledElement(info.DataEntry))
                    {
                        try
                        {
                            CreateEntryData(info);
                        }
                        catch (Exception)
                        {
                        }
                    }
                }

                // Trailing spacer row, 30 high, below the last entry.
                CreateControlRow(30);

                // Save and discard become usable only once a section with entries has been shown.
                btnGuardar.Enabled = true;
                btnDescartar.Enabled = true;
                tblControls.Refresh();
            }
        }

        /// <summary>
        /// Reuses the cached control for this key when present. Either way it assigns the fresh
        /// EntryData and section name and rebuilds through CreateControl, so reused controls show
        /// the values passed in. New controls come from ComponentFactory by type and are cached
        /// under the key. Column 0 stays empty for entries, while subgroup headers span all three
        /// columns.
        /// </summary>
        private void CreateEntryData(ControlInformation element)
        {
            EntryControl entryControl = null;
            //Check if a control was created before - True: get the control form dictionary - False: create the control
            if (sectionComponents.Where(w => w.Key == activeSection).First().Value.ContainsKey(element.DataEntry.key))
            {
                entryControl = sectionComponents.Where(w => w.Key == activeSection).First().Value.Where(w => w.Key == element.DataEntry.key).First().Value;
                entryControl.EntryData = element.DataEntry;
                entryControl.EntrySectionName = element.SectionName;
                entryControl.Container = this;
                entryControl.CreateControl(element.DataEntry.type);
            }
            else
            {
                entryControl = ComponentFactory.CreateEntryControl(element.DataEntry.type);
                entryControl.EntryData = element.DataEntry;
                entryControl.EntrySectionName = element.SectionName;
                entryControl.Container = this;
                entryControl.CreateControl(element.DataEntry.type);
                sectionComponents.Where(w => w.Key == activeSection).First().Value.Add(element.DataEntry.key, entryControl);
            }

            if (entryControl.HasDescription)
            {
                CreateControlRow(entryControl.Height);
                // RowCount - 1 is the row just added by CreateControlRow, so the label and the
                // control share that row.
                tblControls.Controls.Add(entryControl.Description, 1, tblControls.RowCount - 1);
                tblControls.Controls.Add(entryControl.Control, 2, tblControls.RowCount - 1);

                // A password control takes a second row for its confirmation label and input,
                // sized by HeightConfirmControl.
                if (entryControl.EntryType == typeof(PasswordEntryControl))
                {
                    CreateControlRow(((PasswordEntryControl)entryControl).HeightConfirmControl);
                    tblControls.Controls.Add(((PasswordEntryControl)entryControl).ConfirmLabel, 1, tblControls.RowCount - 1);
                    tblControls.Controls.Add(((PasswordEntryControl)entryControl).ConfirmControl, 2, tblControls.RowCount - 1);
                }
            }
            else
            {
                // Without a description, the control alone spans columns 1 and 2.
                CreateControlRow(entryControl.Height);
                tblControls.Controls.Add(entryControl.Control, 1, tblControls.RowCount - 1);
                tblControls.SetColumnSpan(entryControl.Control, 2);
            }
        }

        /// <summary>
        /// Validation runs first, and the first invalid control aborts the save. Every control's
        /// value in the active section is then collected, not only the modified ones. If any of the
        /// four SQL keys is among them, the connection is tested: on success everything is written,
        /// and on failure everything except those four is written and an error message is shown.
        /// Write runs in both paths, and the method returns true after it. An exception shows the
        /// error, keeps the Modified flags and returns false.
        /// </summary>
        public bool Save()
        {
            if (Validations(sectionComponents.First(w => w.Key == activeSection).Value))
            {
                var info = CreateControlInformationList(sectionComponents.First(w => w.Key == activeSection).Value);

                try
                {
                    string result = "";
                    var sql = info.Where(x => x.DataEntry.key == "AddSQLServer" || x.DataEntry.key == "AddSQLInstance" || x.DataEntry.key == "AddSQLUser" || x.DataEntry.key == "AddSQLUserPswd").ToList();
                    if (sql != null && sql.Count > 0)
                    {
                        string server = info.Where(x => x.DataEntry.key == "AddSQLServer").FirstOrDefault().DataEntry.value;
                        string instance = info.Where(x => x.DataEntry.key == "AddSQLInstance").FirstOrDefault().DataEntry.value;
                        string user = info.Where(x => x.DataEntry.key == "AddSQLUser").FirstOrDefault().DataEntry.value;
                        string password = info.Where(x => x.DataEntry.key == "AddSQLUserPswd").FirstOrDefault().DataEntry.value;
                        // The four collected values are handed to SQLProvider before the
                        // connection test decides which entries get written.
                        SQLProvider sqlprovider = new SQLProvider(server, instance, user, password);
                        if (SQLProvider.testDB())
                        {
                            foreach (var section in info)
                            {
                                config.SetValue(AddConfigManager.ConfigFileManager.CONFIGURATION_FILE_WE, section.SectionName, section.DataEntry.key,
                                       section.DataEntry.value);
                            }
                        }
                        else
                        {
                            result = "No fue posible conectarse a la BD";
                            // Only the database keys are left out here, so the other values in the
                            // section are still stored after a failed connection test.
                            var general = info.Where(x => x.DataEntry.key != "AddSQLServer" && x.DataEntry.key != "AddSQLInstance" && x.DataEntry.key != "AddSQLUser" && x.DataEntry.key != "AddSQLUserPswd").ToList();

                            foreach (var section in general)
                            {
                                config.SetValue(AddConfigManager.ConfigFileManager.CONFIGURATION_FILE_WE, section.SectionName, section.DataEntry.key,
                                       section.DataEntry.value);
                            }
                        }
                    }
                    else
                    {
                        foreach (var section in info)
                        {
                            config.SetValue(AddConfigManager.ConfigFileManager.CONFIGURATION_FILE_WE, section.SectionName, section.DataEntry.key,
                                    section.DataEntry.value);
                        }
                    }
                    // Persists everything set above in a single write, in both branches.
                    config.Write(AddConfigManager.ConfigFileManager.CONFIGURATION_FILE_WE);
                    ShowMessage(
                        (result == "" )? @"Guardado Correctamente" : "Hubo errores al actualizar los datos en SACI: " + result, (result == "") ? MessageTypes.Success : MessageTypes.Error);
                    // Runs only after a successful write, so a failed save leaves controls marked
                    // as modified.
                    ClearControlState();
                    return true;
                }
                catch (Exception e)
                {
                    ShowMessage(@"Error al intentar guardar los cambios: " + e.Message, MessageTypes.Error);
                }
            }

            return false;
        }

        /// <summary>
        /// Walks the controls in dictionary order and stops at the first invalid one. It shows that
        /// control's description and ErrorMessage, then focuses it. Any modified control reached
        /// before that point still sets showInstructionsDialog, even when the save is then
        /// rejected.
        /// </summary>
        private bool Validations(Dictionary<string, EntryControl> values)
        {
            foreach (var value in values)
            {
                if (value.Value.Modified)
                {
                    showInstructionsDialog = true;
                }

                if (!value.Value.ValidData())
                {
                    ShowMessage(value.Value.EntryData.description + @": " + value.Value.ErrorMessage, MessageTypes.Error);
                    value.Value.Control.Focus();
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Resets Modified only for the active section's cached controls. First() throws if that
        /// section was never loaded.
        /// </summary>
        private void ClearControlState()
        {
            var controlsValue = sectionComponents.Where(w => w.Key == activeSection).First();
            foreach (var control in controlsValue.Value)
            {
                control.Value.Modified = false;
            }
        }

        /// <summary>
        /// The message form is shown modally inside a FormOpacity overlay built over this form, so
        /// the call blocks until the user closes it.
        /// </summary>
        public void ShowMessage(string message, MessageTypes type)
        {
            var formMessage = new FormMessage();
            formMessage.SetMessage(message, type);
            var formOpacity = new FormOpacity(this, formMessage);
            formMessage.SetParent(formOpacity);
            formOpacity.ShowDialog();
        }

        /// <summary>
        /// Resets RowCount and RowStyles together so the next CreateControlRow starts at row 0.
        /// Controls.Clear removes the controls without disposing them, which lets the cached
        /// EntryControl objects be added again.
        /// </summary>
        private void ClearControlsLayout()
        {
            this.tblControls.Controls.Clear();
            this.tblControls.RowCount = 0;
            tblControls.RowStyles.Clear();
            this.tblControls.Refresh();
        }

        /// <summary>
        /// Take the actual active section and apply rule to the controls
        /// </summary>
        public void ApplyRules()
        {
            // Applies every listed control name for the active section. Each call has its own try,
            // so a missing control, where First() throws, does not stop the remaining names. Other
            // sections are left unchanged.
            switch (activeSection)
            {
                case "SaciSection":
                    foreach (var control in saciSectionControlStates)
                    {
                        try
                        {
                            SaciSectionRules(control);
                        }
                        catch (Exception)
                        {
                        }
                    }

                    break;
                case "ViwerSection":
                    foreach (var control in viewerSectionControlStates)
                    {
                        try
                        {
                            ViewerSectionRules(control);
                        }
                        catch (Exception)
                        {
                        }
                    }

                    break;
                case "BDDComercialSection":
                    foreach (var control in servidorBDDControlStates)
                    {
                        try
                        {
                            ServidorBDDRules(control);
                        }
                        catch (Exception)
                        {
                        }
                    }

                    break;
            }
        }

        /// <summary>
        /// Take the actual active section and the specify control name, then apply rule to the control
        /// </summary>
        /// <param name="controlName"></param>
        public void ApplyRules(string controlName)
        {
            // Without a try, so an exception from a missing control reaches the caller.
            switch (activeSection)
            {
                case "SaciSection":
                    SaciSectionRules(controlName);
                    break;
                case "ViwerSection":
                    ViewerSectionRules(controlName);
                    break;
                case "BDDComercialSection":
                    ServidorBDDRules(controlName);
                    break;
            }
        }

        /// <summary>
        /// Apply Saci Section rules for states change of controls 
        /// </summary>
        /// <param name="controlName"></param>
        private void SaciSectionRules(string controlName)
        {


            // Reads the UseSSL entry's stored value, not the live control state. "true" disables
            // the two plain port controls and enables the two SSL port controls, while "false"
            // does the opposite. Any other string, such as "True", changes nothing because the
            // comparisons are exact. Enabled ports are marked Modified, which makes them count as
            // changes in Validations and ConfirmChanges.
            if (controlName == "UseSSL")
            {
                var useSSL = sectionComponents.Where(w => w.Key == activeSection).First().Value.Where(w => w.Key == "UseSSL").First().Value;

                if (useSSL.EntryData.value == "true")
                {
                    sectionComponents.First(w => w.Key == activeSection).Value.Where(w => w.Key == "SaciPort").First().Value.Control.Enabled = false;
                    sectionComponents.First(w => w.Key == activeSection).Value.Where(w => w.Key == "SaciPort").First().Value.Modified = false;

                    sectionComponents.First(w => w.Key == activeSection).Value.Where(w => w.Key == "SsciPort").First().Value.Control.Enabled = false;
                    sectionComponents.First(w => w.Key == activeSection).Value.Where(w => w.Key == "SsciPort").First().Value.Modified = false;

                    sectionComponents.First(w => w.Key == activeSection).Value.Where(w => w.Key == "SaciSSLPort").First().Value.Control.Enabled = true;
                    sectionComponents.First(w => w.Key == activeSection).Value.Where(w => w.Key == "SaciSSLPort").First().Value.Modified = true;

                    sectionComponents.First(w => w.Key == activeSection).Value.Where(w => w.Key == "SsciSSLPort").First().Value.Control.Enabled = true;
                    sectionComponents.First(w => w.Key == activeSection).Value.Where(w => w.Key == "SsciSSLPort").First().Value.Modified = true;
                }
                else
                    if (useSSL.EntryData.value == "false")
                {
                    sectionComponents.First(w => w.Key == activeSection).Value.Where(w => w.Key == "SaciSSLPort").First().Value.Control.Enabled = false;
                    sectionComponents.First(w => w.Key == activeSection).Value.Where(w => w.Key == "SaciSSLPort").First().Value.Modified = false;

                    sectionComponents.First(w => w.Key == activeSection).Value.Where(w => w.Key == "SsciSSLPort").First().Value.Control.Enabled = false;
                    sectionComponents.First(w => w.Key == activeSection).Value.Where(w => w.Key == "SsciSSLPort").First().Value.Modified = false;

                    sectionComponents.First(w => w.Key == activeSection).Value.Where(w => w.Key == "SaciPort").First().Value.Control.Enabled = true;
                    sectionComponents.First(w => w.Key == activeSection).Value.Where(w => w.Key == "SaciPort").First().Value.Modified = true;

                    sectionComponents.First(w => w.Key == activeSection).Value.Where(w => w.Key == "SsciPort").First().Value.Control.Enabled = true;
                    sectionComponents.First(w => w.Key == activeSection).Value.Where(w => w.Key == "SsciPort").First().Value.Modified = true;
                }
            }
        }

        
        /// <summary>
        /// The admin user control is always locked. The SSL state is read from the stored
        /// configuration and parsed with Boolean.TryParse, which ignores case and yields false for
        /// unparseable or empty text. So the plain HTTP port stays enabled unless the stored value
        /// parses as true.
        /// </summary>
        private void ViewerSectionRules(string controlName)
        {
            switch (controlName)
            {
                case "AddAdminUser":
                    //This control does not get edited.
                    sectionComponents.First(w => w.Key == activeSection).Value.Where(w => w.Key == "AddAdminUser").First().Value.Control.Enabled = false;
                    sectionComponents.First(w => w.Key == activeSection).Value.Where(w => w.Key == "AddAdminUser").First().Value.Modified = false;
                    break;

                case "UseSSL":
                    string selectedValue = config.GetValueToString(AddConfigManager.ConfigFileManager.CONFIGURATION_FILE_WE, "SaciClient", "UseSSL");
                    Boolean sslBool;
                    Boolean.TryParse(selectedValue, out sslBool);

                    if (sslBool == true)
                    {
                        //AppServer Http (Normal)
                        sectionComponents.First(w => w.Key == activeSection).Value.Where(w => w.Key == "SaciHttpPort").First().Value.Control.Enabled = false;
                        sectionComponents.First(w => w.Key == activeSection).Value.Where(w => w.Key == "SaciHttpPort").First().Value.Modified = false;

                        //Enable AppServer Http SSL
                        sectionComponents.First(w => w.Key == activeSection).Value.Where(w => w.Key == "SaciHttpSSLPort").First().Value.Control.Enabled = true;
                        sectionComponents.First(w => w.Key == activeSection).Value.Where(w => w.Key == "SaciHttpSSLPort").First().Value.Modified = true;
                    }
                    else
                    if (sslBool == false)
                    {
                        //Disable AppServer Http SSL
                        sectionComponents.First(w => w.Key == activeSection).Value.Where(w => w.Key == "SaciHttpSSLPort").First().Value.Control.Enabled = false;
                        sectionComponents.First(w => w.Key == activeSection).Value.Where(w => w.Key == "SaciHttpSSLPort").First().Value.Modified = false;

                        // Enable AppServer Normal Http
                        sectionComponents.First(w => w.Key == activeSection).Value.Where(w => w.Key == "SaciHttpPort").First().Value.Control.Enabled = true;
                        sectionComponents.First(w => w.Key == activeSection).Value.Where(w => w.Key == "SaciHttpPort").First().Value.Modified = true;
                    }

                    break;
            }
        }

        /// <summary>
        /// On the first call for a section, this reads the stored "encriptado" entry, sets its
        /// first value to "false" and registers it as a dependency of that section's password
        /// control. When the password control is later saved as modified,
        /// CreateControlInformationList adds this entry, so "encriptado" is written as "false". The
        /// ContainsKey check registers it only once, using the entry as read at that time.
        /// </summary>
        private void ServidorBDDRules(string controlName)
        {
            switch (controlName)
            {
                case "password":
                    if (!updateEntries.ContainsKey(activeSection + "_" + "password"))
                    {
                        var dependencies = new List<ControlDependency>();
                        var encriptado =
                            ConfigurationManagement.ConfigurationManagement.ConvertXMLStringToSection(
                                config.GetValue(ConfigurationManagement.AddConfigManager.ConfigFileManager.CONFIGURATION_FILE_WE,
                                    "ServidorBDDComercial", "encriptado"));
                        if (encriptado != null)
                        {
                            encriptado.KeyObject[0].value = "false";
                            dependencies.Add(new ControlDependency(encriptado, "ServidorBDDComercial"));
                            updateEntries.Add(activeSection + "_" + "password", dependencies);
                        }
                    }

                    break;
            }
        }

        public string ActiveSection
        {
            get { return this.activeSection; }
            set { this.activeSection = value; }
        }

        /// <summary>
        /// Goes through controls in dictionary order. For a modified control, its registered
        /// dependencies are appended before its own entry. UpdateEntryValue copies the control's
        /// current input into EntryData before each entry is added. For example, with a modified
        /// password control in the database section, the list holds the dependent "encriptado"
        /// entry followed by the password entry, among the section's other values.
        /// </summary>
        protected List<ControlInformation> CreateControlInformationList(Dictionary<string, EntryControl> values)
        {
            var addInfo = new List<ControlInformation>();
            var updateInformation = new List<ControlInformation>();

            foreach (var value in values)
            {
                if (value.Value.Modified)
                {
                    // The lookup key matches the one ServidorBDDRules registers, the section name
                    // plus "_" plus the data key.
                    updateInformation = GetControlDependencies(activeSection + "_" + value.Value.EntryData.key);
                    if (updateInformation != null && updateInformation.Count > 0)
                    {
                        addInfo.AddRange(updateInformation);
                    }
                }

                value.Value.UpdateEntryValue();
                addInfo.Add(new ControlInformation(value.Value.EntryData, value.Value.EntrySectionName));
            }

            return addInfo;
        }

        /// <summary>
        /// Returns an empty list when nothing is registered under the name. Each dependency is
        /// converted from its first KeyObject, and if that throws, the entries collected so far are
        /// returned.
        /// </summary>
        private List<ControlInformation> GetControlDependencies(string controlName)
        {
            List<ControlInformation> updateInformation = new List<ControlInformation>();
            if (updateEntries.ContainsKey(controlName))
            {
                var dependencies =
                    updateEntries.Where(w => w.Key == controlName)
                        .First()
                        .Value;

                try
                {
                    foreach (var dependency in dependencies)
                    {
                        updateInformation.Add(new ControlInformation(dependency.DataEntry.KeyObject[0],
                            dependency.SectionName));
                    }
                }
                catch (Exception)
                {
                    return updateInformation;
                }
            }
            return updateInformation;
        }

        /// <summary>
        /// RowCount and RowStyles grow together, so the new style sits at index RowCount - 1,
        /// matching the row the callers fill.
        /// </summary>
        private void CreateControlRow(float height)
        {
            tblControls.RowCount++;
            tblControls.RowStyles.Add(new RowStyle(SizeType.Absolute, height));
        }

        /// <summary>
        /// The header text comes from the active section's link label, and First() throws if no
        /// label has that ControlId.
        /// </summary>
        private void CreateHeaderGroupControlsRow()
        {
            var description = sectionLinkLabelControls.Where(w => w.ControlId == activeSection).First().Description;

            lblHeader.Text = description;
        }

        /// <summary>
        /// Header row 40 high, placed in column 0 and spanning all three columns.
        /// </summary>
        private void CreateHSoubGroupControlsRow(string text)
        {
            CreateControlRow(40);
            var value = ComponentFactory.CreateDescriptionControl();
            ConfiguratorControlStylesAndData.HSubGroupControlSytleLabel(value, activeSection, text);
            tblControls.Controls.Add(value, 0, tblControls.RowCount - 1);
            tblControls.SetColumnSpan(value, 3);
        }

        /// <summary>
        /// Resets RowCount but not RowStyles, which the constructor trims afterwards. Each label
        /// gets a row 50 high, plus one empty trailing row. For example, three labels end with
        /// RowCount 4.
        /// </summary>
        private void AddSectionsToTableControl()
        {
            tblSections.RowCount = 0;
            var height = 50;

            foreach (var linklabel in sectionLinkLabelControls)
            {
                tblSections.RowCount++;
                tblSections.RowStyles.Add(new RowStyle(SizeType.Absolute, height));
                tblSections.Controls.Add(linklabel.LiLabel, 0, tblSections.RowCount - 1);
                tblSections.Controls.Add(linklabel.Control, 1, tblSections.RowCount - 1);
            }

            tblSections.RowCount++;
            tblSections.RowStyles.Add(new RowStyle(SizeType.Absolute, height));
        }

        private void btnGuardar_Click(object sender, EventArgs e)
        {
            Save();
        }

        /// <summary>
        /// Rebuilds the section's entries from the stored configuration, so unsaved edits are
        /// replaced by the stored values. LoadSectionsControls reuses the cached controls with this
        /// fresh data, and ClearControlState then drops their Modified flags.
        /// </summary>
        private void btnDescartar_Click(object sender, EventArgs e)
        {
            var sectionGroup = sections.sectiongroup.Where(w => w.name == activeSection).First();
            var values = CreateSectionFromControlDistributionGroup(sectionGroup);
            this.sectionValuesInformation[activeSection] = values;
            LoadSectionsControls();
            ClearControlState();
        }

        /// <summary>
        /// Only informs the user and never cancels the close.
        /// </summary>
        private void ConfigurationManagementViewer_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (showInstructionsDialog)
            {
                MessageBox.Show(this, @"Se deben reiniciar las aplicaciones que usan el servidor de aplicaciones para que los cambios surtan efecto.");
            }
        }

        private void btnSalir_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Updates and compares each modified control of the active section against its stored
        /// string, looked up by the control's dictionary key. At the first difference it asks Yes
        /// or No. Yes returns Save's result, while No restores the stored value into EntryData and
        /// returns true without checking the remaining controls. For example, stored "8080" and
        /// edited "8443" triggers the prompt. It returns true when nothing differs or the section
        /// was never loaded.
        /// </summary>
        public bool ConfirmChanges()
        {
            if (sectionComponents.ContainsKey(activeSection))
            {
                var controlsValue = sectionComponents.Where(w => w.Key == activeSection).First().Value;
                foreach (var control in controlsValue)
                {
                    if (control.Value.Modified)
                    {
                        string comparision = config.GetValueToString(ConfigurationManagement.AddConfigManager.ConfigFileManager.CONFIGURATION_FILE_WE, control.Value.EntrySectionName, control.Key);
                        control.Value.UpdateEntryValue();
                        var value = control.Value;
                        if (!comparision.Equals(value.EntryData.value))
                        {
                            var result = MessageBox.Show(@"¿Desea guardar los cambios?", @"Confirmación", MessageBoxButtons.YesNo);
                            if (result == DialogResult.Yes)
                            {
                                return Save();
                            }
                            else if (result == DialogResult.No)
                            {
                                value.EntryData.value = comparision;
                            }
                            return true;
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Disposes the component container, and through it the tool tips created with it, before
        /// the base form cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region WindowsFormDesigner generated code

        /// <summary>
        /// The three tool tips are created with this container, so disposing it in Dispose releases
        /// them.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel pnlBarra;
        private System.Windows.Forms.Label lblConfiguración;
        private System.Windows.Forms.Panel pnlMensajes;
        private System.Windows.Forms.Label lblConfigApplications;
        private System.Windows.Forms.Panel pnlOpciones;
        private System.Windows.Forms.Button btnDescartar;
        private System.Windows.Forms.Button btnGuardar;
        private System.Windows.Forms.Panel pnlSections;
        private System.Windows.Forms.Panel pnlControls;
        private System.Windows.Forms.TableLayoutPanel tblSections;
        private System.Windows.Forms.TableLayoutPanel tblControls;
        private System.Windows.Forms.ToolTip btnGuardarToolTip;
        private System.Windows.Forms.ToolTip btnDescartarToolTip;
        private System.Windows.Forms.Button btnSalir;
        private System.Windows.Forms.Panel pnlHeader;
        private System.Windows.Forms.Label lblOpciones;
        private System.Windows.Forms.Label lblHeader;
        private System.Windows.Forms.ToolTip btnSalirToolTip;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfigurationManagementViewer));
            this.pnlBarra = new System.Windows.Forms.Panel();
            this.lblConfiguración = new System.Windows.Forms.Label();
            this.pnlMensajes = new System.Windows.Forms.Panel();
            this.lblConfigApplications = new System.Windows.Forms.Label();
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.lblHeader = new System.Windows.Forms.Label();
            this.pnlOpciones = new System.Windows.Forms.Panel();
            this.lblOpciones = new System.Windows.Forms.Label();
            this.btnDescartar = new System.Windows.Forms.Button();
            this.btnGuardar = new System.Windows.Forms.Button();
            this.pnlSections = new System.Windows.Forms.Panel();
            this.tblSections = new System.Windows.Forms.TableLayoutPanel();
            this.pnlControls = new System.Windows.Forms.Panel();
            this.tblControls = new System.Windows.Forms.TableLayoutPanel();
            this.btnGuardarToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.btnSalir = new System.Windows.Forms.Button();
            this.btnDescartarToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.btnSalirToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.pnlBarra.SuspendLayout();
            this.pnlMensajes.SuspendLayout();
            this.pnlHeader.SuspendLayout();
            this.pnlOpciones.SuspendLayout();
            this.pnlSections.SuspendLayout();
            this.pnlControls.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlBarra
            // 
            this.pnlBarra.BackColor = System.Drawing.SystemColors.HotTrack;
            this.pnlBarra.Controls.Add(this.lblConfiguración);
            this.pnlBarra.Location = new System.Drawing.Point(0, 0);
            this.pnlBarra.Name = "pnlBarra";
            this.pnlBarra.Size = new System.Drawing.Size(773, 31);
            this.pnlBarra.TabIndex = 0;
            // 
            // lblConfiguración
            // 
            this.lblConfiguración.AutoSize = true;
            this.lblConfiguración.BackColor = System.Drawing.SystemColors.HotTrack;
            this.lblConfiguración.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblConfiguración.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lblConfiguración.Location = new System.Drawing.Point(3, 7);
            this.lblConfiguración.Name = "lblConfiguración";
            this.lblConfiguración.Size = new System.Drawing.Size(621, 24);
            this.lblConfiguración.TabIndex = 1;
            this.lblConfiguración.Text = "Configuración de la comunicación del ADD y Aplicaciones LORLEREL i®";
            // 
            // pnlMensajes
            // 
            this.pnlMensajes.Controls.Add(this.lblConfigApplications);
            this.pnlMensajes.Location = new System.Drawing.Point(0, 37);
            this.pnlMensajes.Name = "pnlMensajes";
            this.pnlMensajes.Size = new System.Drawing.Size(773, 40);
            this.pnlMensajes.TabIndex = 1;
            // 
            // lblConfigApplications
            // 
            this.lblConfigApplications.AutoSize = true;
            this.lblConfigApplications.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblConfigApplications.Font = new System.Drawing.Font("Microsoft JhengHei UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblConfigApplications.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.lblConfigApplications.Location = new System.Drawing.Point(0, 0);
            this.lblConfigApplications.Name = "lblConfigApplications";
            this.lblConfigApplications.Size = new System.Drawing.Size(731, 38);
            this.lblConfigApplications.TabIndex = 1;
            this.lblConfigApplications.Text = "Estos datos sólo deben modificarse ante problemas de acceso, por cambios en la ubi" +
    "cación del servidor \r\no modificaciones de las contraseñas. Recuerde: localhost=127" +
    ".0.0.1";
            // 
            // pnlHeader
            // 
            this.pnlHeader.Controls.Add(this.lblHeader);
            this.pnlHeader.Location = new System.Drawing.Point(321, 90);
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Size = new System.Drawing.Size(452, 34);
            this.pnlHeader.TabIndex = 3;
            // 
            // lblHeader
            // 
            this.lblHeader.AutoSize = true;
            this.lblHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHeader.Location = new System.Drawing.Point(0, 0);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new System.Drawing.Size(0, 25);
            this.lblHeader.TabIndex = 1;
            // 
            // pnlOpciones
            // 
            this.pnlOpciones.Controls.Add(this.lblOpciones);
            this.pnlOpciones.Location = new System.Drawing.Point(0, 90);
            this.pnlOpciones.Name = "pnlOpciones";
            this.pnlOpciones.Size = new System.Drawing.Size(310, 34);
            this.pnlOpciones.TabIndex = 2;
            // 
            // lblOpciones
            // 
            this.lblOpciones.AutoSize = true;
            this.lblOpciones.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblOpciones.Location = new System.Drawing.Point(28, 0);
            this.lblOpciones.Name = "lblOpciones";
            this.lblOpciones.Size = new System.Drawing.Size(96, 25);
            this.lblOpciones.TabIndex = 0;
            this.lblOpciones.Text = "Opciones";
            // 
            // btnDescartar
            // 
            this.btnDescartar.BackColor = System.Drawing.SystemColors.MenuBar;
            this.btnDescartar.FlatAppearance.BorderSize = 0;
            this.btnDescartar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDescartar.Font = new System.Drawing.Font("Tahoma", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDescartar.ForeColor = System.Drawing.Color.Black;
            this.btnDescartar.Location = new System.Drawing.Point(604, 506);
            this.btnDescartar.Name = "btnDescartar";
            this.btnDescartar.Size = new System.Drawing.Size(83, 32);
            this.btnDescartar.TabIndex = 1;
            this.btnDescartar.Text = "Descartar";
            this.btnDescartarToolTip.SetToolTip(this.btnDescartar, "Revierte los cambios en la sección");
            this.btnDescartar.UseVisualStyleBackColor = false;
            this.btnDescartar.Click += new System.EventHandler(this.btnDescartar_Click);
            // 
            // btnGuardar
            // 
            this.btnGuardar.BackColor = System.Drawing.SystemColors.ScrollBar;
            this.btnGuardar.FlatAppearance.BorderSize = 0;
            this.btnGuardar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnGuardar.Font = new System.Drawing.Font("Tahoma", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnGuardar.ForeColor = System.Drawing.Color.Black;
            this.btnGuardar.Location = new System.Drawing.Point(528, 506);
            this.btnGuardar.Name = "btnGuardar";
            this.btnGuardar.Size = new System.Drawing.Size(70, 32);
            this.btnGuardar.TabIndex = 0;
            this.btnGuardar.Text = "Guardar";
            this.btnGuardarToolTip.SetToolTip(this.btnGuardar, "Guarda los datos en el archivo de configuración");
            this.btnGuardar.UseVisualStyleBackColor = false;
            this.btnGuardar.Click += new System.EventHandler(this.btnGuardar_Click);
            // 
            // pnlSections
            // 
            this.pnlSections.AutoScroll = true;
            this.pnlSections.Controls.Add(this.tblSections);
            this.pnlSections.Location = new System.Drawing.Point(10, 130);
            this.pnlSections.Name = "pnlSections";
            this.pnlSections.Size = new System.Drawing.Size(300, 370);
            this.pnlSections.TabIndex = 3;
            // 
            // tblSections
            // 
            this.tblSections.AutoScroll = true;
            this.tblSections.ColumnCount = 2;
            this.tblSections.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 8F));
            this.tblSections.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 92F));
            this.tblSections.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblSections.Location = new System.Drawing.Point(0, 0);
            this.tblSections.Name = "tblSections";
            this.tblSections.Padding = new System.Windows.Forms.Padding(0, 0, 20, 0);
            this.tblSections.RowCount = 1;
            this.tblSections.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tblSections.Size = new System.Drawing.Size(300, 370);
            this.tblSections.TabIndex = 0;
            // 
            // pnlControls
            // 
            this.pnlControls.Controls.Add(this.tblControls);
            this.pnlControls.Location = new System.Drawing.Point(322, 130);
            this.pnlControls.Name = "pnlControls";
            this.pnlControls.Size = new System.Drawing.Size(450, 370);
            this.pnlControls.TabIndex = 4;
            // 
            // tblControls
            // 
            this.tblControls.AutoScroll = true;
            this.tblControls.AutoScrollMargin = new System.Drawing.Size(10, 10);
            this.tblControls.ColumnCount = 3;
            this.tblControls.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 5F));
            this.tblControls.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 40F));
            this.tblControls.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 55F));
            this.tblControls.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblControls.Location = new System.Drawing.Point(0, 0);
            this.tblControls.Name = "tblControls";
            this.tblControls.Padding = new System.Windows.Forms.Padding(0, 0, 20, 0);
            this.tblControls.RowCount = 1;
            this.tblControls.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tblControls.Size = new System.Drawing.Size(450, 370);
            this.tblControls.TabIndex = 0;
            // 
            // btnSalir
            // 
            this.btnSalir.BackColor = System.Drawing.SystemColors.ScrollBar;
            this.btnSalir.FlatAppearance.BorderSize = 0;
            this.btnSalir.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSalir.Font = new System.Drawing.Font("Tahoma", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSalir.ForeColor = System.Drawing.Color.Black;
            this.btnSalir.Location = new System.Drawing.Point(693, 506);
            this.btnSalir.Name = "btnSalir";
            this.btnSalir.Size = new System.Drawing.Size(63, 32);
            this.btnSalir.TabIndex = 5;
            this.btnSalir.Text = "Salir";
            this.btnSalirToolTip.SetToolTip(this.btnSalir, "Salir del módulo de configuración");
            this.btnSalir.UseVisualStyleBackColor = false;
            this.btnSalir.Click += new System.EventHandler(this.btnSalir_Click);
            // 
            // ConfigurationManagementViewer
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.ClientSize = new System.Drawing.Size(775, 546);
            this.Controls.Add(this.pnlHeader);
            this.Controls.Add(this.btnSalir);
            this.Controls.Add(this.btnDescartar);
            this.Controls.Add(this.pnlControls);
            this.Controls.Add(this.btnGuardar);
            this.Controls.Add(this.pnlSections);
            this.Controls.Add(this.pnlOpciones);
            this.Controls.Add(this.pnlMensajes);
            this.Controls.Add(this.pnlBarra);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "ConfigurationManagementViewer";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "LORLEREL i® Configuración";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ConfigurationManagementViewer_FormClosing);
            this.pnlBarra.ResumeLayout(false);
            this.pnlBarra.PerformLayout();
            this.pnlMensajes.ResumeLayout(false);
            this.pnlMensajes.PerformLayout();
            this.pnlHeader.ResumeLayout(false);
            this.pnlHeader.PerformLayout();
            this.pnlOpciones.ResumeLayout(false);
            this.pnlOpciones.PerformLayout();
            this.pnlSections.ResumeLayout(false);
            this.pnlControls.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
