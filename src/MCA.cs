using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace PhotoChemCAD
{
    public class MCA : Form
    {
        public List<float> pFractions = new List<float>();
        public float lsq, minWave, maxWave;

        public MCA(List<int> index, PhotochemcadData data)
        {
        }
    }
}
