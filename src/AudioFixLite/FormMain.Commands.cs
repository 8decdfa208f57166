using System;

namespace AudioFixLite
{
    /// <summary>
    /// The main window's commands that reach the engine, its menu state and its rows. A row's
    /// Tag is the TagOfAudioFile of the engine's file; the file's figures are read from the byte
    /// offsets of TAudioFile (Module1.AudioFiles.cs).
    /// </summary>
    public unsafe partial class FormMain
    {
        private void FixMenu()
        {
            byte* files = (byte*)this.m_files;
            bool working = Module1.IsWorking(this.m_files);
            bool hasFiles = Module1.GetFileCount(this.m_files) > 0;
            bool idleWithFiles = hasFiles && !working;
            bool idleWithSelection = this.lvFileList.SelectedItems.Count > 0 && !working;
            this.saveID3ToolStripMenuItem.Checked = AudioFixLite.Prefs.data.saveID3;
            // The int at +532 holds the chosen encoder's address. It is compared with the ACM
            // encoder at +56 and the Lame encoder at +100, the same objects the Setup handlers
            // open.
            this.selectACMCodecToolStripMenuItem.Checked = *(int*)(files + 532) == (int)(files + 56);
            this.selectLameToolStripMenuItem.Checked = *(int*)(files + 532) == (int)(files + 100);
            // Each priority item is checked only when its value equals the int at +548.
            foreach (AudioFixLite.MenuItemValue it in this.m_priorities) {
                it.m_item.Checked = it.m_value == *(int*)(files + 548);
            }
            // Commands that run over all files need at least one file and an idle engine. Stop is
            // enabled only while the engine works.
            this.startEncodeToolStripMenuItem.Enabled = idleWithFiles;
            this.startEncodeToolStripButton.Enabled = idleWithFiles;
            this.checkMaxToolStripMenuItem.Enabled = idleWithFiles;
            this.checkMaxToolStripButton.Enabled = idleWithFiles;
            this.checkPhaseGapToolStripMenuItem.Enabled = idleWithFiles;
            this.checkClickNoiseToolStripMenuItem.Enabled = idleWithFiles;
            this.saveFilesToToolStripMenuItem.Enabled = idleWithFiles;
            this.saveMergeFileToolStripMenuItem.Enabled = idleWithFiles;
            this.stopEncodeToolStripMenuItem.Enabled = working;
            this.stopEncodeToolStripButton.Enabled = working;
            // Fixes act on the selected rows, so they need a selection as well as an idle engine.
            this.gainToolStripMenuItem.Enabled = idleWithSelection;
            this.movePhaseToolStripMenuItem.Enabled = idleWithSelection;
            this.repairClickNoiseToolStripMenuItem.Enabled = idleWithSelection;
            this.repairDCOffsetToolStripMenuItem.Enabled = idleWithSelection;
            // SaveFileAs reads SelectedItems[0], so this item needs exactly one selected row.
            this.saveWaveFileToolStripMenuItem.Enabled = idleWithSelection && this.lvFileList.SelectedItems.Count == 1;
            // Changing the list, the setup or the encoder is barred while the engine works.
            this.clearFileListToolStripMenuItem.Enabled = !working;
            this.addWAVEFileToolStripMenuItem.Enabled = !working;
            this.setupToolStripMenuItem.Enabled = !working;
            this.encoderToolStripMenuItem.Enabled = !working;
        }

        private void LoadPrefFile()
        {
            AudioFixLite.Prefs.Load();
            // A font is made only when a family was saved and the size is positive; otherwise the
            // list keeps the font it was built with.
            if (AudioFixLite.Prefs.data.fontFamily != "" && AudioFixLite.Prefs.data.fontSize > 0.0) {
                this.lvFileList.Font = new System.Drawing.Font(AudioFixLite.Prefs.data.fontFamily, (float)AudioFixLite.Prefs.data.fontSize);
            }
        }

        private void SavePrefFile()
        {
            try {
                // Save throws when the folder or the file cannot be written. The error is shown in
                // a message instead of passing up.
                AudioFixLite.Prefs.Save();
            }
            catch (System.Exception ex) {
                System.Windows.Forms.MessageBox.Show(ex.Message, "Preferences");
            }
        }

        private void AddWaveFileWithDialog()
        {
            if (this.openWaveFileDialog.ShowDialog(this) == System.Windows.Forms.DialogResult.OK) {
                // FileNames holds every path the user picked, and AddFiles checks each one.
                this.AddFiles(this.openWaveFileDialog.FileNames);
            }
        }

