/*
 * Tests multi-component fitting (MCA), the energy-transfer dialog in forward, calculator and
 * reverse modes, and the FlexibleSimplex cost function and minimizer, all on synthetic Gaussian
 * spectra. Add writes each spectrum to a CSV file in a fresh folder and registers it with a
 * PhotochemcadData. The index lists later given to MCA and EnergyTransfer assume the order of
 * those Add calls. Private fields and methods are reached by reflection through Get and Call.
 * Answering handles windows that a click opens modally: a WinForms timer polls for them while the
 * click is blocked.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace PhotoChemCAD.Tests
{
    [DisposeForms]
    public class FittingTests
    {
        /// <summary>
        /// Unit-height Gaussian with sigma 20 nm, exp(-(x-peak)^2/800): 1 at the peak and
        /// exp(-0.5), about 0.61, at peak ± 20.
        /// </summary>
        static double Band(float x, float peak)
        {
            return Math.Exp(-(x - peak) * (x - peak) / (2 * 20 * 20));
        }

        // Writes y(x) every nm from 300 to 700 and adds it to the data as a file the user opened.
        static Spectrum Add(PhotochemcadData data, string dir, string name, string type, Func<float, double> y)
        {
            List<string> lines = new List<string> { "Wavelength,Intensity" };
            // Whole-number steps are exact in a float over this range, so the file holds 401
            // points, 300 to 700 inclusive.
            for (float x = 300; x <= 700; x++)
            {
                // Invariant culture and the round-trip "R" format let the values parse back
                // unchanged whatever the machine's locale.
                lines.Add(x.ToString(CultureInfo.InvariantCulture) + "," + y(x).ToString("R", CultureInfo.InvariantCulture));
            }
            string path = Path.Combine(dir, name);
            File.WriteAllLines(path, lines);
            Spectrum spec = new Spectrum();
            spec.DataType = type;
            spec.cName = name;
            // Loading must succeed before the spectrum is listed, so a file that fails to parse
            // fails the test here.
            Assert.True(data.LoadSpecData(path, spec));
            data.AddSpecToSpectrumList(spec, new Point(-1, -1), -1, path);
            return spec;
        }

        /// <summary>
        /// Casts whatever TestData.Field returns for the named member to T; a member of another
        /// type throws InvalidCastException.
        /// </summary>
        static T Get<T>(object target, string name)
        {
            return (T)TestData.Field(target, name);
        }

        static object Call(object target, string method)
        {
            // Only non-public instance methods are searched and no arguments are passed, so the
            // target must be a private parameterless method such as RunFit.
            return target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, null);
        }

        // Runs act while a timer answers each modal window it opens (a message box or a file dialog).
        static void Answering(Action<Form> answer, Action act)
        {
            // Ticks are pumped by the message loop that a modal ShowDialog runs, so answers arrive
            // while act is still blocked inside the dialog.
            Timer timer = new Timer { Interval = 50 };
            // The open forms are copied with ToList first because answer may close a form, which
            // changes Application.OpenForms during the loop.
            timer.Tick += delegate { foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList()) answer(f); };
            timer.Start();
            act();
            timer.Dispose();
        }

        [Fact]
        public void McaFindsTheFractionsOfATwoComponentComposite()
        {
            string dir = TestData.NewFolder();
            PhotochemcadData data = new PhotochemcadData();
            // The composite is exactly 0.3 of the 420 nm band plus 0.7 of the 500 nm band, so an
            // exact fit exists and the residual should be near zero.
            Add(data, dir, "mix.abs.txt", "Abs", x => 0.3 * Band(x, 420) + 0.7 * Band(x, 500));
            Add(data, dir, "b.abs.txt", "Abs", x => Band(x, 420));
            Add(data, dir, "c.abs.txt", "Abs", x => Band(x, 500));
            // Index 0 (mix) is fitted as the composite and indices 1 and 2 (b, c) as its
            // components, in the order they were added.
            MCA mca = new MCA(new List<int> { 0, 1, 2 }, data);
            // OK stays disabled until a fit has succeeded.
            Assert.False(Get<Button>(mca, "btnOK").Enabled);

            TestData.Click(mca, "btnFit_Click");

            Assert.Equal(0.3, mca.pFractions[0], 3);
            Assert.Equal(0.7, mca.pFractions[1], 3);
            Assert.True(mca.lsq < 1e-6);
            // No range was typed, so the fit covers the full 300 to 700 nm of the data.
            Assert.Equal(300, mca.minWave);
            Assert.Equal(700, mca.maxWave);
            // Row 0 is the composite, so row 2 is component c, whose fraction is shown with four
            // decimals.
            Assert.Equal("0.7000", Get<DataGridView>(mca, "dataGridView1").Rows[2].Cells[1].Value);
            Assert.True(Get<Button>(mca, "btnOK").Enabled);
            TestData.Click(mca, "btnOK_Click");
            Assert.Equal(DialogResult.OK, mca.DialogResult);

            // From the menu, with another spectrum listed first and not selected, the residual is
            // the composite less the fit.
            PhotoChemCADMainForm form = TestData.NewMainForm();
            // The extra spectrum goes in row 0 and is left unselected, so the menu must fit only
            // the selected rows and not simply the first ones listed.
            form.AddToSelectedSpecForm(TestData.Gaussian(dir, "d.abs.txt", 620, 20, 0.5f), "Abs");
            foreach (string f in new[] { "mix", "b", "c" }) form.AddToSelectedSpecForm(Path.Combine(dir, f + ".abs.txt"), "Abs");
            DataGridView list = Get<DataGridView>(TestData.Field(form, "mySelectedSpec"), "dataGridView1");
            list.ClearSelection();
            // Rows 1 to 3 hold mix, b and c after the extra spectrum in row 0.
            for (int i = 1; i < 4; i++) list.Rows[i].Cells[1].Selected = true;
            // The menu opens MCA modally; the timer clicks Fit and then OK on it.
            Answering(f => { TestData.Click(f, "btnFit_Click"); TestData.Click(f, "btnOK_Click"); }, () => TestData.Click(form, "mcaToolStripMenuItem_Click"));
            // An exact fit is reported as a 100.0 % match in the chart's results text.
            Assert.Contains("% Match: 100.0", Get<chartplot>(form, "myChartPlot").mcaResults);
        }

        [Fact]
        public void McaRefusesANonNumberAndAnEmptyRange()
        {
            string dir = TestData.NewFolder();
            PhotochemcadData data = new PhotochemcadData();
            Add(data, dir, "mix.abs.txt", "Abs", x => Band(x, 450));
            Add(data, dir, "b.abs.txt", "Abs", x => Band(x, 420));
            Add(data, dir, "c.abs.txt", "Abs", x => Band(x, 500));
            MCA mca = new MCA(new List<int> { 0, 1, 2 }, data);
            TextBox min = Get<TextBox>(mca, "txtMinWave"), max = Get<TextBox>(mca, "txtMaxWave");

            // The letter O in place of zeros makes the value not a number, and RunFit returns the
            // message instead of fitting.
            min.Text = "4OO";
            Assert.Contains("two numbers", (string)Call(mca, "RunFit"));
            min.Text = "500";
            // Equal limits leave no wavelengths to fit, which is refused as an empty range.
            max.Text = "500";
            Assert.Contains("empty", (string)Call(mca, "RunFit"));

            // After both refusals no fractions are stored and OK is still disabled.
            Assert.Empty(mca.pFractions);
            Assert.False(Get<Button>(mca, "btnOK").Enabled);
        }

        // E = 3, 1 gives E' = 0.75, 0.25; with Q = 0.5, 0.8 and T = 0.5, 0 the chain gives
        // Q' = 0.1875 and (0.25 + 0.375) * 0.8 = 0.5.
        static void FillForwardRows(DataGridView grid)
        {
            // Column 1 takes the relative amount E and column 4 the transfer efficiency T; only
            // the first row gets a T here.
            grid.Rows[0].Cells[1].Value = "3";
            grid.Rows[0].Cells[4].Value = "0.5";
            grid.Rows[1].Cells[1].Value = "1";
        }

        [Fact]
        public void ForwardSimulationGivesTheActualQuantumYields()
        {
            string dir = TestData.NewFolder();
            PhotochemcadData data = new PhotochemcadData();
            // Each quantum yield is set on its spectrum before NormalizeAllEMS and is the Q used
            // by the chain.
            Add(data, dir, "b.ems.txt", "Ems", x => Band(x, 450)).fQuantumYield = 0.5f;
            Add(data, dir, "c.ems.txt", "Ems", x => Band(x, 520)).fQuantumYield = 0.8f;
            data.NormalizeAllEMS();
            EnergyTransfer et = new EnergyTransfer(new List<int> { 0, 1 }, data);
            // Forward mode computes Q' from typed E and T instead of fitting.
            TestData.Click(et, "radioForward_Click");
            DataGridView grid = Get<DataGridView>(et, "dataGridView1");
            FillForwardRows(grid);

            TestData.Click(et, "btnFinish_Click");

            Assert.Equal(0.1875f, et.pFractions[0], 5);
            Assert.Equal(0.5f, et.pFractions[1], 5);
            // The total is the sum of the Q' values: 0.1875 + 0.5 = 0.6875.
            Assert.Equal(0.6875f, et.newTotalQY, 5);
            // Column 5 shows each row's Q' with five decimals.
            Assert.Equal("0.50000", grid.Rows[1].Cells[5].Value);
            Assert.Equal(new[] { "2", "0.6875" }, (string[])TestData.Field(et, "m_sResult"));
            Assert.True(et.bForwardAnalysis);
            // A second Run gives the same results, not doubled ones.
            TestData.Click(et, "btnFinish_Click");
            // Near compares floats within 1e-5, since exact equality would fail on rounding.
            Assert.Equal(new[] { 0.1875f, 0.5f }, et.pFractions.ToArray(), new Near(1e-5f));
            Assert.Equal(0.6875f, et.newTotalQY, 5);
        }

        [Fact]
        public void CalculatorComputesTheActualQuantumYieldsOfTypedRows()
        {
            EnergyTransfer et = new EnergyTransfer(new List<int>(), new PhotochemcadData());
            // With no spectra given, the calculator-only flag makes Run work from the typed rows
            // alone.
            et.bCalculatorOnly = true;
            DataGridView grid = Get<DataGridView>(et, "dataGridView1");
            // Cells are name, E, E', Q and T; the comma in the name is there to check quoting in
            // the saved table.
            grid.Rows.Add("donor, A", "", null, "0.5", "0");
            grid.Rows.Add("acceptor", "", null, "0.8", "0");
            FillForwardRows(grid);

            TestData.Click(et, "btnFinish_Click");

            // E' is E over the sum of E: 1 / (3 + 1) = 0.25.
            Assert.Equal("0.25", grid.Rows[1].Cells[2].Value);
            Assert.Equal(0.1875f, et.pFractions[0], 5);
            Assert.Equal("0.50000", grid.Rows[1].Cells[5].Value);
            // The name with a comma is quoted in the saved table.
            string csv = Path.Combine(TestData.NewFolder(), "et.csv");
            // The timer fills the file-name box (the combo box whose text holds no '*') with the
            // path and presses Save on the save dialog.
            Answering(f => { foreach (Control c in f.Controls) if (c.GetType() == typeof(ComboBox) && !c.Text.Contains("*")) c.Text = csv; f.Controls.OfType<Button>().First(b => b.Text == "Save").PerformClick(); }, () => TestData.Click(et, "btnSave_Click"));
            // The donor row is written as its quoted name, E = 3 and E' = 0.75.
            Assert.Contains(",\"donor, A\",3,0.75,", File.ReadAllText(csv));
            TestData.Click(et, "btnOK_Click");
            Assert.Equal(DialogResult.OK, et.DialogResult);
        }

        [Fact]
        public void ReverseAnalysisGivesBackTheTransferEfficiencies()
        {
            // E' = 0.5, 0.3, 0.2, Q = 0.5, 0.6, 0.8 and T = 0.6, 0.4, 0 give Q' = 0.1, 0.216,
            // 0.352 by the chain; the array emits their sum of the unit-area components.
            string dir = TestData.NewFolder();
            PhotochemcadData data = new PhotochemcadData();
            // This spectrum is never passed on: the list starting at 1 makes the array the
            // composite, followed by components c0 to c2.
            Add(data, dir, "other.ems.txt", "Ems", x => Band(x, 650));
            // Its quantum yield is the sum of the three Q': 0.1 + 0.216 + 0.352 = 0.668.
            Add(data, dir, "array.ems.txt", "Ems", x => 0.1 * Band(x, 450) + 0.216 * Band(x, 520) + 0.352 * Band(x, 600)).fQuantumYield = 0.668f;
            float[] peaks = { 450, 520, 600 }, qs = { 0.5f, 0.6f, 0.8f };
            for (int i = 0; i < 3; i++)
            {
                float peak = peaks[i];
                Add(data, dir, "c" + i + ".ems.txt", "Ems", x => Band(x, peak)).fQuantumYield = qs[i];
            }
            data.NormalizeAllEMS();
            EnergyTransfer et = new EnergyTransfer(new List<int> { 1, 2, 3, 4 }, data);
            // Reverse analysis with the last T held at zero, fitting the other T values to the
            // composite.
            TestData.Click(et, "radopReverseT0_Click");
            DataGridView grid = Get<DataGridView>(et, "dataGridView1");
            // E = 5, 3, 2 normalize to E' = 0.5, 0.3, 0.2.
            string[] es = { "5", "3", "2" };
            for (int i = 0; i < 3; i++) grid.Rows[i].Cells[1].Value = es[i];

            TestData.Click(et, "btnFinish_Click");

            Assert.Equal(new[] { 0.6f, 0.4f, 0f }, et.pTs.ToArray(), new Near(1e-3f));
            Assert.Equal(new[] { 0.1f, 0.216f, 0.352f }, et.pFractions.ToArray(), new Near(1e-3f));
            Assert.Equal(0.668f, et.newTotalQY, 3);
            Assert.False(et.bForwardAnalysis);
            // A second Run neither adds to the results nor scales the tolerance again.
            float tolerance = Get<FlexibleSimplex>(et, "simplex").tolerance;
            TestData.Click(et, "btnFinish_Click");
            Assert.Equal(new[] { 0.6f, 0.4f, 0f }, et.pTs.ToArray(), new Near(1e-3f));
            Assert.Equal(0.668f, et.newTotalQY, 3);
            Assert.Equal(tolerance, Get<FlexibleSimplex>(et, "simplex").tolerance);
            // The factorial search evaluates each grid point once, with its own T values.
            et.bReverse = false;
            et.bFactorial = true;
            TestData.Click(et, "btnFinish_Click");
            // One actual Q per component, so a second search does not append to the list.
            Assert.Equal(3, Get<List<float>>(et, "ActualQs").Count);
            Assert.Contains(et.bestTenTsets, t => Math.Abs(t[0] - 0.6f) < 1e-3 && Math.Abs(t[1] - 0.4f) < 1e-3);
            // A wavelength that is not a number gives a message, not an exception.
            bool told = false;
            // The O at the end of the last line is a letter, so that wavelength is not a number.
            Get<TextBox>(et, "txtSelectedWavelength").Text = "450,5\r\n520\r\n600\r\n55O";
            // The timer closes the message window that Run opens and records that it appeared.
            Answering(f => { told = true; f.Close(); }, () => TestData.Click(et, "btnFinish_Click"));
            Assert.True(told);
        }

        /// <summary>
        /// Tolerance comparer for comparing sequences of floats in xUnit's Assert.Equal.
        /// </summary>
        class Near : IEqualityComparer<float>
        {
            float d;
            public Near(float d) { this.d = d; }
            public bool Equals(float a, float b) { return Math.Abs(a - b) <= d; }
            /// <summary>
            /// A constant hash keeps values that Equals treats as near from being split by their
            /// hash codes.
            /// </summary>
            public int GetHashCode(float a) { return 0; }
        }

        [Fact]
        public void CostFunctionUsesOnlyTheTransferEfficienciesTheChainNeeds()
        {
            FlexibleSimplex simplex = new FlexibleSimplex();
            // With identity component intensities over two wavelengths, the modelled composite at
            // each wavelength equals that component's Q' directly.
            simplex.m_pAllComponentsIntensities = new List<List<float>> { new List<float> { 1, 0 }, new List<float> { 0, 1 } };
            simplex.m_pCompositeIntensities = new List<float> { 0.2f, 0.5f };
            simplex.m_numWaves = 2;
            List<float> e = new List<float> { 0.75f, 0.25f }, q = new List<float> { 0.5f, 0.8f };

            // T = 0.5, 0: Q' = 0.1875, 0.5, so the residual is 0.0125^2.
            double one = simplex.EnergyTransferCostFunction(new float[] { 0.5f }, e, q, true);
            Assert.Equal(0.0125 * 0.0125, one, 8);
            // Extra values, and a last T with zeroLastT, are not used.
            Assert.Equal(one, simplex.EnergyTransferCostFunction(new float[] { 0.5f, 0.9f, 0.3f, 0.2f, 0.1f }, e, q, true), 10);
            // Without zeroLastT the last T counts: T = 0.5, 0.5 halves the second Q'.
            Assert.Equal(0.0125 * 0.0125 + 0.25 * 0.25, simplex.EnergyTransferCostFunction(new float[] { 0.5f, 0.5f }, e, q, false), 8);
        }

        [Fact]
        public void MinimizerConvergesOnACurvedValley()
        {
            FlexibleSimplex simplex = new FlexibleSimplex();
            // The Rosenbrock function: a long curved valley with its only minimum at (1, 1),
            // started from (-1.2, 1).
            Func<float[], double> rosenbrock = x => (1 - x[0]) * (1 - x[0]) + 100 * (x[1] - x[0] * x[0]) * (x[1] - x[0] * x[0]);

            // Each coordinate is bounded to [-2, 2], which contains the minimum.
            float[] best = simplex.Minimize(rosenbrock, new float[] { -1.2f, 1 }, -2, 2);

            Assert.Equal(1, best[0], 2);
            Assert.Equal(1, best[1], 2);
        }

        [Fact]
        public void MinimizerStaysWithinTheBounds()
        {
            FlexibleSimplex simplex = new FlexibleSimplex();
            // Starting lowest at 1 and highest at 0 ensures that any evaluated coordinate updates
            // them.
            float lowest = 1, highest = 0;
            Func<float[], double> cost = x =>
            {
                // Records the extreme coordinates of every point evaluated, to prove that no point
                // outside the bounds is ever tried.
                foreach (float v in x) { lowest = Math.Min(lowest, v); highest = Math.Max(highest, v); }
                return (x[0] - 1.5) * (x[0] - 1.5) + (x[1] + 0.3) * (x[1] + 0.3) + (x[2] - 0.4) * (x[2] - 0.4);
            };

            // The unbounded minimum (1.5, -0.3, 0.4) lies outside [0, 1] in its first two
            // coordinates, so the bounded best is (1, 0, 0.4).
            float[] best = simplex.Minimize(cost, new float[] { 0.5f, 0.5f, 0.5f }, 0, 1);

            Assert.Equal(new[] { 1f, 0f, 0.4f }, best, new Near(1e-4f));
            Assert.True(lowest >= 0 && highest <= 1);
        }
    }
}
