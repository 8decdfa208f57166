/*
 * Lets the user pick a bitrate and VBR for the Lame encoder. It fills its list from the encoder's
 * bitrate table and preselects the encoder's current values. On OK it writes the choice straight
 * into the encoder's memory and then has the encoder update itself.
 */
using System;

namespace AudioFixLite
{
    /// <summary>
    /// Audio > Setup > Lame: the bitrate, and VBR, written into the BE_CONFIG of the lame_enc
    /// encoder (from +12 of TBladeEncoder: bitrate +36, max bitrate +40, VBR on +80, VBR method +92).
    /// </summary>
    public unsafe class FormLameSetupDlg : System.Windows.Forms.Form
    {
        /// <summary>
        /// Bitrate values stored at the same indexes as the combo box items, so a selected index
        /// maps to its value. InitializeComponent fills both from table elements 28 bytes apart,
        /// each with its text at the start and its value at +24.
        /// </summary>
        private readonly System.Collections.Generic.List<int> m_bitrates = new System.Collections.Generic.List<int>();
        private System.Windows.Forms.ComboBox cbBitrate;
        private System.Windows.Forms.CheckBox chkVBR;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private readonly TBladeEncoder* m_encoder;
        internal FormLameSetupDlg(TBladeEncoder* encoder)
        {
            this.m_encoder = encoder;
            this.InitializeComponent();
            // A bitrate that is not in the list makes IndexOf return -1, so the first entry is
            // selected instead.
            this.cbBitrate.SelectedIndex = Math.Max(0, this.m_bitrates.IndexOf(Module1.BladeEncoderGetBitrate(encoder)));
            // -1 means VBR is off, which is the value btnOK_Click writes when the box is cleared.
            this.chkVBR.Checked = *(int*)((byte*)encoder + 92) != -1;
        }
        private void InitializeComponent()
        {
            this.cbBitrate = new System.Windows.Forms.ComboBox();
            this.chkVBR = new System.Windows.Forms.CheckBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            System.Windows.Forms.Label label = new System.Windows.Forms.Label();
            this.SuspendLayout();
            label.AutoSize = true;
            label.Location = new System.Drawing.Point(12, 15);
            label.Text = "Bitrate (kbit/s; the least one with VBR)";
            this.cbBitrate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            std.vector_TValueTable* table = Module1.ConstructVector((std.vector_TValueTable*)Module1.@new(12u));
            Module1.BladeEncoderBitrates(table);
            for (byte* item = (byte*)*(int*)table; item != (byte*)*(int*)((byte*)table + 4); item += 28) {
                this.cbBitrate.Items.Add(new string((sbyte*)Module1.StringData(item, 1u), 0, (int)Module1.Size((std.basic_string_char*)item)));
                this.m_bitrates.Add(*(int*)(item + 24));
            }
            Module1.Destroy(table);
            Module1.delete(table, 12u);
            this.cbBitrate.SetBounds(12, 38, 100, 21);
            this.chkVBR.AutoSize = true;
            this.chkVBR.Location = new System.Drawing.Point(130, 40);
            this.chkVBR.Text = "VBR";
            this.btnOK.Text = "OK";
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.SetBounds(104, 76, 75, 23);
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            this.btnCancel.Text = "Cancel";
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.SetBounds(185, 76, 75, 23);
            this.Controls.AddRange(new System.Windows.Forms.Control[] { label, this.cbBitrate, this.chkVBR, this.btnOK, this.btnCancel });
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(272, 111);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Lame";
            this.Font = AudioFixLite.Prefs.DialogFont();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        private void btnOK_Click(System.Object sender, System.EventArgs e)
        {
            // With VBR the maximum is 320 and the VBR flag is 1. Without VBR the maximum equals
            // the chosen bitrate: picking 128 writes 128, 128, 0 and -1.
            byte* enc = (byte*)this.m_encoder;
            *(int*)(enc + 36) = this.m_bitrates[this.cbBitrate.SelectedIndex];
            *(int*)(enc + 40) = this.chkVBR.Checked ? 320 : *(int*)(enc + 36);
            *(int*)(enc + 80) = this.chkVBR.Checked ? 1 : 0;
            *(int*)(enc + 92) = this.chkVBR.Checked ? 0 : -1;
            // This is called only after all four fields are written, so the encoder sees the new
            // values together.
            Module1.BladeEncoderUpdateVbr(this.m_encoder);
        }
    }
}
