/*
 * Tests how files enter the list by drag-and-drop and through the Add WAVE file dialog, which
 * cells each row gets, and how Clear empties both the list view and the native file set.
 * FormatReaderTests calls Module1.AudioFileFormatRead directly. It reads the result into a 28-byte
 * stack buffer and picks channels, rate, bits, data offset and data size from fixed offsets, or
 * null when the file is refused.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AudioFixLite;
using Xunit;

public unsafe class FileListTests
{
    [Fact]
    public void DroppedFilesGetRowsWithTheirFormatAndTags()
    {
        string dir = Helpers.Dir();
        string a = Helpers.Wave(Path.Combine(dir, "a.wav"), 44100, 16, 2, 3 * 44100, (i, c) => 0, "Some Artist", "Some Album");
        // 8-bit mono 1.5 s, with a 3-byte chunk padded to 4 before the data.
        string b = Helpers.Wave(Path.Combine(dir, "b.wav"), 8000, 8, 1, 12000, (i, c) => 0, oddChunk: true);
        string aiff = Helpers.Aiff(Path.Combine(dir, "c.aiff"), 48000, 2, 96000, (i, c) => 0);
        string text = Path.Combine(dir, "text.wav");
        // A text file named .wav must be refused, not listed.
        File.WriteAllText(text, "not audio at all");
        Helpers.WithForm(form => {
            Helpers.Drop(form, a, text, b, aiff);
            Assert.Equal(3, Helpers.List(form).Items.Count);
            Assert.Equal(new[] { "Add WAVE file" }, Helpers.Closed);
            Assert.Equal("44100", Helpers.Cell(form, 0, "Hz"));
            Assert.Equal("16", Helpers.Cell(form, 0, "Bits"));
            Assert.Equal("2", Helpers.Cell(form, 0, "Ch"));
            Assert.Equal("0:03", Helpers.Cell(form, 0, "Time"));
            Assert.Equal("Some Artist", Helpers.Cell(form, 0, "Artist"));
            Assert.Equal("Some Album", Helpers.Cell(form, 0, "Album"));
            Assert.Equal("8000", Helpers.Cell(form, 1, "Hz"));
            Assert.Equal("8", Helpers.Cell(form, 1, "Bits"));
            Assert.Equal("1", Helpers.Cell(form, 1, "Ch"));
            Assert.Equal("", Helpers.Cell(form, 1, "Artist"));
            // 96000 AIFF frames at 48000 Hz show as 0:02.
            Assert.Equal(new[] { "48000", "16", "2", "0:02" }, new[] { "Hz", "Bits", "Ch", "Time" }.Select(col => Helpers.Cell(form, 2, col)));
            Helpers.Click(form, "clearFileListToolStripMenuItem");
            Assert.Empty(Helpers.List(form).Items);
            // After clearing, the native file count must be 0 as well, not only the list view.
            Assert.Equal(0u, Module1.GetFileCount(Helpers.Files(form)));
            Helpers.Drop(form, b);
            Assert.Single(Helpers.List(form).Items);
        });
    }

    [Fact]
    public void AddWaveFileTakesTheFilesChosenInItsDialogAndNamesTheOthers()
    {
        string dir = Helpers.Dir();
        string a = Helpers.Wave(Path.Combine(dir, "a.wav"), 44100, 16, 2, 4410, (i, c) => 0);
        string b = Helpers.Aiff(Path.Combine(dir, "b.aiff"), 8000, 1, 800, (i, c) => 0);
        string text = Path.Combine(dir, "text.wav");
        File.WriteAllText(text, "not audio at all");
        Helpers.WithForm(form => {
            // Quoted, space-separated names are the form a multi-select file box takes.
            Helpers.Answer = Helpers.Fill("File name:", "\"" + a + "\" \"" + text + "\" \"" + b + "\"");
            Helpers.Click(form, "addWAVEFileToolStripMenuItem");
            // The fourth column holds the file name. Only the two readable files are added, in the
            // order given.
            Assert.Equal(new[] { "a.wav", "b.aiff" }, Helpers.List(form).Items.Cast<ListViewItem>().Select(it => it.SubItems[3].Text));
            // Two windows captioned "Add WAVE file" are met, and both are closed: the file dialog
            // and the refusal of text.wav.
            Assert.Equal(new[] { "Add WAVE file", "Add WAVE file" }, Helpers.Closed);
        });
    }
}

public unsafe class FormatReaderTests
{
    /// <summary>Reads a file's format as the list does, or null when it is refused.</summary>
    private static int[] Format(string path)
    {
        byte* fmt = stackalloc byte[28];
        fixed (char* p = path) {
            if (!Module1.AudioFileFormatRead((TAudioFileFormat*)fmt, p))
                return null;
        }
        // Offsets 2, 4, 14, 20 and 24 hold channels, rate, bits, data offset and data size, as the
        // expected arrays below show.
        return new[] { *(ushort*)(fmt + 2), *(int*)(fmt + 4), *(ushort*)(fmt + 14), *(int*)(fmt + 20), *(int*)(fmt + 24) };
    }

    [Fact]
    public void ChunksAreWalkedToTheSamplesPastOddSizedOnes()
    {
        string dir = Helpers.Dir();
        // The odd chunk adds an 8-byte header and 3 bytes padded to 4, so the data starts at 44 +
        // 12 = 56. 100 frames of 8-bit mono make 100 bytes.
        Assert.Equal(new[] { 1, 8000, 8, 44 + 8 + 4, 100 }, Format(Helpers.Wave(Path.Combine(dir, "odd.wav"), 8000, 8, 1, 100, (i, c) => 0, oddChunk: true)));
        // 100 frames of 16-bit stereo make 400 bytes, starting right after the plain 44-byte
        // header.
        Assert.Equal(new[] { 2, 44100, 16, 44, 400 }, Format(Helpers.Wave(Path.Combine(dir, "plain.wav"), 44100, 16, 2, 100, (i, c) => 0)));
    }

    [Fact]
    public void AiffRateComesFromItsEightyBitNumber()
    {
        string dir = Helpers.Dir();
        // The data starts after the 12-byte FORM header, the 26-byte COMM chunk and the SSND
        // header with its offset and block size (16), so at 54.
        Assert.Equal(new[] { 2, 48000, 16, 12 + 26 + 16, 100 }, Format(Helpers.Aiff(Path.Combine(dir, "a.aiff"), 48000, 2, 100, (i, c) => 0)));
    }

    [Fact]
    public void OtherFilesAreRefused()
    {
        string dir = Helpers.Dir();
        string text = Path.Combine(dir, "text.wav");
        // RIFF and WAVE with no fmt chunk must be refused.
        File.WriteAllText(text, "RIFF....WAVEnothing more");
        Assert.Null(Format(text));
        Assert.Null(Format(Path.Combine(dir, "missing.wav")));
        byte[] adpcm = File.ReadAllBytes(Helpers.Wave(Path.Combine(dir, "x.wav"), 8000, 16, 1, 10, (i, c) => 0));
        // Byte 20 is the fmt chunk's format tag, and changing it from 1 (PCM) to 2 makes the file
        // non-PCM.
        adpcm[20] = 2;
        File.WriteAllBytes(Path.Combine(dir, "adpcm.wav"), adpcm);
        Assert.Null(Format(Path.Combine(dir, "adpcm.wav")));
    }
}
