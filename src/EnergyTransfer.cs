/*
 * Simulates energy transfer down a chain of components and reports each component's actual quantum
 * yield. A mode button reads the excitation wavelength and fills the grid from the selected
 * spectra. Run (btnFinish_Click) then resets all per-run lists, checks the grid and derives
 * fractional epsilons (E'). After that it does one of three things: it cascades the grid's
 * transfer efficiencies (T) forward, fits T to the first spectrum through FlexibleSimplex
 * (reverse), or scans a grid of T values and keeps the best ten. OK closes the form only after a
 * completed run, and Save writes the last results as CSV.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Globalization;

namespace PhotoChemCAD
{
    public class EnergyTransfer : Form
    {
        /// <summary>
        /// Offsets into Index where the grid starts. Reverse starts at Index[1] because Index[0] is
        /// read as the composite spectrum during the fit.
        /// </summary>
        private const int FORWARD_START_POS = 0;
        private const int REVERSE_START_POS = 1;

        /// <summary>
        /// When true, reverse analysis fits one fewer T and appends T = 0 for the last component.
        /// radioReverse_Click clears it, and radopReverseT0_Click sets it again after that call.
        /// </summary>
        bool bZeroLastT = true;
        /// <summary>
        /// Guards the one-time in-place normalization of Index[0]'s spectrum. Reset leaves it set,
        /// so the normalization happens at most once for this form.
        /// </summary>
        private bool branNormalization = false;

        /// <summary>
        /// Sum of the actual quantum yields from the latest run. Reset zeroes it, and each mode
        /// adds every component's value to it.
        /// </summary>
        public float newTotalQY = 0;

        public float lsq;

        /// <summary>
        /// Set only at the very end of a run. Any early return leaves it false, because Reset
        /// cleared it first.
        /// </summary>
        private bool bRan;

        public int m_numWaves;

        public bool bCalculatorOnly;
        private int m_numVars;

        string title = "Energy Transer Simulation";
        /// <summary>
        /// Values paired by position with resultNames, filled at the end of a run and written by
        /// the Save handler.
        /// </summary>
        string[] m_sResult = new string[2];
        string[] resultNames = new string[] { "Number of components", "Total Quantum Yield" };
        string[] tableheaders = new string[] {"Component", "Epsilon", "Fractional Epsilon", "Quantum Yield", "Transfer Efficiency", "Actual Quantum Yield" };
        /// <summary>
        /// Grid column indices handed to the table scanner: E, QY and T.
        /// </summary>
        int[] scanCalculatorCols = new int[] {1, 3, 4};
        int[] scanForwardCols = new int[] { 1, 3, 4 };
        int[] scanReverseCols = new int[] { 1, 3, 4 };

        /// <summary>
        /// Subtracted from an Index position to get that component's grid row.
        /// </summary>
        public int startPosition;

        public bool bReverse, bForward, bFactorial;

        float excitationWavelength;
        /// <summary>
        /// Up to ten T sets from the factorial scan. Each one is a copy of a grid point that
        /// lowered the best cost seen so far.
        /// </summary>
        public List<List<float>> bestTenTsets = new List<List<float>>();
        List<float> m_pWaves = new List<float>();
        List<List<float>> m_pAllComponentsIntensities = new List<List<float>>();
        List<float> m_pCompositeIntensities = new List<float>();
        /// <summary>
        /// Maps grid rows, shifted by startPosition, to positions in myData.SelectedSpectra and
        /// myData.DBindex.
        /// </summary>
        List<int> Index;

        PhotochemcadData myData;
        List<float> _pComponentConcentrations = new List<float>();
        List<float> _pFractions = new List<float>();
        public List<float> pFractions = new List<float>();
        /// <summary>
        /// T values from the reverse fit, kept because pFractions is reused afterwards for the
        /// actual quantum yields.
        /// </summary>
        public List<float> pTs = new List<float>();
        public bool bForwardAnalysis = true;
        /// <summary>
        /// Per-row lists filled in grid order by ComputeParameters. They must be cleared before
        /// each run, or new values would be appended after the old ones and indices would no longer
        /// match grid rows.
        /// </summary>
        List<float> Absorbances = new List<float>();
        List<float> QuantumYields = new List<float>();
        List<float> FractionAbsorbances = new List<float>();
        List<float> TransferEfficiency = new List<float>();
        List<float> ActualQs = new List<float>();

        FlexibleSimplex simplex = new FlexibleSimplex();

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnOK;
        private DataTable dataGridView1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtSelectedWavelength;
        private System.Windows.Forms.Button btnFinish;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtExcitationWavelength;
        private System.Windows.Forms.RadioButton radioForward;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.DataGridViewTextBoxColumn Component;
        private System.Windows.Forms.DataGridViewTextBoxColumn Absorbance;
        private System.Windows.Forms.DataGridViewTextBoxColumn FractionalAbsorbance;
        private System.Windows.Forms.DataGridViewTextBoxColumn QuantumYield;
        private System.Windows.Forms.DataGridViewTextBoxColumn TransitionEfficiency;
        private System.Windows.Forms.DataGridViewTextBoxColumn ActualQuantumYield;
        private System.Windows.Forms.RadioButton radopReverseT0;
        private System.Windows.Forms.RadioButton radioReverse;

        /// <summary>
        /// Reset runs before the controls exist, which works because it only touches lists,
        /// counters and the simplex.
        /// </summary>
        public EnergyTransfer(List<int> index, PhotochemcadData mydata)
        {
            Index = index;
            myData = mydata;
            Reset();
            InitializeComponent();
        }

        /// <summary>
        /// Creates a fresh FlexibleSimplex so a setting changed during a run, such as the tolerance
        /// scaled by the composite peak, doesn't compound on the next run.
        /// </summary>
        protected void Reset()
        {
            m_pWaves.Clear();
            m_pAllComponentsIntensities.Clear();
            m_pCompositeIntensities.Clear();
            _pComponentConcentrations.Clear();
            _pFractions.Clear();
            Absorbances.Clear();
            QuantumYields.Clear();
            FractionAbsorbances.Clear();
            TransferEfficiency.Clear();
            ActualQs.Clear();
            pFractions.Clear();
            pTs.Clear();
            bestTenTsets.Clear();
            newTotalQY = 0;
            bRan = false;
            simplex = new FlexibleSimplex();
        }

        /// <summary>
        /// Reads E, QY and T from each filled row, then writes E' as each E over the sum of all E.
        /// Example: E of 3000 and 1000 give E' of 0.75 and 0.25. A zero sum makes float division
        /// give NaN or infinity.
        /// </summary>
        private void ComputeParameters()
        {
            float totalAbs = 0;
            for (int i = 0; i < this.dataGridView1.Rows.Count; i++)
            {
                if (dataGridView1.Rows[i].Cells[1].Value != null)
                {
                    Absorbances.Add(float.Parse(dataGridView1.Rows[i].Cells[1].Value.ToString(), NumberFormatInfo.InvariantInfo));
                    QuantumYields.Add(float.Parse(dataGridView1.Rows[i].Cells[3].Value.ToString(), NumberFormatInfo.InvariantInfo));
                    TransferEfficiency.Add(float.Parse(dataGridView1.Rows[i].Cells[4].Value.ToString(), NumberFormatInfo.InvariantInfo));
                    totalAbs += Absorbances[i];
                }
            }

            for (int i = 0; i < Absorbances.Count; i++)
            {
                float an = Absorbances[i]/totalAbs;
                FractionAbsorbances.Add(an);
                // E' is written back to the grid so it is shown and saved along with the table.
                this.dataGridView1.Rows[i].Cells[2].Value = an.ToString();
            }
        }

        /// <summary>
        /// Builds one row per component from Index[startPosition] onward. Returns false in
        /// calculator mode, for a non-positive excitation wavelength, or when a spectrum file fails
        /// to load, which leaves the grid partly filled.
        /// </summary>
        private bool PopulateTable()
        {
            if (bCalculatorOnly || excitationWavelength <= 0) return false;
            this.dataGridView1.Rows.Clear();

            for (int i = this.startPosition; i < Index.Count; i++)
            {
                this.dataGridView1.Rows.Add();
                this.dataGridView1.Rows[i - startPosition].HeaderCell.Value = (i - startPosition + 1).ToString();
                this.dataGridView1.Rows[i - startPosition].Cells[0].Value = myData.SelectedSpectra[this.Index[i]].cName;
                this.dataGridView1.Rows[i - startPosition].Cells[3].Value = myData.SelectedSpectra[this.Index[i]].fQuantumYield.ToString();
                this.dataGridView1.Rows[i - startPosition].Cells[3].Style.BackColor = Color.LightSeaGreen;
                // Forward runs start with T = 1 and QY' = 0 as defaults. Reverse runs start both
                // at 0.1, and column 4 is later read as the fit's starting guesses.
                if (bForward)
                {
                    this.dataGridView1.Rows[i - startPosition].Cells[4].Value = "1";
                    this.dataGridView1.Rows[i - startPosition].Cells[5].Value = "0";
                } else {
                    this.dataGridView1.Rows[i - startPosition].Cells[4].Value = "0.1";
                    this.dataGridView1.Rows[i - startPosition].Cells[5].Value = "0.1";
                }
                Spectrum spec = new Spectrum();
                Point t = myData.DBindex[this.Index[i]];

                // Only entries whose DBindex X is non-negative load absorption data. Other rows
                // leave E empty.
                if (t.X >= 0)
                {
                    spec.DataType = "Abs";
                    string s = myData.GetDataFile(t.X, t.Y, "Abs", spec);

                    if (!myData.LoadSpecData(s, spec))
                    {
                        return false;
                    }

                    float epsilon = spec.fEpsilon;
                    float excitatonIntensity = spec.GetIntensity(excitationWavelength);
                    float max = spec.GetIntensity(spec.fWavelength);
                    // E at the excitation wavelength is epsilon scaled by the intensity there
                    // relative to the intensity at spec.fWavelength. Example: epsilon 50000,
                    // intensity 0.2 at excitation and 0.8 at fWavelength give 12500.
                    float dis = epsilon * excitatonIntensity / max;
                    this.dataGridView1.Rows[i - startPosition].Cells[1].Value = dis.ToString();
                    this.dataGridView1.Rows[i - startPosition].Cells[1].Style.BackColor = Color.LightSeaGreen;
                    if (bForward)
                    {
                        dataGridView1.Rows[i - startPosition].Cells[4].Style.BackColor = Color.LightSeaGreen;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Both modes check the same three columns. Any positive count of bad cells shows a message
        /// and stops the run before any calculation.
        /// </summary>
        private bool ScanDataTable() {
            bool rescode = true;
            int r = 0;
            string msg = "";
            if (bReverse)
            {
                r = this.dataGridView1.ScanDataTable(scanReverseCols);
                msg = "1,3,4";
            }
            else
            {
                r = this.dataGridView1.ScanDataTable(scanForwardCols);
                msg = "1,3,4";
            }

            if (r > 0)
            {
                MessageBox.Show("In cols: " + msg + ", scanner found " + r + " invalid data cell(s), including empty/null");
                rescode = false;
            }

            return rescode;
        }

        /// <summary>
        /// Order matters: Reset, then validation, then ComputeParameters, then one mode. Reverse is
        /// tested before factorial, so it wins when both flags are set. Forward and calculator use
        /// the T values typed in the grid.
        /// </summary>
        private void btnFinish_Click(object sender, EventArgs e)
        {
            Reset();

            if (!ScanDataTable()) {
                return;
            }

            if (this.dataGridView1.RowCount - 1 < 2 && bCalculatorOnly)
            {
                MessageBox.Show("Energy transfer simulation needs at leat two components", "Calculator");
                return;
            }

            ComputeParameters();

            if (this.bReverse || bFactorial)
            {
                bForwardAnalysis = false;

                if (!branNormalization)
                {
                    branNormalization = true;
                    // Normalizes the composite spectrum in place, so the GetIntensity reads below
                    // see the normalized values.
                    this.myData.SelectedSpectra[this.Index[0]].NormalizeWavenumberQuantumYieldArea();
                }

                // Blank lines are skipped. Any line that doesn't parse aborts the run before
                // fitting, with the wavelengths read so far discarded by the next Reset.
                for (int i = 0; i < this.txtSelectedWavelength.Lines.Length; i++)
                {
                    string line = this.txtSelectedWavelength.Lines[i].Trim();

                    if (line == "")
                    {
                        continue;
                    }

                    float wave;
                    if (!float.TryParse(line, NumberStyles.Float, NumberFormatInfo.InvariantInfo, out wave))
                    {
                        MessageBox.Show("Can't read the selected wavelength " + line);
                        return;
                    }
                    m_pWaves.Add(wave);
                }

                // Every spectrum after the composite is a variable, and the fit needs more
                // wavelengths than variables. Example: four selected spectra give three variables
                // and need four wavelengths; with only two, the message asks for 3 - 2 + 1 = 2
                // more.
                m_numVars = this.Index.Count - 1;
                m_numWaves = m_pWaves.Count;

                if (m_numVars >= m_numWaves)
                {
                    int more = m_numVars - m_numWaves + 1;
                    MessageBox.Show("No enough number of selected wavelength: at least greater than number of components; at least " + more + " more");
                    return;
                }

                Spectrum s;

                // Builds one intensity list per component (Index[1] onward), each sampled at every
                // selected wavelength in m_pWaves order.
                for (int j = 1; j <= m_numVars; j++)
                {
                    s = myData.SelectedSpectra[this.Index[j]];
                    List<float> pIntensities = new List<float>();

                    for (int i = 0; i < m_numWaves; i++)
                    {
                        float w = this.m_pWaves[i];
                        pIntensities.Add(s.GetIntensity(w));
                    }
                    m_pAllComponentsIntensities.Add(pIntensities);
                }

                float maxi = 0.0F;
                // The composite is sampled at the same wavelengths. maxi tracks its peak for the
                // tolerance scaling below.
                s = myData.SelectedSpectra[this.Index[0]];

                for (int i = 0; i < m_numWaves; i++)
                {
                    float w = this.m_pWaves[i];
                    float y = s.GetIntensity(w);
                    this.m_pCompositeIntensities.Add(y);
                    if (y > maxi) maxi = y;
                }

                simplex.m_pAllComponentsIntensities = m_pAllComponentsIntensities;
                simplex.m_pCompositeIntensities = m_pCompositeIntensities;
                simplex.m_numWaves = m_numWaves;
                simplex.m_numVars = m_numVars;

                // The tolerance is scaled to the composite's peak intensity so that convergence
                // does not depend on the spectrum's units.
                if (maxi > 0) simplex.tolerance *= maxi;

                // Starting T values come from the first Index.Count - last grid rows. With four
                // spectra the reverse grid has three rows; with bZeroLastT only rows 0 and 1 are
                // read, and the last T is fixed at 0 after the fit.
                int last = 1;
                if (bZeroLastT) last = 2;

                _pFractions.Clear();

                for (int j = 0; j < Index.Count - last; j++)
                {
                    _pFractions.Add(float.Parse(this.dataGridView1.Rows[j].Cells[4].Value.ToString(), NumberFormatInfo.InvariantInfo));
                }

                simplex._pFractions = _pFractions;
                // The simplex's variable count is overwritten with the number of starting values,
                // which is one less than m_numVars when the last T is fixed.
                simplex.m_numVars = _pFractions.Count;

                if (this.bReverse)
                {
                    this.bFactorial = false;
                    simplex.RunReverseAnalysis(FractionAbsorbances, QuantumYields, bZeroLastT, 0, 1);
                    pFractions = simplex.pFractions;

                    if (bZeroLastT) pFractions.Add(0);

                    // Fitted T values go to the grid with ten decimals and are kept in pTs.
                    for (int i = 0; i < this.pFractions.Count; i++)
                    {
                        pTs.Add(pFractions[i]);
                        this.dataGridView1.Rows[i].Cells[4].Value=pFractions[i].ToString("f10");
                    }

                    float prefractionAbsorbance = 0;
                    _pFractions.Clear();
                    
                    // Cascade: each component emits its share of (own E' plus energy handed on)
                    // times QY times (1 - T), and passes the T share on. Example: E' 0.5 and 0.5,
                    // QY 0.8 and 0.6, T 0.5 and 0 give 0.2 with 0.25 handed on, then 0.75 × 0.6 =
                    // 0.45, for a total of 0.65.
                    for (int i = 0; i < pFractions.Count; i++)
                    {
                        float an = (FractionAbsorbances[i] + prefractionAbsorbance) * QuantumYields[i] * (1 - pFractions[i]);
                        prefractionAbsorbance = (prefractionAbsorbance + FractionAbsorbances[i]) * pFractions[i];
                        _pFractions.Add(an);
                        newTotalQY += an;
                    }

                    // pFractions is refilled with the actual quantum yields, matching what the
                    // forward path leaves there.
                    pFractions.Clear();
                    for (int i = 0; i < _pFractions.Count; i++) {
                        this.dataGridView1.Rows[i].Cells[5].Value = _pFractions[i].ToString("f5");
                        this.pFractions.Add(_pFractions[i]);
                    }
                }
                else if (bFactorial)
                {
                    this.bReverse = false;
                    // Five T variables, each stepped from 0 to 10 and divided by 10, so each T
                    // runs from 0.0 to 1.0 in 0.1 steps. The loop makes 11^5 = 161051 passes.
                    int[] aLoops = new int[]{10,10,10,10,10};
                    int start = 0;
                    int numLoops = aLoops.Length;
                    float[] funcVals = new float[numLoops];
                    int loopLimit = aLoops[0];
                    bool quit = false;
                    int[] anLoops = new int[numLoops];

                    for (int i = 0; i < numLoops; i++) {
                        anLoops[i] = start;
                        funcVals[i]= 0;        //sent to objective function
                    }

                    int b = start;
                    int FullCount = 0;  //number of loop iterations
                    List<float> bestVals = new List<float>();
                    int bestcount = 0;
                    float bestLsq = 100;
                    // Counts like an odometer. The last digit advances each pass; past the limit
                    // it resets to 0 and carries one into the nearest digit on its left that can
                    // still rise. The loop quits once every digit equals its aLoops entry.
                    do
                    {
                        FullCount++;
                        int DoneCount = 0;
                        for (int i = 0; i < numLoops; i++)
                        {
                            DoneCount = DoneCount + aLoops[i] - anLoops[i];
                        }

                        if (DoneCount == 0)
                        {
                            quit = true;
                        }
                        else
                        {
                            b++;
                            if (b <= loopLimit)
                            {
                                anLoops[numLoops - 1] = b;
                                funcVals[numLoops - 1] = (b) / 10.0f;
                            }
                            else
                            {
                                b = start;
                                anLoops[numLoops - 1] = start;
                                funcVals[numLoops - 1] = (start) / 10.0f;
                                for (int i = numLoops - 2; i >= 0; i--)
                                {
                                    if (anLoops[i] + 1 <= loopLimit)
                                    {
                                        anLoops[i]++;
                                        funcVals[i] = (anLoops[i]) / 10.0f;
                                        break;
                                    }
                                    anLoops[i] = start;
                                    funcVals[i] = (anLoops[i]) / 10.0f;
                                }
                            }
                        }

                        //new Qs have been determined.  Now evaluate the LSQ
                        float prefractionAbsorbance = 0;
                        ActualQs.Clear();
                        newTotalQY = 0;
                        for (int i = 0; i < Absorbances.Count; i++)
                        {
                            // Each pass takes its T values from the grid point; components beyond
                            // the grid have T = 0.
                            float t = i < numLoops ? funcVals[i] : 0;
                            float an = (FractionAbsorbances[i] + prefractionAbsorbance) * QuantumYields[i] * (1 - t);
                            prefractionAbsorbance = (prefractionAbsorbance + FractionAbsorbances[i]) * t;
                            ActualQs.Add(an);
                            newTotalQY += an;
                        }

                        // Costs the current grid point. Only points that beat the running best
                        // cost are recorded below, so the list keeps successive improvements.
                        float calclsq = (float)simplex.EnergyTransferCostFunction(funcVals, FractionAbsorbances, QuantumYields, true);

                        if (calclsq < bestLsq)
                        {
                            bestLsq = calclsq;
                            // Copies the values, because funcVals is changed in place on every
                            // pass and a stored reference would track it.
                            List<float> list1s = funcVals.OfType<float>().ToList();
                            if (bestcount < 10)
                            {
                                bestcount++;
                                this.bestTenTsets.Add(list1s);
                                bestVals.Add(calclsq);
                            }
                            else
                            {
                                // Once ten sets are stored, the stored entry with the largest cost
                                // is replaced by the new one.
                                float maxval = 0;
                                int cnt = 0, indexx = 0;
                                foreach (float val in bestVals)
                                {
                                    if (val > maxval)
                                    {
                                        maxval = val;
                                        indexx = cnt;
                                    }
                                    cnt++;
                                }
                                bestVals[indexx] = calclsq;
                                this.bestTenTsets[indexx] = list1s;
                            }
                        } 
                     } while (quit == false);
                    }
            }
            else if (this.bForward || this.bCalculatorOnly)
            {
                // Same cascade as the reverse path, using the grid's T. radioForward_Click sets
                // the last row's T to 0, so the last component hands nothing on.
                float prefractionAbsorbance = 0;
                for (int i = 0; i < Absorbances.Count; i++)
                {
                    float an = (FractionAbsorbances[i] + prefractionAbsorbance) * QuantumYields[i] * (1 - TransferEfficiency[i]);
                    prefractionAbsorbance = (prefractionAbsorbance + FractionAbsorbances[i]) * TransferEfficiency[i];
                    ActualQs.Add(an);
                    newTotalQY += an;
                }

                for (int i = 0; i < this.Absorbances.Count; i++) {
                    this.dataGridView1.Rows[i].Cells[5].Value = ActualQs[i].ToString("f5");                    
                    this.pFractions.Add(ActualQs[i]);
                }
            }

            // Stored for the Save handler as component count and total quantum yield.
            m_sResult[0] = Absorbances.Count.ToString();
            m_sResult[1] = newTotalQY.ToString();
            bRan = true;
        }

        /// <summary>
        /// Builds only the controls, with no Index or data source set.
        /// </summary>
        public EnergyTransfer()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Returns -1 on a parse failure. Callers abort on any negative value, so a typed negative
        /// wavelength also stops them.
        /// </summary>
        private float GetExcitationWavelength(){
            float w = -1;

            try {
                w = float.Parse(this.txtExcitationWavelength.Text, NumberStyles.Float, NumberFormatInfo.InvariantInfo);
            } catch {
                MessageBox.Show("Can't get excitation wavelength");
                return -1;
            }
            return w;
        }

        /// <summary>
        /// Closes with OK only after a completed run.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (!this.bRan) return;
            this.DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Clears the results so nothing from this session stays on the form after it closes.
            Reset();
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Writes a title line, then the selected wavelengths (reverse only), the result name/value
        /// rows and the whole grid. Sections are separated by blank lines.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            SaveFileDialog sfd = new SaveFileDialog();
            sfd.Title = "PhotochemCAD Save";
            sfd.Filter = "Text files (*.csv)|*.csv";
            sfd.FilterIndex = 1;
            sfd.RestoreDirectory = true;

            if (sfd.ShowDialog() == DialogResult.OK)
            {
                string filename = sfd.FileName;

                System.IO.FileInfo fl = new System.IO.FileInfo(filename);
                System.IO.StreamWriter sw = fl.CreateText();
                sw.Write("PhotoChemCAD: " + title);
                sw.Write(sw.NewLine);
                sw.Write(sw.NewLine);

                if (this.bReverse) {
                    sw.Write("Wavelengths selected");
                    sw.Write(sw.NewLine);

                    for (int j = 0; j < this.m_pWaves.Count; j++)
                    {
                        sw.Write(this.m_pWaves[j].ToString());
                        sw.Write(sw.NewLine);
                    }
                }

                sw.Write(sw.NewLine);
                for (int j = 0; j < resultNames.Length; j++)
                {
                    sw.Write(resultNames[j] + "," + m_sResult[j]);
                    sw.Write(sw.NewLine);
                }

                List<List<String>> lst = this.dataGridView1.SaveWholeTable();

                sw.Write(sw.NewLine);
                // Fields are joined with commas, and no comma follows the last field of a row.
                for (int i = 0; i < lst.Count; i++) {
                    List<String> row = lst[i];
                    String line = "";
                    for (int j = 0; j < row.Count; j++) {
                        // The component name is quoted when it holds a comma or a quote.
                        if (j == 1 && row[j].IndexOfAny(new char[] { ',', '"' }) >= 0) row[j] = "\"" + row[j].Replace("\"", "\"\"") + "\"";
                        if (j == row.Count - 1)
                        {
                            line += row[j];
                        }
                        else
                        {
                            line = line + row[j] + ",";
                        }
                    }
                    sw.Write(line);
                    sw.Write(sw.NewLine);
                }

                sw.Close();
            }
        }
        /// <summary>
        /// Switches to forward mode. It reads the excitation wavelength, then fills the grid from
        /// Index[0] with the wavelength box disabled, since forward runs don't use it.
        /// </summary>
        private void radioForward_Click(object sender, EventArgs e) {
            if (this.bCalculatorOnly) return;
            this.excitationWavelength = GetExcitationWavelength();
            if (this.excitationWavelength < 0) return;
            this.txtSelectedWavelength.Enabled = false;
            startPosition = FORWARD_START_POS;
            bReverse=false;
            bForward=true;
            bFactorial = false;
            bCalculatorOnly = false;
            if (!this.PopulateTable()) {
                MessageBox.Show("Error found to fill the table ", "Enery Transfer");
                return;
            }
            // The last row is Index.Count - 1 - startPosition, and its T is forced to 0 so the
            // chain ends there.
            this.dataGridView1.Rows[this.Index.Count - 1 - this.startPosition].Cells[4].Value = "0";


        }
        /// <summary>
        /// Switches to reverse mode and clears the wavelength box. After the grid fills, it
        /// proposes wavelengths for the fit.
        /// </summary>
        private void radioReverse_Click(object sender, EventArgs e)
        {
            if (this.bCalculatorOnly) return;
            this.txtSelectedWavelength.Clear();
            this.excitationWavelength = GetExcitationWavelength();
            if (this.excitationWavelength < 0) return;
            this.txtSelectedWavelength.Enabled = true;
            startPosition = REVERSE_START_POS;
            bCalculatorOnly = false;
            bReverse = true;
            bForward = false;
            bFactorial = false;

            if (!this.PopulateTable())
            {
                MessageBox.Show("Error found to fill the table ", "Enery Transfer");
            }
            else
            {
                float sumwaves = 0;
                int nwaves = 0;
                for (int i = this.startPosition; i < this.Index.Count; i++)
                {
                    // A component's proposed wavelength is the X of the point with the largest Y.
                    // If no point has a positive Y, the proposal stays 0.
                    float maxvalue = 0, maxwave = 0;
                    for (int j = 0; j < myData.SelectedSpectra[this.Index[i]].m_pointArray.Count; j++)
                    {
                        PointF point = myData.SelectedSpectra[this.Index[i]].m_pointArray[j];
                        if (point.Y > maxvalue)
                        {
                            maxvalue = point.Y;
                            maxwave = point.X;
                        }
                    }
                    sumwaves += maxwave;
                    nwaves++;
                    this.txtSelectedWavelength.AppendText(maxwave.ToString());
                    this.txtSelectedWavelength.AppendText("\r\n");
                }

                // The mean is appended as one extra wavelength, so the box holds one more line
                // than there are components, which meets Run's requirement. Example: peaks at 500
                // and 600 give 500, 600 and 550.
                txtSelectedWavelength.AppendText((sumwaves / nwaves).ToString());
                txtSelectedWavelength.AppendText("\r\n");
            }
            // Cleared here, and radopReverseT0_Click sets it back only after this handler returns.
            bZeroLastT = false;
        }
        /// <summary>
        /// radioReverse is created hidden, so this handler is how the reverse path is reached from
        /// the form. It calls the same setup and then fixes the last T at 0.
        /// </summary>
        private void radopReverseT0_Click(object sender, EventArgs e)
        {
            radioReverse_Click(sender, e);
            bZeroLastT = true;
        }

        /// <summary>
        /// Returns how many passes the odometer loop used in the factorial scan makes. The upper
        /// limit for every digit comes from aLoops[0]. Example: {10, 10} gives 11 × 11 = 121
        /// passes.
        /// </summary>
        public int FullCombination(int[] aLoops)
        {
            int start = 0;
            int numLoops = aLoops.Length;
            List<float> funcVals = new List<float>(numLoops);             
           
            int loopLimit = aLoops[0];
            bool quit = false;
            int[] anLoops = new int[numLoops];
            for (int i = 0; i < numLoops; i++)
            {
                anLoops[i] = start;
                funcVals.Add(0);        //sent to objective function
            }
            int b = start;
            int FullCount = 0;  //number of loop iterations

            do
            {
                FullCount++;
                int DoneCount = 0;
                for (int i = 0; i < numLoops; i++)
                {
                    DoneCount = DoneCount + aLoops[i] - anLoops[i];
                }

                if (DoneCount == 0)
                {
                    quit = true;
                }
                else
                {
                    b++;
                    if (b <= loopLimit)
                    {
                        anLoops[numLoops - 1] = b;
                        funcVals[numLoops - 1] = b;
                    }
                    else
                    {
                        b = start;
                        anLoops[numLoops - 1] = start;
                        for (int i = numLoops - 2; i >= 0; i--)
                        {
                            if (anLoops[i] + 1 <= loopLimit)
                            {
                                anLoops[i]++;
                                funcVals[i] = anLoops[i];
                                break;
                            }
                            anLoops[i] = start;
                            funcVals[i] = anLoops[i];
                        }
                    }
                }
            } while (quit == false);
            return FullCount;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Column order sets the cell indices used throughout: 0 Component, 1 E, 2 E', 3 QY, 4 T, 5
        /// QY'. The wavelength box starts disabled, the excitation wavelength defaults to 450, and
        /// radioReverse starts hidden.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnSave = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.txtSelectedWavelength = new System.Windows.Forms.TextBox();
            this.btnFinish = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.txtExcitationWavelength = new System.Windows.Forms.TextBox();
            this.radioForward = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.dataGridView1 = new PhotoChemCAD.DataTable();
            this.Component = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Absorbance = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FractionalAbsorbance = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.QuantumYield = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TransitionEfficiency = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ActualQuantumYield = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.radopReverseT0 = new System.Windows.Forms.RadioButton();
            this.radioReverse = new System.Windows.Forms.RadioButton();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(745, 28);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(61, 23);
            this.btnSave.TabIndex = 30;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(666, 59);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(61, 23);
            this.btnOK.TabIndex = 28;
            this.btnOK.Text = "Ok";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(663, 188);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(133, 13);
            this.label4.TabIndex = 26;
            this.label4.Text = "Wavelength selection (nm)";
            // 
            // txtSelectedWavelength
            // 
            this.txtSelectedWavelength.Enabled = false;
            this.txtSelectedWavelength.Location = new System.Drawing.Point(666, 204);
            this.txtSelectedWavelength.Multiline = true;
            this.txtSelectedWavelength.Name = "txtSelectedWavelength";
            this.txtSelectedWavelength.Size = new System.Drawing.Size(140, 90);
            this.txtSelectedWavelength.TabIndex = 25;
            // 
            // btnFinish
            // 
            this.btnFinish.Location = new System.Drawing.Point(666, 26);
            this.btnFinish.Name = "btnFinish";
            this.btnFinish.Size = new System.Drawing.Size(61, 23);
            this.btnFinish.TabIndex = 24;
            this.btnFinish.Text = "Run";
            this.btnFinish.UseVisualStyleBackColor = true;
            this.btnFinish.Click += new System.EventHandler(this.btnFinish_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(666, 97);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(61, 23);
            this.btnCancel.TabIndex = 23;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(14, 304);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(595, 13);
            this.label2.TabIndex = 22;
            this.label2.Text = "Note: For \"Reverse Analysis\", make sure that the first data file in the data list i" +
                "s the actual emission spectrum of the array, and";
            // 
            // txtExcitationWavelength
            // 
            this.txtExcitationWavelength.Location = new System.Drawing.Point(154, 25);
            this.txtExcitationWavelength.Name = "txtExcitationWavelength";
            this.txtExcitationWavelength.Size = new System.Drawing.Size(48, 20);
            this.txtExcitationWavelength.TabIndex = 31;
            this.txtExcitationWavelength.Text = "450";
            // 
            // radioForward
            // 
            this.radioForward.AutoSize = true;
            this.radioForward.Location = new System.Drawing.Point(218, 26);
            this.radioForward.Name = "radioForward";
            this.radioForward.Size = new System.Drawing.Size(112, 17);
            this.radioForward.TabIndex = 32;
            this.radioForward.Text = "Forward simulation";
            this.radioForward.UseVisualStyleBackColor = true;
            this.radioForward.Click += new System.EventHandler(this.radioForward_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(14, 28);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(134, 13);
            this.label1.TabIndex = 34;
            this.label1.Text = "Excitation wavelength (nm)";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(43, 320);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(541, 13);
            this.label3.TabIndex = 35;
            this.label3.Text = "choose the wavelengths that are to be compared to determine how close a match the" +
                " spectra are to each other.  ";
            // 
            // dataGridView1
            // 
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Component,
            this.Absorbance,
            this.FractionalAbsorbance,
            this.QuantumYield,
            this.TransitionEfficiency,
            this.ActualQuantumYield});
            this.dataGridView1.Location = new System.Drawing.Point(17, 59);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.Size = new System.Drawing.Size(633, 235);
            this.dataGridView1.TabIndex = 27;
            // 
            // Component
            // 
            this.Component.HeaderText = "Component";
            this.Component.Name = "Component";
            this.Component.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Component.ToolTipText = "Component name";
            this.Component.Width = 300;
            // 
            // Absorbance
            // 
            this.Absorbance.DataPropertyName = "or";
            this.Absorbance.HeaderText = "E";
            this.Absorbance.Name = "Absorbance";
            this.Absorbance.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Absorbance.ToolTipText = "Absorbance";
            this.Absorbance.Width = 50;
            // 
            // FractionalAbsorbance
            // 
            this.FractionalAbsorbance.HeaderText = "E\'";
            this.FractionalAbsorbance.Name = "FractionalAbsorbance";
            this.FractionalAbsorbance.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.FractionalAbsorbance.ToolTipText = "Fractional absorbance";
            this.FractionalAbsorbance.Width = 50;
            // 
            // QuantumYield
            // 
            this.QuantumYield.HeaderText = "QY";
            this.QuantumYield.Name = "QuantumYield";
            this.QuantumYield.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.QuantumYield.ToolTipText = "Quantum yield";
            this.QuantumYield.Width = 50;
            // 
            // TransitionEfficiency
            // 
            this.TransitionEfficiency.HeaderText = "T";
            this.TransitionEfficiency.Name = "TransitionEfficiency";
            this.TransitionEfficiency.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.TransitionEfficiency.ToolTipText = "Transfer efficiency";
            this.TransitionEfficiency.Width = 50;
            // 
            // ActualQuantumYield
            // 
            this.ActualQuantumYield.HeaderText = "QY\'";
            this.ActualQuantumYield.Name = "ActualQuantumYield";
            this.ActualQuantumYield.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ActualQuantumYield.ToolTipText = "Actual quantum yield";
            this.ActualQuantumYield.Width = 50;
            // 
            // radopReverseT0
            // 
            this.radopReverseT0.AutoSize = true;
            this.radopReverseT0.Location = new System.Drawing.Point(478, 26);
            this.radopReverseT0.Name = "radopReverseT0";
            this.radopReverseT0.Size = new System.Drawing.Size(159, 17);
            this.radopReverseT0.TabIndex = 36;
            this.radopReverseT0.Text = "Reverse Analysis (last T = 0)";
            this.radopReverseT0.UseVisualStyleBackColor = true;
            this.radopReverseT0.Click += new System.EventHandler(this.radopReverseT0_Click);
            // 
            // radioReverse
            // 
            this.radioReverse.AutoSize = true;
            this.radioReverse.Location = new System.Drawing.Point(353, 26);
            this.radioReverse.Name = "radioReverse";
            this.radioReverse.Size = new System.Drawing.Size(106, 17);
            this.radioReverse.TabIndex = 33;
            this.radioReverse.Text = "Reverse Analysis";
            this.radioReverse.UseVisualStyleBackColor = true;
            this.radioReverse.Visible = false;
            this.radioReverse.Click += new System.EventHandler(this.radioReverse_Click);
            // 
            // EnergyTransfer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(822, 350);
            this.Controls.Add(this.radopReverseT0);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.radioReverse);
            this.Controls.Add(this.radioForward);
            this.Controls.Add(this.txtExcitationWavelength);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txtSelectedWavelength);
            this.Controls.Add(this.btnFinish);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.label2);
            this.Name = "EnergyTransfer";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "EnergyTransfer Simulation";
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
