/*
 * A half-transparent black borderless form set to the owner's bounds. Once shown, it opens the
 * message modally on top of itself and then closes.
 */
using System;
using System.Windows.Forms;

namespace ConfigurationManagementClient
{
    /// <summary>
    /// Dimmed overlay over the owner's bounds; once shown it shows the message on top, and it
    /// closes with the message.
    /// </summary>
    public class FormOpacity : System.Windows.Forms.Form
    {
        private readonly FormMessage message;

        public FormOpacity(Form owner, FormMessage message)
        {
            InitializeComponent();
            this.message = message;
            // The bounds are copied once, so a later move of the owner does not move the overlay.
            Bounds = owner.Bounds;
        }

        private void FormOpacity_Shown(object sender, EventArgs e)
        {
            message.ShowDialog(this);
            Close();
        }

        #region WindowsFormDesigner generated code

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // FormOpacity
            // 
            this.BackColor = System.Drawing.Color.Black;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FormOpacity";
            this.Opacity = 0.5D;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Shown += new System.EventHandler(this.FormOpacity_Shown);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
