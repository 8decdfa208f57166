/*
 * Tests the check commands (max level, phase gap and click noise) by writing WAVE files with
 * Helpers.Wave, dropping them on a new main window inside Helpers.WithForm, clicking a toolbar or
 * menu item and reading the list's cells by column caption. Helpers.Click waits until the work it
 * started has ended, so each assert sees finished results. PickGap skips the window and drives the
 * phase-gap choice through Module1 on a native vector that it builds and then destroys. Changes to
 * Prefs.data inside a test take effect on the next click, and each WithForm starts again from new
 * Prefs.
 */
using System;
using System.IO;
using AudioFixLite;
using Xunit;

public unsafe class CheckTests
{
    /// <summary>
    /// One rounded sample of a sine at hz and amplitude amp. For example, hz 440 at rate 44100
    /// repeats about every 100.2 frames.
    /// </summary>
    private static int Sine(int i, double hz, int amp, int rate = 44100)
    {
        return (int)Math.Round(amp * Math.Sin(2 * Math.PI * hz * i / rate));
    }

    [Fact]
    public void CheckMaxShowsPeakPlaceLoudnessAndAverage()
    {
        string dir = Helpers.Dir();
        // Stereo, 2 s of a 1000-amplitude sine, except one right-channel sample of 16384 at frame
        // 44100. That is half of 32768, so the peak is 20·log10(0.5) ≈ -6.0 dB at 1.000 s.
        string half = Helpers.Wave(Path.Combine(dir, "half.wav"), 44100, 16, 2, 88200, (i, c) => i == 44100 && c == 1 ? 16384 : Sine(i, 440, 1000));
        // A single -32768 at frame 2000 of 8000 Hz gives full scale (0.0 dB) at 2000/8000 = 0.250
        // s.
        string full = Helpers.Wave(Path.Combine(dir, "full.wav"), 8000, 16, 1, 8000, (i, c) => i == 2000 ? -32768 : 0);
        string silence = Helpers.Wave(Path.Combine(dir, "silence.wav"), 8000, 16, 1, 8000, (i, c) => 0);
        // 8000 frames of a 100 Hz sine at 8000 Hz are exactly 100 cycles, so the sine averages to
        // zero and only the 100 offset is left.
        string offset = Helpers.Wave(Path.Combine(dir, "offset.wav"), 8000, 16, 1, 8000, (i, c) => 100 + Sine(i, 100, 500, 8000));
        Helpers.WithForm(form => {
            Helpers.Drop(form, half, full, silence, offset);
            Helpers.Click(form, "checkMaxToolStripButton");
            Assert.Equal("Done", Helpers.Cell(form, 0, "Status"));
            Assert.Equal("-6.0", Helpers.Cell(form, 0, "Max"));
            Assert.Equal("0:01.000", Helpers.Cell(form, 0, "MaxPos"));
            Assert.Equal("0.0", Helpers.Cell(form, 1, "Max"));
            Assert.Equal("0:00.250", Helpers.Cell(form, 1, "MaxPos"));
            Assert.Equal("Silence", Helpers.Cell(form, 2, "Max"));
            Assert.Equal("Silence", Helpers.Cell(form, 2, "Loud"));
            Assert.Equal("100", Helpers.Cell(form, 3, "Average"));
            // Stereo averages show one value per channel. The lone 16384 raises the right
            // channel's mean by only about 16384/88200 ≈ 0.19, which still shows as 0.
            Assert.Equal("0 / 0", Helpers.Cell(form, 0, "Average"));
            // Expected loudness is mean power over full-scale power. Here (100² + 500²/2) / 32768²
            // = 135000 / 1073741824, and 10·log10 of that is about -39.0.
            Assert.Equal((10 * Math.Log10((100.0 * 100 + 500.0 * 500 / 2) / (32768.0 * 32768))).ToString("0.0"), Helpers.Cell(form, 3, "Loud"));
        });
    }

    [Fact]
    public void CheckPhaseGapFindsTheLagOfTheRightChannel()
    {
        string dir = Helpers.Dir();
        // The first second is silent, then the right channel (c == 1) reads the noise 3 frames
        // earlier than the left. So the right lags by 3 even though the start holds no signal.
        Func<int, int, int> quietStart = (i, c) => i < 44100 ? 0 : Helpers.Noise(c == 1 ? i - 3 : i, 1);
        string right = Helpers.Wave(Path.Combine(dir, "right.wav"), 44100, 16, 2, 441000, quietStart);
        // Here the left channel is the one shifted, so the expected gap has the opposite sign, -3.
        string left = Helpers.Wave(Path.Combine(dir, "left.wav"), 44100, 16, 2, 441000, (i, c) => Helpers.Noise(c == 0 ? i - 3 : i, 2));
        string equal = Helpers.Wave(Path.Combine(dir, "equal.wav"), 44100, 16, 2, 441000, (i, c) => Helpers.Noise(i, 3));
        string mono = Helpers.Wave(Path.Combine(dir, "mono.wav"), 8000, 16, 1, 8000, (i, c) => Helpers.Noise(i, 4));
        Helpers.WithForm(form => {
            Helpers.Drop(form, right, left, equal, mono);
            Helpers.Click(form, "checkPhaseGapToolStripMenuItem");
            Assert.Equal("3", Helpers.Cell(form, 0, "PhaseGap"));
            Assert.Equal("-3", Helpers.Cell(form, 1, "PhaseGap"));
            Assert.Equal("0", Helpers.Cell(form, 2, "PhaseGap"));
            Assert.Equal("n/a (mono)", Helpers.Cell(form, 3, "PhaseGap"));
        });
    }

