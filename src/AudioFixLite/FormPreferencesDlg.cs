/*
 * Shows two yes-or-no settings in check boxes of a modal dialog. The Get and Set pairs are its
 * only link to the caller. Cancel leaves the boxes as the user set them, so only a result of OK
 * should be read back.
 */
using System;

namespace AudioFixLite
{
    /// <summary>
    /// The Preferences dialog: whether to save the ID3 tag and whether the dialogs use the list's
    /// font. The caller sets the boxes before ShowDialog and reads them back after OK.
    /// </summary>
    public class FormPreferencesDlg : System.Windows.Forms.Form
    {
        private System.Windows.Forms.CheckBox chkSaveID3;
        private System.Windows.Forms.CheckBox chkApplyFontToDialog;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;

        public FormPreferencesDlg()
        {
            this.InitializeComponent();
            // The font is set after the controls exist so that they take it up as their ambient
            // font.
            this.Font = AudioFixLite.Prefs.DialogFont();
        }

        public void SetSaveID3(bool v)
        {
            this.chkSaveID3.Checked = v;
        }

        public bool GetSaveID3()
        {
            return this.chkSaveID3.Checked;
        }

        public void SetApplyFontToDialog(bool v)
        {
            this.chkApplyFontToDialog.Checked = v;
        }

        public bool GetApplyFontToDialog()
        {
            return this.chkApplyFontToDialog.Checked;
        }

        private void InitializeComponent()
        {
            this.chkSaveID3 = new System.Windows.Forms.CheckBox();
            this.chkApplyFontToDialog = new System.Windows.Forms.CheckBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.chkSaveID3.AutoSize = true;
            this.chkSaveID3.Location = new System.Drawing.Point(16, 16);
            this.chkSaveID3.Name = "chkSaveID3";
            this.chkSaveID3.TabIndex = 0;
            this.chkSaveID3.Text = "Save ID3 tag";
            this.chkSaveID3.UseVisualStyleBackColor = true;
            this.chkApplyFontToDialog.AutoSize = true;
            this.chkApplyFontToDialog.Location = new System.Drawing.Point(16, 42);
            this.chkApplyFontToDialog.Name = "chkApplyFontToDialog";
            this.chkApplyFontToDialog.TabIndex = 1;
            this.chkApplyFontToDialog.Text = "Apply the list's font to dialogs";
            this.chkApplyFontToDialog.UseVisualStyleBackColor = true;
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(128, 80);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(209, 80);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(296, 115);
            this.Controls.Add(this.chkSaveID3);
            this.Controls.Add(this.chkApplyFontToDialog);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormPreferencesDlg";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Preferences";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
