/*
 * Drives the chart's graph-settings dialog: X-range unit conversions, refusal of non-numeric
 * input, which ranges count as user-set, and how unset ranges follow newly added data. Further
 * tests cover the data-listing editor, the compound-class dialog and class filter, and the about
 * box. OpenSettings prepares the dialog without a modal loop so that a test can type into it and
 * click it. DrawAndFindPeak renders the chart to a bitmap so that its axis range and plotted
 * points can be read back. Spectra are Gaussian files written by TestData into fresh folders.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace PhotoChemCAD.Tests
{
    [DisposeForms]
    public class GraphSettingTests
    {
        static T Get<T>(object target, string name)
        {
            return (T)TestData.Field(target, name);
        }

        static void SetText(object dialog, string box, string text)
        {
            Get<TextBox>(dialog, box).Text = text;
        }

        /// <summary>
        /// Opens the settings as SetGraph does (seeded until applied once), without a modal loop.
        /// </summary>
        static GraphSetting OpenSettings(PhotoChemCADMainForm form)
        {
            chartplot chart = Get<chartplot>(form, "myChartPlot");
            GraphSetting settings = chart.mySettings;
            // The dialog is seeded from the data only while bNewSettings is false; once settings
            // are applied, the user's values are kept.
            if (!settings.bNewSettings) settings.InitializeParameter(form.myData);
            // Hiding first makes Show raise the visibility change again even when an earlier call
            // left the dialog open.
            settings.Hide();
            settings.Show();
            return settings;
        }

        /// <summary>
        /// Draws the chart and returns its X range and the axis value where the first curve peaks.
        /// </summary>
        static float[] DrawAndFindPeak(PhotoChemCADMainForm form)
        {
            chartplot chart = Get<chartplot>(form, "myChartPlot");
            // Saving to a bitmap draws the chart, which fills the Charts fields read below.
            chart.SaveGraphToBitmapImage(Path.Combine(TestData.NewFolder(), "g.bmp"));
            Charts charts = Get<Charts>(chart, "myChart");
            // The first entry holds the first spectrum's points in the current axis units.
            PointF[] points = Get<List<PointF[]>>(charts, "_allHistorySpecPoints")[0];
            // The highest point's X is the peak position in the current unit.
            PointF top = points.OrderByDescending(p => p.Y).First();
            return new float[] { (float)charts.xLowValue, (float)charts.xHighValue, top.X };
        }

        static PhotoChemCADMainForm FormWithDye(float low = 300, float high = 700)
        {
            PhotoChemCADMainForm form = TestData.NewMainForm();
            form.AddToSelectedSpecForm(TestData.Gaussian(TestData.NewFolder(), "dye.abs.txt", 450, 20, 0.8f, low, high), "Abs");
            return form;
        }

        [Fact]
        public void SetGraphInWavenumberAndBackPutsThePeakWhereTheAxisSays()
        {
            PhotoChemCADMainForm form = FormWithDye();
            GraphSetting settings = OpenSettings(form);

            // Index 1 is wavenumber: 1e7/700 = 14285.7 and 1e7/300 = 33333.3, so the low and high
            // ends swap, because wavenumber falls as wavelength rises.
            Get<ComboBox>(settings, "cmbXUnit").SelectedIndex = 1;
            Assert.Equal("14285.7", Get<TextBox>(settings, "txtXLow").Text);
            Assert.Equal("33333.3", Get<TextBox>(settings, "txtXHigh").Text);
            Assert.Equal("Wavenumber (cm⁻¹)", Get<TextBox>(settings, "txtXLabel").Text);
            SetText(settings, "txtXLow", "12000");
            SetText(settings, "txtXHigh", "32000");
            TestData.Click(settings, "btnOK_Click");
            settings.Hide();

            // The stored X index is the combo index plus one here (1 gives 2, and 3 gives 4
            // later).
            Assert.Equal(2, settings.radioGroupXidx);
            float[] r = DrawAndFindPeak(form);
            Assert.Equal(new float[] { 12000, 32000 }, new float[] { r[0], r[1] });
            // The 450 nm peak should plot at 1e7/450, about 22222 cm⁻¹.
            Assert.InRange(r[2], 22222 - 15, 22222 + 15);

            settings = OpenSettings(form);
            Assert.Equal("12000", Get<TextBox>(settings, "txtXLow").Text);
            Get<ComboBox>(settings, "cmbXUnit").SelectedIndex = 0;
            // Back to nm: 1e7/32000 = 312.5 and 1e7/12000 = 833.333.
            Assert.Equal("312.5", Get<TextBox>(settings, "txtXLow").Text);
            Assert.Equal("833.333", Get<TextBox>(settings, "txtXHigh").Text);
            TestData.Click(settings, "btnOK_Click");
            settings.Hide();

            r = DrawAndFindPeak(form);
            Assert.Equal("Wavelength (nm)", settings.xlabel);
            Assert.InRange(r[0], 312.4f, 312.6f);
            Assert.InRange(r[2], 449.5f, 450.5f);

            // 312.5 nm is 382.8 kJ/mol.
            settings = OpenSettings(form);
            Get<ComboBox>(settings, "cmbXUnit").SelectedIndex = 6;
            Assert.Equal("382.805", Get<TextBox>(settings, "txtXHigh").Text);
            settings.Hide();
        }

        [Fact]
        public void ValueThatIsNotANumberIsRefusedAndChangesNothing()
        {
            PhotoChemCADMainForm form = FormWithDye();
            GraphSetting settings = OpenSettings(form);
            SetText(settings, "txtTitle", "changed");
            SetText(settings, "txtXHigh", "650");
            SetText(settings, "txtSmallSize", "3.5");

            // ApplySettings is called directly so that its returned message can be read.
            string message = (string)typeof(GraphSetting).GetMethod("ApplySettings", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(settings, null);
            settings.Hide();

            // The small size takes no fraction, so 3.5 is refused and named in the message.
            Assert.Contains("3.5", message);
            Assert.False(settings.bNewSettings);
            Assert.False(settings.bChangeXValue);
            // The valid title and X high typed alongside the bad value are not applied either.
            Assert.Equal(700, settings.xhigh);
            Assert.Equal("", settings.graphTitle);
            Assert.Equal(3, settings.smallSize);
        }

        [Fact]
        public void OnlyTheRangesTheUserSetAreFlaggedAndTheOthersFollowTheData()
        {
            PhotoChemCADMainForm form = FormWithDye();
            GraphSetting settings = OpenSettings(form);
            SetText(settings, "txtTitle", "title only");
            TestData.Click(settings, "btnOK_Click");
            settings.Hide();
            // Applying marks the settings as new, but with only the title changed no range is
            // flagged.
            Assert.True(settings.bNewSettings);
            Assert.False(settings.bChangeXValue || settings.bChangeYValue || settings.bChange2ndYValue);

            // A spectrum added later widens the data range; the unset X range follows it.
            form.AddToSelectedSpecForm(TestData.Gaussian(TestData.NewFolder(), "wide.abs.txt", 600, 30, 0.5f, 250, 750), "Abs");
            float[] r = DrawAndFindPeak(form);
            // The unset X range widens to the new data bounds of 250 to 750 nm.
            Assert.Equal(new float[] { 250, 750 }, new float[] { settings.xlow, settings.xhigh });
            Assert.Equal(new float[] { 250, 750 }, new float[] { r[0], r[1] });

            // A Y range typed high to low is taken in order; a unit other than nm always sets X.
            settings = OpenSettings(form);
            // Y low is typed above Y high; they are stored as 0 and 1.
            SetText(settings, "txtYLow", "1");
            SetText(settings, "txtYHigh", "0");
            Get<ComboBox>(settings, "cmbYUnit").SelectedIndex = 1;
            // Index 3 is eV: 1240/750 = 1.65333 and 1240/250 = 4.96.
            Get<ComboBox>(settings, "cmbXUnit").SelectedIndex = 3;
            Assert.Equal("1.65333", Get<TextBox>(settings, "txtXLow").Text);
            Assert.Equal("4.96", Get<TextBox>(settings, "txtXHigh").Text);
            TestData.Click(settings, "btnOK_Click");
            settings.Hide();

            Assert.True(settings.bChangeXValue && settings.bChangeYValue);
            Assert.False(settings.bChange2ndYValue);
            Assert.Equal(new float[] { 0, 1 }, new float[] { settings.ylow, settings.yhigh });
            Assert.Equal(new int[] { 4, 9 }, new int[] { settings.radioGroupXidx, settings.radioGroupYidx });
            Assert.Equal("ε (M⁻¹cm⁻¹)", settings.ylabel);

            // Reset (VIEW > Reset Graph) drops the user's settings.
            settings.Reset();
            Assert.False(settings.bNewSettings || settings.bChangeXValue || settings.bChangeYValue);
            Assert.Equal(1, settings.radioGroupXidx);

            // A primary Y range ending at 0 draws, and an emission spectrum keeps its own range.
            form.AddToSelectedSpecForm(TestData.Gaussian(TestData.NewFolder(), "dye.ems.txt", 500, 20, 1), "Ems");
            settings = OpenSettings(form);
            SetText(settings, "txtYLow", "-1");
            SetText(settings, "txtYHigh", "0");
            TestData.Click(settings, "btnOK_Click");
            settings.Hide();
            DrawAndFindPeak(form);
            Charts charts = Get<Charts>(Get<chartplot>(form, "myChartPlot"), "myChart");
            // Curve 2 is the emission spectrum, after the two absorption spectra.
            Point[] ems = Get<List<Point[]>>(charts, "_allHistoryCurvePoints")[2];
            // The emission curve spans exactly the pixel rows t1.Y to t2.Y, not the primary Y
            // range of -1 to 0.
            Assert.Equal(new int[] { charts.t1.Y, charts.t2.Y }, new int[] { ems.Min(p => p.Y), ems.Max(p => p.Y) });
        }

        [Fact]
        public void ListShowsTheRecordAndPointsAndClosingFreesTheRow()
        {
            PhotoChemCADMainForm form = FormWithDye();

            // Lists spectrum 0 in a DataEditor and records its index in listSpecData until the
            // editor closes.
            form.listData(0);

            DataEditor editor = Application.OpenForms.OfType<DataEditor>().Last();
            DataGridView grid = Get<DataGridView>(editor, "dataGridView1");
            Assert.Equal("Compound", grid.Rows[0].Cells[0].Value);
            // 12 record rows and the "X, Y" row, then one row a point (300..700 nm).
            Assert.Equal(13 + 401, grid.Rows.Count);
            // Points start at 300 nm, so point 150 is at 450 nm.
            Assert.Equal("450", grid.Rows[13 + 150].Cells[0].Value);
            Assert.Contains(0, Get<List<int>>(form, "listSpecData"));
            editor.Close();
            Assert.Empty(Get<List<int>>(form, "listSpecData"));
        }

        [Fact]
        public void ClassDialogReturnsTheTickedClassesAndTheRule()
        {
            CompoundClass dialog = new CompoundClass(new List<string> { "Aromatic", "Polycyclic", "Dye" });
            CheckedListBox list = Get<CheckedListBox>(dialog, "lstClasses");
            list.SetItemChecked(0, true);
            list.SetItemChecked(1, true);
            Get<RadioButton>(dialog, "radIntersection").Checked = true;

            TestData.Click(dialog, "btnOK_Click");

            // Only the ticked classes are returned, in list order.
            Assert.Equal(new[] { "Aromatic", "Polycyclic" }, dialog.selectedClasses);
            Assert.True(dialog.bIntersection);
            Assert.False(dialog.bUnion);
        }

        [Fact]
        public void ClassFilterMatchesClassesWrittenWithSpacesAroundTheSeparator()
        {
            DataTable grid = new DataTable();
            grid.AdjustDGV("Compound,Abs,Ems,DBIdx,DBRecordIdx,Class,Order", ',');
            grid.SetReadOnly();
            // The classes are joined by " & " with spaces, which the filter must trim to match.
            grid.Rows.Add("Alpha", "", "", "1", "1", "Aromatic & Polycyclic", "0");
            grid.Rows.Add("Beta", "", "", "1", "2", "Aromatic", "1");
            grid.Rows.Add("Gamma", "", "", "1", "3", "Dye & Polycyclic", "2");
            int dbidx;

            // Only Alpha has both Aromatic and Polycyclic, so one row is left visible.
            Assert.Equal(1, grid.HideNoMatchRowsIntersection(new List<string> { "Aromatic", "Polycyclic" }, '&', out dbidx));
            Assert.True(grid.Rows[0].Visible);
            // Alpha and Gamma have Dye or Polycyclic; Beta has neither and is hidden.
            Assert.Equal(2, grid.HideNoMatchRowsUnion(new List<string> { "Dye", "Polycyclic" }, '&', out dbidx));
            Assert.False(grid.Rows[1].Visible);
        }

        [Fact]
        public void AboutBoxShowsTheAssemblyTitleVersionAndDescription()
        {
            AboutBox about = new AboutBox();

            Assert.Equal("PhotoChemCAD", Get<Label>(about, "lblTitle").Text);
            Assert.Equal("Version 1.0.0.0", Get<Label>(about, "lblVersion").Text);
            Assert.Equal("Spectra plotting and photophysical analysis", Get<Label>(about, "lblDescription").Text);
        }
    }
}
