using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace PhotoChemCAD
{
    /// <summary>
    /// The flow cytometry brightness window. Its menu item and button are hidden in the main
    /// form's designer, so it holds only the members the main form calls.
    /// </summary>
    public class FlowCytometry : Form
    {
        public PhotoChemCADMainForm MainForm;

        public FlowCytometry(List<int> ems, List<int> abs, List<int> filter, List<int> pmt, PhotochemcadData data)
        {
            Text = "Flow Cytometry Brightness Assessment";
        }
    }
}
