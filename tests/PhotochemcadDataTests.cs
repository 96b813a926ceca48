/*
 * Exercises PhotochemcadData and Spectrum directly, with no window shown. It covers reading
 * spectrum text files, the sums and shifts on a loaded spectrum, and the axis ranges gathered per
 * spectrum kind. It also checks the list bookkeeping that keeps rows, database indices, checkbox
 * numbers and the pictured entry in step as rows are deleted.
 */
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using Xunit;

namespace PhotoChemCAD.Tests
{
    [DisposeForms]
    public class PhotochemcadDataTests
    {
        /// <summary>
        /// Builds a spectrum with no points, with its kind set in both SpecType and DataType and
        /// its extremes preset. That is all the range and list methods read in these tests.
        /// </summary>
        static Spectrum Spec(string type, float minX, float maxX, float minY, float maxY)
        {
            return new Spectrum { SpecType = type, DataType = type, minX = minX, maxX = maxX, minY = minY, maxY = maxY };
        }

        [Fact]
        public void ReaderSkipsHeadersTakesAnySeparatorAndSorts()
        {
            string dir = TestData.NewFolder();
            string path = Path.Combine(dir, "mixed.abs.txt");
            // The header and blank lines are expected to be dropped, and so is "1,2,3", which
            // holds three numbers. The rest give (500,0.2), (400,0.9), (450,0.5) and (350,0.1), so
            // the sorted X run from 350 to 500 and the peak wavelength is 400, the X of the
            // largest Y.
            File.WriteAllLines(path, new[] { "Wavelength Absorbance", "500,0.2", "400\t0.9", "  450   0.5 ", "1,2,3", "", "350, 1e-1" });
            PhotochemcadData data = new PhotochemcadData();
            Spectrum spec = new Spectrum();

            Assert.True(data.LoadSpecData(path, spec));
            Assert.Equal(new[] { 350f, 400f, 450f, 500f }, spec.m_pointArray.ConvertAll(p => p.X));
            Assert.Equal(350, spec.minX);
            Assert.Equal(500, spec.maxX);
            Assert.Equal(0.1f, spec.minY);
            Assert.Equal(0.9f, spec.maxY);
            Assert.Equal(400, spec.fWavelength);
            Assert.Equal(path, spec.cDataFile);

            // A spectrum saved where the decimal separator is a comma reads back the same.
            string saved = Path.Combine(dir, "saved.abs.txt");
            TestData.InCulture("de-DE", () => { spec.SaveSpectrum(saved); return 0; });
            Spectrum back = new Spectrum();
            Assert.True(data.LoadSpecData(saved, back));
            Assert.Equal(spec.m_pointArray, back.m_pointArray);
        }

        [Fact]
        public void SumsKeepToTheirRangeAndAShiftIsUndone()
        {
            Spectrum spec = new Spectrum();
            Assert.True(new PhotochemcadData().LoadSpecData(TestData.Gaussian(TestData.NewFolder(), "a.abs.txt", 450, 20, 1), spec));

            // The band is sampled every nm, so only x = 450, with y = 1, falls between 449.5 and
            // 450.5, and the sum of squares is 1 to five places.
            Assert.Equal(1, spec.computeSumSquareIntensity(449.5f, 450.5f), 5);

            // With arguments 10, 1 and 2 the peak is expected to move from 450 to 460 and reach 4.
            // RestoreSpectrum must then give back height 1 at 450.
            spec.ShiftXY(10, 1, 2);
            Assert.Equal(new[] { 4f, 4f }, new[] { spec.maxY, spec.GetIntensity(460) });
            spec.RestoreSpectrum();
            Assert.Equal(new[] { 1f, 1f }, new[] { spec.maxY, spec.GetIntensity(450) });
        }

