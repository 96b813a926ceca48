/*
 * Drives the curve dialogs through the main form's menu and toolbar handlers. Answer waits for the
 * modal dialog with a timer, fills private controls by reflection and checks them with the
 * dialog's private ReadInput. It then presses OK, and each test inspects the spectra added to
 * form.myData.SelectedSpectra. Other tests build a dialog directly and call ReadInput or AddTerm,
 * to check parsing and refusal without a main form.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace PhotoChemCAD.Tests
{
    /// <summary>
    /// CURVES menu: blackbody, Gaussian, Lorentzian, spectrum simulation and spectrum math.
    /// </summary>
    [DisposeForms]
    public class CurveTests
    {
        /// <summary>
        /// Runs a main form handler that opens dialog T. A timer answers the dialog inside its
        /// modal loop: fills it and presses OK through the dialog's own handler. A refused value
        /// or a failure cancels the dialog instead of showing a MessageBox, and fails the test.
        /// </summary>
        static void Answer<T>(PhotoChemCADMainForm form, string handler, Action<T> fill) where T : Form
        {
            // Exceptions raised in the Tick handler happen inside the dialog's modal loop. They
            // are kept here and rethrown once the handler click returns.
            Exception error = null;
            // This is the Windows Forms timer, so Tick runs on the UI thread and is pumped by the
            // modal dialog's own message loop.
            Timer timer = new Timer { Interval = 20 };
            timer.Tick += delegate
            {
                // Ticks that fire before the dialog is shown find nothing and wait for the next 20
                // ms interval.
                T dlg = Application.OpenForms.OfType<T>().FirstOrDefault();
                if (dlg == null) return;
                // The timer is stopped before filling, so a later tick cannot fill or close the
                // same dialog a second time.
                timer.Stop();
                try
                {
                    fill(dlg);
                    // ReadInput returns null when the input is accepted and a message otherwise.
                    // Calling it first lets the test report that message, where btnOK_Click would
                    // show a MessageBox.
                    string msg = (string)Call(dlg, "ReadInput");
                    if (msg == null) TestData.Click(dlg, "btnOK_Click");
                    else error = new Exception("refused: " + msg);
                }
                catch (Exception ex) { error = ex; }
                // Unless OK closed the dialog, setting Cancel ends the modal loop. Without this,
                // the Click below would never return on a refusal or an exception.
                if (dlg.DialogResult != DialogResult.OK) dlg.DialogResult = DialogResult.Cancel;
            };
            timer.Start();
            // Blocks until the dialog closes; the timer answers it meanwhile.
            TestData.Click(form, handler);
            timer.Dispose();
            if (error != null) throw error;
        }

        /// <summary>
        /// Invokes a private, parameterless instance method and returns its result, for example
        /// ReadInput's message or null.
        /// </summary>
        static object Call(object target, string name)
        {
            return target.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, null);
        }

        /// <summary>
        /// A combo box is set by choosing the item with that text; any other control gets the text
        /// directly.
        /// </summary>
        static void Set(object dlg, string control, string text)
        {
            Control c = (Control)TestData.Field(dlg, control);
            if (c is ComboBox) ((ComboBox)c).SelectedItem = text;
            else c.Text = text;
        }

        static string Text(object dlg, string control)
        {
            return ((Control)TestData.Field(dlg, control)).Text;
        }

        /// <summary>
        /// Finds the point by exact float equality on X, so x must be one of the sampled
        /// wavelengths; First throws when none matches.
        /// </summary>
        static float Y(Spectrum spec, float x)
        {
            return spec.m_pointArray.Cast<System.Drawing.PointF>().First(p => p.X == x).Y;
        }

        /// <summary>
        /// Fills one term and asserts the dialog's AddTerm returned null, meaning the term was
        /// accepted.
        /// </summary>
        static void AddTerm(SpectrumSimulation dlg, string func, string peak, string width, string height)
        {
            Set(dlg, "cboFunction", func);
            Set(dlg, "txtPeak", peak);
            Set(dlg, "txtWidth", width);
            Set(dlg, "txtHeight", height);
            Assert.Null(Call(dlg, "AddTerm"));
        }

        /// <summary>
        /// The range is entered reversed, 700 to 400. The curve starts at 400, and 301 points means
        /// 1 nm steps from 400 to 700 inclusive. Reopening from the toolbar shows the ordered range
        /// and the same temperature.
        /// </summary>
        [Fact]
        public void BlackbodyAddsCurveAndReopensWithLastValues()
        {
            PhotoChemCADMainForm form = TestData.NewMainForm();
            Answer<BlackBody>(form, "blackbodyRadiationToolStripMenuItem_Click", d =>
            {
                Set(d, "txtLow", "700");
                Set(d, "txtHigh", "400");
                Set(d, "txtTemperature", "3000");
            });

            Spectrum bb = form.myData.SelectedSpectra.Single();
            Assert.Equal("Blackbody radiation at 3000", bb.cName);
            Assert.Equal("Ems", bb.SpecType);
            Assert.Equal(400, bb.minX);
            Assert.Equal(301, bb.m_pointArray.Count);
            Assert.Equal(Distribution.ComputeBlackBodyPoint(400, 700, 3000, 500), Y(bb, 500), 5);

            string[] seen = null;
            Answer<BlackBody>(form, "toolStripBlackbody_Click", d =>
                seen = new[] { Text(d, "txtLow"), Text(d, "txtHigh"), Text(d, "txtTemperature") });
            Assert.Equal(new[] { "400", "700", "3000" }, seen);
        }

        /// <summary>
        /// The Lorentzian dialog opens with no input and still adds a curve from the Gaussian's
        /// values: peak 500, width 20, height 2, range 400 to 600. Only the width label changes.
        /// </summary>
        [Fact]
        public void GaussianThenLorentzianShareTheLastValues()
        {
            PhotoChemCADMainForm form = TestData.NewMainForm();
            string label = null;
            Answer<GaussianLorentzian>(form, "gaussianDistributionToolStripMenuItem_Click", d =>
            {
                label = Text(d, "lblWidth");
                Set(d, "txtPeak", "500");
                Set(d, "txtWidth", "20");
                Set(d, "txtHeight", "2");
                Set(d, "txtLow", "400");
                Set(d, "txtHigh", "600");
            });
            Assert.Equal("Standard deviation (nm)", label);
            Answer<GaussianLorentzian>(form, "lorentzianDistributionToolStripMenuItem_Click", d => label = Text(d, "lblWidth"));
            Assert.Equal("fwhm (nm)", label);

            Spectrum g = form.myData.SelectedSpectra[0], l = form.myData.SelectedSpectra[1];
            Assert.Equal("Gaussian at 500 & 20", g.cName);
            Assert.Equal("Lorentzian at 500 & 20", l.cName);
            Assert.Equal(201, l.m_pointArray.Count);
            // 520 is one standard deviation above the 500 peak, so the Gaussian gives 2·exp(-0.5).
            Assert.Equal(2 * (float)Math.Exp(-0.5), Y(g, 520), 4);
            // With a 20 nm fwhm, 510 lies half a width from the peak, so the Lorentzian falls to
            // half of 2, which is 1.
            Assert.Equal(1, Y(l, 510), 4);
        }

        /// <summary>
        /// The terms are a Gaussian at 450 (sd 20, height 1) and a Lorentzian at 500 (fwhm 30,
        /// height 0.5). The reversed range 600 to 400 still gives 201 points.
        /// </summary>
        [Fact]
        public void SimulationAddsTheSumOfItsTerms()
        {
            PhotoChemCADMainForm form = TestData.NewMainForm();
            Answer<SpectrumSimulation>(form, "toolStripSpecCreator_Click", d =>
            {
                AddTerm(d, "Gaussian", "450", "20", "1");
                AddTerm(d, "Lorentzian", "500", "30", "0.5");
                Set(d, "txtLow", "600");
                Set(d, "txtHigh", "400");
            });

            Spectrum sim = form.myData.SelectedSpectra.Single();
            Assert.Equal("Abs", sim.SpecType);
            Assert.Equal(201, sim.m_pointArray.Count);
            // At 450 the Gaussian is at its height 1. The Lorentzian is 50 nm away with half width
            // 15, giving 0.5·15²/(15²+50²) = 0.5·225/2725.
            Assert.Equal(1 + 0.5f * 225 / (225 + 2500), Y(sim, 450), 4);
            // At 500 the Gaussian is 50 nm off its peak: exp(-50²/(2·20²)) = exp(-2500/800), plus
            // the Lorentzian's full 0.5.
            Assert.Equal((float)Math.Exp(-2500 / 800.0) + 0.5f, Y(sim, 500), 4);
        }

        /// <summary>
        /// Delta terms take no width, and each is recorded as "peak,height". A list made only of
        /// Delta terms yields an "Empty" spectrum whose line data hold the two peaks.
        /// </summary>
        [Fact]
        public void DeltaOnlyListGivesLineSpectrum()
        {
            PhotoChemCADMainForm form = TestData.NewMainForm();
            List<string> parameters = null;
            Answer<SpectrumSimulation>(form, "spectrumSimulationToolStripMenuItem_Click", d =>
            {
                AddTerm(d, "Delta", "480", "", "0.7");
                AddTerm(d, "Delta", "560", "", "0.4");
                parameters = d.parameters;
            });

            Assert.Equal(new[] { "480,0.7", "560,0.4" }, parameters);
            Spectrum sim = form.myData.SelectedSpectra.Single();
            Assert.Equal("Empty", sim.SpecType);
            Assert.Equal(new[] { 480f, 560f }, sim.GetLineData().Select(v => v.peak));
            Assert.Equal(0.7f, Y(sim, 480), 5);
        }

        /// <summary>
        /// The formulas A+2B, 1/2A-B and C each append one spectrum after the three loaded ones, so
        /// 3 + 3 = 6. The new spectra sit at indexes 3, 4 and 5 in formula order.
        /// </summary>
        [Fact]
        public void SpectrumMathAddsOneSpectrumPerFormula()
        {
            string dir = TestData.NewFolder();
            PhotoChemCADMainForm form = TestData.NewMainForm();
            form.AddToSelectedSpecForm(TestData.Gaussian(dir, "a.abs.txt", 450, 20, 0.8f), "Abs");
            form.AddToSelectedSpecForm(TestData.Gaussian(dir, "b.abs.txt", 520, 25, 0.5f), "Abs");
            form.AddToSelectedSpecForm(TestData.Gaussian(dir, "c.abs.txt", 600, 0.3f, 1), "Abs");
            Spectrum a = form.myData.SelectedSpectra[0], b = form.myData.SelectedSpectra[1];

            Answer<SpectrumMath>(form, "toolStripSpecGenerator_Click", d => Set(d, "txtFormulas", "A+2B\r\n1/2A-B\r\nC"));

            Assert.Equal(6, form.myData.SelectedSpectra.Count);
            Spectrum sum = form.myData.SelectedSpectra[3], diff = form.myData.SelectedSpectra[4];
            Assert.Equal("(A+2B) spec", sum.cName);
            Assert.Equal("(1/2A-B) spec", diff.cName);
            Assert.Equal(a.GetIntensity(480) + 2 * b.GetIntensity(480), Y(sum, 480), 5);
            Assert.Equal(0.5f * a.GetIntensity(480) - b.GetIntensity(480), Y(diff, 480), 5);
            // B doubled peaks at about 1.0 near 520. A's 0.8 at 450 plus twice B's small tail
            // there stays lower, so the sum's peak is found at 520.
            Assert.Equal(520, sum.fWavelength);
            // A band whose neighbours are already below half height still has its peak found.
            Assert.Equal(600, form.myData.SelectedSpectra[5].fWavelength);
        }

        /// <summary>
        /// Parsing runs under German culture, where the decimal separator is a comma, yet "1/2"
        /// still becomes "0.5". A blank line is dropped and surrounding spaces are trimmed. Each
        /// term reads "letter,coefficient,sign,row,type", where the row is the letter's position in
        /// the list and the type comes from the parenthesized entry. The first term has an empty
        /// sign.
        /// </summary>
        [Fact]
        public void FormulaTermsCarryRowAndTypeAndRangeIsOrdered()
        {
            SpectrumMath d = new SpectrumMath(new List<string> { "A (Abs)", "B (Ems)" }, 300, 700);
            Set(d, "txtFormulas", "1/2A-B\r\n\r\n B + 3A \r\nA+2B-B");
            Set(d, "txtLow", "650");
            Set(d, "txtHigh", "350");

            Assert.Null(TestData.InCulture("de-DE", () => Call(d, "ReadInput")));
            Assert.Equal(new[] { "1/2A-B", "B + 3A", "A+2B-B" }, d.userFormulas);
            Assert.Equal(new[] { "A,0.5,,0,Abs", "B,1,-,1,Ems" }, d.formulas[0]);
            Assert.Equal(new[] { "B,1,,1,Ems", "A,3,+,0,Abs" }, d.formulas[1]);
            Assert.Equal(new[] { "A,1,,0,Abs", "B,2,+,1,Ems", "B,1,-,1,Ems" }, d.formulas[2]);
            Assert.Equal(350, d.low);
            Assert.Equal(650, d.high);
        }

        /// <summary>
        /// The refused formulas are an unknown letter C, a lowercase letter, a blank text and a
        /// decimal numerator. After a refusal nothing is stored: formulas stays empty and the
        /// BlackBody keeps 5776. Messages name the bad text or the field, and for the width that is
        /// its label.
        /// </summary>
        [Fact]
        public void DialogsRefuseBadInputAndKeepTheirValues()
        {
            SpectrumMath math = new SpectrumMath(new List<string> { "A (Abs)", "B (Abs)" }, 300, 700);
            foreach (string bad in new[] { "A+2C", "a", "  \r\n ", "1.5/2A" })
            {
                Set(math, "txtFormulas", bad);
                Assert.NotNull(Call(math, "ReadInput"));
            }
            Set(math, "txtFormulas", "A");
            Set(math, "txtHigh", "7OO");
            Assert.Contains("7OO", (string)Call(math, "ReadInput"));
            Assert.Empty(math.formulas);

            BlackBody bb = new BlackBody(200, 800, 5776);
            Set(bb, "txtTemperature", "5x00");
            Assert.Contains("Temperature", (string)Call(bb, "ReadInput"));
            Assert.Equal(5776, bb.temperature);

            GaussianLorentzian gl = new GaussianLorentzian("Gaussian Distribution", 300, 20, 1, 200, 800, "Standard deviation (nm)");
            Set(gl, "txtWidth", "");
            Assert.Contains("Standard deviation", (string)Call(gl, "ReadInput"));

            // The simulation refuses OK with no terms. An AddTerm with the letter O in the peak is
            // refused and adds no function.
            SpectrumSimulation sim = new SpectrumSimulation(200, 800);
            Assert.NotNull(Call(sim, "ReadInput"));
            Set(sim, "txtPeak", "5OO");
            Assert.NotNull(Call(sim, "AddTerm"));
            Assert.Empty(sim.functions);
        }
    }
}