    /// <summary>
    /// Element size 12 is passed both to new and to VectorPushBack. Each gap becomes a TPhaseGap
    /// with 0 as its other argument. The vector is destroyed only after PickPhaseGap has returned
    /// its plain int.
    /// </summary>
    private static int PickGap(int[] gaps, int hint, bool enableOne)
    {
        std.vector_TPhaseGap* v = Module1.ConstructVector((std.vector_TPhaseGap*)Module1.@new(12u));
        foreach (int g in gaps)
            Module1.PhaseGapConstruct((TPhaseGap*)Module1.VectorPushBack(v, 12u), 0, g);
        int gap = Module1.PickPhaseGap(v, hint, enableOne);
        Module1.Destroy(v);
        return gap;
    }

    [Fact]
    public void PhaseGapIsTheOneMostBlocksAgreeOnWithinTheHint()
    {
        // 2 appears twice, more often than 5 or -1, so it wins.
        Assert.Equal(2, PickGap(new[] { 2, 5, 2, -1 }, 32, false));
        // An empty vector and a single block without enableOne are both expected to give 0. With
        // enableOne, the lone 4 is taken.
        Assert.Equal(0, PickGap(new int[0], 32, false));
        Assert.Equal(0, PickGap(new[] { 4 }, 32, false));
        Assert.Equal(4, PickGap(new[] { 4 }, 32, true));
        // 40 is the most frequent but lies beyond the hint of 32, so the in-range 3 is expected.
        Assert.Equal(3, PickGap(new[] { 40, 40, 40, 3, 3 }, 32, false));
        // In a two-way tie between 2 and -1, the expected answer is -1.
        Assert.Equal(-1, PickGap(new[] { 2, 2, -1, -1 }, 32, false));
    }

    private static Func<int, int, int> SineWithSpikes(int[] left, int[] right)
    {
        // Frames listed for a channel become 20000 spikes on top of a 1000 Hz sine of amplitude
        // 10000. Other frames keep the sine.
        return (i, c) => Array.IndexOf(c == 0 ? left : right, i) >= 0 ? 20000 : Sine(i, 1000, 10000);
    }

    [Fact]
    public void CheckClickNoiseCountsTheClicksOfTheChannelsTakenIn()
    {
        string dir = Helpers.Dir();
        // Four spikes on the left and two on the right give 6 clicks when both channels are
        // checked.
        string spikes = Helpers.Wave(Path.Combine(dir, "spikes.wav"), 44100, 16, 2, 5 * 44100, SineWithSpikes(new[] { 10000, 50000, 100000, 200000 }, new[] { 30000, 150000 }));
        string clean = Helpers.Wave(Path.Combine(dir, "clean.wav"), 44100, 16, 2, 5 * 44100, SineWithSpikes(new int[0], new int[0]));
        Helpers.WithForm(form => {
            Prefs.data.saveLogOnCheckClickNoise = true;
            Helpers.Drop(form, spikes, clean);
            Helpers.Click(form, "checkClickNoiseToolStripMenuItem");
            Assert.Equal("6", Helpers.Cell(form, 0, "ClickNoiseCount"));
            Assert.Equal("0", Helpers.Cell(form, 1, "ClickNoiseCount"));
            string[] log = File.ReadAllLines(Path.Combine(dir, "spikes_clicknoise.txt"));
            // The log has 7 lines, one more than the 6 clicks.
            Assert.Equal(7, log.Length);
            // One entry is for channel 1 at frame 150000, and a position one frame early is also
            // accepted.
            Assert.Contains(log, l => l.StartsWith("1\t149999\t") || l.StartsWith("1\t150000\t"));
            // With the left channel left out, only the right channel's 2 spikes remain.
            Prefs.data.clickNoiseLeft = false;
            Helpers.Click(form, "checkClickNoiseToolStripMenuItem");
            Assert.Equal("2", Helpers.Cell(form, 0, "ClickNoiseCount"));
        });
    }

    [Fact]
    public void ClicksCloserThanTheMaxDistanceAreOneAndSmallStepsAreNone()
    {
        string dir = Helpers.Dir();
        // Spikes at frames 1000 and 1004 are 4 apart. The lone 2000 step at frame 5000 is small.
        string near = Helpers.Wave(Path.Combine(dir, "near.wav"), 44100, 16, 1, 44100, (i, c) => i == 1000 || i == 1004 ? 20000 : (i == 5000 ? 2000 : 0));
        Helpers.WithForm(form => {
            Helpers.Drop(form, near);
            Helpers.Click(form, "checkClickNoiseToolStripMenuItem");
            // With the default distance the two near spikes count as one click, and the small step
            // counts as none.
            Assert.Equal("1", Helpers.Cell(form, 0, "ClickNoiseCount"));
            // A max distance of 1 splits the spikes 4 frames apart into two clicks.
            Prefs.data.clickNoiseMaxDistance = 1;
            Helpers.Click(form, "checkClickNoiseToolStripMenuItem");
            Assert.Equal("2", Helpers.Cell(form, 0, "ClickNoiseCount"));
            // A lower clickNoiseThrFix makes the 2000 step count too, giving 3.
            Prefs.data.clickNoiseThrFix = 0.05;
            Helpers.Click(form, "checkClickNoiseToolStripMenuItem");
            Assert.Equal("3", Helpers.Cell(form, 0, "ClickNoiseCount"));
        });
    }
}
