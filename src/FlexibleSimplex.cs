using System;
using System.Collections.Generic;

namespace PhotoChemCAD
{
    /// <summary>
    /// Nelder-Mead minimiser. Points are kept inside [low, high] by clamping every trial point, and
    /// the search restarts from its best point until a restart no longer improves the cost.
    /// </summary>
    public class FlexibleSimplex
    {
        private const int MAX_ITERATIONS = 2000;
        private const int MAX_RESTARTS = 5;

        public List<List<float>> m_pAllComponentsIntensities = new List<List<float>>();
        public List<float> m_pCompositeIntensities = new List<float>();
        public int m_numWaves, m_numVars;
        public List<float> _pFractions = new List<float>();
        public List<float> pFractions = new List<float>();
        // Converged when the root of the spread of the simplex's costs is below this, so it is in
        // the units of the intensities.
        public float tolerance = 1e-6f;

        /// <summary>
        /// Fits the transfer efficiencies, starting from _pFractions (m_numVars of them), so that
        /// the components weighted by their actual quantum yields match the composite.
        /// </summary>
        public void RunReverseAnalysis(List<float> fractionAbsorbances, List<float> quantumYields, bool zeroLastT, float low, float high)
        {
            float[] start = _pFractions.GetRange(0, m_numVars).ToArray();
            float[] ts = Minimize(delegate (float[] t) { return EnergyTransferCostFunction(t, fractionAbsorbances, quantumYields, zeroLastT); }, start, low, high);
            pFractions = new List<float>(ts);
        }

        /// <summary>
        /// Sum over the chosen waves of (composite - sum of Q'_j * component_j)^2, with Q'_j from
        /// the chain recurrence. A component without a value in ts, and with zeroLastT the last
        /// one, has T = 0; values in ts beyond the components are not used.
        /// </summary>
        public double EnergyTransferCostFunction(float[] ts, List<float> fractionAbsorbances, List<float> quantumYields, bool zeroLastT)
        {
            int n = m_pAllComponentsIntensities.Count;
            float[] qs = new float[n];
            float carry = 0;
            for (int i = 0; i < n; i++)
            {
                float t = (i >= ts.Length || (zeroLastT && i == n - 1)) ? 0 : ts[i];
                qs[i] = (fractionAbsorbances[i] + carry) * quantumYields[i] * (1 - t);
                carry = (carry + fractionAbsorbances[i]) * t;
            }

            double sum = 0;
            for (int w = 0; w < m_numWaves; w++)
            {
                float y = 0;
                for (int i = 0; i < n; i++)
                {
                    y += qs[i] * m_pAllComponentsIntensities[i][w];
                }
                double d = m_pCompositeIntensities[w] - y;
                sum += d * d;
            }
            return sum;
        }

        public float[] Minimize(Func<float[], double> cost, float[] start, float low, float high)
        {
            int n = start.Length;
            float[] best = Clamp((float[])start.Clone(), low, high);
            double fbest = cost(best);

            for (int restart = 0; restart < MAX_RESTARTS; restart++)
            {
                // A fresh simplex around the best point, each edge stepping inwards from a bound.
                float[][] p = new float[n + 1][];
                double[] f = new double[n + 1];
                p[0] = (float[])best.Clone();
                f[0] = fbest;
                for (int i = 0; i < n; i++)
                {
                    p[i + 1] = (float[])best.Clone();
                    float step = 0.1f * Math.Max(1, Math.Abs(best[i]));
                    p[i + 1][i] = best[i] + step <= high ? best[i] + step : best[i] - step;
                    Clamp(p[i + 1], low, high);
                    f[i + 1] = cost(p[i + 1]);
                }

                for (int iter = 0; iter < MAX_ITERATIONS; iter++)
                {
                    Array.Sort(f, p);
                    if (Math.Sqrt(f[n] - f[0]) <= tolerance) break;

                    float[] c = new float[n];
                    for (int j = 0; j < n; j++)
                    {
                        for (int i = 0; i < n; i++) c[i] += p[j][i] / n;
                    }

                    float[] xr = Along(c, p[n], -1, low, high);
                    double fr = cost(xr);
                    if (fr < f[0])
                    {
                        float[] xe = Along(c, p[n], -2, low, high);
                        double fe = cost(xe);
                        if (fe < fr) { p[n] = xe; f[n] = fe; }
                        else { p[n] = xr; f[n] = fr; }
                    }
                    else if (fr < f[n - 1])
                    {
                        p[n] = xr; f[n] = fr;
                    }
                    else
                    {
                        // Contract towards the better of the reflected and the worst point.
                        float[] xc = fr < f[n] ? Along(c, p[n], -0.5f, low, high) : Along(c, p[n], 0.5f, low, high);
                        double fc = cost(xc);
                        if (fc < Math.Min(fr, f[n]))
                        {
                            p[n] = xc; f[n] = fc;
                        }
                        else
                        {
                            for (int j = 1; j <= n; j++)
                            {
                                p[j] = Along(p[0], p[j], 0.5f, low, high);
                                f[j] = cost(p[j]);
                            }
                        }
                    }
                }
                Array.Sort(f, p);

                bool improved = f[0] < fbest && Math.Sqrt(fbest - f[0]) > tolerance;
                if (f[0] < fbest)
                {
                    best = p[0];
                    fbest = f[0];
                }
                if (!improved && restart > 0) break;
            }
            return best;
        }

        // c + a * (x - c), kept within the bounds.
        private static float[] Along(float[] c, float[] x, float a, float low, float high)
        {
            float[] r = new float[c.Length];
            for (int i = 0; i < c.Length; i++) r[i] = c[i] + a * (x[i] - c[i]);
            return Clamp(r, low, high);
        }

        private static float[] Clamp(float[] x, float low, float high)
        {
            for (int i = 0; i < x.Length; i++) x[i] = Math.Min(high, Math.Max(low, x[i]));
            return x;
        }
    }
}
