/*
 * Stores one spectrum as a list of (x, y) points, with its metadata and the values derived from
 * it: concentration, epsilon, areas, peaks and unit conversions. GetIntensity is the lookup that
 * most other methods go through. It sorts the points ascending when the first X exceeds the last,
 * interpolates linearly between neighbours, and returns 0 outside the data range. Areas are
 * trapezoid sums in which X is read as nanometres and turned into cm-1 as 1e7/X. ShiftXY records
 * its offsets in xShift, yShift and yScale, and RestoreSpectrum reverses them. Some methods also
 * write fields as a side effect: GetSpectrumArea sets the area fields, ConvertIntensityUnit caches
 * fEpsilonPeakHeight, and the peak getters refresh the private _peak fields.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;

namespace PhotoChemCAD
{
    /****************************************************************************
     * store data without order: wavelength in nanometers, if type = Ex. 
     *                           wavenumber in cm-1, if type = ABS and fluorescence emission.
     * ***************************************************************************/
    public class Spectrum : ICloneable
    {
        public List<PointF> m_pointArray;            // wavelength(nm), intensity(very small!)

        private string _SpecType;                // ABS, Fluo, Ex, 
        private string _DataType;                // origninal, normalized, baselined, corrected, jubailed, guessGaussianFitted, Gaussian Fitted

        public float xShift = 0;                 // original xShift value, current xShift = origxShift - changedxShift
        public float yShift = 0;
        public float fEpsilon = 0;
        public float fWavelength = 0;            // wavelength, currently in nm unit
        public float fQuantumYield = 0;
        public bool bSelected;                   // if this item will be plotted

        public float minX, maxX;
        public float minY, maxY;
        public float emsMaxY = 0;
        public float emsMinY = 0;                // fluo data box offset or emsMinY = PLTCConstants.minHeight
        public float fluoArea;                   // wavelength in nm unit
        public float areaWavenumber;             // wavenumber in cm-1 unit, absorption
        public float areaWavelength;             // wavelength in nm unit, fluorescence
        public float fluoV3;                     // area for F/w3 in cgs unit
        /// <summary>
        /// Cache used by ConvertIntensityUnit: it is filled from GetIntensity(fWavelength) only
        /// while it is &lt;= 0, so later calls keep the first value even if the points change.
        /// </summary>
        public float fEpsilonPeakHeight = 0;

        public string SpecType
        {
            get { return _SpecType; }
            set { _SpecType = value; }
        }

        public string DataType
        {
            get { return _DataType; }
            set { _DataType = value; }
        }
        public Color myColor = Color.Black;
        public int xUnitType = (int)PLTCConstants.xUnitTypes.WAVELENGTH;  // wavenumber (1/cm or cm-1) or nm 
        public int yUnitType = -1;               // epsilon, loge epsilon, A2epsilon, concentration, raw intenstiy etc.
        public float yScale = 1;                 // scale in y axis

        public string cName = "";                // such as benzoyl-peroxide
        public string cCASSI = "n/a";            // CAS number, such as 712-20-8 & 94-36-0 for benzoyl-peroxide
        public string cSolvent = "";             // such as methanol
        public string cProvBy = "";              // group that provided the data
        public string cInstrument = "";          // instrument type, HP UV 8452 etc.
        public string cClass = "";               // substituted styrene etc.
        public string cDate = "";
        public string cInv = "";
        public string cReference = "";
        public string cNote = "";
        public string cDataFile = "";
        public string cStructFile = "";          // structure file name
        /// <summary>
        /// Results of the last CalculatePeakParameters run; they stay -1 until a peak with both
        /// half-height crossings has been found.
        /// </summary>
        private float _peakPos = -1;             // wavelength nm
        private float _peakHeight = -1;
        private float _peakHalfLeft = -1; // position
        private float _peakHalfRight = -1; // position

        public Spectrum()
        {
            m_pointArray = new List<PointF>();
            bSelected = false;
        }
        /***********************************************************************************
         * shallow copy
         * *********************************************************************************/

        public Object Clone()
        {
            // MemberwiseClone copies the m_pointArray reference, so the clone and the original
            // edit the same point list.
            return this.MemberwiseClone();
        }

        /// <summary>
        /// Copies only the type and header values (range, reference wavelength, epsilon, quantum
        /// yield). Points, names, shifts and colour are left as they are in the target.
        /// </summary>
        public static void CopySpectrum(Spectrum from, Spectrum to)
        {
            to.SpecType = from.SpecType;
            to.DataType = from.DataType;
            to.maxX = from.maxX;
            to.maxY = from.maxY;
            to.minX = from.minX;
            to.minY = from.minY;
            to.fWavelength = from.fWavelength;
            to.fEpsilon = from.fEpsilon;
            to.fQuantumYield = from.fQuantumYield;
        }

        /// <summary>
        /// Takes the last segment after any '/' or '\' and keeps the text before its first dot. For
        /// example, "data/abs/benzene.csv" gives "benzene", and "a.b.csv" gives "a".
        /// </summary>
        public static string GetCompoundName(string str)
        {
            char[] separators = new char[] { '/', '\\' };
            string[] fragments = str.Split(separators);
            string[] suffix = fragments[fragments.Length - 1].Split('.');
            return suffix[0];
        }

        /***********************************************************************************
         * This is used to compare with the new read data file
         * *********************************************************************************/
        public Spectrum MakeCopy()
        {
            // The new list gets copies of the PointF values, since PointF is a struct, so editing
            // the copy's points leaves this spectrum unchanged. DataType and the text fields are
            // not copied.
            Spectrum spec = new Spectrum();
            spec.SpecType = SpecType;
            spec.maxX = maxX;
            spec.maxY = maxY;
            spec.minX = minX;
            spec.minY = minY;
            spec.fWavelength = fWavelength;
            spec.fEpsilon = fEpsilon;
            spec.fQuantumYield = fQuantumYield;
            for (int i = 0; i < m_pointArray.Count; i++)
            {
                spec.m_pointArray.Add(m_pointArray[i]);
            }
            return spec;
        }

        /*****************************************************************************************
         * recover the original position only for display purposes, 
         * not used in count naturual logrithmus etc.
         * ***************************************************************************************/

        public void RestoreSpectrum()
        {
            // Undoes the transforms in the reverse order to ShiftXY: first divide by the scale,
            // then subtract the offset. For example, y = (2 + 1) * 3 = 9 goes back to 9 / 3 - 1 =
            // 2.
            if (xShift != 0 || yShift != 0 || yScale != 1)
            {
                maxX -= xShift;
                minX -= xShift;
                fWavelength -= xShift;
                maxY = maxY / yScale - yShift;
                minY = minY / yScale - yShift;
                PointF p;
                for (int i = 0, n = m_pointArray.Count; i < n; i++)
                {
                    p = m_pointArray[i];
                    p.X -= xShift;
                    p.Y = p.Y / yScale - yShift;
                    m_pointArray[i] = p;
                }
                xShift = 0;
                yShift = 0;
                yScale = 1;
            }
        }
        /***********************************************************************************
         * Concentration in mM unit
         * **********************************************************************************/
        public float GetConcentration()
        {
            // Returns 0 unless both the reference epsilon and the reference wavelength are set.
            // For example, an intensity of 0.5 at fWavelength with fEpsilon 50000 gives 1e6 * 0.5
            // / 50000 = 10.
            float conc = 0;
            if (fEpsilon > 0 && fWavelength > 0)
            {
                float height = GetIntensity(fWavelength);
                conc = 1e6f * height / fEpsilon;
            }
            return conc;
        }

        public float GetEpsilon(float wave)
        {
            // Scales fEpsilon by the ratio of the intensity at wave to the intensity at
            // fWavelength. For example, intensities of 0.4 and 0.8 with fEpsilon 20000 give 10000.
            float eps = 0;
            if (fEpsilon > 0 && fWavelength > 0)
            {
                float height = GetIntensity(fWavelength);
                float height2 = GetIntensity(wave);
                eps = height2 * fEpsilon / height;
            }
            return eps;
        }

        /// <summary>
        /// Compares only the first and last X to decide whether the list is reversed; a list that
        /// is mixed but has ascending ends stays unsorted. The list must not be empty.
        /// </summary>
        public void Sort()
        {
            PointF first = m_pointArray[0];
            PointF last = m_pointArray[m_pointArray.Count - 1];
            if (first.X > last.X)
            {
                m_pointArray.Sort(delegate(PointF p1, PointF p2) { return p1.X.CompareTo(p2.X); });
            }
        }

        /**********************************************************************
         * To find the intensity for specific wavelength or wavenumber (X)
         * *******************************************************************/

        public float GetIntensity(float wave)
        {
            // Needs at least one point. Exact matches at either end return before any sorting; for
            // reversed data, index 0 holds the largest X.
            int high = m_pointArray.Count - 1, low = 0, middle;
            if (m_pointArray[0].X == wave)        // first point is right
                return m_pointArray[0].Y;

            if (m_pointArray[high].X == wave)      // last point is right
                return m_pointArray[high].Y;

            if (m_pointArray[0].X > m_pointArray[high].X)   // data not sorted by X(ascendingly), sort them
                Sort();

            // Points below the first X or above the last X read as 0, and Multiply, Divide and
            // GetSelectedArea depend on this.
            if (wave < m_pointArray[0].X || wave > m_pointArray[high].X)
            {
                return 0;
            }

            while (low <= high)
            {
                middle = (high + low) / 2;
                if (m_pointArray[middle].X == wave)
                {
                    return m_pointArray[middle].Y;
                }
                else if (m_pointArray[middle].X > wave)
                {
                    high = middle - 1;
                }
                else
                {
                    low = middle + 1;
                }
            }
            // When no exact match is found, the loop ends with high = low - 1, so P1 and P2 are
            // the points just below and just above wave. For example, with X = 400, 410, 420 and
            // wave = 405, the loop ends at high = 0 and low = 1, and the result is interpolated
            // halfway between the Y values at 400 and 410.
            PointF P1 = m_pointArray[high];   // low > high now
            PointF P2 = m_pointArray[low];
            return P1.Y + (P2.Y - P1.Y) * (wave - P1.X) / (P2.X - P1.X);   // interpolation
        }

        /******************************* This is another way to find the index *****************/
        public void BinarySearch<T>(T[] array, T searchFor, Comparer<T> comparer)
        {
            // Works only for an array sorted by the same comparer and prints its result to the
            // console instead of returning it. The end checks use Equals, while the inner search
            // uses the comparer.
            int high = array.Length - 1, low = 0;

            // No need to continue searching if the value is present
            // in the first or last element
            if (array[0].Equals(searchFor))
            {
                Console.WriteLine("Value {0} Found At Index {1}", array[0], 0);
                return;
            }
            else if (array[high].Equals(searchFor))
            {
                Console.WriteLine("Value {0} Found At Index {1}", array[high], high);
                return;
            }

            while (low <= high)
            {
                int mid = (high + low) / 2;
                if (comparer.Compare(array[mid], searchFor) == 0)
                {
                    Console.WriteLine("Value {0} Found At Index {1}", array[mid], mid);
                    break;
                }
                else if (comparer.Compare(searchFor, array[mid]) < 0)
                {
                    high = mid - 1;
                }
                else
                {
                    low = mid + 1;
                }
            }
            if (low > high)
                Console.WriteLine("Value Not Found In the Collection");
        }

        /**********************************************************************************************
         * normalize under wavenumber X axis, always assume the spec is fluorescence
         * ********************************************************************************************/
        public void NormalizeWavenumberUnitArea(float unit = 1.0f)
        {
            // Divides every Y by the default GetSpectrumArea result (the wavenumber/emission
            // case), so the area is 1 on that same measure. The range and fluoArea are then set to
            // match.
            fluoArea = GetSpectrumArea();
            PointF p = new PointF();

            for (int i = 0; i < m_pointArray.Count; i++)
            {
                p = m_pointArray[i];
                p.Y = p.Y / fluoArea;
                m_pointArray[i] = p;
            }
            maxY /= fluoArea;
            minY /= fluoArea;
            fluoArea = 1;
        }

        /***********************************************************************************
         * Compute sum of the square of F(v) for all point that used in calculating the band
         * It's NOT the area under the curve!!!!!!
         * to calculate the area under curve, call CalculateSpectralArea function 
         * *********************************************************************************/
        public float computeSumSquareIntensity()
        {
            // Plain sum of Y squared over all points, with no weighting by point spacing.
            float sum = 0;
            int npoint = m_pointArray.Count;

            for (int ipt = 0; ipt < npoint; ipt++)
            {
                sum += m_pointArray[ipt].Y * m_pointArray[ipt].Y;
            }
            return (sum);
        }

        public float computeSumSquareIntensity(float min, float max)
        {
            float sum = 0;
            int npoint = m_pointArray.Count;

            for (int ipt = 0; ipt < npoint; ipt++)
            {
                // Both bounds are inclusive; points with X exactly equal to min or max are
                // counted.
                if (m_pointArray[ipt].X < min || m_pointArray[ipt].X > max)
                    continue;
                sum += m_pointArray[ipt].Y * m_pointArray[ipt].Y;
            }
            return (sum);
        }
        /**********************************************************************************************
         * normalize under wavenumber X axis, always assume the spec is fluorescence
         * ********************************************************************************************/
        public void NormalizeWavenumberQuantumYieldArea()
        {
            // After this call the area is 1, so multiplying every Y by the quantum yield leaves an
            // area equal to fQuantumYield. For example, a yield of 0.3 gives fluoArea 0.3.
            NormalizeWavenumberUnitArea(); // make sure that its area is equal to 1 first!

            PointF p = new PointF();

            for (int i = 0; i < m_pointArray.Count; i++)
            {
                p = m_pointArray[i];
                p.Y = p.Y * fQuantumYield;
                m_pointArray[i] = p;
            }
            fluoArea = fluoArea * fQuantumYield;
            maxY *= fQuantumYield;
            minY *= fQuantumYield;
        }

        /**********************************************************************************************
         * compute all (absorption, fluorescence total area and fluorescence quantum yield area)  
         * ********************************************************************************************/
        public float GetSpectrumArea( int xUnitType = (int)PLTCConstants.xUnitTypes.WAVENUMBER, string specType = "Ems")
        {
            float v1, v2, dv, width;
            PointF p1, p2;
            // All four totals are reset and then rebuilt on every call, whichever one is returned;
            // they stay public for callers that need the others. The sums assume the points are in
            // X order.
            int npoint = m_pointArray.Count;

            fluoArea = 0; areaWavenumber = 0; areaWavelength = 0; fluoV3 = 0;
            for (int i1 = 1; i1 < npoint; i1++)
            {
                // in UI, the F(x) values are set to 0 before 1st and after last data point, so we
                // dont need to check anything other here.

                p1 = m_pointArray[i1 - 1];
                p2 = m_pointArray[i1];
                // Trapezoid rule over each pair of neighbours, with X read as nm. For example,
                // points (500, 1) and (510, 1) add 10 to areaWavelength, about 392.16 (20000 -
                // 19607.84) to areaWavenumber, and 1e7 * 10 * 1 = 1e8 to fluoArea.
                v1 = 1e7f / p1.X;
                v2 = 1e7f / p2.X;
                dv = Math.Abs(v1 - v2);
                width = Math.Abs(p2.X - p1.X);
                fluoArea += 1e7f * width * (p1.Y + p2.Y) / 2;

                // Each Y is divided by the cube of its wavenumber before the trapezoid step, which
                // gives the F/v3 area.
                fluoV3 += 1e7f * width * (p1.Y / (float)Math.Pow(v1, 3) + p2.Y / (float)Math.Pow(v2, 3)) / 2;

                areaWavenumber += dv * (p1.Y + p2.Y) / 2;
                areaWavelength += width * (p1.Y + p2.Y) / 2;
            }
            // Returns 0 when the spectrum type is neither "Ems" nor "Abs" and the unit is not
            // wavelength, and also for any other unit.
            if (xUnitType == (int)PLTCConstants.xUnitTypes.WAVENUMBER && specType == "Ems")
                return fluoArea;
            if (xUnitType == (int)PLTCConstants.xUnitTypes.WAVENUMBER && specType == "Abs")
                return areaWavenumber;
            if (xUnitType == (int)PLTCConstants.xUnitTypes.WAVELENGTH)
                return areaWavelength;
            return 0;
        }

        /***********************************************************************************
         * Save PC (*.csv) spectra by click the menu
         * *********************************************************************************/
        public void SaveSpectrum(string filename)
        {
            int count = m_pointArray.Count;
            FileInfo fileInfo = new FileInfo(filename);
            // CreateText overwrites any existing file. X and Y are written with a '.' decimal point
            // in any culture, so the comma only separates the columns.
            StreamWriter sw = fileInfo.CreateText();
            try
            {
                for (int i = 0; i < count; i++)
                {
                    string x, y;
                    x = m_pointArray[i].X.ToString(CultureInfo.InvariantCulture);
                    y = m_pointArray[i].Y.ToString(CultureInfo.InvariantCulture);
                    // The separator goes before every line but the first, so the file has no
                    // trailing newline.
                    if (i > 0)
                        sw.Write(sw.NewLine);
                    sw.Write(x + "," + y);
                }
                sw.Close();
            }
            catch
            {
                if (sw != null)
                    sw.Close();
                throw;
            }
            sw.Close();
        }

        /**************** Static functions **********************************/
        /*******************************************************************************************
         * convert the x unit from nm to others
         * ****************************************************************************************/
        public static float ConvertEnergyUnit(int xUnitType, float oldValue)
        {
            // Except for nm, each unit is a constant divided by the nm value, so the energy axes
            // run opposite to wavelength. Unknown unit types return the input unchanged. A value
            // of 0 nm is not guarded.
            float newValue = oldValue;
            switch (xUnitType)
            {
                case (int)PLTCConstants.xUnitTypes.WAVELENGTH:        // nm 
                    newValue = oldValue;
                    break;
                case (int)PLTCConstants.xUnitTypes.WAVENUMBER:        // cm-1 
                    newValue = 1e7f / oldValue;
                    break;
                case (int)PLTCConstants.xUnitTypes.FREQUENCY:         // MHz
                    newValue = 3e5f / oldValue;
                    break;
                case (int)PLTCConstants.xUnitTypes.ELECTRONVOLT:      // eV
                    newValue = 1.24e3f / oldValue;
                    break;
                case (int)PLTCConstants.xUnitTypes.KILOCALORIEMOL:      // kcal/mol
                    newValue = 28666.986f / oldValue;
                    break;
                case (int)PLTCConstants.xUnitTypes.KILOJOULEMOL:      // kJ/mol
                    newValue = 119626.57f / oldValue;
                    break;
                case (int)PLTCConstants.xUnitTypes.AU:
                    newValue = 1.2e5f / oldValue;
                    break;
            }
            return newValue;
        }

        public float ConvertIntensityUnit(int yUnitType, float oldValue, float wavelength = 1)
        {
            float newValue = oldValue;

            // Computed lazily here because fWavelength may not be set when the spectrum is built.
            // Once positive, it is never recomputed.
            if (fEpsilonPeakHeight <= 0)  // for the Q band
                fEpsilonPeakHeight = GetIntensity(fWavelength);

            switch (yUnitType)
            {
                case (int)PLTCConstants.yUnitTypes.RAW_INTENSITY:     // Raw intensity
                    break;
                case (int)PLTCConstants.yUnitTypes.EPSILON:        // epsilon, normalized to peaks of epsilon
                    // Scales the curve so that its height at fWavelength maps to fEpsilon. For
                    // example, a peak height of 0.5, fEpsilon 10000 and oldValue 0.25 give 5000.
                    newValue = fEpsilon * oldValue / fEpsilonPeakHeight;
                    break;
                case (int)PLTCConstants.yUnitTypes.LOG10_INTENSITY:   // Log10 intensity
                    newValue = fEpsilon * oldValue / fEpsilonPeakHeight;
                    // Non-positive results are clamped to 0.0001 before the logarithm, so they
                    // plot at -4.
                    if (newValue <= 0)
                        newValue = 0.0001f;
                    newValue = (float)Math.Log10(newValue);
                    break;
                case (int)PLTCConstants.yUnitTypes.A2EPSILON:        // A2epsilon
                    newValue = oldValue * (wavelength * wavelength);
                    break;
                case (int)PLTCConstants.yUnitTypes.NORMALIZED_INTENSITY:      // normalized, normalized to 1
                case (int)PLTCConstants.yUnitTypes.NORMALIZED_EPSILON:        // epsilon, normalized to 1
                    // Divides by the stored maxY, which must already match the current points.
                    newValue = oldValue / maxY;
                    break;
                default:   // other, such as quantity yield, F, etc., don't granzy-change them!
                    break;
            }
            return newValue;
        }

        /*********************************************************************************
         * multiple the spectra of two points, used by total spectral curve calculation
         * such as E1 x E2 x (lamba)^4
         * *******************************************************************************/
        public Spectrum Multiply(Spectrum spec)
        {
            // The result uses this spectrum's X grid. The other spectrum is sampled by
            // interpolation and counts as 0 outside its range. Metadata and range fields of the
            // result are left at their defaults.
            Spectrum specCopy = new Spectrum();

            PointF point = new PointF();
            for (int i = 0; i < m_pointArray.Count; i++)
            {
                point = m_pointArray[i];
                point.Y = point.Y * spec.GetIntensity(point.X);
                specCopy.m_pointArray.Add(point);
            }
            return specCopy;
        }

        /**************************************************************************
         * To include all points in spectrum!!
         * ************************************************************************/
        public List<VerticalLine> GetLineData()
        {
            // One entry per point with Y > 0; points with zero or negative Y are skipped.
            List<VerticalLine> vLines = new List<VerticalLine>();
            VerticalLine newline = new VerticalLine();
            PointF pf = new PointF();
            for (int i = 0; i < m_pointArray.Count; i++)
            {
                pf = m_pointArray[i];
                if (pf.Y > 0)
                {
                    newline.heigth = pf.Y;
                    newline.peak = pf.X;
                    newline.width = 0;
                    newline.thickness = 2;
                    newline.color = Color.Black;
                    newline.type = "";
                    vLines.Add(newline);
                }
            }
            return vLines;
        }

        public Spectrum Filter(float low, float high, float transmittance)
        {
            Spectrum specCopy = new Spectrum();

            PointF point = new PointF();
            // prex starts at 0, so a first point that already lies inside the band also gets an
            // inserted edge point at low. The edge logic assumes ascending X.
            float prex = 0;
            for (int i = 0; i < m_pointArray.Count; i++)
            {
                point = m_pointArray[i];
                if (point.X >= low && point.X <= high)
                {
                    // Inserts an exact point at each band edge so the cut is sharp. For example,
                    // with X = 400, 410, 420, 430, a band of 405 to 425 and transmittance 0.5, the
                    // result is 400 (Y 0), 405, 410, 420, 425 (Y scaled by 0.5), and 430 (Y 0).
                    if (prex < low && point.X > low)
                    {
                        float y = GetIntensity(low) * transmittance;
                        specCopy.m_pointArray.Add(new PointF(low, y));
                    }
                    point.Y = point.Y * transmittance;
                }
                else if (point.X > high && prex < high)
                {
                    float y = GetIntensity(high) * transmittance;

                    specCopy.m_pointArray.Add(new PointF(high, y));
                    point.Y = 0;
                }
                else
                {
                    point.Y = 0;
                }
                prex = point.X;
                specCopy.m_pointArray.Add(point);
            }
            return specCopy;
        }

        public Spectrum Divide(Spectrum spec)
        {
            Spectrum specCopy = new Spectrum();

            PointF point = new PointF();
            for (int i = 0; i < m_pointArray.Count; i++)
            {
                point = m_pointArray[i];
                float v = spec.GetIntensity(point.X);
                // Where the divisor is 0, including outside its X range, the quotient is set to 0.
                if (v == 0)
                    point.Y = 0;
                else
                    point.Y = point.Y / v;
                specCopy.m_pointArray.Add(point);
            }
            return specCopy;
        }

        /**********************************************************************************
          * total of elements that count in
         **********************************************************************************/
        public float GetSelectedArea(float start, float end, float interval, int xUnitType = (int)PLTCConstants.xUnitTypes.WAVENUMBER )
        {
            // sort the value
            float sValue;
            // Bounds may be given in either order and the step with either sign; both are
            // normalised before the loop.
            if (start > end)
            {
                sValue = start;
                start = end;
                end = sValue;
            }
            if (interval < 0)
                interval *= -1;

            float yArea = 0, wavenumber1, wavenumber2, interval2;
            int i = 0;
            float x1, x2 = 0;
            // Steps from start by interval, and the last step is clipped to end. For example, 400
            // to 410 in steps of 4 gives 400-404, 404-408 and 408-410. The loop stops once x2
            // reaches end.
            while (end > x2)
            {
                x1 = start + i * interval;
                x2 = start + (i + 1) * interval;
                if (x2 > end)
                    x2 = end;
                if (xUnitType == (int)PLTCConstants.xUnitTypes.WAVENUMBER)  // wavenumber
                {
                    wavenumber1 = 1e7f / x1;
                    wavenumber2 = 1e7f / x2;
                    // The step width is converted to cm-1 with x read as nm, so equal nm steps
                    // give unequal wavenumber widths.
                    interval2 = Math.Abs(wavenumber1 - wavenumber2);
                }
                else if (xUnitType == (int)PLTCConstants.xUnitTypes.WAVELENGTH)              // wavelength
                {
                    // The last step is clipped to end, so its width is x2 - x1.
                    interval2 = x2 - x1;
                }
                else
                    return 0;
                // Absolute intensities are used, so negative parts of the curve add to the area
                // instead of cancelling it.
                yArea += interval2 * (Math.Abs(GetIntensity(x1)) + Math.Abs(GetIntensity(x2))) / 2;
                i++;
            }
            return yArea;
        }
        /****************************************************************************************
         * This function is not accurate
         * ************************************************************************************/
        public void ShiftXY(float shift_X, float shift_Y = 0, float yScale = 1)
        {
            // The offsets accumulate and the scale multiplies, so RestoreSpectrum can reverse them
            // later. The parameter yScale hides the field, so this.yScale is used to refer to the
            // stored scale.
            xShift += shift_X;
            yShift += shift_Y;
            this.yScale *= yScale;
            minX += shift_X;
            maxX += shift_X;
            // The y offset is added before scaling, so that RestoreSpectrum undoes both.
            minY = (minY + shift_Y) * yScale;
            maxY = (maxY + shift_Y) * yScale;
            fWavelength += shift_X;

            PointF p;
            for (int i = 0; i < m_pointArray.Count; i++)
            {
                p = m_pointArray[i];
                p.X += shift_X;
                p.Y = (p.Y + shift_Y) * yScale;
                m_pointArray[i] = p;
            }
        }

        public void RestoreShiftX()
        {
            // Undoes only the accumulated X offset; the Y offset and scale are left as they are.
            minX -= xShift;
            maxX -= xShift;
            fWavelength -= xShift;
            PointF p;
            for (int i = 0; i < m_pointArray.Count; i++)
            {
                p = m_pointArray[i];
                p.X -= xShift;
                m_pointArray[i] = p;
            }
            xShift = 0;
        }

        private void CalculatePeakParameters(float low, float high)
        {
            // first to identify the max in the range
            float currentV = 0;
            float wavelength = 0;
            int startIndex = 0;
            int i;
            PointF p;
            // Finds the highest Y with X inside [low, high], keeping the first of equal maxima.
            // Since currentV starts at 0, a range with no positive Y leaves startIndex 0 and a
            // height of 0.
            for (i = 0; i < m_pointArray.Count; i++)
            {
                p = m_pointArray[i];
                if (p.X > high)
                    continue;
                if (p.X < low)
                    continue;
                if (p.Y > currentV)
                {
                    currentV = p.Y;
                    wavelength = p.X;
                    startIndex = i;
                }
            }

            /*******************************************************************************
             * find half position                             +
             *                                                  
             *                                    P1      +
             *                                    
             *                               +       +
             *                           +              +
             *                      +                      P2
             *                    
             *                               +
             * ******************************************************************************/
            float currentLeftHalfPosition = 0, currentRightHalfPosition = 0;
            // The half-height crossings are searched outward from the peak index without the [low,
            // high] limit, so they may fall outside the range.
            float currentHalf = currentV / 2;

            // Starting one past the peak, the first pair checked is the peak and its neighbour.
            i = startIndex + 1;
            bool leftHalfFound = false;
            while (!leftHalfFound)
            {
                i--;
                if (i <= 0)
                    break;
                PointF p1 = m_pointArray[i];
                PointF p2 = m_pointArray[i - 1];
                float v = p1.Y, v2 = p2.Y;
                // A crossing is a pair where the inner point is at or above half height and the
                // outer point is below it, and X is interpolated linearly between them. For
                // example, with a peak of 10, inner (495, 6) and outer (490, 4): 495 + (5 - 6) *
                // (-5) / (-2) = 492.5.
                if (v >= currentHalf && v2 < currentHalf)
                {
                    float dx = p2.X - p1.X;
                    float dy = p2.Y - p1.Y;
                    currentLeftHalfPosition = p1.X + (currentHalf - p1.Y) * dx / dy;
                    leftHalfFound = true;
                    break;
                }
            }
            // find Half position on the right size
            i = startIndex - 1;
            bool rightHalfFound = false;
            while (!rightHalfFound)
            {
                i++;
                // Stops at the second-to-last index, because each check also reads i + 1.
                if (i >= m_pointArray.Count - 1)
                    break;
                PointF p1 = m_pointArray[i];
                PointF p2 = m_pointArray[i + 1];
                float v = p1.Y, v2 = p2.Y;
                if (v >= currentHalf && v2 < currentHalf)
                {
                    float dx = p2.X - p1.X;   // wavelength diff
                    float dy = p2.Y - p1.Y;   // heigth diff
                    currentRightHalfPosition = p1.X + (currentHalf - p1.Y) * dx / dy;
                    rightHalfFound = true;
                    break;
                }
            }
            // The cached results change only when both sides cross half height; otherwise the
            // getters return the values from the previous successful call, or -1.
            if (rightHalfFound)
            {
                if (leftHalfFound)
                {
                    _peakPos = wavelength;
                    _peakHeight = currentV;
                    _peakHalfLeft = currentLeftHalfPosition;
                    _peakHalfRight = currentRightHalfPosition;
                }
            }
        }

        public List<float> GetAllPeakParameters(float low, float high)
        {
            CalculatePeakParameters(low, high);
            // The order is position, height, left half position, right half position.
            return new List<float> { _peakPos, _peakHeight, _peakHalfLeft, _peakHalfRight };
        }

        /// <summary>
        /// Each getter repeats the full search; use GetAllPeakParameters when more than one value
        /// is needed.
        /// </summary>
        public float GetPeakPosition(float low, float high)
        {
            CalculatePeakParameters(low, high);
            return _peakPos;
        }

        public float GetPeakHeight(float low, float high)
        {
            CalculatePeakParameters(low, high);
            return _peakHeight;
        }

        public float GetLeftPeakHalfPosition(float low, float high)
        {
            CalculatePeakParameters(low, high);
            return _peakHalfLeft;
        }

        public float GetRightPeakHalfPosition(float low, float high)
        {
            CalculatePeakParameters(low, high);
            return _peakHalfRight;
        }
    }
}
