using System;
using System.Windows.Forms;

namespace PhotoChemCAD
{
    /// <summary>
    /// The Gouterman equation window. Its menu item and button are hidden in the main form's
    /// designer, so it holds only the member the main form sets.
    /// </summary>
    public class Gouterman : Form
    {
        public PhotoChemCADMainForm MainForm;

        public Gouterman()
        {
            Text = "Gouterman's Equation";
        }
    }
}
