/*
 * Shows the About box: the program's name in a larger bold font and the version read from the
 * executing assembly's name.
 */
using System;

namespace AudioFixLite
{
    /// <summary>
    /// The About box: the program's name, its version as the assembly gives it, and an OK button.
    /// It uses the list's font when the preferences say so.
    /// </summary>
    public class FormAboutDlg : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.Label lblVersion;
        private System.Windows.Forms.Button btnOK;

        public FormAboutDlg()
        {
            this.InitializeComponent();
            // This must come before the name's font is made, because that font is built from this
            // one's family, size and unit.
            this.Font = AudioFixLite.Prefs.DialogFont();
            // The name is shown half as large again as the dialog's font, in bold.
            this.lblName.Font = new System.Drawing.Font(this.Font.FontFamily, this.Font.Size * 1.5f, System.Drawing.FontStyle.Bold, this.Font.Unit);
            System.Version version = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
            // If the assembly's name carries no version, the label reads "Version unknown".
            this.lblVersion.Text = "Version " + ((version != null) ? version.ToString() : "unknown");
        }

        private void InitializeComponent()
        {
            this.lblName = new System.Windows.Forms.Label();
            this.lblVersion = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.lblName.AutoSize = true;
            this.lblName.Location = new System.Drawing.Point(16, 16);
            this.lblName.Name = "lblName";
            this.lblName.TabIndex = 0;
            this.lblName.Text = "AudioFixLite";
            this.lblVersion.AutoSize = true;
            this.lblVersion.Location = new System.Drawing.Point(18, 50);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.TabIndex = 1;
            this.lblVersion.Text = "Version";
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(189, 82);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnOK;
            this.ClientSize = new System.Drawing.Size(276, 117);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.lblVersion);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormAboutDlg";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "About AudioFixLite";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
