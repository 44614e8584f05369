/*
 * Borderless dialog that shows a message with a caption and a coloured bar chosen by its type.
 * When it closes, however that happens, it also closes the overlay given by SetParent.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ConfigurationManagementClient
{
    /// <summary>
    /// Result or error shown by the viewer, in the look of its type, above a FormOpacity that
    /// closes with it.
    /// </summary>
    public class FormMessage : System.Windows.Forms.Form
    {
        private FormOpacity parent;

        public FormMessage()
        {
            InitializeComponent();
        }

        public void SetMessage(string message, MessageTypes type)
        {
            lblMessage.Text = message;
            // Each type sets both the caption text and the bar colour; any value not listed gets
            // the information look.
            switch (type)
            {
                case MessageTypes.Error:
                    Text = "Error";
                    pnlBarra.BackColor = Color.Firebrick;
                    break;
                case MessageTypes.Warning:
                    Text = "Advertencia";
                    pnlBarra.BackColor = Color.DarkOrange;
                    break;
                case MessageTypes.Success:
                    Text = "Éxito";
                    pnlBarra.BackColor = Color.ForestGreen;
                    break;
                default:
                    Text = "Información";
                    pnlBarra.BackColor = SystemColors.HotTrack;
                    break;
            }
            // The form has no border and so no visible caption, which is why the bar's label
            // repeats the text.
            lblTitulo.Text = Text;
        }

        public void SetParent(FormOpacity parent)
        {
            this.parent = parent;
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void FormMessage_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The parent is null when SetParent was never called, and then only this form closes.
            if (parent != null)
            {
                parent.Close();
            }
        }

        #region WindowsFormDesigner generated code

        private System.Windows.Forms.Panel pnlBarra;
        private System.Windows.Forms.Label lblTitulo;
        private System.Windows.Forms.Label lblMessage;
        private System.Windows.Forms.Button btnAceptar;

        private void InitializeComponent()
        {
            this.pnlBarra = new System.Windows.Forms.Panel();
            this.lblTitulo = new System.Windows.Forms.Label();
            this.lblMessage = new System.Windows.Forms.Label();
            this.btnAceptar = new System.Windows.Forms.Button();
            this.pnlBarra.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlBarra
            // 
            this.pnlBarra.Controls.Add(this.lblTitulo);
            this.pnlBarra.Location = new System.Drawing.Point(0, 0);
            this.pnlBarra.Name = "pnlBarra";
            this.pnlBarra.Size = new System.Drawing.Size(420, 31);
            // 
            // lblTitulo
            // 
            this.lblTitulo.AutoSize = true;
            this.lblTitulo.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F);
            this.lblTitulo.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lblTitulo.Location = new System.Drawing.Point(3, 7);
            this.lblTitulo.Name = "lblTitulo";
            // 
            // lblMessage
            // 
            this.lblMessage.Location = new System.Drawing.Point(12, 43);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(396, 80);
            this.lblMessage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnAceptar
            // 
            this.btnAceptar.Location = new System.Drawing.Point(170, 130);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new System.Drawing.Size(80, 30);
            this.btnAceptar.Text = "Aceptar";
            this.btnAceptar.Click += new System.EventHandler(this.btnAceptar_Click);
            // 
            // FormMessage
            // 
            this.AcceptButton = this.btnAceptar;
            this.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.ClientSize = new System.Drawing.Size(420, 172);
            this.Controls.Add(this.btnAceptar);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.pnlBarra);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FormMessage";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormMessage_FormClosed);
            this.pnlBarra.ResumeLayout(false);
            this.pnlBarra.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