        private void FormMain_DragDrop(System.Object sender, System.Windows.Forms.DragEventArgs e)
        {
            // Data that is not a file drop gives null and is ignored, and so is a drop made while
            // the engine works.
            string[] paths = e.Data.GetData(System.Windows.Forms.DataFormats.FileDrop) as string[];
            if (paths != null && !Module1.IsWorking(this.m_files)) {
                this.AddFiles(paths);
                // The menu must be refreshed here, because the first file added enables the
                // commands that need files.
                this.FixMenu();
            }
        }

        /// <summary>
        /// Adds each file that is WAVE or AIFF to the engine's list and a row for it; the files
        /// that are not are named in one message.
        /// </summary>
        private void AddFiles(string[] paths)
        {
            System.Text.StringBuilder refused = new System.Text.StringBuilder();
            foreach (string path in paths) {
                TAudioFile* af;
                // The critical section keeps the engine's list from being changed while another
                // holder of the same section uses it. The finally block releases it even if
                // AddFile throws.
                Module1.EnterCriticalSection((_RTL_CRITICAL_SECTION*)this.m_csFileList);
                try {
                    // fixed pins the string, so the char pointer stays valid for the whole call.
                    fixed (char* p = path) {
                        af = Module1.AddFile(this.m_files, p);
                    }
                }
                finally {
                    Module1.LeaveCriticalSection((_RTL_CRITICAL_SECTION*)this.m_csFileList);
                }
                // A null result means the engine refused the file. Its path is collected so all
                // refusals appear together after the loop.
                if (af == null) {
                    refused.AppendLine(path);
                    continue;
                }
                // One empty string per column makes SubItems as long as the column count, so
                // UpdateListViewItem can index it up to 18.
                System.Windows.Forms.ListViewItem item = new System.Windows.Forms.ListViewItem(new string[this.lvFileList.Columns.Count]);
                // Tag must be set before UpdateListViewItem runs, because that method reads the
                // file from it.
                item.Tag = new AudioFixLite.TagOfAudioFile(af);
                this.lvFileList.Items.Add(item);
                this.UpdateListViewItem(item);
            }
            if (refused.Length > 0) {
                System.Windows.Forms.MessageBox.Show(this, "Not a WAVE or AIFF file that can be read:\n" + refused.ToString(), "Add WAVE file");
            }
        }

        private static string StringOf(std.wstring* s)
        {
            // Copies Size characters, starting at element 0, into a managed string.
            return new string(Module1.ElementAt(s, 0u), 0, (int)Module1.Size(s));
        }

        private static string DecibelText(double db)
        {
            // Negative infinity shows as "Silence"; any other value gets one decimal, so -3.14
            // becomes "-3.1".
            return double.IsNegativeInfinity(db) ? "Silence" : db.ToString("0.0");
        }

        /// <summary>Shows the row's file: its format, the results of the checks and the fixes on.</summary>
        private void UpdateListViewItem(System.Windows.Forms.ListViewItem item)
        {
            byte* af = (byte*)((AudioFixLite.TagOfAudioFile)item.Tag).m_af;
            // Indexed by the int at +108; 1 is "Working", which CallbackEncodeProgress also tests.
            string[] statuses = { "", "Working", "Done", "Stopped", "Failed" };
            int ch = *(ushort*)(af + 26);
            // Columns 5 to 7 and both average columns stay blank until the byte at +112 is set.
            bool maxDone = *(af + 112) != 0;
            // 1 means the phase gap was measured; 2 means mono, shown as "n/a (mono)".
            int phase = *(af + 113);
            // Mono shows one value and other channel counts show two, so 12 and -5 give "12 / -5".
            string average = maxDone ? (ch == 1 ? (*(int*)(af + 132)).ToString() : *(int*)(af + 132) + " / " + *(int*)(af + 136)) : "";
            System.Windows.Forms.ListViewItem.ListViewSubItemCollection sub = item.SubItems;
            sub[0].Text = statuses[*(int*)(af + 108)];
            sub[1].Text = FormMain.StringOf((std.wstring*)(af + 60));
            sub[2].Text = FormMain.StringOf((std.wstring*)(af + 84));
            sub[3].Text = new string(Module1.FileNameOf((std.wstring*)af));
            // The three-part format signs non-zero values: 2.54 gives "+2.5 dB" and 0 gives "0.0
            // dB".
            sub[4].Text = *(af + 160) != 0 ? (*(double*)(af + 164)).ToString("+0.0;-0.0;0.0") + " dB" : "";
            sub[5].Text = maxDone ? FormMain.DecibelText(Module1.PeakDecibel((TAudioFile*)af)) : "";
            // The int at +120 divided by the int at +28 gives seconds, so 88200 / 44100 shows
            // "0:02.000". The m specifier shows only the minutes part, 0 to 59.
            sub[6].Text = maxDone ? System.TimeSpan.FromSeconds((double)*(int*)(af + 120) / *(int*)(af + 28)).ToString(@"m\:ss\.fff") : "";
            sub[7].Text = maxDone ? FormMain.DecibelText(*(double*)(af + 124)) : "";
            // Columns 8 and 9 both read +140: the first as the check's result, the second only
            // while the fix at +161 is on. Columns 10 and 11 pair the same way over +144.
            sub[8].Text = phase == 1 ? (*(int*)(af + 140)).ToString() : (phase == 2 ? "n/a (mono)" : "");
            sub[9].Text = *(af + 161) != 0 ? (*(int*)(af + 140)).ToString() : "";
            sub[10].Text = *(af + 114) != 0 ? (*(int*)(af + 144)).ToString() : "";
            sub[11].Text = *(af + 162) != 0 ? (*(int*)(af + 144)).ToString() : "";
            sub[12].Text = average;
            // The DC offset column repeats the average only while the fix at +163 is on.
            sub[13].Text = *(af + 163) != 0 ? average : "";
            sub[14].Text = (*(int*)(af + 28)).ToString();
            sub[15].Text = (*(ushort*)(af + 38)).ToString();
            sub[16].Text = ch.ToString();
            sub[17].Text = System.TimeSpan.FromSeconds(Module1.AudioFileFormatGetSeconds((TAudioFileFormat*)(af + 24))).ToString(@"m\:ss");
            // While a file is encoding, CallbackEncodeProgress overwrites this column with a
            // percentage.
            sub[18].Text = FormMain.StringOf((std.wstring*)(af + 172));
        }

