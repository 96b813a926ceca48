using System;
using System.Windows.Forms;

namespace PhotoChemCAD
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // The selected-spectra window is not run here; only the main form's message loop keeps
            // the process alive.
            Application.Run( new PhotoChemCADMainForm());
        }
    }
}
