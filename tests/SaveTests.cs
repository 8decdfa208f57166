/*
 * Tests the fixes that are set on rows and then written out: gain, phase move, click repair and DC
 * offset repair. It also tests saving every file to a folder and merging them. SaveAs selects the
 * row and sets Helpers.Answer to type the path before Save is clicked. Outputs are read back with
 * Helpers.ReadWave and compared sample by sample or within stated ranges. Gain and the repairs
 * read the results of earlier checks, so each test runs the matching check first.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AudioFixLite;
using Xunit;

public unsafe class SaveTests
{
    /// <summary>
    /// A rounded 1000 Hz sine at 44100 Hz with amplitude amp.
    /// </summary>
    private static int Sine(int i, int amp)
    {
        return (int)Math.Round(amp * Math.Sin(2 * Math.PI * 1000 * i / 44100));
    }

    /// <summary>File > Save wave file on the row, with the path typed into its dialog.</summary>
    private static void SaveAs(FormMain form, int row, string path)
    {
        Helpers.Select(form, row);
        Helpers.Answer = Helpers.Fill("File name:", path);
        Helpers.Click(form, "saveWaveFileToolStripMenuItem");
    }

    [Fact]
    public void GainBringsThePeakToFullScale()
    {
        string dir = Helpers.Dir();
        // The peak of 16384 at frame 100 sits over a sine of 8000. Bringing it to 32767 is a gain
        // of about 2, which shows as +6.0 dB.
        string pos = Helpers.Wave(Path.Combine(dir, "pos.wav"), 44100, 16, 1, 44100, (i, c) => i == 100 ? 16384 : Sine(i, 8000));
        // 8-bit with a -64 peak at frame 50. Other samples are (i % 7) - 3, from -3 to 3.
        string neg = Helpers.Wave(Path.Combine(dir, "neg.wav"), 8000, 8, 1, 8000, (i, c) => i == 50 ? -64 : (i % 7) - 3);
        Helpers.WithForm(form => {
            Helpers.Drop(form, pos, neg);
            Helpers.Select(form, 0, 1);
            Helpers.Click(form, "gainToolStripMenuItem");
            // Before Check max has run, Gain is refused with a "Check max" message and no Gain
            // cell is set.
            Assert.Contains("Check max", Helpers.Closed);
            Assert.Equal("", Helpers.Cell(form, 0, "Gain"));
            Helpers.Click(form, "checkMaxToolStripMenuItem");
            Helpers.Select(form, 0, 1);
            Helpers.Click(form, "gainToolStripMenuItem");
            Assert.Equal("+6.0 dB", Helpers.Cell(form, 0, "Gain"));
            SaveAs(form, 0, Path.Combine(dir, "pos-out.wav"));
            SaveAs(form, 1, Path.Combine(dir, "neg-out.wav"));
        });
        int[] outPos = Helpers.ReadWave(Path.Combine(dir, "pos-out.wav"))[0];
        Assert.Equal(32767, outPos[100]);
        Assert.Equal(32767, outPos.Max());
        // Every sample is scaled by 32767/16384 and rounded, so sample 10 follows the same rule as
        // the peak.
        Assert.Equal(Math.Round(Sine(10, 8000) * 32767.0 / 16384), outPos[10]);
        int[] outNeg = Helpers.ReadWave(Path.Combine(dir, "neg-out.wav"))[0];
        // -64 doubled reaches the 8-bit limit -128. Frame 5 gives 5 % 7 - 3 = 2, which doubles to
        // 4.
        Assert.Equal(-128, outNeg[50]);
        Assert.Equal(4, outNeg[5]);
    }

    [Fact]
    public void MovePhaseLinesTheChannelsUpWithSilenceAtTheEnd()
    {
        string dir = Helpers.Dir();
        int n = 441000;
        // The right channel lags the left by 3 frames.
        string f = Helpers.Wave(Path.Combine(dir, "f.wav"), 44100, 16, 2, n, (i, c) => Helpers.Noise(c == 1 ? i - 3 : i, 5));
        Helpers.WithForm(form => {
            Helpers.Drop(form, f);
            Helpers.Click(form, "checkPhaseGapToolStripMenuItem");
            Helpers.Select(form, 0);
            Helpers.Click(form, "movePhaseToolStripMenuItem");
            Assert.Equal("3", Helpers.Cell(form, 0, "MovePhase"));
            SaveAs(form, 0, Path.Combine(dir, "out.wav"));
        });
        int[][] s = Helpers.ReadWave(Path.Combine(dir, "out.wav"));
        // The length is unchanged. After the right channel moves 3 frames earlier, its last 3
        // frames are filled with 0.
        Assert.Equal(n, s[0].Length);
        for (int i = 0; i < n - 3; i++)
            Assert.Equal(s[0][i], s[1][i]);
        Assert.Equal(new[] { 0, 0, 0 }, s[1].Skip(n - 3));
    }

    [Fact]
    public void RepairClickNoiseAndDCOffsetFixWhatTheChecksFound()
    {
        string dir = Helpers.Dir();
        // Six 25000 spikes over a sine of amplitude 10000.
        int[] spikes = { 10000, 50000, 100000, 150000, 180000, 200000 };
        string clicks = Helpers.Wave(Path.Combine(dir, "clicks.wav"), 44100, 16, 1, 5 * 44100, (i, c) => Array.IndexOf(spikes, i) >= 0 ? 25000 : Sine(i, 10000));
        string dc = Helpers.Wave(Path.Combine(dir, "dc.wav"), 44100, 16, 1, 44100, (i, c) => 100 + Sine(i, 3000));
        Helpers.WithForm(form => {
            Helpers.Drop(form, clicks, dc);
            Helpers.Click(form, "checkClickNoiseToolStripMenuItem");
            Helpers.Click(form, "checkMaxToolStripMenuItem");
            Helpers.Select(form, 0);
            Helpers.Click(form, "repairClickNoiseToolStripMenuItem");
            Assert.Equal("6", Helpers.Cell(form, 0, "DeClickNoise"));
            Helpers.Select(form, 1);
            Helpers.Click(form, "repairDCOffsetToolStripMenuItem");
            Assert.Equal("100", Helpers.Cell(form, 1, "MoveDcOffset"));
            SaveAs(form, 0, Path.Combine(dir, "clicks-out.wav"));
            SaveAs(form, 1, Path.Combine(dir, "dc-out.wav"));
        });
        int[] s = Helpers.ReadWave(Path.Combine(dir, "clicks-out.wav"))[0];
        foreach (int i in spikes)
            Assert.InRange(s[i] - Sine(i, 10000), -300, 300);
        // After removing the 100 offset, the mean of the DC file must lie within ±1.
        Assert.InRange(Helpers.ReadWave(Path.Combine(dir, "dc-out.wav"))[0].Average(), -1.0, 1.0);
    }

    [Fact]
    public void SaveFilesToAndMergeWriteEveryFile()
    {
        string dir = Helpers.Dir();
        string a = Helpers.Wave(Path.Combine(dir, "a.wav"), 22050, 16, 2, 22050, (i, c) => Helpers.Noise(i, c));
        string b = Helpers.Wave(Path.Combine(dir, "b.wav"), 22050, 16, 2, 11025, (i, c) => Helpers.Noise(i, c + 7));
        string other = Helpers.Wave(Path.Combine(dir, "other.wav"), 44100, 16, 2, 100, (i, c) => 0);
        string outDir = Path.Combine(dir, "out");
        Directory.CreateDirectory(outDir);
        Helpers.WithForm(form => {
            Helpers.Drop(form, a, b);
            ((FolderBrowserDialog)Helpers.Get(form, "saveWaveFilesToDialog")).SelectedPath = outDir;
            Helpers.Answer = f => ((Button)f.AcceptButton).PerformClick();
            Helpers.Click(form, "saveFilesToToolStripMenuItem");
            Helpers.Answer = Helpers.Fill("File name:", Path.Combine(dir, "merge.wav"));
            Helpers.Click(form, "saveMergeFileToolStripMenuItem");
            // This file is at 44100 Hz while the others are at 22050 Hz. The merge is then refused
            // with one "Save merge file" message, and no file is written.
            Helpers.Drop(form, other);
            Helpers.Closed.Clear();
            Helpers.Answer = Helpers.Fill("File name:", Path.Combine(dir, "refused.wav"));
            Helpers.Click(form, "saveMergeFileToolStripMenuItem");
            Assert.Equal(new[] { "Save merge file" }, Helpers.Closed);
        });
        Assert.False(File.Exists(Path.Combine(dir, "refused.wav")));
        foreach (string name in new[] { "a.wav", "b.wav" })
            Assert.Equal(Helpers.ReadWave(Path.Combine(dir, name)), Helpers.ReadWave(Path.Combine(outDir, name)));
        int[][] merged = Helpers.ReadWave(Path.Combine(dir, "merge.wav"));
        // The merge places b's 11025 frames after a's 22050, so b's right channel starts at frame
        // 22050.
        Assert.Equal(22050 + 11025, merged[0].Length);
        Assert.Equal(Helpers.ReadWave(b)[1], merged[1].Skip(22050));
    }
}