        private void CallbackEncodeProgress(TGenericCallbackParam param)
        {
            this.CallbackCommonProgress(param);
            // This is null when no row shows the file; then only the common progress is updated.
            System.Windows.Forms.ListViewItem item = this.GetListViewItemByAudioFile(param.GetAudioFile());
            if (item != null) {
                this.UpdateListViewItem(item);
                // The percentage is written after UpdateListViewItem, which would otherwise put
                // the string at +172 back. It is written only while the file's status is Working.
                if (*(int*)((byte*)param.GetAudioFile() + 108) == 1) {
                    item.SubItems[18].Text = param.GetParam() + "%";
                }
            }
        }

        private void CallbackCommonStartOne(TGenericCallbackParam param)
        {
            System.Windows.Forms.ListViewItem item = this.GetListViewItemByAudioFile(param.GetAudioFile());
            if (item != null) {
                this.UpdateListViewItem(item);
            }
        }

        private void CallbackCommonFinishOne(TGenericCallbackParam param)
        {
            this.CallbackCommonStartOne(param);
            // The row is refreshed as at a start, then the progress bar is emptied for the next
            // file.
            this.mainToolStripProgressBar.Value = 0;
        }

        /// <summary>
        /// Turns a fix on or off for the selected rows. A fix needs the result of its check:
        /// rows whose check has not run are named and left as they are.
        /// </summary>
        private void ToggleFix(int flagOffset, int checkOffset, string checkName)
        {
            System.Text.StringBuilder notChecked = new System.Text.StringBuilder();
            foreach (System.Windows.Forms.ListViewItem item in this.lvFileList.SelectedItems) {
                byte* af = (byte*)((AudioFixLite.TagOfAudioFile)item.Tag).m_af;
                // Only a check state of exactly 1 counts, so a mono file's phase state of 2 is
                // listed as not checked. Rows that pass have their fix byte flipped between 0 and
                // 1.
                if (*(af + checkOffset) != 1) {
                    notChecked.AppendLine(item.SubItems[3].Text);
                    continue;
                }
                *(af + flagOffset) = (byte)(*(af + flagOffset) != 0 ? 0 : 1);
                // For gain, a temporary filter set up from the field at +38 turns the int at +116
                // into the dB figure at +164. This is recomputed on every toggle, whether the fix
                // turns on or off.
                if (flagOffset == 160) {
                    TGainFilter* gf = Module1.GainFilterConstruct((TGainFilter*)Module1.@new(48u));
                    Module1.GainFilterInit(gf, *(ushort*)(af + 38), 0.0);
                    *(double*)(af + 164) = Module1.GainFilterGetGain(gf, *(int*)(af + 116), 0.0);
                    Module1.delete(gf, 48u);
                }
                this.UpdateListViewItem(item);
            }
            // The rows that could be toggled already were; the message names only the rest.
            if (notChecked.Length > 0) {
                System.Windows.Forms.MessageBox.Show(this, "Run " + checkName + " on these files first:\n" + notChecked.ToString(), checkName);
            }
        }

        private void Gain()
        {
            this.ToggleFix(160, 112, "Check max");
        }

