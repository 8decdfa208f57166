using System;
using System.Collections.Generic;

namespace AudioFixLite
{
    /// <summary>
    /// Lets the engine's worker thread call a method of a window. The engine keeps the glue as a
    /// small number in a 4-byte field of TAudioFileProcess and calls Call with it; the method then
    /// runs on the window's own thread.
    /// </summary>
    public unsafe class TGenericCallbackGlue
    {
        private static readonly List<TGenericCallbackGlue> s_glues = new List<TGenericCallbackGlue>();
        private readonly System.Windows.Forms.Control m_form;
        private readonly Action<TGenericCallbackParam> m_method;
        private readonly int m_glue;
        private volatile bool m_enabled = true;
        public TGenericCallbackGlue(System.Windows.Forms.Control form, Action<TGenericCallbackParam> method)
        {
            this.m_form = form;
            this.m_method = method;
            lock (s_glues) {
                s_glues.Add(this);
                this.m_glue = s_glues.Count;
            }
        }
        public int GetGlue()
        {
            return this.m_glue;
        }
        /// <summary>After this the glue does nothing when it is called.</summary>
        public void Disable()
        {
            this.m_enabled = false;
        }
        /// <summary>
        /// Called by the engine from any thread. The method is queued on the window's thread, so the
        /// worker never waits for the window. A glue of 0, a disabled glue or a window without a
        /// handle does nothing.
        /// </summary>
        internal static void Call(int glue, int param, TAudioFile* af)
        {
            TGenericCallbackGlue it;
            lock (s_glues) {
                if (glue <= 0 || glue > s_glues.Count)
                    return;
                it = s_glues[glue - 1];
            }
            if (!it.m_enabled || it.m_form.IsDisposed || !it.m_form.IsHandleCreated)
                return;
            TGenericCallbackParam p = new TGenericCallbackParam(param, af);
            try {
                it.m_form.BeginInvoke((Action)(() => { if (it.m_enabled) it.m_method(p); }));
            }
            catch (InvalidOperationException) {
                // the window's handle went away while the call was made
            }
        }
    }

    /// <summary>What the engine hands to a callback: a number (per cent) and the file it is about.</summary>
    public unsafe class TGenericCallbackParam
    {
        private readonly int m_param;
        private readonly TAudioFile* m_af;
        internal TGenericCallbackParam(int param, TAudioFile* af)
        {
            this.m_param = param;
            this.m_af = af;
        }
        public int GetParam()
        {
            return this.m_param;
        }
        internal TAudioFile* GetAudioFile()
        {
            return this.m_af;
        }
    }

    /// <summary>A menu item and the value that it stands for.</summary>
    public class MenuItemValue
    {
        public System.Windows.Forms.ToolStripMenuItem m_item;
        public int m_value;
        public MenuItemValue(System.Windows.Forms.ToolStripMenuItem item, int value)
        {
            this.m_item = item;
            this.m_value = value;
        }
    }

    /// <summary>The Tag of a row of the file list: the engine's file that the row shows.</summary>
    public unsafe class TagOfAudioFile
    {
        internal TAudioFile* m_af;
        internal TagOfAudioFile(TAudioFile* af)
        {
            this.m_af = af;
        }
    }
}
