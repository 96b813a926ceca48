using System;
using System.Windows.Forms;

namespace PhotoChemCAD
{
    /// <summary>
    /// The Set Graph dialog: every setting the chart reads. Until it has been applied once
    /// (bNewSettings), the chart writes the data ranges back into it.
    /// </summary>
    public class GraphSetting : Form
    {
        public bool bNewSettings = false;
        public bool bChangeXValue, bChangeYValue, bChange2ndYValue;
        public float xlow, xhigh, ylow, yhigh, y2ndlow, y2ndhigh;
        public int radioGroupXidx = 1, radioGroupYidx = 8, radioGroup2ndYidx = 12;
        public int xticks = 5, yticks = 5, y2ndticks = 5;
        public string graphTitle = "";
        public string xlabel = "Wavelength (nm)";
        public string ylabel = "Absorbance";
        public string y2ndlabel = "Emission intensity";
        public string x2ndlabel = "Wavenumber (cm⁻¹)";
        public bool bx2ndUnit = false;
        public int x2ndUnitIndex = 2;
        public double xScale = 1.0;
        public bool bSwitchYaxisRoles = false;
        public float lineThickness = 1.0F;
        public int smallTicks = 5;
        public int largeSize = 5;
        public int smallSize = 3;
        public float frameWidth = 1.0F;
        public float xyHeadersFontSize = 10.0F;
        public float ticksFontSize = 8.0F;

        public GraphSetting()
        {
        }

        public void InitializeParameter(PhotochemcadData data)
        {
            xlow = data.totalLowX; xhigh = data.totalHighX;
            ylow = data.totalLowAbsY; yhigh = data.totalHighAbsY;
            y2ndlow = data.totalLowEmsY; y2ndhigh = data.totalHighEmsY;
        }

        public new void Reset()
        {
            GraphSetting defaults = new GraphSetting();
            bNewSettings = false;
            bChangeXValue = bChangeYValue = bChange2ndYValue = false;
            radioGroupXidx = defaults.radioGroupXidx; radioGroupYidx = defaults.radioGroupYidx; radioGroup2ndYidx = defaults.radioGroup2ndYidx;
            xticks = defaults.xticks; yticks = defaults.yticks; y2ndticks = defaults.y2ndticks;
            graphTitle = defaults.graphTitle;
            xlabel = defaults.xlabel; ylabel = defaults.ylabel; y2ndlabel = defaults.y2ndlabel; x2ndlabel = defaults.x2ndlabel;
            bx2ndUnit = defaults.bx2ndUnit; x2ndUnitIndex = defaults.x2ndUnitIndex;
            xScale = defaults.xScale; bSwitchYaxisRoles = defaults.bSwitchYaxisRoles; lineThickness = defaults.lineThickness;
            smallTicks = defaults.smallTicks; largeSize = defaults.largeSize; smallSize = defaults.smallSize;
            frameWidth = defaults.frameWidth; xyHeadersFontSize = defaults.xyHeadersFontSize; ticksFontSize = defaults.ticksFontSize;
            defaults.Dispose();
        }
    }
}
