using System;
using System.Windows.Forms;

namespace PhotoChemCAD
{
    public class BlackBody : Form
    {
        public float low, high, temperature;

        public BlackBody(float low, float high, float temperature)
        {
            this.low = low; this.high = high; this.temperature = temperature;
        }
    }
}
