/*
 * Builds spectral curves and single curve values for blackbody, Gaussian, Lorentzian and
 * triangular shapes. Each Compute...Points method steps x by 1 from low to high, adds every (x, y)
 * to a new Spectrum and tracks the largest y. It then tags the Spectrum "Els" and sets its bounds:
 * minY is 0 and the x bounds are the requested range. The single-point methods apply the same
 * formulas to one value i and share no state.
 */
using System;

namespace PhotoChemCAD
{
    internal class Distribution
    {
        public Distribution()
        {
        }

        public const Int32 BLACKBODY = 10;
        public const Int32 GAUSSIAN = 11;
        public const Int32 LORENTZIAN = 12;

        public const Single PI = 3.1415F;
        public const Single h = 6.626e-34F;	// Planck's constant
        public const Single c = 2.9979e+8F;	//  speed of light in meters/sec
        public const Single k = 1.381e-23F;	// Boltzmann's constant

		public static Spectrum ComputeBlackBodyPoints(Single low, Single high, Single temperature)
        {
            Spectrum ret = new Spectrum();
            Single maxY = 0;
            Single x;
            Single numerator, x1, denominator, x2;
            System.Drawing.PointF points = new System.Drawing.PointF(0, 0);
            // Samples fall at low, low+1, …, so a fractional range ends below high even though
            // maxX is still set to high; if low > high no point is added and maxY stays 0.
            for (x = low; x <= high; x++)
            {
                // With x as wavelength in nm, the loop computes Planck's law in the form 1.19e+16
                // / (x^5 · (e^(1.438e+7/(x·T)) − 1)), so x must be positive to keep the exponent
                // and x^5 finite.
                numerator = 1.438e+7F;	// dimension: nm K
                x1 = x * temperature;	// dimension: nm K
                denominator = Convert.ToSingle(Math.Exp(numerator / x1)) - 1;
                x2 = 1.19e+16F / denominator;
                points.X = x;
                points.Y = (x2 / Convert.ToSingle(Math.Pow(x, 5)));

                // PointF is a struct, so Add stores a copy and reusing the same variable on the
                // next pass does not alter earlier points.
                ret.m_pointArray.Add(points);
                if (points.Y > maxY)
                {
                    maxY = points.Y;
                }
            }
            ret.DataType = "Els";
            ret.maxY = maxY;
            ret.minY = 0;
            ret.maxX = high;
            ret.minX = low;
            return ret;
        }
        public static Spectrum ComputeGaussianPoints(Single centralPeak, Single halfWidth, Single peakHeight, Single low, Single high)
        {
            Spectrum ret = new Spectrum();
            Single maxY = 0;
            Single denom, coef, locValue;
            System.Drawing.PointF points = new System.Drawing.PointF(0, 0);
            // halfWidth acts as the standard deviation: with halfWidth 10 and x = centralPeak +
            // 10, locValue = 100 / 200 = 0.5 and y = peakHeight · e^-0.5 ≈ 0.61 · peakHeight.
            denom = (2 * Convert.ToSingle(Math.Pow(halfWidth, 2)));
            coef = 1;
            for (Single x = low; x <= high; x++)
            {
                locValue = (Convert.ToSingle(Math.Pow(x - centralPeak, 2))) / denom;
                points.X = x;
                points.Y = Convert.ToSingle(Math.Exp(-locValue) * (peakHeight)) * coef;
                ret.m_pointArray.Add(points);
                if (points.Y > maxY)
                {
                    maxY = points.Y;
                }
            }
            ret.DataType = "Els";
            ret.maxY = maxY;
            ret.minY = 0;
            ret.maxX = high;
            ret.minX = low;
            return ret;
        }
        public static Spectrum ComputeLorentzianPoints(Single centralPeak, Single halfWidth, Single peakHeight, Single low, Single high)
        {
            Spectrum ret = new Spectrum();
            Single maxY = 0;
            Single denom1, num, denom2;
            System.Drawing.PointF points = new System.Drawing.PointF(0, 0);
            for (Single x = low; x <= high; x++)
            {
                // y = peakHeight · (w/2)² / ((w/2)² + (x − centralPeak)²), so halfWidth is the
                // full width at half maximum: with halfWidth 20 and x = centralPeak + 10, both
                // terms are 100 and y = peakHeight / 2.
                denom1 = (Convert.ToSingle(Math.Pow(halfWidth / 2, 2)));
                num = (Convert.ToSingle(Math.Pow(x - centralPeak, 2)));
                denom2 = denom1 + num;
                points.X = x;
                points.Y = ((denom1 / denom2) * peakHeight);
                ret.m_pointArray.Add(points);
                if (points.Y > maxY)
                {
                    maxY = points.Y;
                }
            }
            ret.DataType = "Els";
            ret.maxY = maxY;
            ret.minY = 0;
            ret.maxX = high;
            ret.minX = low;
            return ret;
        }

        public static Single ComputeBlackBodyPoint(Single low, Single high, Single temperature, Single i)
        {
            Single numerator = 1.438e+7F;    // dimension: nm K
            Single x1 = i * temperature;    // dimension: nm K
            Single denominator = Convert.ToSingle(Math.Exp(numerator / x1)) - 1;
            Single x2 = 1.19e+16F / denominator;
            return (Single)(x2 / Math.Pow(i, 5));
        }

        public static Single ComputeGaussianPoint(Single centralPeak, Single halfWidth, Single peakHeight, Single i)
        {
            Single denom = 2 * Convert.ToSingle(Math.Pow(halfWidth, 2));
            Single coef = 1;
            Single locValue = (Convert.ToSingle(Math.Pow(i - centralPeak, 2))) / denom;
            return Convert.ToSingle(Math.Exp(-locValue) * (peakHeight)) * coef;
        }

        public static Single ComputeLorentzianPoint(Single centralPeak, Single halfWidth, Single peakHeight, Single i)
        {
            Single denom1 = (Convert.ToSingle(Math.Pow(halfWidth / 2, 2)));
            Single num = (Convert.ToSingle(Math.Pow(i - centralPeak, 2)));
            Single denom2 = denom1 + num;
            return ((denom1 / denom2) * peakHeight);
        }

        /// <summary>
        /// Triangular peak that falls linearly from peakHeight at centralPeak to zero at
        /// centralPeak ± halfWidth, with zero outside that span. For example, with peakHeight 10,
        /// halfWidth 5 and i = centralPeak + 2, base1 is 2 and the result is 10 − 4 = 6.
        /// </summary>
        public static Single ComputeDeltaPoint(Single centralPeak, Single halfWidth, Single peakHeight, Single i)
        {
            if (i <= centralPeak && i < centralPeak - halfWidth) return 0;
            if (i >= centralPeak && i > centralPeak + halfWidth) return 0;
            Single base1 = peakHeight / halfWidth;
            return peakHeight - (base1 * (Math.Abs(i - centralPeak)));
        }
    }
}
