using System;
using System.Windows.Forms;

namespace PhotoChemCAD
{
    public class GaussianLorentzian : Form
    {
        public float peakWave, halfWidth, height, low, high;

        public GaussianLorentzian(string title, float peak, float width, float height, float low, float high, string widthLabel)
        {
            Text = title;
            peakWave = peak; halfWidth = width; this.height = height; this.low = low; this.high = high;
        }
    }
}
