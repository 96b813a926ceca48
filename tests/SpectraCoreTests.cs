using System.Drawing;
using System.IO;
using Xunit;

namespace PhotoChemCAD.Tests
{
    public class SpectraCoreTests
    {
        [Fact]
        public void OpenedDataFileIsListedAndPlotted()
        {
            string dir = TestData.NewFolder();
            string abs = TestData.Gaussian(dir, "dye.abs.txt", 450, 20, 0.8f);
            PhotoChemCADMainForm form = TestData.NewMainForm();

            form.AddToSelectedSpecForm(abs, "Abs");

            Assert.Single(form.myData.SelectedSpectra);
            Assert.Equal(450, form.myData.SelectedSpectra[0].fWavelength);
            Assert.Equal(300, form.myData.totalLowX);
        }
    }
}
