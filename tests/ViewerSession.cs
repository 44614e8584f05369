/*
 * Runs the real viewer form inside a fresh temporary directory that holds a copy of
 * ControlDistribution.xml and a copy of the settings file, which the caller may edit before it is
 * written. The constructor switches the process working directory there, starts a timer that
 * answers modal forms, and then shows the viewer; Dispose undoes these steps in reverse. The
 * helpers find controls by name and reach their protected event methods by reflection, and Saved
 * reads values back from the copied settings file.
 */
using ConfigurationManagement;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ConfigurationManagementClient.Tests
{
    /// <summary>
    /// The viewer started as a user starts it, in a working directory holding copies of the
    /// shipped data files. Modal forms are answered by a timer: a FormMessage is recorded as
    /// "title: text" and closed with its button, a message box is answered with the button named by Answer.
    /// </summary>
    public sealed class ViewerSession : IDisposable
    {
        /// <summary>
        /// Captured before anything changes, so Dispose can restore the working directory; it is
        /// process-wide, which is why the assembly attribute runs tests one at a time.
        /// </summary>
        private readonly string previousDirectory = Environment.CurrentDirectory;
        /// <summary>
        /// A Windows Forms timer ticks on the UI message loop, so it still fires while a modal
        /// ShowDialog is pumping messages.
        /// </summary>
        private readonly Timer timer = new Timer { Interval = 100 };
        public readonly string Directory = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        public readonly List<string> Messages = new List<string>();
        public DialogResult Answer = DialogResult.Yes;
        public ConfigurationManagementViewer Viewer;

        public ViewerSession(Action<XmlDocument> editSettings = null)
        {
            var binaries = Path.GetDirectoryName(typeof(ConfigurationManagementViewer).Assembly.Location);
            System.IO.Directory.CreateDirectory(Directory);
            File.Copy(Path.Combine(binaries, "ControlDistribution.xml"), Path.Combine(Directory, "ControlDistribution.xml"));
            var settings = new XmlDocument();
            // The settings are loaded from beside the binaries, edited in memory and saved only
            // into the session directory, so the shipped file is never changed.
            settings.Load(Path.Combine(binaries, AddConfigManager.ConfigFileManager.CONFIGURATION_FILE_WE));
            editSettings?.Invoke(settings);
            settings.Save(Path.Combine(Directory, AddConfigManager.ConfigFileManager.CONFIGURATION_FILE_WE));
            // Set before the viewer is built, so relative file names, such as the one Saved passes
            // to Config, resolve to the copies.
            Environment.CurrentDirectory = Directory;
            // Started before the viewer is constructed, so a modal form shown while it is built or
            // first shown is answered too.
            timer.Tick += AnswerModalForms;
            timer.Start();
            Viewer = new ConfigurationManagementViewer();
            Viewer.Show();
        }

        /// <summary>
        /// The key is spliced into the XPath, so it must not contain an apostrophe; a missing
        /// KeyObject gives a null cast and a NullReferenceException.
        /// </summary>
        public static void SetAttribute(XmlDocument settings, string key, string attribute, string value)
        {
            ((XmlElement)settings.SelectSingleNode("//KeyObject[@key='" + key + "']")).SetAttribute(attribute, value);
        }

        public string[] Links()
        {
            // Names come back in the order of the table's control collection; only LinkLabels
            // directly inside tblSections count.
            return Viewer.Controls.Find("tblSections", true)[0].Controls.OfType<LinkLabel>().Select(l => l.Name).ToArray();
        }

        public void Open(string section)
        {
            var link = (LinkLabel)Viewer.Controls.Find(section, true)[0];
            // OnLinkClicked is protected, so it is called by reflection with the label's first
            // link, raising LinkClicked as a mouse click would.
            Invoke(link, "OnLinkClicked", new LinkLabelLinkClickedEventArgs(link.Links[0]));
        }

        public T Entry<T>(string key) where T : Control
        {
            // Only direct children of tblControls are searched. SingleOrDefault returns null for a
            // key with no control, and Cast throws if the control is not a T.
            return Viewer.Controls.Find("tblControls", true)[0].Controls.Find(key, false).Cast<T>().SingleOrDefault();
        }

        /// <summary>
        /// Key presses as the keyboard sends them: what the handlers leave is appended.
        /// </summary>
        public void Type(string key, string text)
        {
            var box = Entry<TextBox>(key);
            foreach (var c in text)
            {
                var args = new KeyPressEventArgs(c);
                Invoke(box, "OnKeyPress", args);
                // A handler may set Handled to drop a character or change KeyChar. For example,
                // "1a" typed into "8080" in an integer box gives "80801", and "_dos" typed into
                // the database box appends "_DOS".
                if (!args.Handled)
                {
                    box.Text += args.KeyChar;
                }
            }
        }

        public void Click(string button)
        {
            ((Button)Viewer.Controls.Find(button, true)[0]).PerformClick();
        }

        public string Saved(string section, string key)
        {
            // A new Config reads the file on every call, so only values already written to disk
            // are seen.
            return new Config(false).GetValueToString(AddConfigManager.ConfigFileManager.CONFIGURATION_FILE_WE, section, key);
        }

        private static void Invoke(Control control, string method, EventArgs args)
        {
            // NonPublic with Instance also finds protected methods declared on base classes, such
            // as the event methods of TextBox and LinkLabel.
            control.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { args });
        }

        private void AnswerModalForms(object sender, EventArgs e)
        {
            // ToList takes a snapshot, because clicking a button closes a form and changes
            // OpenForms during the loop.
            foreach (var form in Application.OpenForms.Cast<Form>().ToList())
            {
                if (form is FormMessage)
                {
                    Messages.Add(form.Text + ": " + form.Controls.Find("lblMessage", true)[0].Text);
                    ((Button)form.Controls.Find("btnAceptar", true)[0]).PerformClick();
                }
                else if (form.Modal && !(form is FormOpacity))
                {
                    // Other modal forms are recorded by title only. The button whose text equals
                    // Answer's name, such as "Yes" or "No", is clicked; if none matches, the first
                    // direct child button is clicked.
                    Messages.Add(form.Text);
                    var buttons = form.Controls.OfType<Button>();
                    (buttons.FirstOrDefault(b => b.Text == Answer.ToString()) ?? buttons.First()).PerformClick();
                }
            }
        }

        public void Dispose()
        {
            Viewer.Close();
            Viewer.Dispose();
            // The timer is disposed only after the viewer closes, so a modal form shown while
            // closing can still be answered.
            timer.Dispose();
            // Restored before the delete, because Windows will not remove a directory that is a
            // process's current directory.
            Environment.CurrentDirectory = previousDirectory;
            System.IO.Directory.Delete(Directory, true);
        }
    }
}
