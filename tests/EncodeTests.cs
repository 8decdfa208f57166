/*
 * Tests MP3 encoding end to end: files are dropped on a new window, encoding is started from the
 * toolbar or menu, and results are read both from list cells and from the MP3 bytes.
 * DecodedSeconds runs the lame command to decode an MP3 and measure its length. Bitrate and the
 * tag test parse the ID3v2 header's synchsafe size to reach the first MPEG frame. Dialogs are
 * answered through Helpers.Answer, which must be set before the click that opens them; Choose192
 * fills the Lame setup's bitrate box. Further tests check the setup dialog's layout under two
 * fonts, and what Stop leaves behind.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AudioFixLite;
using Xunit;

public unsafe class EncodeTests
{
    /// <summary>Seconds of audio that Debian's lame decodes the MP3 back into.</summary>
    private static double DecodedSeconds(string mp3)
    {
        string wav = mp3 + ".dec.wav";
        // lame is started directly, not through a shell, and WaitForExit makes the decoded file
        // complete before it is read.
        Process p = Process.Start(new ProcessStartInfo("lame", "--quiet --decode \"" + mp3 + "\" \"" + wav + "\"") { UseShellExecute = false });
        p.WaitForExit();
        byte[] b = File.ReadAllBytes(wav);
        // This assumes a 44-byte WAVE header, with the byte rate at offset 28. For 3 s of 16-bit
        // stereo at 44100 Hz, 529200 bytes / 176400 gives 3.0.
        return (b.Length - 44) / (double)BitConverter.ToInt32(b, 28);
    }

    /// <summary>The bitrate in kbit/s of the first MPEG-1 frame, past the ID3v2 tag.</summary>
    private static int Bitrate(string mp3)
    {
        byte[] b = File.ReadAllBytes(mp3);
        // The ID3v2 size is synchsafe: four bytes of 7 bits each, plus the 10-byte header. A file
        // not starting with 'I' is taken to begin with a frame.
        int at = b[0] == 'I' ? 10 + (b[6] << 21 | b[7] << 14 | b[8] << 7 | b[9]) : 0;
        // The high nibble of the frame header's third byte indexes the MPEG-1 Layer III bitrate
        // table. For example, index 9 is 128 and index 11 is 192.
        return new[] { 0, 32, 40, 48, 56, 64, 80, 96, 112, 128, 160, 192, 224, 256, 320 }[b[at + 2] >> 4];
    }

    /// <summary>
    /// Puts "192 kbit/s" into the box at that label and presses the dialog's accept button.
    /// </summary>
    private static readonly Action<Form> Choose192 = Helpers.Fill("Bitrate (kbit/s; the least one with VBR)", "192 kbit/s");

    /// <summary>
    /// Stereo is 3 s at 44100 Hz with artist and album tags. Mono is 2 s at 22050 Hz. Noise is
    /// quartered to stay well under full scale.
    /// </summary>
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
            // With no setup, the default bitrate is expected to be 128 kbit/s.
            Assert.Equal("128 kbit/s", Helpers.Cell(form, 0, "Mp3"));
            Assert.Equal("Done", Helpers.Cell(form, 1, "Status"));
        });
        // The ranges reach a little above the source length to allow for extra decoded frames.
        Assert.InRange(DecodedSeconds(Path.Combine(dir, "stereo.mp3")), 2.95, 3.1);
        Assert.InRange(DecodedSeconds(Path.Combine(dir, "mono.mp3")), 1.95, 2.1);
        byte[] tagged = File.ReadAllBytes(Path.Combine(dir, "stereo.mp3"));
        Assert.Equal("ID3", System.Text.Encoding.ASCII.GetString(tagged, 0, 3));
        int size = tagged[6] << 21 | tagged[7] << 14 | tagged[8] << 7 | tagged[9];
        // The tag is turned into a hex string so that ASCII frame IDs and UTF-16LE texts
        // (Encoding.Unicode) can both be searched as substrings.
        string tag = BitConverter.ToString(tagged, 10, size);
        foreach (string text in new[] { "TIT2", "TPE1", "TALB" })
            Assert.Contains(BitConverter.ToString(System.Text.Encoding.ASCII.GetBytes(text)), tag);
        // The title is expected to be the file name without its extension.
        foreach (string text in new[] { "stereo", "Some Artist", "Some Album" })
            Assert.Contains(BitConverter.ToString(System.Text.Encoding.Unicode.GetBytes(text)), tag);
        // The byte right after the tag must be 0xFF, the start of an MPEG frame sync.
        Assert.Equal(0xFF, tagged[10 + size]);
    }

    [Fact]
    public void SetupLameBitrateReachesTheEncoderAndSaveID3OffWritesNoTag()
    {
        string dir = Helpers.Dir();
        string file = TwoFiles(dir)[0];
        Helpers.WithForm(form => {
            // One click turns the ID3 setting off, so this file should get no tag.
            Helpers.Click(form, "saveID3ToolStripMenuItem");
            Assert.False(Prefs.data.saveID3);
            Helpers.Drop(form, file);
            Helpers.Answer = Choose192;
            Helpers.Click(form, "setupLameToolStripMenuItem");
            Helpers.Click(form, "startEncodeToolStripMenuItem");
            Assert.Equal("192 kbit/s", Helpers.Cell(form, 0, "Mp3"));
        });
        Assert.Equal(192, Bitrate(Path.Combine(dir, "stereo.mp3")));
        // A first byte of 0xFF means the MP3 opens with a frame, not a tag.
        Assert.Equal(0xFF, File.ReadAllBytes(Path.Combine(dir, "stereo.mp3"))[0]);
    }

    /// <summary>Each control of the dialog is as wide as its text needs and lies inside the dialog.</summary>
    private static bool ShowsWholeText(Form f)
    {
        foreach (Control c in f.Controls) {
            // A combo box needs its text width plus a scroll bar width. Other controls need their
            // PreferredSize width.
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
            // Records each dialog's layout and closes it without changing any setting.
            Helpers.Answer = f => { shown.Add(ShowsWholeText(f)); f.Close(); };
            Helpers.Click(form, "setupLameToolStripMenuItem");
            // The second opening applies a 16-point DejaVu Sans to the dialog.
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
            Helpers.Answer = Choose192;
            Helpers.Click(form, "setupLameToolStripMenuItem");
            // Answer is cleared and Closed emptied, so the ACM setup click is expected to open no
            // window at all.
            Helpers.Answer = null;
            Helpers.Closed.Clear();
            Helpers.Click(form, "selectACMCodecToolStripMenuItem");
            Assert.True(((ToolStripMenuItem)Helpers.Get(form, "selectACMCodecToolStripMenuItem")).Checked);
            Helpers.Click(form, "setupACMCodecToolStripMenuItem");
            Assert.Empty(Helpers.Closed);
            Helpers.Drop(form, files);
            Helpers.Click(form, "startEncodeToolStripMenuItem");
            // 128 kbit/s is expected even though Lame was set to 192, so the ACM path does not use
            // the Lame bitrate.
            Assert.Equal("128 kbit/s", Helpers.Cell(form, 1, "Mp3"));
        });
        Assert.InRange(DecodedSeconds(Path.Combine(dir, "stereo.mp3")), 2.95, 3.1);
        Assert.InRange(DecodedSeconds(Path.Combine(dir, "mono.mp3")), 1.95, 2.1);
        Assert.Equal("ID3", System.Text.Encoding.ASCII.GetString(File.ReadAllBytes(Path.Combine(dir, "mono.mp3")), 0, 3));
        Assert.Equal(128, Bitrate(Path.Combine(dir, "stereo.mp3")));
    }

    [Fact]
    public void StopEncodeEndsTheWorkAndLeavesNoUnfinishedMp3()
    {
        string dir = Helpers.Dir();
        // Five 60 s files give the encoder enough work to still be running when Stop is clicked.
        string[] files = Helpers.NoiseFiles(dir, 5, 60);
        Helpers.WithForm(form => {
            Helpers.Drop(form, files);
            ((ToolStripItem)Helpers.Get(form, "startEncodeToolStripMenuItem")).PerformClick();
            // Pumps up to 1000 times 5 ms until the first MP3 appears, so encoding is known to
            // have begun.
            for (int wait = 0; wait < 1000 && !File.Exists(Path.Combine(dir, "0.mp3")); wait++)
                Helpers.Pump(form, 5);
            // Pausing keeps the work in progress, so Stop meets an unfinished file.
            Module1.SetPause(Helpers.Files(form), true);
            Helpers.Pump(form, 300);
            Assert.True(Module1.IsWorking(Helpers.Files(form)));
            Helpers.Click(form, "stopEncodeToolStripMenuItem");
            Assert.False(Module1.IsWorking(Helpers.Files(form)));
            // The file being encoded when Stop came says so and loses its MP3; only files done keep one.
            Assert.Single(Enumerable.Range(0, 5), k => Helpers.Cell(form, k, "Mp3") == "Stopped");
            // The last row never began, so its status is expected to be Stopped.
            Assert.Equal("Stopped", Helpers.Cell(form, 4, "Status"));
            for (int k = 0; k < 5; k++)
                Assert.Equal(Helpers.Cell(form, k, "Status") == "Done", File.Exists(Path.Combine(dir, k + ".mp3")));
        });
    }
}
