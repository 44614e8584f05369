/*
 * These xUnit tests drive the viewer through ViewerSession against the shipped data files. They
 * check which sections are listed and which entries appear, how typed characters are filtered or
 * changed, which validation messages a save raises, and which values reach the settings file. Most
 * tests open a section, change entries and click btnGuardar, then compare the recorded dialog
 * texts in Messages with the values Saved reads back. One test keeps a TdsStandIn server running
 * during a save of the SQL section. The last test calls IpValidator directly.
 */
using ConfigurationManagement;
using ConfigurationManagementClient.Utils;
using SqlServerStandIn;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace ConfigurationManagementClient.Tests
{
    public class ViewerTests
    {
        /// <summary>
        /// Recorded in "title: text" form by the session whenever a save succeeds.
        /// </summary>
        private const string Saved = "Éxito: Guardado Correctamente";

        [Fact]
        public void StartListsTheSectionsWithVisibleEntries()
        {
            using (var session = new ViewerSession(settings =>
            {
                // Hiding these three keys for the Terminal installation type leaves ViwerSection
                // with no visible entry, so its link is left out of the expected list.
                foreach (var key in new[] { "AddAdminUser", "SaciHttpPort", "SaciHttpSSLPort" })
                {
                    ViewerSession.SetAttribute(settings, key, "show_on", "Terminal");
                }
            }))
            {
                Assert.Equal(new[] { "SaciSection", "BDDComercialSection", "AddSection", "ManagementSection" }, session.Links());
            }
        }

        [Fact]
        public void OpeningASectionShowsItsVisibleEntriesAndSubgroupHeaders()
        {
            using (var session = new ViewerSession())
            {
                session.Open("SaciSection");
                var rows = session.Viewer.Controls.Find("tblControls", true)[0].Controls.Cast<Control>().Select(c => c.Text).ToArray();
                // Row texts follow the table's control order: the UseSSL check box, an entry with
                // empty text, the "Puertos" subgroup header, and then a label and box for each
                // port.
                Assert.Equal(new[] { "Usar SSL", "", "Puertos", "Puerto SACI", "8080", "Puerto SSCI", "8081", "Puerto SACI SSL", "8443", "Puerto SSCI SSL", "8444" }, rows);
                Assert.Equal("Comunicación con el servidor de aplicaciones", session.Viewer.Controls.Find("lblHeader", true)[0].Text);
                Assert.True(session.Viewer.Controls.Find("btnGuardar", true)[0].Enabled);

                session.Open("BDDComercialSection");
                // The confirmation box starts out holding the saved password, and encriptado has
                // no control at all, so Entry returns null for it.
                Assert.Equal("comercial", session.Entry<TextBox>("confirm_password").Text);
                Assert.Null(session.Entry<Control>("encriptado"));
            }
        }

        [Fact]
        public void ShowOnFollowsTheSavedInstallationType()
        {
            // SaciServer is absent from the default rows above and appears only once the saved
            // InstallationType is Terminal.
            using (var session = new ViewerSession(settings => ViewerSession.SetAttribute(settings, "InstallationType", "value", "Terminal")))
            {
                session.Open("SaciSection");
                Assert.Equal("localhost", session.Entry<TextBox>("SaciServer").Text);
            }
        }

        [Fact]
        public void TextOptionsChangeWhatIsTypedAndSaveWritesIt()
        {
            using (var session = new ViewerSession())
            {
                session.Open("BDDComercialSection");
                session.Type("database", "_dos");
                session.Type("server", "SRV");
                // The database box upper-cases what is typed ("_dos" becomes "_DOS"), while the
                // server box lower-cases it ("SRV" becomes "srv").
                Assert.Equal("COMERCIAL_DOS", session.Entry<TextBox>("database").Text);
                Assert.Equal("localhostsrv", session.Entry<TextBox>("server").Text);

                session.Click("btnGuardar");
                Assert.Equal(new[] { Saved }, session.Messages);
                Assert.Equal("COMERCIAL_DOS", session.Saved("ServidorBDDComercial", "database"));
                // A save that leaves the password untouched writes encriptado as "true"; compare
                // the "false" written after a new password further down.
                Assert.Equal("true", session.Saved("ServidorBDDComercial", "encriptado"));
            }
        }

        [Fact]
        public void SaveRefusesAValueThatMissesItsRuleAndWritesNothing()
        {
            using (var session = new ViewerSession())
            {
                session.Open("BDDComercialSection");
                // Three saves fail in turn: a server name with a space, an empty user, and an
                // empty SQL user in another section. Each save records exactly one error.
                session.Type("server", " x");
                session.Click("btnGuardar");
                session.Entry<TextBox>("server").Text = "localhost";
                session.Entry<TextBox>("user").Text = "";
                session.Click("btnGuardar");
                session.Open("AddSection");
                session.Entry<TextBox>("AddSQLUser").Text = "";
                session.Click("btnGuardar");
                Assert.Equal(new[]
                {
                    "Error: Servidor: El formato del campo no es válido - Nombre del servidor sin espacios",
                    "Error: Usuario: El valor no puede ser vacío",
                    "Error: Usuario SQL: El valor no puede ser vacío"
                }, session.Messages);
                // The server key keeps its shipped value, so none of the failed saves wrote it.
                Assert.Equal("localhost", session.Saved("ServidorBDDComercial", "server"));
            }
        }

        [Fact]
        public void PasswordNeedsItsMaskAndConfirmationAndMarksEncriptado()
        {
            using (var session = new ViewerSession())
            {
                session.Open("BDDComercialSection");
                session.Entry<TextBox>("password").Text = "";
                session.Type("password", "ab");
                // Typing into the password box leaves the confirmation empty; "ab" then fails the
                // four-character minimum on the first save.
                Assert.Equal("", session.Entry<TextBox>("confirm_password").Text);
                session.Click("btnGuardar");
                session.Entry<TextBox>("password").Text = "nueva";
                session.Entry<TextBox>("confirm_password").Text = "otra";
                session.Click("btnGuardar");
                session.Entry<TextBox>("confirm_password").Text = "nueva";
                session.Click("btnGuardar");
                Assert.Equal(new[]
                {
                    "Error: Contraseña: El formato de la contraseña no es válido: Mínimo 4 caracteres",
                    "Error: Contraseña: La contraseña no coincide con la confirmación",
                    Saved
                }, session.Messages);
                Assert.Equal("nueva", session.Saved("ServidorBDDComercial", "password"));
                // After a new password is typed in and saved, it is stored as typed and encriptado
                // becomes "false".
                Assert.Equal("false", session.Saved("ServidorBDDComercial", "encriptado"));
            }
        }

        [Fact]
        public void ComboStoresTheValueOfTheChosenOption()
        {
            using (var session = new ViewerSession())
            {
                session.Open("ManagementSection");
                Assert.Equal("Servidor", session.Entry<ComboBox>("InstallationType").Text);
                // The box shows "Servidor" for the saved value; index 2 saves "Terminal".
                session.Entry<ComboBox>("InstallationType").SelectedIndex = 2;
                session.Click("btnGuardar");
                Assert.Equal("Terminal", session.Saved("ManagementConfiguration", "InstallationType"));
            }
            using (var session = new ViewerSession(settings => ViewerSession.SetAttribute(settings, "InstallationType", "value", "")))
            {
                session.Open("ManagementSection");
                // An empty saved value selects nothing (-1); choosing index 0 then saves "Local".
                Assert.Equal(-1, session.Entry<ComboBox>("InstallationType").SelectedIndex);
                session.Entry<ComboBox>("InstallationType").SelectedIndex = 0;
                session.Click("btnGuardar");
                Assert.Equal("Local", session.Saved("ManagementConfiguration", "InstallationType"));
            }
        }

        [Fact]
        public void IntegerTakesDigitsOnlyAndUseSSLSwitchesThePorts()
        {
            using (var session = new ViewerSession())
            {
                session.Open("SaciSection");
                session.Type("SaciPort", "1a");
                // The digit is appended and the letter dropped: "8080" plus "1" gives "80801".
                Assert.Equal("80801", session.Entry<TextBox>("SaciPort").Text);

                // Checking UseSSL disables the plain ports and enables the SSL ones, and
                // unchecking it reverses this.
                session.Entry<CheckBox>("UseSSL").Checked = true;
                Assert.False(session.Entry<TextBox>("SaciPort").Enabled);
                Assert.True(session.Entry<TextBox>("SaciSSLPort").Enabled);
                session.Entry<CheckBox>("UseSSL").Checked = false;
                Assert.True(session.Entry<TextBox>("SsciPort").Enabled);
                Assert.False(session.Entry<TextBox>("SsciSSLPort").Enabled);

                session.Entry<TextBox>("SaciPort").Text = "";
                // An empty port fails the integer rule. Typing "9090" into the emptied box then
                // saves, and so does a later save with UseSSL on, which gives one error and two
                // successes.
                session.Click("btnGuardar");
                session.Type("SaciPort", "9090");
                session.Click("btnGuardar");
                session.Entry<CheckBox>("UseSSL").Checked = true;
                session.Click("btnGuardar");
                Assert.Equal(new[] { "Error: Puerto SACI: El valor debe ser un número entero", Saved, Saved }, session.Messages);
                Assert.Equal("true", session.Saved("SaciClient", "UseSSL"));
                Assert.Equal("9090", session.Saved("SaciClient", "SaciPort"));
            }
        }

        [Fact]
        public void ViewerRulesFollowTheSavedUseSSL()
        {
            using (var session = new ViewerSession(settings => ViewerSession.SetAttribute(settings, "UseSSL", "value", "true")))
            {
                // With UseSSL saved as true, the viewer section disables AddAdminUser and the
                // plain HTTP port and enables the SSL port.
                session.Open("ViwerSection");
                Assert.False(session.Entry<TextBox>("AddAdminUser").Enabled);
                Assert.False(session.Entry<TextBox>("SaciHttpPort").Enabled);
                Assert.True(session.Entry<TextBox>("SaciHttpSSLPort").Enabled);
            }
        }

        [Fact]
        public void SaveOfTheSqlSectionWritesItsKeysOnlyWhenTheConnectionOpens()
        {
            // Built with port 1433 and a user and password; it is stopped in finally, so it is
            // stopped even when an assertion fails.
            var server = new TdsStandIn(1433, "sa", "clave");
            server.Start();
            try
            {
                using (var session = new ViewerSession())
                {
                    session.Open("AddSection");
                    session.Type("AddSQLUserPswd", "mala");
                    session.Entry<TextBox>("confirm_AddSQLUserPswd").Text = "mala";
                    session.Click("btnGuardar");
                    // The password "mala" fails to connect, which produces the first recorded
                    // error, and the key stays empty in the file.
                    Assert.Equal("", session.Saved("ADD", "AddSQLUserPswd"));

                    session.Entry<TextBox>("AddSQLUserPswd").Text = "";
                    session.Type("AddSQLUserPswd", "clave");
                    session.Entry<TextBox>("confirm_AddSQLUserPswd").Text = "clave";
                    // The same save with the password the server was built with connects, and the
                    // new value is written.
                    session.Click("btnGuardar");
                    Assert.Equal(new[] { "Error: Hubo errores al actualizar los datos en SACI: No fue posible conectarse a la BD", Saved }, session.Messages);
                    Assert.Equal("clave", session.Saved("ADD", "AddSQLUserPswd"));
                }
            }
            finally
            {
                server.Stop();
            }
        }

        [Fact]
        public void DiscardBringsBackTheSavedValues()
        {
            using (var session = new ViewerSession())
            {
                session.Open("ViwerSection");
                session.Type("SaciHttpPort", "8");
                session.Click("btnDescartar");
                // "8" typed after "80" gives "808"; discard reloads the saved "80".
                Assert.Equal("80", session.Entry<TextBox>("SaciHttpPort").Text);
            }
        }

        [Theory]
        [InlineData(DialogResult.Yes, "808")]
        [InlineData(DialogResult.No, "80")]
        public void SwitchingSectionAfterAChangeAsksWhetherToSave(DialogResult answer, string expected)
        {
            // Answer is set by the initializer before any section switch, so the confirmation
            // raised later is answered with it.
            using (var session = new ViewerSession { Answer = answer })
            {
                session.Open("ViwerSection");
                session.Type("SaciHttpPort", "8");
                session.Open("SaciSection");
                session.Open("ViwerSection");
                // The confirmation is not a FormMessage, so only its title is recorded. Yes saves
                // "808", No keeps "80", and reopening the section shows whichever value was saved.
                Assert.Equal("Confirmación", session.Messages[0]);
                Assert.Equal(expected, session.Saved("SaciClient", "SaciHttpPort"));
                Assert.Equal(expected, session.Entry<TextBox>("SaciHttpPort").Text);
            }
        }

        [Fact]
        public void ExitAfterAnEditedSaveTellsToRestartTheApplications()
        {
            using (var session = new ViewerSession())
            {
                session.Open("ViwerSection");
                session.Type("SaciHttpPort", "8");
                session.Click("btnGuardar");
                session.Click("btnSalir");
                // The two messages are the save success and one more shown on exit; only their
                // count is checked, not the second text.
                Assert.Equal(2, session.Messages.Count);
                Assert.False(session.Viewer.Visible);
            }
        }

        [Fact]
        public void SettingsRoundTripAndMissingOrBrokenText()
        {
            using (var session = new ViewerSession())
            {
                var config = new Config(false);
                config.SetValue(AddConfigManager.ConfigFileManager.CONFIGURATION_FILE_WE, "Viewer", "AddAdminUser", "OTRO");
                // SetValue changes only this Config's memory, so a fresh read still sees ADMIN
                // until Write puts the change on disk.
                Assert.Equal("ADMIN", session.Saved("Viewer", "AddAdminUser"));
                config.Write(AddConfigManager.ConfigFileManager.CONFIGURATION_FILE_WE);
                Assert.Equal("OTRO", session.Saved("Viewer", "AddAdminUser"));

                // A missing key reads as an empty string, and converting the missing value, or the
                // malformed "<Section", gives a null KeyObject rather than an exception.
                Assert.Equal("", config.GetValueToString(AddConfigManager.ConfigFileManager.CONFIGURATION_FILE_WE, "Viewer", "Falta"));
                Assert.Null(ConfigurationManagement.ConfigurationManagement.ConvertXMLStringToSection(
                    config.GetValue(AddConfigManager.ConfigFileManager.CONFIGURATION_FILE_WE, "Viewer", "Falta")).KeyObject);
                Assert.Null(ConfigurationManagement.ConfigurationManagement.ConvertXMLStringToSection("<Section").KeyObject);
            }
        }

        [Fact]
        public void SecurityIpRulesCountsTheErrorsOfAList()
        {
            Assert.Equal(0, IpValidator.SecurityIpRules("10.0.0.1-10.0.0.9, 192.168.1.1"));
            // The reversed range and the address with 300 in its last part each count one error,
            // giving 2; the valid range and address give 0.
            Assert.Equal(2, IpValidator.SecurityIpRules("10.0.0.9-10.0.0.1, 192.168.1.300"));
        }
    }
}
