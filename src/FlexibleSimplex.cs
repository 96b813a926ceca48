using System;
using System.Collections.Generic;

namespace PhotoChemCAD
{
    public class FlexibleSimplex
    {
        public List<List<float>> m_pAllComponentsIntensities = new List<List<float>>();
        public List<float> m_pCompositeIntensities = new List<float>();
        public int m_numWaves, m_numVars;
        public List<float> _pFractions = new List<float>();
        public List<float> pFractions = new List<float>();
        public float tolerance = 1e-6f;

        public void RunReverseAnalysis(List<float> fractionAbsorbances, List<float> quantumYields, bool zeroLastT, float low, float high)
        {
        }

        public double EnergyTransferCostFunction(float[] ts, List<float> fractionAbsorbances, List<float> quantumYields, bool zeroLastT)
        {
            return 0;
        }
    }
}