        private void MovePhase()
        {
            this.ToggleFix(161, 113, "Check phase gap");
        }

        private void RepairClickNoise()
        {
            this.ToggleFix(162, 114, "Check click noise");
        }

        /// <summary>
        /// DC offset depends on Check max (+112), just as Gain does.
        /// </summary>
        private void DCOffset()
        {
            this.ToggleFix(163, 112, "Check max");
        }

        private void CheckClickNoise()
        {
            Module1.CheckClickNoise(this.m_files);
        }

        /// <summary>A native wide string with the text, freed by FreeNativeString.</summary>
        private static std.wstring* NewNativeString(string text)
        {
            // 24 bytes are allocated and a string is constructed in them. FreeNativeString must
            // receive this same pointer to destroy and free it.
            std.wstring* s = (std.wstring*)Module1.@new(24u);
            Module1.StringConstruct(s, 2u);
            Module1.StringAppend(s, text);
            return s;
        }

        private static void FreeNativeString(std.wstring* s)
        {
            Module1.StringDestroy(s, 2u);
            Module1.delete(s, 24u);
        }

        private void SaveFilesTo()
        {
            if (this.saveWaveFilesToDialog.ShowDialog(this) == System.Windows.Forms.DialogResult.OK) {
                // The string is freed right after SaveFilesTo returns.
                std.wstring* dir = FormMain.NewNativeString(this.saveWaveFilesToDialog.SelectedPath);
                Module1.SaveFilesTo(this.m_files, dir);
                FormMain.FreeNativeString(dir);
            }
        }

        /// <summary>All the files must have the first one's format; the first that has not is named.</summary>
        private void SaveMergeFile()
        {
            // The menu allows this only when there are files, so index 0 exists; with a single
            // file the loop does not run.
            TAudioFile* first = Module1.GetFile(this.m_files, 0u);
            for (uint i = 1u; i < Module1.GetFileCount(this.m_files); i++) {
                TAudioFile* af = Module1.GetFile(this.m_files, i);
                if (!Module1.AudioFileFormatEquals((TAudioFileFormat*)((byte*)first + 24), (TAudioFileFormat*)((byte*)af + 24))) {
                    // The check stops at the first mismatch, and no save dialog is shown.
                    System.Windows.Forms.MessageBox.Show(this, new string(Module1.FileNameOf((std.wstring*)af)) + " has another format than " + new string(Module1.FileNameOf((std.wstring*)first)) + ": files of one format only can be merged.", "Save merge file");
                    return;
                }
            }
            if (this.saveMergeFileDialog.ShowDialog(this) == System.Windows.Forms.DialogResult.OK) {
                std.wstring* path = FormMain.NewNativeString(this.saveMergeFileDialog.FileName);
                Module1.SaveMergeFile(this.m_files, path);
                FormMain.FreeNativeString(path);
            }
        }

        private void SaveFileAs()
        {
            // The menu allows this only when exactly one row is selected.
            TAudioFile* af = ((AudioFixLite.TagOfAudioFile)this.lvFileList.SelectedItems[0].Tag).m_af;
            // The file's path, read from the string at the start of TAudioFile, is kept in a field
            // before the dialog opens.
            this.m_saveFileAsOrgFilePath = FormMain.StringOf((std.wstring*)af);
            if (this.saveWaveFileDialog.ShowDialog(this) == System.Windows.Forms.DialogResult.OK) {
                std.wstring* path = FormMain.NewNativeString(this.saveWaveFileDialog.FileName);
                Module1.SaveFileAs(this.m_files, af, path);
                FormMain.FreeNativeString(path);
            }
        }

        private void setupACMCodecToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
        {
            // The window's handle is passed as the owner of the codec dialog.
            if (!Module1.ACMEncoderSetup((TACMEncoder*)((byte*)this.m_files + 56), (HWND__*)this.Handle.ToPointer())) {
                System.Windows.Forms.MessageBox.Show(this, "The ACM has no MPEG Layer-3 codec for this format.", "ACM codec");
            }
            // The encoder check marks are refreshed; they read the same encoder addresses.
            this.FixMenu();
        }

        private void setupLameToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
        {
            TBladeEncoder* enc = (TBladeEncoder*)((byte*)this.m_files + 100);
            // When lame_enc is unavailable, no dialog opens and the menu is not refreshed.
            if (Module1.BladeEncoderIsUnavailable(enc)) {
                System.Windows.Forms.MessageBox.Show(this, "lame_enc can't be loaded.", "Lame");
                return;
            }
            // The dialog writes into this encoder only on OK; Cancel leaves it unchanged.
            new AudioFixLite.FormLameSetupDlg(enc).ShowDialog(this);
            this.FixMenu();
        }
    }
}
