using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace PhotoChemCAD
{
    public class CompoundClass : Form
    {
        public List<string> selectedClasses = new List<string>();
        public bool bUnion, bIntersection;

        public CompoundClass(List<string> classes)
        {
        }
    }
}
