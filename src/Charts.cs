/*
 * Draws spectra as line plots inside a pixel frame whose upper-left and lower-right corners are t1
 * and t2, and draws the frame, tick marks, tick labels and axis titles around it. The axis ranges
 * are set through SetRangeOfX and SetRangeOfY. plotLine samples a spectrum once per pixel column
 * and records the pixel points and their data values in two parallel history lists. GetSpecData
 * and VerifySelectedRange read those lists to find the curve point under the mouse and to check a
 * dragged rectangle. SetRangeScale turns an accepted rectangle into a zoom rectangle and scale
 * factors that later plotLine calls apply, and Reset undoes the zoom and empties the history. The
 * frame and ranges must be set before plotting, and lookups only see what plotLine has stored.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;

namespace PhotoChemCAD
{
    public class Charts
    {
        /// <summary>
        /// Colour of the border drawn by DrawFrame.
        /// </summary>
        public System.Drawing.Color frmColor;

        public System.Drawing.Point t1;	//Draw area upper left
        public System.Drawing.Point t2;	//lower right 
        //Zoom In/Out
        public Point ptZoomUpLeft;
        /// <summary>
        /// ptZoomUpLeft and ptZoomBottomRight hold the zoom rectangle in unzoomed pixel
        /// coordinates. Both at (0,0) means no zoom, and plotLine applies the zoom only when both
        /// corners differ from (0,0).
        /// </summary>
        public Point ptZoomBottomRight;
        public double ptZoomedXlow;
        public double ptZoomedXhigh;

        /// <summary>
        /// Values for the markSide argument. The X axis methods test for the two XTICKs values and
        /// MarkAxisY for the two YTICKs values.
        /// </summary>
        public const int XTICKs_TOP = 15;
        public const int XTICKs_BOTTOM = 16;
        public const int YTICKs_LEFT = 17;
        public const int YTICKs_RIGHT = 18;

        /// <summary>
        /// Data range that maps onto the frame from t1 to t2. SetRangeOfX and SetRangeOfY store it
        /// with low not above high.
        /// </summary>
        public double xLowValue;
        public double xHighValue;
        public double yLowValue;
        public double yHighValue;

        public string chartTitle = "";
        public Font TitleFont ;
        public Font xyHeadersFont;
        public Font ticksFont ;
        /// <summary>
        /// Composite format strings passed to String.Format for tick labels. For example, the
        /// default "{0:0.00}" prints 2.5 as 2.50.
        /// </summary>
        public string xnumFormat ;
        public string ynumFormat ;

        /// <summary>
        /// Parallel lists with one entry per drawn curve: the pixel points and, at the same
        /// indexes, their data values. GetSpecData relies on both lists staying in step.
        /// </summary>
        private List<Point[]> _allHistoryCurvePoints = new List<Point[]>();
        private List<PointF[]> _allHistorySpecPoints = new List<PointF[]>();

        /// <summary>
        /// Zoom magnification per axis relative to the unzoomed plot. Each SetRangeScale call
        /// multiplies it, and Reset sets it back to 1.
        /// </summary>
        public double xScaleFactor;
        public double yScaleFactor;
        /// <summary>
        /// A curve is drawn and stored only when it has more than this many points.
        /// VerifySelectedRange overwrites it with its criteria argument.
        /// </summary>
        int _MinimunPoints = 2;

        public int x2ndUnit;
        /// <summary>
        /// x1stUnit is set by plotLine from the plotted spectrum's X unit type.
        /// </summary>
        public int x1stUnit;

        /// <summary>
        /// Sets default fonts and number formats; zoom starts off, with both zoom corners at (0,0).
        /// </summary>
        public Charts()
        {
            TitleFont = new Font( "Verdana", 12);
            xyHeadersFont = new Font("Verdana", 10);
            ticksFont = new Font("Verdana", 8);
            xnumFormat = "{0:0}" ;
            ynumFormat = "{0:0.00}" ;
            frmColor = Color.Black;
            xScaleFactor = 1.0;
            yScaleFactor = 1.0;
            ptZoomUpLeft = new Point(0, 0);
            ptZoomBottomRight = new Point(0, 0);
        }
        public void ClearAllHistoryPoints()
        {
            _allHistoryCurvePoints.Clear();
            _allHistorySpecPoints.Clear();
        }
        /// <summary>
        /// Returns to the unzoomed view and forgets all drawn curves, so GetSpecData and
        /// VerifySelectedRange find nothing until plotLine runs again.
        /// </summary>
        public void Reset()
        {
            xScaleFactor = 1.0;
            yScaleFactor = 1.0;
            ptZoomUpLeft = new Point(0, 0);
            ptZoomBottomRight = new Point(0, 0);
            this.ClearAllHistoryPoints();
        }
        /// <summary>
        /// Gives pixels per data unit on each axis. For example, a frame from X 50 to 450 with
        /// range 200..600 gives xDelta 1. Returns false when either range is empty, which would
        /// otherwise divide by zero.
        /// </summary>
        bool GetXYRatios(out double xDelta, out double yDelta)
        {
            xDelta = 0;
            yDelta = 0;
            if (xHighValue == xLowValue || yHighValue == yLowValue)
            {
                return false;
            }
            try
            {
                xDelta = (t2.X - t1.X) / (xHighValue - xLowValue);
                // yDelta is positive when t2 is below t1. Callers subtract the scaled value from
                // the bottom edge because pixel Y grows downward.
                yDelta = (t2.Y - t1.Y) / (yHighValue - yLowValue);
            }
            catch
            {
                return false;
            }
            return true;

        }
        public void plotLine(Graphics g, Spectrum spec, Pen myPen)
        {
            x1stUnit = spec.xUnitType;

            double dx, dy;
            if (!GetXYRatios(out dx, out dy))
            {
                MessageBox.Show("Zero X value range or Y value range");
                return;
            }

            Point pt = new Point();
            PointF ptd = new PointF();

            List<Point> plotpts = new List<Point>();
            List<PointF> actpts = new List<PointF>(); //actual points

            int rightX = t2.X;
            int leftX = t1.X;
            int bottomY = t2.Y;
            int topY = t1.Y;

            float x;
            float y;

            // For Fil and PMT data the converted intensity is multiplied by the top of the Y
            // range. For example, 0.5 with yHighValue 2 plots at 1.0.
            float factor = 1.0F;
            if (spec.DataType == "Fil" || spec.DataType == "PMT")
            {
                factor = (float)yHighValue;
            }

            float specX;
            // Takes one sample per pixel column, from the left edge of the frame to the right edge
            // inclusive.
            for (int i = leftX; i <= rightX; i++)
            {
                // Turns the pixel column back into an axis value. specX is that value converted to
                // the spectrum's own unit, because minX, maxX and GetIntensity work in that unit.
                x = (float)(xLowValue + (i - leftX) / dx);
                specX = Spectrum.ConvertEnergyUnit(spec.xUnitType, x);
                // Columns outside the spectrum's own X range get no point.
                if (specX < spec.minX || specX > spec.maxX)
                {
                    continue;
                }

                y = spec.GetIntensity(specX);
                y = spec.ConvertIntensityUnit(spec.yUnitType, y, specX) * factor;

                // ptd keeps the data values that GetSpecData returns; they are taken before any
                // zoom or clamping.
                ptd.X = x;
                ptd.Y = y;

                //in pixels
                pt.X = leftX + (int)(dx * (x - xLowValue) + 0.5);
                // Adding 0.5 before the int cast rounds to the nearest pixel. Y is measured up
                // from the bottom edge.
                pt.Y = bottomY - (int)(dy * (y - yLowValue) + 0.5);

                //zoomed area
                if (ptZoomUpLeft != new Point(0, 0) && ptZoomBottomRight != new Point(0, 0))
                {
                    // Points outside the zoom rectangle, tested in unzoomed pixels, are dropped.
                    if (pt.X < ptZoomUpLeft.X || pt.X > ptZoomBottomRight.X
                      || pt.Y < ptZoomUpLeft.Y || pt.Y > ptZoomBottomRight.Y)
                    {
                        continue;
                    }
                    {
                        // Maps an unzoomed pixel into the frame. Its offset from the zoom
                        // rectangle's top-left is stretched by the scale factor and added to the
                        // frame's top-left. For example, leftX 50, zoom left 150, xScaleFactor 2
                        // and unzoomed X 200 give 50 + 2*(200-150) = 150.
                        pt.X = (int)(leftX + xScaleFactor * (leftX + dx * (x - xLowValue) - ptZoomUpLeft.X) + 0.5);
                        pt.Y = (int)(topY + yScaleFactor * (bottomY - dy * (y - yLowValue) - ptZoomUpLeft.Y) + 0.5);
                    }
                }


                // Columns landing outside the frame horizontally are dropped. Y is clamped to one
                // pixel inside the top or bottom edge, so out-of-range values run along the border
                // instead of being dropped.
                if (pt.X < leftX || pt.X > rightX)
                {
                    continue;
                }
                if (pt.Y < topY)
                {
                    pt.Y = topY + 1;
                }
                else if (pt.Y > bottomY)
                {
                    pt.Y = bottomY - 1;
                }

                plotpts.Add(pt);
                actpts.Add(ptd);
            }

            // Spectra of type Empty are drawn as vertical lines from their line data. The sampled
            // points are discarded and nothing is added to the history.
            if (spec.SpecType == "Empty")
            {
                List<VerticalLine> lines = spec.GetLineData();
                for (int i = 0; i < lines.Count; i++)
                {
                    VerticalLine vl = lines[i];
                    // Each line gets its own pen, which is disposed after drawing; the pen passed
                    // in is not used for these lines.
                    myPen = new Pen(vl.color, vl.thickness);
                    // The peak position goes through the same ConvertEnergyUnit call as the
                    // sampled columns before it is placed on the axis.
                    float x1 = Spectrum.ConvertEnergyUnit(spec.xUnitType, vl.peak);
                    DrawVerticalLine(g, x1, vl.heigth, myPen);
                    myPen.Dispose();
                }
                return;
            }

            Point[] pts = plotpts.ToArray();
            PointF[] realpoints = actpts.ToArray();
            // Only curves with more than _MinimunPoints points are drawn, and both of their arrays
            // are stored at the same index.
            if (pts.Length > _MinimunPoints)
            {
                g.DrawLines(myPen, pts);
                plotpts.Clear();
                _allHistoryCurvePoints.Add(pts);
                _allHistorySpecPoints.Add(realpoints);
            }
        }
        /// <summary>
        /// Draws a line at data value peak across the full frame height, from the top edge to the
        /// bottom edge.
        /// </summary>
        public void DrawVerticalLine(Graphics g, float peak, Pen pen)
        {
            Point pt = new Point();

            double dx = (t2.X - t1.X) / (xHighValue - xLowValue);
            pt.X = t1.X + (int)(dx * (peak - xLowValue) + 0.5F);
            pt.Y = t1.Y;

            g.DrawLine(pen, pt, new Point( pt.X, t2.Y));
        }
        /// <summary>
        /// Draws from the bottom edge up to the pixel for data value height, at X position peak.
        /// Neither end is clamped to the frame.
        /// </summary>
        public void DrawVerticalLine(Graphics g, float peak, float height, Pen pen)
        {
            double dx, dy;
            if (!GetXYRatios(out dx, out dy))
            {
                MessageBox.Show("Zero X value range or Y value range");
                return;
            }

            Point pt = new Point();

            int y = t2.Y - (int)(dy * (height - yLowValue) + 0.5);

            pt.X = t1.X + (int)(dx * (peak - xLowValue) + 0.5);
            pt.Y = t2.Y;

            g.DrawLine(pen, pt, new Point(pt.X, y));
        }
        /// <summary>
        /// Outlines the frame clockwise from t1, using a pen of the given width in frmColor.
        /// </summary>
        public void DrawFrame(Graphics g, float width)
        {
            Pen pen = new Pen(frmColor, width);
            g.DrawLine(pen, t1, new Point(t2.X, t1.Y));
            g.DrawLine(pen, new Point(t2.X, t1.Y), t2);
            g.DrawLine(pen, t2, new Point(t1.X, t2.Y));
            g.DrawLine(pen, new Point(t1.X, t2.Y), t1);
            pen.Dispose();
        }
        /// <summary>
        /// Returns the history index of the curve whose stored pixel point is nearest the mouse,
        /// and puts that point's data values in data. Only points closer than 4*yScaleFactor pixels
        /// count, for example 8 pixels at 2x zoom. On ties the first point found wins because the
        /// comparison is strict. Returns -1, with data (-1,-1), when nothing is close enough.
        /// </summary>
        public int GetSpecData(Point mousepts, out PointF data)
        {
            int resultSpec = -1;
            int resultPoint = -1;

            double minDiff = 4 * yScaleFactor;
            data = new PointF(-1, -1);

            for (int i = 0; i < _allHistoryCurvePoints.Count; i++)
            {
                Point[] pts = _allHistoryCurvePoints[i];
                for (int k = 0; k < pts.Length; k++)
                {
                    int dx = Math.Abs(pts[k].X - mousepts.X);
                    int dy = Math.Abs(pts[k].Y - mousepts.Y);
                    double diff = Math.Sqrt(dx * dx + dy * dy);
                    if (diff < minDiff)
                    {
                        minDiff = diff;
                        resultPoint = k;
                        resultSpec = i;
                    }
                }
            }

            if ((resultSpec >= 0) && (resultPoint >= 0))
            {
                data = _allHistorySpecPoints[resultSpec][resultPoint];
                return resultSpec;
            }

            return -1;

        }
        /// <summary>
        /// Clips the dragged rectangle p1-p2 to the frame and counts, for each stored curve, the
        /// points strictly inside it. Returns true when at least one curve has more than criteria
        /// points. Then pt1 and pt2 are the upper-left and lower-right of the inside points of all
        /// curves; otherwise both are (-1,-1). Also sets _MinimunPoints to criteria for later
        /// plotLine calls.
        /// </summary>
        public bool VerifySelectedRange(out Point pt1, out Point pt2, Point p1, Point p2, int criteria)
        {
            _MinimunPoints = criteria;

            int xmin, xmax;
            // Orders the corners so that a drag in any direction works.
            if (p1.X > p2.X)
            {
                xmin = p2.X;
                xmax = p1.X;
            }
            else
            {
                xmin = p1.X;
                xmax = p2.X;
            }

            int ymin, ymax;
            if (p1.Y > p2.Y)
            {
                ymin = p2.Y;
                ymax = p1.Y;
            }
            else
            {
                ymin = p1.Y;
                ymax = p2.Y;
            }

            // Clamps the rectangle to the frame.
            xmin = xmin > t1.X ? xmin : t1.X;
            ymin = ymin > t1.Y ? ymin : t1.Y;
            xmax = xmax < t2.X ? xmax : t2.X;
            ymax = ymax < t2.Y ? ymax : t2.Y;

            // Starts the bounding box inverted so that the first inside point sets every edge.
            int _ymin = ymax;
            int _ymax = ymin;
            int _xmin = xmax;
            int _xmax = xmin;

            int res = 0;
            for (int j = 0; j < _allHistoryCurvePoints.Count; j++)
            {
                Point[] specPoints = _allHistoryCurvePoints[j];
                int validPointsInSpec = 0;

                foreach (Point pt in specPoints)
                {
                    if (pt.X > xmin && pt.X < xmax & pt.Y > ymin && pt.Y < ymax)
                    {
                        validPointsInSpec++;
                        if (pt.Y < _ymin) { _ymin = pt.Y; }
                        if (pt.Y > _ymax) { _ymax = pt.Y; }

                        if (pt.X < _xmin) { _xmin = pt.X; }
                        if (pt.X > _xmax) { _xmax = pt.X; }
                    }
                }

                if (validPointsInSpec > criteria)
                {
                    res++;
                }
            }

            //pixels
            if (res > 0)
            {
                pt1 = new Point(_xmin, _ymin);
                pt2 = new Point(_xmax, _ymax);
                return true;
            }
            else
            {
                pt1 = new Point(-1, -1);
                pt2 = new Point(-1, -1);
                return false;
            }

        }
        /// <summary>
        /// Sets the zoom from a rectangle in current screen pixels, with p1 upper-left and p2
        /// lower-right as VerifySelectedRange returns them. While the corners are equal (no zoom),
        /// the rectangle is stored as it stands. Otherwise it is first mapped back to unzoomed
        /// pixels by undoing the current scale, which is the inverse of the mapping in plotLine.
        /// </summary>
        public void SetRangeScale(Point p1, Point p2)
        {
            if (ptZoomUpLeft == ptZoomBottomRight) //first time
            {
                ptZoomUpLeft = p1;
                ptZoomBottomRight = p2;
            }
            else    //replaced with old zoom area
            {
                // For example, zoom left 150, xScaleFactor 2, frame left 50 and new p1.X 110 give
                // 150 + 60/2 = 180 in unzoomed pixels.
                int x1 = ptZoomUpLeft.X + (int)((p1.X - t1.X) / xScaleFactor);
                int y1 = ptZoomUpLeft.Y + (int)((p1.Y - t1.Y) / yScaleFactor);

                int x2 = ptZoomUpLeft.X + (int)((p2.X - t1.X) / xScaleFactor);
                int y2 = ptZoomUpLeft.Y + (int)((p2.Y - t1.Y) / yScaleFactor);

                ptZoomUpLeft = new Point(x1, y1);
                ptZoomBottomRight = new Point(x2, y2);
            }

            // The scale grows by frame size over selection size. For example, a frame 400 wide and
            // a selection 100 wide multiply xScaleFactor by 4.
            xScaleFactor = xScaleFactor * ((float)(t2.X - t1.X) / (p2.X - p1.X));
            yScaleFactor = yScaleFactor * ((float)(t2.Y - t1.Y) / (p2.Y - p1.Y));
        }

        /// <summary>
        /// Returns the power of ten to divide number by so that its magnitude drops to at most
        /// 10^order. For example, 25000 with order 3 gives 100 (25000 → 2500 → 250). When no
        /// division is needed it returns GetDividor instead.
        /// </summary>
        double GetMultiplier(double number, int order)  //something like 10^a --> 10^a
        {
            number = Math.Abs(number);
            double ss = number;
            double result = 1.0;

            for (double temp = Math.Pow(10.0, order); ss > temp; ss = ss / 10.0)
            {
                result *= 10.0;
            }

            if (result > 1f)
            {
                return result;
            }

            return GetDividor(number);
        }
        /// <summary>
        /// Returns the power of ten that brings |number| up to 1 or more. For example, 0.005 gives
        /// 0.001. Numbers of 1 or more, and zero, give 1.
        /// </summary>
        double GetDividor(double number)
        {
            number = Math.Abs(number);
            double ss = number;
            double result = 1.0;

            // Each pass multiplies the magnitude by 10 until it reaches 1. The ss > 0 test keeps
            // zero from looping forever.
            for (double t = 1.0; t > ss && ss > 0.0; ss = ss * 10.0)
            {
                result /= (10.0);
            }
            return result;
        }

        /// <summary>
        /// Marks the X axis
        /// </summary>
        /// <param name="g"></param>
        /// <param name="xlow"></param>
        /// <param name="xhigh"></param>
        /// <param name="markSide"></param>
        /// <param name="largeTicks"></param>
        /// <param name="smallTicks"></param>
        /// <param name="largeSize"></param>
        /// <param name="smallSize"></param>
        /// <param name="xlabel"></param>
        /// <param name="order"></param>
        /// <param name="xscale"></param>
        public void MarkAxisX(Graphics g, double xlow, double xhigh, int markSide, int largeTicks, int smallTicks, int largeSize, int smallSize, String xlabel, int order, double xscale)
        {
            // An empty range draws nothing, not even the labels.
            if (xlow == xhigh)
            {
                return;
            }

            g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
            string str;
            // A scale other than 0 or 1 divides the tick values and notes the scale in the label.
            // The note goes inside existing parentheses when the label has any, and Replace
            // changes every ')' in it. For example, range 0..5000 with xscale 1000 gives ticks
            // 0..5 and turns "X (nm)" into "X (nm, x1000)".
            if (xscale != 1.0 && xscale != 0.0)
            {
                xlow = xlow / xscale;
                xhigh = xhigh / xscale;
                str = xscale.ToString();
                if (xlabel.IndexOf(')') >= 0)
                {
                    xlabel = xlabel.Replace(")", ", x" + str + ")");
                }
                else
                {
                    xlabel = xlabel + " (x" + str + ")";
                }
            }

            Pen pen = new Pen(Color.Black);

            // spn is the value step and spx the pixel step between large ticks. For example, 5
            // large ticks over 0..500 and 400 pixels give 100 units every 80 pixels.
            double spn = (xhigh - xlow) / largeTicks;
            double spx = (double)(t2.X - t1.X) / largeTicks;
            double smallSpx = spx / smallTicks;

            for (int i = 0; i <= largeTicks; i++)
            {
                Point p1 = new Point();
                Point p2 = new Point();

                double xnum = xlow + spn * i;
                string tick = String.Format(xnumFormat, xnum);

                p1.X = t1.X + (int)(spx * i);
                if (markSide == XTICKs_TOP)
                {
                    p1.Y = t1.Y;
                    p2.Y = p1.Y - largeSize;
                }
                else if (markSide == XTICKs_BOTTOM)
                {
                    p1.Y = t2.Y;
                    p2.Y = p1.Y + largeSize;
                }
                p2.X = p1.X;
                g.DrawLine(pen, p1, p2);

                // Small ticks fill the gap back to the previous large tick, stepping left from
                // tick i, with smallTicks-1 of them per gap.
                if ((i > 0) && (smallTicks > 0))
                {
                    for (int k = 1; k < smallTicks; k++)
                    {
                        Point p3 = new Point(), p4 = new Point();
                        p3.X = t1.X + (int)(spx * i) - (int)(smallSpx * k);
                        if (markSide == XTICKs_TOP)
                        {
                            p3.Y = t1.Y;
                            p4.Y = p3.Y - smallSize;
                        }
                        else if (markSide == XTICKs_BOTTOM)
                        {
                            p3.Y = t2.Y;
                            p4.Y = p3.Y + smallSize;
                        }
                        p4.X = p3.X;
                        g.DrawLine(pen, p3, p4);
                    }
                }

                Size size = TextRenderer.MeasureText(tick, ticksFont);
                int width = size.Width;
                int height = size.Height;

                Rectangle rect = new Rectangle();
                // Tick labels are centred on the tick, above its end on the top side or below it
                // on the bottom side.
                if (markSide == XTICKs_TOP)
                {
                    rect = new Rectangle( p1.X - width / 2, p2.Y - height, width, height);
                }
                else if (markSide == XTICKs_BOTTOM)
                {
                    rect = new Rectangle(p1.X - width / 2, p2.Y, width, height);
                }

                g.DrawString( tick,
                            ticksFont,
                            Brushes.Black,
                            rect);
            }

            //the title
            if (this.chartTitle.Trim() != "")
            {
                // A non-blank chartTitle is centred over the frame, 3 pixels above it, in
                // xyHeadersFont.
                Size size = TextRenderer.MeasureText(chartTitle,this.xyHeadersFont);
                int width = size.Width;
                int height = size.Height;
                Rectangle rect = new Rectangle((t1.X + t2.X) / 2 - width / 2, t1.Y - height-3, width, height);
                g.DrawString(chartTitle, this.xyHeadersFont, Brushes.Black, rect);
            }

            Size size1 = TextRenderer.MeasureText(xlabel, this.xyHeadersFont);

            int centX = (t1.X + t2.X) / 2;
            // The axis label always goes below the frame, whatever markSide is.
            g.DrawString(xlabel, this.xyHeadersFont, Brushes.Black, centX - size1.Width / 2, t2.Y + size1.Height + 5);

            g.ResetTransform();
            pen.Dispose();
        }
        /// <summary>
        /// Draws a second X axis along the top edge at the same tick positions. Each tick is
        /// labelled with its value passed through Spectrum.ConvertEnergyUnit for x2ndUnitType.
        /// markSide is not consulted.
        /// </summary>
        public void Mark2ndAxisX(Graphics g, double xlow, double xhigh, int markSide, int largeTicks, int smallTicks, int largeSize, int smallSize, String xlabel, int order, double xscale, int x2ndUnitType)
        {
            if (xlow == xhigh)
            {
                return;
            }

            g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
            string str;
            if (xscale != 1.0 && xscale != 0.0)
            {
                xlow = xlow / xscale;
                xhigh = xhigh / xscale;
                str = xscale.ToString();
                if (xlabel.IndexOf(')') >= 0)
                {
                    xlabel = xlabel.Replace(")", ", x" + str + ")");
                }
                else
                {
                    xlabel = xlabel + " (x" + str + ")";
                }
            }

            Pen pen = new Pen(Color.Black);

            double spn = (xhigh - xlow) / largeTicks;
            double spx = (double)(t2.X - t1.X) / largeTicks;
            double smallSpx = spx / smallTicks;

            for (int i = 0; i <= largeTicks; i++)
            {
                Point p1 = new Point();
                Point p2 = new Point();

                double xnum = xlow + spn * i;
                float x2nd = Spectrum.ConvertEnergyUnit(x2ndUnitType, (float)xnum);
                string tick = String.Format(xnumFormat, x2nd);

                p1.X = t1.X + (int)(spx * i);
                p1.Y = t1.Y;
                p2.Y = p1.Y - largeSize;


                p2.X = p1.X;
                g.DrawLine(pen, p1, p2);

                if ((i > 0) && (smallTicks > 0))
                {
                    for (int k = 1; k < smallTicks; k++)
                    {
                        Point p3 = new Point(), p4 = new Point();
                        p3.X = t1.X + (int)(spx * i) - (int)(smallSpx * k);
                        p3.Y = t1.Y;
                        p4.Y = p3.Y - smallSize;

                        p4.X = p3.X;
                        g.DrawLine(pen, p3, p4);
                    }
                }

                Size size = TextRenderer.MeasureText(tick, ticksFont);
                int width = size.Width;
                int height = size.Height;

                Rectangle rect = new Rectangle(p1.X - width / 2, p2.Y - height, width, height);
                g.DrawString(tick,
                            ticksFont,
                            Brushes.Black,
                            rect);
            }

            Size size1 = TextRenderer.MeasureText(xlabel, this.xyHeadersFont);

            int centX = (t1.X + t2.X) / 2;
            // The label sits two text heights plus 5 pixels above the frame.
            g.DrawString(xlabel, this.xyHeadersFont, Brushes.Black, centX - size1.Width / 2, t1.Y - size1.Height * 2 - 5);

            g.ResetTransform();
            pen.Dispose();

        }

        public void MarkAxisY(Graphics g, double ylow, double yhigh, int markSide, int largeTicks, int smallTicks, int largeSize, int smallSize, String ylabel, int order)
        {
            // An empty range draws nothing.
            if (ylow == yhigh)
            {
                return;
            }

            g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
            //yHigh may be negtive
            double factor = GetMultiplier(yhigh, order);
            string sup;
            if (factor != 1.0 && factor != 0.0)
            {
                ylow = ylow / factor;
                yhigh = yhigh / factor;

                sup = GetSuperscript(factor);
                if (ylabel.IndexOf(')') >= 0)
                {
                    ylabel = ylabel.Replace(")", " ,x" + sup + ")");
                }
                else
                {
                    ylabel = ylabel + " (x" + sup + ")";
                }
            }
             
            Pen pen = new Pen(Color.Black);
            double spn = (yhigh - ylow) / largeTicks;
            // Large tick i sits spx*i pixels above the bottom edge, so values rise upward.
            double spx = (t2.Y - t1.Y) / (double)largeTicks;
            double smallSpx = spx / smallTicks;

            for (int i = 0; i <= largeTicks; i++)
            {
                Point p1 = new Point();
                Point p2 = new Point();
                Point p3 = new Point();
                Point p4 = new Point();

                double ynum = ylow + spn * i;
                string tick = String.Format( ynumFormat, ynum);

                // markSide should be YTICKs_LEFT or YTICKs_RIGHT; only those two values set the X
                // ends of the ticks.
                if (markSide == YTICKs_RIGHT)
                {
                    p1.X = t2.X;
                    p2.X = t2.X + largeSize;
                }
                else if (markSide == YTICKs_LEFT)
                {
                    p1.X = t1.X;
                    p2.X = t1.X - largeSize;
                }
                p1.Y = t2.Y - (int)(spx * i);
                p2.Y = p1.Y;
                g.DrawLine(pen, p1, p2);

                if ((i > 0) && (smallTicks > 0))
                {
                    for (int k = 1; k < smallTicks; k++)
                    {
                        if (markSide == YTICKs_RIGHT)
                        {
                            p3.X = t2.X;
                            p4.X = t2.X + smallSize;
                        }
                        else if (markSide == YTICKs_LEFT)
                        {
                            p3.X = t1.X;
                            p4.X = t1.X - smallSize;
                        }
                        // Small ticks step down from tick i toward tick i-1.
                        p3.Y = t2.Y - (int)(spx * i) + (int)(smallSpx * k);
                        p4.Y = p3.Y;
                        g.DrawLine(pen, p3, p4);
                    }
                }

                Size size = TextRenderer.MeasureText(tick, ticksFont);
                int width = size.Width;
                int height = size.Height;

                Rectangle rect = new Rectangle();
                if (markSide == YTICKs_RIGHT)
                {
                    rect = new Rectangle(p2.X, p2.Y - height / 2, width, height);
                }
                else if(markSide == YTICKs_LEFT)
                {
                    rect = new Rectangle(p2.X - width, p2.Y - height / 2, width, height);
                }
                g.DrawString( tick,
                              ticksFont,
                              Brushes.Black,
                              rect);
            }

            Size size1 = TextRenderer.MeasureText(ylabel, this.xyHeadersFont);
            int labelX = 0;
            int centY = (t1.Y + t2.Y) / 2;
            // The label sits four text heights left of the frame, or three heights less 5 pixels
            // right of it.
            if (markSide == YTICKs_LEFT)
            {
                labelX = t1.X - size1.Height * 4;
            }
            else if (markSide == YTICKs_RIGHT)
            {
                labelX = t2.X + size1.Height * 3 - 5;
            }

            size1 = TextRenderer.MeasureText(ylabel, xyHeadersFont);
            // Rotating by -90 degrees makes the text read bottom to top. Translating to centY plus
            // half its width centres it vertically at labelX.
            g.TranslateTransform(labelX, centY + size1.Width / 2);
            g.RotateTransform(-90);
            g.DrawString(ylabel, xyHeadersFont, Brushes.Black, 0, 0);

            // ResetTransform keeps the rotation from affecting later drawing on g.
            g.ResetTransform();
            pen.Dispose();
        }

        /// <summary>
        /// Returns superscript string for factor
        /// </summary>
        /// <param name="factor"></param>
        /// <returns></returns>
        string GetSuperscript(double factor)  //something like 10^a
        {
            // Counts the power of ten in factor; for example, 100 gives 2 (100 → 10 → 1). The
            // result is formatted as 10 with a superscript exponent through
            // Superscript.ToSuperscriptNumber, with a superscript minus for negative powers. A
            // factor of exactly 1 gives an empty string.
            int iPower = 0;
            if (factor > 1.0)
            {
                iPower++;
                factor = factor / 10.0;
                while (factor >= 10)
                {
                    factor = factor / 10.0;
                    iPower++;
                }
            }
            else if (factor < 1.0)
            {
                iPower--;
                factor = factor * 10.0;
                while (factor < 1.0)
                {
                    factor = factor * 10.0;
                    iPower--;
                }
            }

            if (iPower > 0)
            {
                return string.Format("10{0}",  Superscript.ToSuperscriptNumber(iPower));
            }
            else if (iPower < 0)
            {
                return string.Format("10⁻{0}", Superscript.ToSuperscriptNumber(-iPower));
            }

            return "";
        }

        /// <summary>
        /// Stores the range low-first whatever the argument order. Equal values are stored as given
        /// and later make GetXYRatios fail.
        /// </summary>
        public void SetRangeOfX(double xlow, double xhigh)
        {
            if (xhigh > xlow)
            {
                xLowValue = xlow;
                xHighValue = xhigh;
            }
            else
            {
                xLowValue = xhigh;
                xHighValue = xlow;
            }
        }
        /// <summary>
        /// Applies the same ordering rule as SetRangeOfX to the Y range.
        /// </summary>
        public void SetRangeOfY(double ylow, double yhigh)
        {
            if (ylow > yhigh)
            {
                double temp = ylow;
                ylow = yhigh;
                yhigh = temp;
            }

            yHighValue = yhigh;
            yLowValue = ylow;
        }

    }
}
