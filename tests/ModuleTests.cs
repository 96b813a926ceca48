/*
 * Each test opens Gaussian spectra through the main form and builds a calculation dialog on the
 * resulting Spectrum objects. It types the inputs that are missing from the data, then clicks
 * Calculate or invokes the private Calculate method, which returns the refusal message. Results
 * are read back by parsing the dialog's text boxes in the invariant culture.
 */
using System.Globalization;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace PhotoChemCAD.Tests
{
    /// <summary>
    /// The oscillator strength, natural radiative lifetime and Forster dialogs, on Gaussian bands
    /// opened as data files (epsilon and quantum yield 0, so both are typed in), against values
    /// worked out by hand.
    /// </summary>
    [DisposeForms]
    public class ModuleTests
    {
        static Spectrum Open(PhotoChemCADMainForm form, string path, string type)
        {
            form.AddToSelectedSpecForm(path, type);
            // The spectrum just opened is the last of the selected spectra.
            return form.myData.SelectedSpectra[form.myData.SelectedSpectra.Count - 1];
        }

        static void Type(Form dialog, string box, string text)
        {
            ((TextBox)TestData.Field(dialog, box)).Text = text;
        }

        static float Result(Form dialog, string box)
        {
            // Parses with invariant formatting; a blank box throws FormatException.
            return float.Parse(((TextBox)TestData.Field(dialog, box)).Text, NumberFormatInfo.InvariantInfo);
        }

        static string Calculate(Form dialog)
        {
            return (string)dialog.GetType().GetMethod("Calculate", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(dialog, null);
        }

        [Fact]
        public void OscillatorStrengthOfAGaussianBand()
        {
            string dir = TestData.NewFolder();
            PhotoChemCADMainForm form = TestData.NewMainForm();
            Spectrum abs = Open(form, TestData.Gaussian(dir, "dye.abs.txt", 450, 20, 0.8f), "Abs");
            OscillatorStrength dialog = new OscillatorStrength(abs);
            // The integration range defaults to the data bounds of 300 to 700 nm.
            Assert.Equal("300", ((TextBox)TestData.Field(dialog, "txtLow")).Text);
            Assert.Equal("700", ((TextBox)TestData.Field(dialog, "txtHigh")).Text);

            Type(dialog, "txtEpsilon", "40000");
            TestData.Click(dialog, "btnCalculate_Click");

            // Gaussian in nm (peak 450, sigma 20, eps 40000 at the peak); dv = 1e7/x^2 dx:
            // eps 1e7 sigma sqrt(2 pi)/450^2 (1 + 3 s^2/450^2 + 15 s^4/450^4) = 9.9620e7
            Assert.Equal(9.9620e7, Result(dialog, "txtArea"), 0.0004e7);
            // The strength is 4.32e-9 times the area: 4.32e-9 × 9.962e7 ≈ 0.4304.
            Assert.Equal(0.4304, Result(dialog, "txtStrength"), 0.0005);
        }

        [Fact]
        public void NaturalRadiativeLifetimeOfGaussianBands()
        {
            string dir = TestData.NewFolder();
            PhotoChemCADMainForm form = TestData.NewMainForm();
            Spectrum abs = Open(form, TestData.Gaussian(dir, "dye.abs.txt", 450, 20, 0.8f), "Abs");
            Spectrum ems = Open(form, TestData.Gaussian(dir, "dye.ems.txt", 500, 10, 1), "Ems");
            StricklerBerg dialog = new StricklerBerg(ems, abs);

            Type(dialog, "txtRefractiveIndex", "1.5");
            Type(dialog, "txtEpsilon", "40000");
            Type(dialog, "txtQuantumYield", "0.5");
            TestData.Click(dialog, "btnCalculate_Click");

            // <v^-3>^-1 = 1e21/(500^3 + 3*500*10^2) = 7.9904e12 cm-3;
            // int eps/v dv = int eps/x dx = 40000*20 sqrt(2 pi)/450 (1 + s^2/450^2 + 3 s^4/450^4) = 4465.08;
            // tau0 = 1e9/(2.880e-9 * 1.5^2 * 7.9904e12 * 4465.08) = 4.3254 ns
            Assert.Equal(4.325, Result(dialog, "txtTau0"), 0.005);
            // The measured lifetime is the quantum yield times tau0: 0.5 × 4.325 ≈ 2.163 ns.
            Assert.Equal(2.163, Result(dialog, "txtTau"), 0.003);
        }

        [Fact]
        public void ForsterOverlapDistanceAndEfficiency()
        {
            string dir = TestData.NewFolder();
            PhotoChemCADMainForm form = TestData.NewMainForm();
            Spectrum ems = Open(form, TestData.Gaussian(dir, "donor.ems.txt", 500, 10, 1), "Ems");
            // flat to 2e-8 over 300-700 nm, so eps_A is 50000 under the whole donor band
            Spectrum abs = Open(form, TestData.Gaussian(dir, "acceptor.abs.txt", 500, 1e6f, 1), "Abs");
            Forster dialog = new Forster(ems, abs);

            Type(dialog, "txtQuantumYield", "0.5");
            Type(dialog, "txtEpsilon", "50000");
            TestData.Click(dialog, "btnCalculate_Click");

            // J = 50000 <x^4> = 50000 (500^4 + 6*500^2*10^2 + 3*10^4) = 3.1325e15;
            // R0 = 0.02108 (0.6667*0.5*3.1325e15/1.4^4)^(1/6) = 5.3652 nm; E(5 nm) = 0.6042
            Assert.Equal(3.1325e15, Result(dialog, "txtOverlap"), 0.0005e15);
            Assert.Equal(5.365, Result(dialog, "txtR0"), 0.005);
            // E = 1 / (1 + (5/5.3652)^6) = 1 / (1 + 0.655) ≈ 0.604.
            Assert.Equal(0.604, Result(dialog, "txtEfficiency"), 0.001);
        }

        [Fact]
        public void ValuesOutOfRangeOrNotNumbersAreRefused()
        {
            string dir = TestData.NewFolder();
            PhotoChemCADMainForm form = TestData.NewMainForm();
            Spectrum abs = Open(form, TestData.Gaussian(dir, "dye.abs.txt", 450, 20, 0.8f), "Abs");
            Spectrum ems = Open(form, TestData.Gaussian(dir, "dye.ems.txt", 500, 10, 1), "Ems");

            OscillatorStrength os = new OscillatorStrength(abs);
            Type(os, "txtEpsilon", "40000");
            // 250 nm is below the data's 300 nm start, so the range is refused.
            Type(os, "txtLow", "250");
            Assert.Contains("band", Calculate(os));
            Type(os, "txtLow", "500");
            // Equal limits leave an empty band, which is also refused.
            Type(os, "txtHigh", "500");
            Assert.Contains("band", Calculate(os));
            Type(os, "txtHigh", "600");
            // NaN parses as a float but is refused as not a number, and the strength stays blank.
            Type(os, "txtEpsilon", "NaN");
            Assert.Contains("numbers", Calculate(os));
            Assert.Equal("", ((TextBox)TestData.Field(os, "txtStrength")).Text);

            StricklerBerg sb = new StricklerBerg(ems, abs);
            Type(sb, "txtEpsilon", "40000");
            // A zero refractive index is refused, and so is a quantum yield above 1.
            Type(sb, "txtRefractiveIndex", "0");
            Assert.Contains("refractive index", Calculate(sb));
            Type(sb, "txtRefractiveIndex", "1.4");
            Type(sb, "txtQuantumYield", "1.2");
            Assert.Contains("quantum yield", Calculate(sb));

            Forster ft = new Forster(ems, abs);
            Type(ft, "txtEpsilon", "40000");
            Type(ft, "txtDistance", "abc");
            Assert.Contains("numbers", Calculate(ft));
            // A zero distance is refused, and so is a negative κ²; after a refusal R0 stays blank.
            Type(ft, "txtDistance", "0");
            Assert.Contains("distance", Calculate(ft));
            Type(ft, "txtDistance", "5");
            Type(ft, "txtKappa2", "-0.1");
            Assert.Contains("\u03ba\u00b2", Calculate(ft));
            Assert.Equal("", ((TextBox)TestData.Field(ft, "txtR0")).Text);
        }
    }
}
