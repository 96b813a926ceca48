using System;
using System.Windows.Forms;

namespace PhotoChemCAD
{
    public class StricklerBerg : Form
    {
        Spectrum emsSpec, absSpec;

        public StricklerBerg(Spectrum ems, Spectrum abs)
        {
            emsSpec = ems; absSpec = abs;
        }
    }
}
