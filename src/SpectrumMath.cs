using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace PhotoChemCAD
{
    public class SpectrumMath : Form
    {
        public float low, high;
        public List<string> userFormulas = new List<string>();
        public List<List<string>> formulas = new List<List<string>>();
        public bool bNormalizedEms;

        public SpectrumMath(List<string> symbols, float low, float high)
        {
            this.low = low; this.high = high;
        }
    }
}
