using System;
using System.Windows.Forms;

namespace PhotoChemCAD
{
    public class Forster : Form
    {
        Spectrum emsSpec, absSpec;

        public Forster(Spectrum ems, Spectrum abs)
        {
            emsSpec = ems; absSpec = abs;
        }
    }
}
