using System;
using System.IO;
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
        string b = Helpers.Wave(Path.Combine(dir, "b.wav"), 8000, 8, 1, 12000, (i, c) => 0);
        string text = Path.Combine(dir, "text.wav");
        File.WriteAllText(text, "not audio at all");
        Helpers.WithForm(form => {
            Helpers.Drop(form, a, text, b);
            Assert.Equal(2, Helpers.List(form).Items.Count);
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
            Helpers.Click(form, "clearFileListToolStripMenuItem");
            Assert.Empty(Helpers.List(form).Items);
            Assert.Equal(0u, Module1.GetFileCount(Helpers.Files(form)));
            Helpers.Drop(form, b);
            Assert.Single(Helpers.List(form).Items);
        });
    }
}
