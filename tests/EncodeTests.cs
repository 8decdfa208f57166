using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using AudioFixLite;
using Xunit;

public unsafe class EncodeTests
{
    /// <summary>Seconds of audio that Debian's lame decodes the MP3 back into.</summary>
    private static double DecodedSeconds(string mp3)
    {
        string wav = mp3 + ".dec.wav";
        Process p = Process.Start(new ProcessStartInfo("lame", "--quiet --decode \"" + mp3 + "\" \"" + wav + "\"") { UseShellExecute = false });
        p.WaitForExit();
        byte[] b = File.ReadAllBytes(wav);
        return (b.Length - 44) / (double)BitConverter.ToInt32(b, 28);
    }

    private static string[] TwoFiles(string dir)
    {
        return new[] {
            Helpers.Wave(Path.Combine(dir, "stereo.wav"), 44100, 16, 2, 3 * 44100, (i, c) => Helpers.Noise(i, c) / 4, "Some Artist", "Some Album"),
            Helpers.Wave(Path.Combine(dir, "mono.wav"), 22050, 16, 1, 2 * 22050, (i, c) => Helpers.Noise(i, 9) / 4),
        };
    }

    [Fact]
    public void LameEncodesEachFileWithItsTag()
    {
        string dir = Helpers.Dir();
        string[] files = TwoFiles(dir);
        Helpers.WithForm(form => {
            Helpers.Drop(form, files);
            Helpers.Click(form, "startEncodeToolStripButton");
            Assert.Equal("128 kbit/s", Helpers.Cell(form, 0, "Mp3"));
            Assert.Equal("Done", Helpers.Cell(form, 1, "Status"));
        });
        Assert.InRange(DecodedSeconds(Path.Combine(dir, "stereo.mp3")), 2.95, 3.1);
        Assert.InRange(DecodedSeconds(Path.Combine(dir, "mono.mp3")), 1.95, 2.1);
        byte[] tagged = File.ReadAllBytes(Path.Combine(dir, "stereo.mp3"));
        Assert.Equal("ID3", System.Text.Encoding.ASCII.GetString(tagged, 0, 3));
        int size = tagged[6] << 21 | tagged[7] << 14 | tagged[8] << 7 | tagged[9];
        string tag = BitConverter.ToString(tagged, 10, size);
        foreach (string text in new[] { "TIT2", "TPE1", "TALB" })
            Assert.Contains(BitConverter.ToString(System.Text.Encoding.ASCII.GetBytes(text)), tag);
        foreach (string text in new[] { "stereo", "Some Artist", "Some Album" })
            Assert.Contains(BitConverter.ToString(System.Text.Encoding.Unicode.GetBytes(text)), tag);
        Assert.Equal(0xFF, tagged[10 + size]);
    }

    [Fact]
    public void SetupLameBitrateReachesTheEncoderAndSaveID3OffWritesNoTag()
    {
        string dir = Helpers.Dir();
        string file = TwoFiles(dir)[0];
        long[] sizes = new long[2];
        Helpers.WithForm(form => {
            Helpers.Click(form, "saveID3ToolStripMenuItem");
            Assert.False(Prefs.data.saveID3);
            Helpers.Drop(form, file);
            Helpers.Click(form, "startEncodeToolStripMenuItem");
            sizes[0] = new FileInfo(Path.Combine(dir, "stereo.mp3")).Length;
            TBladeEncoder* enc = (TBladeEncoder*)((byte*)Helpers.Files(form) + 100);
            FormLameSetupDlg dlg = new FormLameSetupDlg(enc);
            ((ComboBox)typeof(FormLameSetupDlg).GetField("cbBitrate", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dlg)).SelectedItem = "192 kbit/s";
            typeof(FormLameSetupDlg).GetMethod("btnOK_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(dlg, new object[] { null, EventArgs.Empty });
            Assert.Equal(192, Module1.bdm(enc));
            Assert.Equal(192000, *(int*)((byte*)enc + 88));
            Helpers.Click(form, "startEncodeToolStripMenuItem");
            sizes[1] = new FileInfo(Path.Combine(dir, "stereo.mp3")).Length;
            Assert.Equal("192 kbit/s", Helpers.Cell(form, 0, "Mp3"));
        });
        Assert.InRange(sizes[1] / (double)sizes[0], 1.45, 1.55);
        Assert.Equal(0xFF, File.ReadAllBytes(Path.Combine(dir, "stereo.mp3"))[0]);
    }

    /// <summary>Each control of the dialog is as wide as its text needs and lies inside the dialog.</summary>
    private static bool ShowsWholeText(Form f)
    {
        foreach (Control c in f.Controls) {
            int need = c is ComboBox ? TextRenderer.MeasureText(c.Text, c.Font).Width + SystemInformation.VerticalScrollBarWidth : c.PreferredSize.Width;
            if (c.Width < need || c.Right > f.ClientSize.Width)
                return false;
        }
        return true;
    }

    [Fact]
    public void SetupLameShowsItsWholeTextAtTheDefaultFontAndAtTheListsFont()
    {
        var shown = new System.Collections.Generic.List<bool>();
        Helpers.WithForm(form => {
            Helpers.Answer = f => { shown.Add(ShowsWholeText(f)); f.Close(); };
            Helpers.Click(form, "setupLameToolStripMenuItem");
            Prefs.data.applyFontToDialog = true;
            Prefs.data.fontFamily = "DejaVu Sans";
            Prefs.data.fontSize = 16.0;
            Helpers.Click(form, "setupLameToolStripMenuItem");
        });
        Assert.Equal(new[] { true, true }, shown);
    }

    [Fact]
    public void ACMCodecEncodesAtTheChosenFormat()
    {
        string dir = Helpers.Dir();
        string[] files = TwoFiles(dir);
        Helpers.WithForm(form => {
            Helpers.Click(form, "selectACMCodecToolStripMenuItem");
            Assert.True(((ToolStripMenuItem)Helpers.Get(form, "selectACMCodecToolStripMenuItem")).Checked);
            Helpers.Click(form, "setupACMCodecToolStripMenuItem");
            Assert.Empty(Helpers.Closed);
            Helpers.Drop(form, files);
            Helpers.Click(form, "startEncodeToolStripMenuItem");
            Assert.Equal("128 kbit/s", Helpers.Cell(form, 1, "Mp3"));
        });
        Assert.InRange(DecodedSeconds(Path.Combine(dir, "stereo.mp3")), 2.95, 3.1);
        Assert.InRange(DecodedSeconds(Path.Combine(dir, "mono.mp3")), 1.95, 2.1);
        Assert.Equal("ID3", System.Text.Encoding.ASCII.GetString(File.ReadAllBytes(Path.Combine(dir, "mono.mp3")), 0, 3));
    }
}
