using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AudioFixLite;
using Xunit;

public unsafe class WindowTests
{
    private static ToolStripMenuItem Item(FormMain form, string name)
    {
        return (ToolStripMenuItem)Helpers.Get(form, name);
    }

    [Fact]
    public void WindowHasItsMenusToolBarAndColumns()
    {
        Helpers.WithForm(form => {
            MenuStrip menu = (MenuStrip)Helpers.Get(form, "mainMenuStrip");
            Assert.Equal(new[] { "File", "View", "Audio", "Help", "Experimental" }, menu.Items.Cast<ToolStripItem>().Select(i => i.Text));
            Assert.Equal(16, Item(form, "audioToolStripMenuItem").DropDownItems.Count);
            Assert.Equal("Check max", Item(form, "checkMaxToolStripMenuItem").Text);
            Assert.Equal(3, ((ToolStrip)Helpers.Get(form, "mainToolStrip")).Items.Count);
            Assert.Equal(19, Helpers.List(form).Columns.Count);
            Assert.Equal(DockStyle.Fill, Helpers.List(form).Dock);
            Assert.False(Item(form, "startEncodeToolStripMenuItem").Enabled);
            Assert.False(Item(form, "gainToolStripMenuItem").Enabled);
            Helpers.Click(form, "aboutToolStripMenuItem");
            Assert.Equal(new[] { "About AudioFixLite" }, Helpers.Closed);
        });
    }

    [Fact]
    public void EncoderAndPriorityItemsMoveTheirCheck()
    {
        Helpers.WithForm(form => {
            Assert.True(Item(form, "selectLameToolStripMenuItem").Checked);
            Helpers.Click(form, "selectACMCodecToolStripMenuItem");
            Assert.True(Item(form, "selectACMCodecToolStripMenuItem").Checked);
            Assert.False(Item(form, "selectLameToolStripMenuItem").Checked);
            Assert.True(Item(form, "normalToolStripMenuItem").Checked);
            Helpers.Click(form, "lowestToolStripMenuItem");
            Assert.True(Item(form, "lowestToolStripMenuItem").Checked);
            Assert.False(Item(form, "normalToolStripMenuItem").Checked);
            Assert.Equal(-2, *(int*)((byte*)Helpers.Files(form) + 548));
        });
    }

    [Fact]
    public void FontSaveID3AndPreferencesAreKeptAcrossAStart()
    {
        string prefs = Path.Combine(Helpers.Dir(), "prefs.xml");
        Helpers.WithForm(form => {
            Helpers.Click(form, "saveID3ToolStripMenuItem");
            Assert.False(Item(form, "saveID3ToolStripMenuItem").Checked);
            Prefs.data.fontFamily = "DejaVu Sans Mono";
            Prefs.data.fontSize = 14.0;
            Helpers.Answer = f => {
                foreach (Control c in f.Controls)
                    if (c is CheckBox box) box.Checked = !box.Checked;
                ((Button)f.AcceptButton).PerformClick();
            };
            Helpers.Click(form, "preferencesToolStripMenuItem");
            Assert.True(Prefs.data.saveID3);
            Assert.True(Prefs.data.applyFontToDialog);
            Helpers.Answer = f => { ((Button)f.CancelButton).PerformClick(); };
            Helpers.Click(form, "saveID3ToolStripMenuItem");
            Helpers.Click(form, "preferencesToolStripMenuItem");
            Assert.False(Prefs.data.saveID3);
            Helpers.Click(form, "exitToolStripMenuItem");
            Assert.False(form.Visible);
        }, prefs);
        Helpers.WithForm(form => {
            Assert.Equal("DejaVu Sans Mono", Helpers.List(form).Font.Name);
            Assert.Equal(14f, Helpers.List(form).Font.Size);
            Assert.False(Item(form, "saveID3ToolStripMenuItem").Checked);
            Assert.True(Prefs.data.applyFontToDialog);
        }, prefs);
    }

    [Fact]
    public void SettingsFileIsReadBackAsWritten()
    {
        Prefs.filePath = Path.Combine(Helpers.Dir(), "sub", "prefs.xml");
        Prefs.data = new Prefs { checkLevel = -42.5, gapHint = 7, clickNoiseRight = false, fontFamily = "Serif" };
        Prefs.Save();
        Prefs.data = new Prefs();
        Prefs.Load();
        Assert.Equal(-42.5, Prefs.data.checkLevel);
        Assert.Equal(7, Prefs.data.gapHint);
        Assert.False(Prefs.data.clickNoiseRight);
        Assert.Equal("Serif", Prefs.data.fontFamily);
        File.WriteAllText(Prefs.filePath, "not xml");
        Prefs.Load();
        Assert.Equal("Serif", Prefs.data.fontFamily);
    }
}