        [Fact]
        public void ReaderKeepsARecordWavelengthAndRefusesFilesWithoutPoints()
        {
            string dir = TestData.NewFolder();
            PhotochemcadData data = new PhotochemcadData();
            // A wavelength already on the record, 455, is expected to survive loading even though
            // the band peaks at 450.
            Spectrum spec = new Spectrum { fWavelength = 455 };
            Assert.True(data.LoadSpecData(TestData.Gaussian(dir, "a.abs.txt", 450, 20, 1), spec));
            Assert.Equal(455, spec.fWavelength);

            string text = Path.Combine(dir, "text.abs.txt");
            File.WriteAllText(text, "no numbers\nhere either\n");
            Assert.False(data.LoadSpecData(text, new Spectrum()));
            Assert.False(data.LoadSpecData(Path.Combine(dir, "missing.abs.txt"), new Spectrum()));
        }

        [Fact]
        public void RangesSplitByKindAndKeepDefaultsForAMissingKind()
        {
            PhotochemcadData data = new PhotochemcadData();
            data.AddSpecToSpectrumList(Spec("Abs", 300, 600, 0, 0.8f), new Point(-1, -1), -1, "a");
            data.AddSpecToSpectrumList(Spec("Empty", 250, 500, 0, 1.5f), new Point(-1, -1), -1, "b");
            data.CalculateRanges();
            // The "Empty" record counts toward the absorption Y range (high 1.5), and X spans both
            // records, from 250 to 600. With no emission record, the emission range still has its
            // high above its low.
            Assert.Equal(new[] { 250f, 600f, 0f, 1.5f }, new[] { data.totalLowX, data.totalHighX, data.totalLowAbsY, data.totalHighAbsY });
            Assert.True(data.totalHighEmsY > data.totalLowEmsY);

            data.AddSpecToSpectrumList(Spec("Ems", 400, 700, -2, 50), new Point(-1, -1), -1, "c");
            data.CalculateRanges();
            Assert.Equal(new[] { 250f, 700f, -2f, 50f }, new[] { data.totalLowX, data.totalHighX, data.totalLowEmsY, data.totalHighEmsY });
            Assert.Equal(1.5f, data.totalHighAbsY);
        }

        [Fact]
        public void DeletingKeepsRowsCheckboxesAndPictureInStep()
        {
            PhotochemcadData data = new PhotochemcadData();
            data.AddSpecToSpectrumList(Spec("Abs", 0, 1, 0, 1), new Point(1, 2), 1, "x");
            data.AddSpecToSpectrumList(Spec("Ems", 0, 1, 0, 1), new Point(1, 2), 2, "x");
            data.AddSpecToSpectrumList(Spec("Abs", 0, 1, 0, 1), new Point(-1, -1), -1, "file");
            data.picIndex = new Point(1, 2);

            // Rows 0 and 1 share the name "x" and database index (1,2), with checkbox numbers 1
            // and 2. Row 2 comes from a file and is marked with (-1,-1) and -1.
            Assert.Equal(new List<int> { 0, 1 }, data.GetRelatedSpec("x"));
            Assert.Equal(1, data.GetRowIndex(new Point(1, 2), 2));
            Assert.Equal(-1, data.GetRowIndex(new Point(1, 3), 2));

            int chk;
            // Deleting row 1 hands back its database index and checkbox number, and the file row
            // moves up to index 1.
            Assert.Equal(new Point(1, 2), data.DeleteOneSpectrum(1, out chk));
            Assert.Equal(2, chk);
            Assert.Equal(-1, data.GetRowIndex(new Point(1, 2), 2));
            Assert.Equal(1, data.GetRowIndex(new Point(-1, -1), -1));
            // Row 0 still holds picIndex (1,2), so the picture stays. Once row 0 goes, only the
            // file row is left and the last database index becomes (-1,-1).
            Assert.False(data.IsPictureDeleted());
            Assert.Equal(new Point(1, 2), data.GetLastDBindex());

            data.DeleteOneSpectrum(0);
            Assert.True(data.IsPictureDeleted());
            Assert.Equal(new Point(-1, -1), data.GetLastDBindex());
            Assert.Single(data.SelectedSpectra);
            Assert.Single(data.DBindex);
        }
    }
}
