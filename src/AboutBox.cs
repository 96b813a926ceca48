using System;
using System.Windows.Forms;

namespace PhotoChemCAD
{
    public class AboutBox : Form
    {
        public AboutBox()
        {
        }
    }
}
