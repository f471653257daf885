using System;
using System.Windows.Forms;

namespace CPPBookMark {
    static class Program {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main() {
            // Visual styles and text rendering must be set before the first window is created.
            // STAThread is what OLE drag and drop in the list needs.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new FormMain());
        } 

    }
}
