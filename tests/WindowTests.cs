/*
 * Drives the main window in xUnit facts through Helpers. Each fact opens a FormMain in
 * Helpers.WithForm, finds controls by field name with Helpers.Get, clicks menu items, and checks
 * control state, Prefs.data and the dialog titles recorded in Helpers.Closed. Dialogs the window
 * opens are handled by whatever Action<Form> is in Helpers.Answer, so it must be set before the
 * click that opens the dialog. Passing the same prefs path to two WithForm calls checks what
 * survives a restart.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AudioFixLite;
using Xunit;

/// <summary>
/// Declared unsafe only so one fact can read a raw int from the memory Helpers.Files returns.
/// </summary>
public unsafe class WindowTests
{
    /// <summary>
    /// Casts the field, so a name that does not hold a ToolStripMenuItem throws
    /// InvalidCastException and fails the fact.
    /// </summary>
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
            // Clicking About is expected to show exactly one dialog, whose title ends up in
            // Helpers.Closed.
            Helpers.Click(form, "aboutToolStripMenuItem");
            Assert.Equal(new[] { "About AudioFixLite" }, Helpers.Closed);
        });
    }

    [Fact]
    public void EncoderAndPriorityItemsMoveTheirCheck()
    {
        Helpers.WithForm(form => {
            Assert.True(Item(form, "selectLameToolStripMenuItem").Checked);
            // The two encoder items act as a radio pair: checking one clears the other, in both
            // directions.
            Helpers.Click(form, "selectACMCodecToolStripMenuItem");
            Assert.True(Item(form, "selectACMCodecToolStripMenuItem").Checked);
            Assert.False(Item(form, "selectLameToolStripMenuItem").Checked);
            Helpers.Click(form, "selectLameToolStripMenuItem");
            Assert.True(Item(form, "selectLameToolStripMenuItem").Checked);
            Assert.False(Item(form, "selectACMCodecToolStripMenuItem").Checked);
            Assert.True(Item(form, "normalToolStripMenuItem").Checked);
            Helpers.Click(form, "lowestToolStripMenuItem");
            Assert.True(Item(form, "lowestToolStripMenuItem").Checked);
            Assert.False(Item(form, "normalToolStripMenuItem").Checked);
            // Reads the int at byte offset 548 of the block Helpers.Files returns and expects -2
            // once Lowest is chosen.
            Assert.Equal(-2, *(int*)((byte*)Helpers.Files(form) + 548));
        });
    }

    /// <summary>Turns every box of the Preferences dialog over, then presses the button.</summary>
    private static Action<Form> TurnOverAndPress(Func<Form, IButtonControl> button)
    {
        // Only direct children of the dialog are visited, so check boxes nested inside panels or
        // group boxes keep their state.
        return f => {
            foreach (Control c in f.Controls)
                if (c is CheckBox box) box.Checked = !box.Checked;
            ((Button)button(f)).PerformClick();
        };
    }

    [Fact]
    public void FontSaveID3AndPreferencesAreKeptAcrossAStart()
    {
        string prefs = Path.Combine(Helpers.Dir(), "prefs.xml");
        Helpers.WithForm(form => {
            Assert.NotEqual(14f, Helpers.List(form).Font.Size);
            Helpers.Answer = Helpers.Fill("Size:", "14");
            Helpers.Click(form, "fontToolStripMenuItem");
            // Accepting with every box flipped is expected to leave saveID3 false and
            // applyFontToDialog true.
            Helpers.Answer = TurnOverAndPress(f => f.AcceptButton);
            Helpers.Click(form, "preferencesToolStripMenuItem");
            Assert.False(Prefs.data.saveID3);
            Assert.True(Prefs.data.applyFontToDialog);
            // Cancelling after flipping the boxes again must leave both values as the accepted
            // dialog set them.
            Helpers.Answer = TurnOverAndPress(f => f.CancelButton);
            Helpers.Click(form, "preferencesToolStripMenuItem");
            Assert.False(Prefs.data.saveID3);
            Assert.True(Prefs.data.applyFontToDialog);
            Helpers.Click(form, "exitToolStripMenuItem");
            Assert.False(form.Visible);
        }, prefs);
        // A second window over the same prefs file must show the 14 point font, the unchecked save
        // ID3 item and the kept flag.
        Helpers.WithForm(form => {
            Assert.Equal(14f, Helpers.List(form).Font.Size);
            Assert.False(Item(form, "saveID3ToolStripMenuItem").Checked);
            Assert.True(Prefs.data.applyFontToDialog);
        }, prefs);
    }

    [Fact]
    public void ExitWhileWorkingAsksAndCancelLetsTheWorkGoOn()
    {
        string dir = Helpers.Dir();
        string[] files = Helpers.NoiseFiles(dir, 3, 20);
        Helpers.WithForm(form => {
            Helpers.Drop(form, files);
            ((ToolStripItem)Helpers.Get(form, "startEncodeToolStripMenuItem")).PerformClick();
            // Exiting during encoding shows a Working dialog, and the window stays open while all
            // three files still run to Done.
            Helpers.Click(form, "exitToolStripMenuItem");
            Assert.Equal(new[] { "Working" }, Helpers.Closed);
            Assert.True(form.Visible);
            Assert.Equal(new[] { "Done", "Done", "Done" }, Enumerable.Range(0, 3).Select(k => Helpers.Cell(form, k, "Status")));
            ((ToolStripItem)Helpers.Get(form, "startEncodeToolStripMenuItem")).PerformClick();
            // This time the dialog's accept button is pressed, so the exit goes through and the
            // window is hidden.
            Helpers.Answer = f => ((Button)f.AcceptButton).PerformClick();
            ((ToolStripItem)Helpers.Get(form, "exitToolStripMenuItem")).PerformClick();
            Assert.Equal(new[] { "Working", "Working" }, Helpers.Closed);
            Assert.False(form.Visible);
        });
    }
}
