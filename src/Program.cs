/*
 * Sets visual styles and GDI text rendering, which must come before any window exists, then runs
 * MainForm's message loop.
 */
using System;
using System.Windows.Forms;

namespace Zennofen.SpectrumViewer
{
    public static class Program
    {
        [STAThread]
        public static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm());
        }
    }
}
