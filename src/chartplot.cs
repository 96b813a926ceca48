/*
 * Draws the selected spectra from MainForm.myData through a Charts helper. It also turns mouse
 * input into hover readouts and rubber-band zooming, and it prints or exports the plot as a
 * bitmap. Each paint runs AdjustResulution to work out the plot corners _tt1/_tt2, then
 * GetPlotInfo to copy sizes and fonts from mySettings, then plotLine to set the ranges and draw
 * the curves, frame, axes and vertical markers. The mouse handlers and the zoom mapping depend on
 * the same _tt1/_tt2 corners. MainForm must be assigned before Reset, ReDraw or any paint, because
 * each of them dereferences MainForm.myData.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms; 

namespace PhotoChemCAD
{
    public partial class chartplot : Form
    { 
        /// <summary>
        /// Supplies the data (SelectedSpectra, the range totals and the bZoomed and
        /// bClickedListdata flags). It also receives the SetClickStatus and SetGraphParameters
        /// calls.
        /// </summary>
        public PhotoChemCADMainForm MainForm;
        /// <summary>
        /// FormClosing lets the form close only when this is true or Text is "-1". Every other
        /// close request is cancelled.
        /// </summary>
        public bool bClosing;
        /// <summary>
        /// When this is non-empty, plotLine shows it in lblMCAresult near the top-right corner of
        /// the plot area on every draw.
        /// </summary>
        public string mcaResults;
        private Charts myChart; 
        /// <summary>
        /// Read on every draw. When no new settings apply, plotLine also writes the data totals
        /// back into it, so axis marking uses the real range.
        /// </summary>
        public GraphSetting mySettings;
 
        /// <summary>
        /// True from MouseDown until MouseUp; the rubber-band rectangle is drawn only while it is
        /// set.
        /// </summary>
        bool bHaveMouse; 
        /// <summary>
        /// These drawing sizes are overwritten from mySettings by GetPlotInfo before each paint,
        /// and SaveGraphToBitmapImage scales them up for export.
        /// </summary>
        int smallTicks = 5; 
        int largeSize = 5; 
        int smallSize = 3; 
        float frameWidth = 1.0F;
        float xyheaderfontsize = 10.0F;
        float xytickfontsize = 8.0F; 
        /// <summary>
        /// Drag start and last drawn corner, in client coordinates; an X of -1 means no rectangle
        /// is on screen yet.
        /// </summary>
        Point ptOriginal = new Point(-1, -1);
        Point ptLast = new Point(-1, -1);
        /// <summary>
        /// Top-left and bottom-right corners of the plot area, recomputed by AdjustResulution on
        /// every paint, print and export.
        /// </summary>
        Point _tt1 = new Point(-1, -1);
        Point _tt2 = new Point(-1, -1);
        Point gridCurrentPoint = new Point(-1, -1);
        Point gridPreviousPoint = new Point(-1, -1); 
        /// <summary>
        /// Marker lines drawn after the axes; their peak positions are converted into the current X
        /// unit before drawing.
        /// </summary>
        public List<VerticalLine> vLines = new List<VerticalLine>();

        public chartplot()
        {
            myChart = new Charts();
            mySettings = new GraphSetting(); 
            InitializeComponent();
        }
        /// <summary>
        /// Clears the markers and the MCA text. The chart scale and settings are reset only when
        /// not zoomed, so an active zoom survives.
        /// </summary>
        public void Reset()
        {
            vLines.Clear();
            lblMCAresult.Visible = false;
            mcaResults = null;
            if (!MainForm.myData.bZoomed)
            {
                myChart.Reset();
                mySettings.Reset();
            }
            this.Invalidate();
        }
        /// <summary>
        /// Like Reset but keeps settings, markers and MCA text; only the chart scale is reset, and
        /// only when not zoomed.
        /// </summary>
        public void ReDraw()
        {
            if (!MainForm.myData.bZoomed)
            { 
                myChart.Reset();
            } 
            this.Invalidate();
        }

        /// <summary>
        /// Ends a drag. A plain click never moves the mouse, so ptLast stays -1 and nothing
        /// changes.
        /// </summary>
        void chartplot_Up(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            bHaveMouse = false;
            if (ptLast.X != -1)
            { 
                // DrawReversibleFrame inverts pixels, so drawing the same frame again erases the
                // rubber band before the repaint.
                MyDrawReversibleRectangle(ptOriginal, ptLast);

                Point p1;
                Point p2;
                // If Charts accepts the dragged range it becomes the zoom scale; a moved but
                // rejected drag clears the zoom and redraws the full range.
                if (myChart.VerifySelectedRange(out p1, out p2, ptOriginal, ptLast, 2))
                {
                    myChart.SetRangeScale(p1, p2);
                    MainForm.myData.bZoomed = true;
                    this.Invalidate();

                }
                else if (ptOriginal != ptLast)
                {
                    MainForm.myData.bZoomed = false;
                    ReDraw();
                } 
            }
            // Both points return to -1 so the next drag does not erase a rectangle that is no
            // longer on screen.
            ptLast.X = -1;
            ptLast.Y = -1;
            ptOriginal.X = -1;
            ptOriginal.Y = -1; 
        } 

        /// <summary>
        /// DrawReversibleFrame works in screen coordinates, so both points are converted and then
        /// ordered so width and height are never negative. Client points (50,80) and (20,30) give a
        /// frame at (20,30), sized 30 by 50, plus the screen offset.
        /// </summary>
        private void MyDrawReversibleRectangle(Point p1, Point p2)
        {
            Rectangle rc = new Rectangle(); 
            p1 = PointToScreen(p1);
            p2 = PointToScreen(p2);
            if (p1.X < p2.X) { rc.X = p1.X; rc.Width = p2.X - p1.X; }
            else { rc.X = p2.X; rc.Width = p1.X - p2.X; }
            if (p1.Y < p2.Y) { rc.Y = p1.Y; rc.Height = p2.Y - p1.Y; }
            else { rc.Y = p2.Y; rc.Height = p1.Y - p2.Y; }

            {
                System.Windows.Forms.ControlPaint.DrawReversibleFrame(rc, Color.Red, System.Windows.Forms.FrameStyle.Dashed);
            }
        }

        /// <summary>
        /// Draws an inverted line in screen coordinates; drawing it again with the same points
        /// erases it.
        /// </summary>
        private void MyDrawReversibleLine(Point p1, Point p2)
        {
            p1 = PointToScreen(p1);
            p2 = PointToScreen(p2);
            System.Windows.Forms.ControlPaint.DrawReversibleLine(p1, p2, Color.Red);
        }

        /// <summary>
        /// Draws a crosshair as two one-pixel-wide frames: one spans the plot height at p.X, the
        /// other spans the plot width at p.Y. Repeating the call with the same p erases it.
        /// </summary>
        private void DrawReversibleCrossLines(Point p)
        {
            Point pp = new Point();
            pp.X = p.X + 1;
            MyDrawReversibleRectangle(new Point(pp.X, _tt1.Y), new Point(p.X, _tt2.Y));
            pp.Y = p.Y + 1;
            MyDrawReversibleRectangle(new Point(_tt1.X, pp.Y), new Point(_tt2.X, p.Y));

        }

        void chartplot_Move(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            PointF p;
            int idx;
            Point loc;
            float tmp;
            string str;
            int w;
            int h;

            // With no button held, a readout follows the cursor. Points on or outside the plot
            // border hide it, and GetSpecData returns a negative index when no spectrum point is
            // found.
            if (e.Button == System.Windows.Forms.MouseButtons.None)
            {
                if (e.Y >= _tt2.Y || e.Y <= _tt1.Y || e.X <= _tt1.X || e.X >= _tt2.X)
                {
                    lblLeftIndicator.Visible = false;
                }
                else if ((idx = myChart.GetSpecData(new Point(e.X, e.Y), out p)) >= 0)
                {
                    loc = new Point(e.X + 8, e.Y + 4);
                    tmp = 0;
                    str = "";

                    // X is shown with no decimals and Y with four. With a second X unit, the
                    // converted X follows a slash and Y moves to a new line.
                    if (mySettings.bx2ndUnit)
                    {
                        tmp = Spectrum.ConvertEnergyUnit(mySettings.x2ndUnitIndex, p.X);
                        str = "X=" + p.X.ToString("f0") + "/" + tmp.ToString("f0") + "\nY=" + p.Y.ToString("f4");
                    }
                    else
                    {
                        str = "X=" + p.X.ToString("f0") + ", Y=" + p.Y.ToString("f4");
                    }


                    lblLeftIndicator.Text = str;
                    // The label auto-sizes, so its size is read only after the new text is set.
                    w = lblLeftIndicator.Width;
                    h = lblLeftIndicator.Height;

                    {
                        // Near the right edge the label shifts left so its right side meets
                        // _tt2.X. With _tt2.X=450, e.X=420 and w=60, loc.X=420-(60-30)=390. Near
                        // the bottom edge it moves above the cursor with a 4-pixel gap.
                        if (_tt2.X - e.X < w) { loc.X = e.X - (w - (_tt2.X - e.X)); }
                        if (_tt2.Y - e.Y < h) { loc.Y = e.Y - h - 4; }
                        lblLeftIndicator.Location = loc;
                        lblLeftIndicator.Visible = true;
                        // While the main form flags a list click, hovering does not report the
                        // spectrum index back through SetClickStatus.
                        if (MainForm.myData.bClickedListdata)
                        {
                            return;
                        }
                        MainForm.SetClickStatus(idx, false);
                    }

                }
                else
                {
                    lblLeftIndicator.Visible = false;
                }
            }
            Point pt = new Point(e.X, e.Y);

            // Erases the previous rubber band, if one was drawn, then draws the new one from the
            // drag start to the cursor.
            if (bHaveMouse)
            {

                if (ptLast.X != -1)
                {
                    MyDrawReversibleRectangle(ptOriginal, ptLast);
                }
                ptLast = pt;

                MyDrawReversibleRectangle(ptOriginal, pt); 
            }
        }

        /// <summary>
        /// Records the drag start; ptLast stays -1 until the first move with the button held.
        /// </summary>
        void chartplot_Down(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            bHaveMouse = true;
            ptOriginal.X = e.X;
            ptOriginal.Y = e.Y;
        }

        /// <summary>
        /// The plot corners depend on ClientSize, so a resize needs a full repaint.
        /// </summary>
        void chartplot_Resize(object sender, EventArgs e)
        {
            this.Invalidate();
        }

        private void DrawText(Graphics g, string str)
        { 
            g.DrawString(str, new Font("Verdana", 10, FontStyle.Regular), Brushes.Black, 0, 10); 
        }

        /// <summary>
        /// The page is drawn by Doc_PrintPage, and only after the dialog returns OK.
        /// </summary>
        public void PrintPlot()
        {
            System.Drawing.Printing.PrintDocument doc = new PrintDocument();
            doc.PrintPage += new PrintPageEventHandler(Doc_PrintPage);
            {
                PrintDialog pd = new PrintDialog();
                pd.Document = doc;
                {
                    if (pd.ShowDialog() == DialogResult.OK)
                        doc.Print();
                }
            }
        }

        /// <summary>
        /// Draws one complete plot onto g. It returns at once when there is no data or no selected
        /// spectrum. The corners must be in _tt1/_tt2 and the fonts set before it is called.
        /// </summary>
        private void plotLine(Graphics g)
        {     
            if (MainForm.myData == null || MainForm.myData.SelectedSpectra.Count == 0)
            {
                return;
            }
            myChart.ClearAllHistoryPoints();
             
            if (mcaResults != null && mcaResults != "")
            {
                // The MCA text sits 100 pixels left of the plot's right edge and 10 pixels below
                // its top.
                lblMCAresult.Location = new Point(_tt2.X - 100, _tt1.Y + 10);
                lblMCAresult.Visible = true;
                lblMCAresult.Text = mcaResults;
            }
            else
            {
                lblMCAresult.Visible = false;
                lblMCAresult.Text = "";
            }
  
            // When set, the absorption and emission spectra swap dashed and solid styles and swap
            // Y-axis sides.
            bool flip = mySettings.bSwitchYaxisRoles; 
 
            // Charts needs the plot corners before any range is set or any line is plotted.
            myChart.t1 = _tt1;
            myChart.t2 = _tt2; 
 
            myChart.chartTitle = mySettings.graphTitle; 
            string ylab = "Intensity";

            // The full data X range is set first, and user settings replace it only when new
            // settings change X. Otherwise the settings take the data totals so later
            // axis marking shows the real range.
            myChart.SetRangeOfX(MainForm.myData.totalLowX, MainForm.myData.totalHighX);

            if (mySettings.bNewSettings && mySettings.bChangeXValue)
            {
                myChart.SetRangeOfX(mySettings.xlow, mySettings.xhigh);
            }
            if (!mySettings.bNewSettings || !mySettings.bChangeXValue)
            {
                mySettings.xlow = MainForm.myData.totalLowX; mySettings.xhigh = MainForm.myData.totalHighX;
            }

            // These record which spectrum kinds are present, and so decide which Y axes are marked
            // later.
            bool bAbs = false;
            bool bEms = false;
            for (int i = 0; i < MainForm.myData.SelectedSpectra.Count; i++)
            {
                bool bFlipY = false;
                Spectrum spe = MainForm.myData.SelectedSpectra[i];
                Color clr = spe.myColor;

                Pen myPen = GetMyPen(flip, clr, spe.SpecType);
                // Empty spectra are treated as absorption for range and axis. The Y label changes
                // from "Intensity" only when a spectrum's DataType is "Abs".
                if (spe.SpecType == "Abs" || spe.SpecType == "Empty")
                {
                    if (spe.DataType == "Abs")
                    {
                        ylab = mySettings.ylabel;
                    }
                    bAbs = true;
                    spe.yUnitType = mySettings.radioGroupYidx;
                    // The Y range is set again for each spectrum right before it is plotted, so
                    // each curve uses its own kind's totals unless overridden below.
                    myChart.SetRangeOfY(MainForm.myData.totalLowAbsY, MainForm.myData.totalHighAbsY);
                    // Without user settings, the raw absorbance unit and the data totals are
                    // written back into the settings used for axis marking.
                    if (!mySettings.bNewSettings)
                    {
                        mySettings.radioGroupYidx = Constants.SPECINTENSITYUNITabs; mySettings.ylow = MainForm.myData.totalLowAbsY; mySettings.yhigh = MainForm.myData.totalHighAbsY;
                    }
                    else if (!mySettings.bChangeYValue)
                    {
                        mySettings.ylow = MainForm.myData.totalLowAbsY; mySettings.yhigh = MainForm.myData.totalHighAbsY;
                    }
                }
                else if (spe.SpecType == "Ems")
                {
                    // Emission spectra use the second-Y unit, settings and data totals.
                    spe.yUnitType = mySettings.radioGroup2ndYidx;
                    bFlipY = true;
                    bEms = true;
                    myChart.SetRangeOfY(MainForm.myData.totalLowEmsY, MainForm.myData.totalHighEmsY);
                    if (!mySettings.bNewSettings)
                    {
                        // Without user settings, the emission intensity unit and the emission
                        // data totals are written back the same way.
                        mySettings.radioGroup2ndYidx = Constants.SPECINTENSITYUNITemsintensity; mySettings.y2ndlow = MainForm.myData.totalLowEmsY; mySettings.y2ndhigh = MainForm.myData.totalHighEmsY;
                    }
                    else if (!mySettings.bChange2ndYValue)
                    {
                        mySettings.y2ndlow = MainForm.myData.totalLowEmsY; mySettings.y2ndhigh = MainForm.myData.totalHighEmsY;
                    }
                }

                // bAbs stays true once any absorption spectrum has been seen, so the emission
                // spectrum is left out here and keeps its own range.
                if (mySettings.bNewSettings && mySettings.bChangeYValue)
                {
                    if (bAbs && !bFlipY)
                    {
                        myChart.SetRangeOfY(mySettings.ylow, mySettings.yhigh);
                    }
                }
                if (mySettings.bNewSettings && mySettings.bChange2ndYValue)
                {
                    if (bFlipY)
                    {
                        myChart.SetRangeOfY(mySettings.y2ndlow, mySettings.y2ndhigh);
                    }
                }
                // A selected spectrum is drawn twice as thick; each pen belongs to one spectrum
                // and is disposed after plotting.
                if (spe.bSelected) { myPen.Width *= 2; }
                spe.xUnitType = mySettings.radioGroupXidx;
                myChart.plotLine(g, spe, myPen); 
                myPen.Dispose();
            }

            int xunit = mySettings.radioGroupXidx; 


            // AdjustResulution also uses ynumFormat to measure the plot margins.
            myChart.xnumFormat = "{0:0}";
            myChart.ynumFormat = "{0:0.00}";
            myChart.frmColor = Color.Black;
            myChart.DrawFrame(g, frameWidth);

            double unitScale = mySettings.xScale;
        
            int idx = Charts.YTICKs_LEFT;

            // Differing zoom corners mean a zoom is active. The axes are then labelled with values
            // mapped from the zoom rectangle instead of the full settings ranges.
            if (myChart.ptZoomBottomRight != myChart.ptZoomUpLeft)
            {
                double[] r = DetermineZoomedRange(mySettings.xlow, mySettings.xhigh, mySettings.ylow, mySettings.yhigh, mySettings.y2ndlow, mySettings.y2ndhigh);
                if (bAbs) { idx = GetSideIndex(flip, true); myChart.MarkAxisY(g, r[2], r[3], idx, mySettings.yticks, smallTicks, largeSize, smallSize, ylab, 2); }
                if (bEms) { idx = GetSideIndex(flip, false); myChart.MarkAxisY(g, r[4], r[5], idx, mySettings.y2ndticks, smallTicks, largeSize, smallSize, mySettings.y2ndlabel, 3); }
                myChart.MarkAxisX(g, r[0], r[1], Charts.XTICKs_BOTTOM, mySettings.xticks, smallTicks, largeSize, smallSize, mySettings.xlabel, 3, unitScale);
                if (mySettings.bx2ndUnit)
                {
                    myChart.Mark2ndAxisX(g, r[0], r[1], Charts.XTICKs_BOTTOM, mySettings.xticks, smallTicks, largeSize, smallSize, mySettings.x2ndlabel, 3, unitScale, mySettings.x2ndUnitIndex);
                }
            }
            else
            {
                // Unzoomed, the axes use the settings ranges, which hold the data totals unless
                // the user changed them.
                if (bAbs) { idx = GetSideIndex(flip, true); myChart.MarkAxisY(g, mySettings.ylow, mySettings.yhigh, idx, mySettings.yticks, smallTicks, largeSize, smallSize, ylab, 2); }
                if (bEms) { idx = GetSideIndex(flip, false); myChart.MarkAxisY(g, mySettings.y2ndlow, mySettings.y2ndhigh, idx, mySettings.y2ndticks, smallTicks, largeSize, smallSize, mySettings.y2ndlabel, 3); }
                myChart.MarkAxisX(g, mySettings.xlow, mySettings.xhigh, Charts.XTICKs_BOTTOM, mySettings.xticks, smallTicks, largeSize, smallSize, mySettings.xlabel, 3, unitScale);
                if (mySettings.bx2ndUnit)
                {
                    myChart.Mark2ndAxisX(g, mySettings.xlow, mySettings.xhigh, Charts.XTICKs_BOTTOM, mySettings.xticks, smallTicks, largeSize, smallSize, mySettings.x2ndlabel, 3, unitScale, mySettings.x2ndUnitIndex);
                }
            }

            // "dashed" is matched case-insensitively and gives a 3-on, 3-off pattern. A positive
            // width draws two lines at peak±width/2, so peak 500 with width 20 gives lines at 490
            // and 510 before unit conversion. Otherwise one line is drawn, with a limited height
            // only when heigth is positive.
            for (int i = 0; i < vLines.Count; i++)
            {
                VerticalLine vL = vLines[i];
                Pen myPen = new Pen(vL.color, vL.thickness);
                if (vL.type.ToUpper() == "DASHED")
                {
                    float[] dashvalues = { 3, 3 };
                    myPen.DashPattern = dashvalues;
                }
                if (vL.width > 0)
                {
                    float pos_now1 = Spectrum.ConvertEnergyUnit(xunit, vL.peak - vL.width / 2);
                    myChart.DrawVerticalLine(g, pos_now1, myPen);
                    float pos_now2 = Spectrum.ConvertEnergyUnit(xunit, vL.peak + vL.width / 2);
                    myChart.DrawVerticalLine(g, pos_now2, myPen);
                }
                else
                {
                    float pos_now = Spectrum.ConvertEnergyUnit(xunit, vL.peak);
                    if (vL.heigth > 0)
                    {
                        myChart.DrawVerticalLine(g, pos_now, vL.heigth, myPen);
                    }
                    else
                    {
                        myChart.DrawVerticalLine(g, pos_now, myPen);
                    }
                }
                myPen.Dispose();
            }
        }
        /// <summary>
        /// Returns the axis side: absorption takes the left and emission the right, and flip swaps
        /// them.
        /// </summary>
        int GetSideIndex(bool flip, bool abs)
        {
            int r = Charts.YTICKs_LEFT;
            if (!flip) { if (!abs) { r = Charts.YTICKs_RIGHT; } }
            else { if (abs) { r = Charts.YTICKs_RIGHT; } }
            return r;
        }
        /// <summary>
        /// Returns a solid pen at the settings thickness. The kind away from its usual side gets
        /// the 5,2,15,4 dash pattern: emission normally, absorption when flipped. "Empty" spectra
        /// stay solid, and the caller disposes the pen.
        /// </summary>
        Pen GetMyPen(bool flip, Color color, string type)
        {
            Pen myPen = new Pen(color, mySettings.lineThickness);
            if (!flip)
            {
                if (type == "Ems")
                {
                    float[] dashValues = { 5, 2, 15, 4 };
                    myPen.Dispose();
                    myPen = new Pen(color, mySettings.lineThickness);
                    myPen.DashPattern = dashValues;
                }
            }
            else
            {
                if (type == "Abs")
                {
                    float[] dashValues = { 5, 2, 15, 4 };
                    myPen.Dispose();
                    myPen = new Pen(color, mySettings.lineThickness);
                    myPen.DashPattern = dashValues;
                }
            }
            return myPen;
        }
        private void PrintLinePlot(Graphics g)
        {
            plotLine(g);
        }
        /// <summary>
        /// The corners come from the form's ClientSize rather than the page bounds, and the fonts
        /// are those set by the last paint.
        /// </summary>
        private void Doc_PrintPage(object sender, PrintPageEventArgs e)
        {
            AdjustResulution(ClientSize);
            PrintLinePlot(e.Graphics);
        }
        /// <summary>
        /// Renders at 2100 by 1500. The ratio 2100/ClientSize.Width scales tick sizes, frame width
        /// and fonts; a 474-pixel-wide form gives about 4.43, so largeSize 5 becomes
        /// (int)(22.15+0.5)=22. GetPlotInfo runs first so the scaling starts from unscaled values,
        /// and the next paint's GetPlotInfo restores screen sizes.
        /// </summary>
        public void SaveGraphToBitmapImage(string filename)
        {
            Bitmap bitmap = new Bitmap(2100, 1500);
            Graphics g = System.Drawing.Graphics.FromImage(bitmap);
            float ratio = 2100f / this.ClientSize.Width;
            GetPlotInfo();
            largeSize = (int)(ratio * largeSize + 0.5);
            smallSize = (int)(ratio * smallSize + 0.5);
            frameWidth = ratio * frameWidth;
            myChart.xyHeadersFont.Dispose();
            myChart.ticksFont.Dispose();
            myChart.xyHeadersFont = new Font("Verdana", xyheaderfontsize * ratio);
            myChart.ticksFont = new Font("Verdana", xytickfontsize * ratio);
           
            AdjustResulution(new Size(2100, 1500));
            PrintLinePlot(g);
            bitmap.Save(filename);
            g.Dispose();
            bitmap.Dispose();
        }

        /// <summary>
        /// The corners must be computed before plotLine, since plotLine, the hover readout and the
        /// zoom mapping all read them.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            AdjustResulution(ClientSize);
            GetPlotInfo();
            plotLine(g);
        }

        /// <summary>
        /// Sizes the margins from 1000 formatted with ynumFormat in the tick font. Each side gets
        /// 1.6 times that width, and top and bottom get three text heights. A 40-by-13 text on a
        /// 474-by-298 area gives _tt1=(64,39) and _tt2=(410,259).
        /// </summary>
        private void AdjustResulution(Size size)
        {
            string str = String.Format(myChart.ynumFormat, 1000);
            Size num1Size = TextRenderer.MeasureText(str, myChart.ticksFont);

             _tt1 = new Point((int)(num1Size.Width * 1.6 + 0.5), 3 * num1Size.Height);
            _tt2 = new Point(size.Width - (int)(num1Size.Width * 1.6 + 0.5), size.Height - 3 * num1Size.Height); 
        }


        /// <summary>
        /// Copies the sizes from the settings and rebuilds both Verdana fonts, disposing the old
        /// ones first.
        /// </summary>
        private void GetPlotInfo()
        {
            smallTicks = mySettings.smallTicks;
            largeSize = mySettings.largeSize;
            smallSize = mySettings.smallSize;
            frameWidth = mySettings.frameWidth;
            xyheaderfontsize = mySettings.xyHeadersFontSize;
            xytickfontsize = mySettings.ticksFontSize;
            myChart.xyHeadersFont.Dispose();
            myChart.ticksFont.Dispose();
            myChart.xyHeadersFont = new Font("Verdana", xyheaderfontsize);
            myChart.ticksFont = new Font("Verdana", xytickfontsize);
        }

        private void chartplot_FormClosing(object sender, FormClosingEventArgs e)
        {

            if (this.Text == "-1" | bClosing) { e.Cancel = false; }
            else { e.Cancel = true; } 
        }

        private void chartplot_MouseClick(object sender, MouseEventArgs e)
        {
             
        }
        /// <summary>
        /// Maps the zoom rectangle's pixel corners linearly onto data values, inverting Y because
        /// pixel Y grows downward. With xlow=300, xhigh=800, a plot from X=64 to X=410 and a left
        /// zoom edge at 237, the result is 300+173·500/346=550. The values come back in the order
        /// xlow, xhigh, ylow, yhigh, y2ndlow, y2ndhigh.
        /// </summary>
        private double[] DetermineZoomedRange(double xlow, double xhigh, double ylow, double yhigh, double y2ndlow, double y2ndhigh)
        {
            double xlow1 = xlow + ((double)myChart.ptZoomUpLeft.X - _tt1.X) * (xhigh - xlow) / (_tt2.X - _tt1.X);
            double xhigh1 = xlow + ((double)myChart.ptZoomBottomRight.X - _tt1.X) * (xhigh - xlow) / (_tt2.X - _tt1.X);
            double ylow1 = ylow + ((double)_tt2.Y - myChart.ptZoomBottomRight.Y) * (yhigh - ylow) / (_tt2.Y - _tt1.Y);
            double yhigh1 = ylow + ((double)_tt2.Y - myChart.ptZoomUpLeft.Y) * (yhigh - ylow) / (_tt2.Y - _tt1.Y);
            double y2ndlow1 = y2ndlow + ((double)_tt2.Y - myChart.ptZoomBottomRight.Y) * (y2ndhigh - y2ndlow) / (_tt2.Y - _tt1.Y);
            double y2ndhigh1 = y2ndlow + ((double)_tt2.Y - myChart.ptZoomUpLeft.Y) * (y2ndhigh - y2ndlow) / (_tt2.Y - _tt1.Y);
            double[] results = new double[6] { xlow1, xhigh1, ylow1, yhigh1, y2ndlow1, y2ndhigh1 };
            return results;
        }

        /// <summary>
        /// A double-click anywhere on the form hands off to the main form's graph-parameter
        /// handling.
        /// </summary>
        private void chartplot_DoubleClick(object sender, EventArgs e)
        {
            MainForm.SetGraphParameters();
        }
    }


}
