using System;
using System.Windows.Forms;

namespace PhotoChemCAD
{
    public class OscillatorStrength : Form
    {
        Spectrum absSpec;

        public OscillatorStrength(Spectrum abs)
        {
            absSpec = abs;
        }
    }
}
