using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using AudioFixLite;

// Makes audio files, and runs the main window as the program builds it, on an STA thread.
internal static unsafe class Helpers
{
    internal static readonly System.Collections.Generic.List<string> Closed = new System.Collections.Generic.List<string>();

    /// <summary>When set, answers the next dialogs (the topmost first) instead of closing them.</summary>
    internal static Action<Form> Answer;

    internal static string Dir()
    {
        string dir = Path.Combine(Path.GetTempPath(), "afl-tests", Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        return dir;
    }

    /// <summary>A PCM WAVE file; sample(frame, channel) gives each sample; an optional LIST/INFO.</summary>
    internal static string Wave(string path, int rate, int bits, int ch, int frames, Func<int, int, int> sample, string artist = null, string album = null, bool oddChunk = false)
    {
        using (BinaryWriter w = new BinaryWriter(File.Create(path))) {
            int bytes = bits / 8, data = frames * ch * bytes;
            byte[] info = null;
            if (artist != null) {
                MemoryStream ms = new MemoryStream();
                BinaryWriter iw = new BinaryWriter(ms);
                iw.Write("INFO".ToCharArray());
                foreach (var t in new[] { ("IART", artist), ("IPRD", album) }) {
                    byte[] s = System.Text.Encoding.ASCII.GetBytes(t.Item2 + "\0");
                    iw.Write(t.Item1.ToCharArray()); iw.Write(s.Length); iw.Write(s);
                    if (s.Length % 2 == 1) iw.Write((byte)0);
                }
                info = ms.ToArray();
            }
            w.Write("RIFF".ToCharArray()); w.Write(36 + data + (info == null ? 0 : 8 + info.Length)); w.Write("WAVE".ToCharArray());
            w.Write("fmt ".ToCharArray()); w.Write(16); w.Write((short)1); w.Write((short)ch); w.Write(rate);
            w.Write(rate * ch * bytes); w.Write((short)(ch * bytes)); w.Write((short)bits);
            if (info != null) { w.Write("LIST".ToCharArray()); w.Write(info.Length); w.Write(info); }
            if (oddChunk) { w.Write("odd ".ToCharArray()); w.Write(3); w.Write(new byte[] { 1, 2, 3, 0 }); }
            w.Write("data".ToCharArray()); w.Write(data);
            for (int i = 0; i < frames; i++)
                for (int c = 0; c < ch; c++) {
                    int v = sample(i, c);
                    if (bytes == 1) w.Write((byte)(v + 128)); else w.Write((short)v);
                }
        }
        return path;
    }

    /// <summary>An AIFF file of 16-bit samples: FORM/AIFF, COMM with its 80-bit rate, SSND.</summary>
    internal static string Aiff(string path, int rate, int ch, int frames, Func<int, int, int> sample)
    {
        using (BinaryWriter w = new BinaryWriter(File.Create(path))) {
            Action<int> be32 = v => w.Write(new[] { (byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v });
            Action<int> be16 = v => w.Write(new[] { (byte)(v >> 8), (byte)v });
            int data = frames * ch * 2;
            w.Write("FORM".ToCharArray()); be32(4 + 26 + 16 + data); w.Write("AIFF".ToCharArray());
            w.Write("COMM".ToCharArray()); be32(18); be16(ch); be32(frames); be16(16);
            int exp = (int)Math.Floor(Math.Log(rate, 2));
            be16(16383 + exp); be32((int)((uint)rate << (31 - exp))); be32(0);
            w.Write("SSND".ToCharArray()); be32(8 + data); be32(0); be32(0);
            for (int i = 0; i < frames; i++)
                for (int c = 0; c < ch; c++) be16(sample(i, c));
        }
        return path;
    }

    /// <summary>The samples of a 16-bit (or 8-bit) WAVE file written by the program: [channel][frame].</summary>
    internal static int[][] ReadWave(string path)
    {
        byte[] b = File.ReadAllBytes(path);
        int ch = BitConverter.ToInt16(b, 22), bits = BitConverter.ToInt16(b, 34), size = BitConverter.ToInt32(b, 40);
        int bytes = bits / 8, frames = size / (ch * bytes);
        int[][] s = new int[ch][];
        for (int c = 0; c < ch; c++) {
            s[c] = new int[frames];
            for (int i = 0; i < frames; i++) {
                int o = 44 + (i * ch + c) * bytes;
                s[c][i] = bytes == 1 ? b[o] - 128 : BitConverter.ToInt16(b, o);
            }
        }
        return s;
    }

    /// <summary>count stereo files 0.wav, 1.wav, ... of seconds of noise at 44100 Hz, long enough to stop.</summary>
    internal static string[] NoiseFiles(string dir, int count, int seconds)
    {
        string[] files = new string[count];
        for (int k = 0; k < count; k++)
            files[k] = Wave(Path.Combine(dir, k + ".wav"), 44100, 16, 2, seconds * 44100, (i, c) => Noise(i, c));
        return files;
    }

    internal static int Noise(int i, int seed)
    {
        uint x = (uint)(i * 2654435761u) ^ (uint)(seed * 40503);
        x ^= x >> 13; x *= 0x5bd1e995; x ^= x >> 15;
        return (int)(x % 20001) - 10000;
    }

    /// <summary>Runs body on an STA thread with a new main window and the settings in a file of its own.</summary>
    internal static void WithForm(Action<FormMain> body, string prefsFile = null)
    {
        Exception failure = null;
        Thread t = new Thread(() => {
            Prefs.filePath = prefsFile ?? Path.Combine(Dir(), "prefs.xml");
            Prefs.data = new Prefs();
            FormMain form = new FormMain();
            Closed.Clear();
            Answer = null;
            // Message boxes and dialogs are answered with their default button and their captions kept.
            System.Windows.Forms.Timer answer = new System.Windows.Forms.Timer { Interval = 50 };
            answer.Tick += (s, e) => {
                Form top = null;
                foreach (Form f in Application.OpenForms)
                    if (f != form && f.Visible) top = f;
                if (top != null) {
                    Closed.Add(top.Text);
                    if (Answer != null) Answer(top); else top.Close();
                }
            };
            answer.Start();
            try {
                form.Show();
                Pump(form, 200);
                body(form);
            }
            catch (Exception ex) {
                failure = ex;
            }
            finally {
                if (!form.IsDisposed) {
                    Module1.StopEncode(Files(form));
                    Module1.SetPause(Files(form), false);
                    Wait(form);
                }
                answer.Stop();
                form.Close();
            }
        });
        t.SetApartmentState(ApartmentState.STA);
        t.Start();
        t.Join();
        if (failure != null)
            throw new Exception(failure.ToString());
    }

    internal static void Pump(FormMain form, int ms)
    {
        DateTime end = DateTime.Now.AddMilliseconds(ms);
        while (DateTime.Now < end) { Application.DoEvents(); Thread.Sleep(5); }
    }

    internal static object Get(FormMain form, string name)
    {
        return typeof(FormMain).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
    }

    internal static void Call(FormMain form, string name, params object[] args)
    {
        typeof(FormMain).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, args);
    }

    internal static TAudioFileProcess* Files(FormMain form)
    {
        // Reflection reads pointer fields wrongly under Mono, so the field is loaded by IL.
        var m = new System.Reflection.Emit.DynamicMethod("files", typeof(IntPtr), new[] { typeof(FormMain) }, typeof(FormMain), true);
        var il = m.GetILGenerator();
        il.Emit(System.Reflection.Emit.OpCodes.Ldarg_0);
        il.Emit(System.Reflection.Emit.OpCodes.Ldfld, typeof(FormMain).GetField("m_files", BindingFlags.NonPublic | BindingFlags.Instance));
        il.Emit(System.Reflection.Emit.OpCodes.Ret);
        return (TAudioFileProcess*)(IntPtr)m.Invoke(null, new object[] { form });
    }

    /// <summary>Drops files on the window, as a file manager does.</summary>
    internal static void Drop(FormMain form, params string[] paths)
    {
        DataObject data = new DataObject(DataFormats.FileDrop, paths);
        Call(form, "FormMain_DragDrop", form, new DragEventArgs(data, 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy));
    }

    /// <summary>Clicks a menu item and waits until the work it starts has ended.</summary>
    internal static void Click(FormMain form, string item)
    {
        ((ToolStripItem)Get(form, item)).PerformClick();
        Wait(form);
    }

    internal static void Wait(FormMain form)
    {
        DateTime end = DateTime.Now.AddSeconds(60);
        while (Module1.IsWorking(Files(form)) && DateTime.Now < end) { Application.DoEvents(); Thread.Sleep(5); }
        Pump(form, 100);
    }

    internal static ListView List(FormMain form)
    {
        return (ListView)Get(form, "lvFileList");
    }

    internal static string Cell(FormMain form, int row, string column)
    {
        ListView lv = List(form);
        for (int c = 0; c < lv.Columns.Count; c++)
            if (lv.Columns[c].Text == column)
                return lv.Items[row].SubItems[c].Text;
        throw new ArgumentException(column);
    }

    internal static void Select(FormMain form, params int[] rows)
    {
        ListView lv = List(form);
        foreach (ListViewItem it in lv.Items) it.Selected = Array.IndexOf(rows, it.Index) >= 0;
        Pump(form, 20);
    }

    /// <summary>
    /// Answers a dialog as a user does: puts the text in the box under or beside the label (a
    /// list's item is chosen), then presses the dialog's accept button. A dialog without that
    /// label, such as a message, is closed.
    /// </summary>
    internal static Action<Form> Fill(string label, string text)
    {
        return f => {
            Label l = f.Controls.OfType<Label>().FirstOrDefault(c => c.Text == label);
            Control[] boxes = l == null ? new Control[0] : f.Controls.Cast<Control>().Where(c => (c is ComboBox || c is TextBox || c is ListBox) && (c.Top == l.Top || c.Left == l.Left)).ToArray();
            if (boxes.Length == 0) {
                f.Close();
                return;
            }
            foreach (Control c in boxes)
                if (c is ListBox list) list.SelectedItem = text; else c.Text = text;
            ((Button)f.AcceptButton).PerformClick();
        };
    }
}
