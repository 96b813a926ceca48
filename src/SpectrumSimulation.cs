using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace PhotoChemCAD
{
    public class SpectrumSimulation : Form
    {
        public float low, high;
        public List<string> functions = new List<string>();
        public List<string> parameters = new List<string>();
        public string specType = "Abs";

        public SpectrumSimulation(float low, float high)
        {
            this.low = low; this.high = high;
        }
    }
}
