/*
 * Runs the main window's message loop on an STA thread, with visual styles and GDI text rendering,
 * until the window closes.
 */
using System;

namespace AudioFixLite
{
    internal static class Program
    {
        [STAThread]
        private static void Main()
        {
            System.Windows.Forms.Application.EnableVisualStyles();
            System.Windows.Forms.Application.SetCompatibleTextRenderingDefault(false);
            System.Windows.Forms.Application.Run(new AudioFixLite.FormMain());
        }
    }
}
