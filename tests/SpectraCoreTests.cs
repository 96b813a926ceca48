/*
 * Drives the main form and its three child windows as a user would, reaching private handlers,
 * fields and painting through the TestData reflection helpers. The tests cover the start layout,
 * listing and plotting of opened files, selection and row removal, and the hover readout. They
 * also cover drag zoom and reset, the two kinds of new, saving an image, printing, closing, and
 * opening the online site. Any windows left open are disposed after each test.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace PhotoChemCAD.Tests
{
    [DisposeForms]
    public class SpectraCoreTests
    {
        /// <summary>
        /// Adds an absorption, an emission and a lamp file. The lamp band is much broader and spans
        /// only 350 to 650 nm.
        /// </summary>
        static PhotoChemCADMainForm FormWithSpectra(out string dir)
        {
            dir = TestData.NewFolder();
            PhotoChemCADMainForm form = TestData.NewMainForm();
            form.AddToSelectedSpecForm(TestData.Gaussian(dir, "red.abs.txt", 450, 20, 0.8f), "Abs");
            form.AddToSelectedSpecForm(TestData.Gaussian(dir, "red.ems.txt", 520, 25, 100), "Ems");
            form.AddToSelectedSpecForm(TestData.Gaussian(dir, "lamp.els.txt", 500, 80, 1, 350, 650), "Els");
            return form;
        }

        /// <summary>
        /// Runs OnPaint against a 1200 by 800 bitmap, so layout and drawing happen without the
        /// window reaching the screen.
        /// </summary>
        static void Paint(Form form)
        {
            using (Bitmap bmp = new Bitmap(1200, 800))
            using (Graphics g = Graphics.FromImage(bmp))
            {
                TestData.Call(form, "OnPaint", new PaintEventArgs(g, new Rectangle(0, 0, 1200, 800)));
            }
        }

        [Fact]
        public void StartLaysTheThreeWindowsSideBySide()
        {
            PhotoChemCADMainForm form = TestData.NewMainForm();
            Paint(form);
            Form browser = (Form)TestData.Field(form, "myDbBrower");
            Form chart = (Form)TestData.Field(form, "myChartPlot");
            Form list = (Form)TestData.Field(form, "mySelectedSpec");

            Assert.True(browser.Visible && chart.Visible && list.Visible);
            // The browser sits at the origin, the chart to its right, and the list under the chart
            // at the same left edge, with one pixel of slack.
            Assert.Equal(new Point(0, 0), browser.Location);
            Assert.Equal(new Point(browser.Width, 0), chart.Location);
            Assert.Equal(chart.Left, list.Left);
            Assert.True(list.Top >= chart.Bottom - 1);
        }

        [Fact]
        public void OpenedDataFilesAreListedAndPlotted()
        {
            string dir;
            PhotoChemCADMainForm form = FormWithSpectra(out dir);

            List<Spectrum> spectra = form.myData.SelectedSpectra;
            // The lamp file keeps "Els" as its data kind but is listed as an emission spectrum,
            // and names drop the ".txt" suffix. The emission high of 100 comes from the red
            // emission peak, since the lamp only reaches 1.
            Assert.Equal(new[] { "Abs", "Ems", "Ems" }, spectra.ConvertAll(s => s.SpecType));
            Assert.Equal(new[] { "Abs", "Ems", "Els" }, spectra.ConvertAll(s => s.DataType));
            Assert.Equal(450, spectra[0].fWavelength);
            Assert.Equal("red.abs", spectra[0].cName);
            Assert.Equal(3, ((selectedspec)TestData.Field(form, "mySelectedSpec")).GetAllSpectra().Count);
            Assert.Equal(100, form.myData.totalHighEmsY, 2);
        }

        [Fact]
        public void ClickingANameSelectsItsSpectraAndRemoveDropsTheRow()
        {
            string dir;
            PhotoChemCADMainForm form = FormWithSpectra(out dir);

            form.SetClickStatus(1, true);
            Assert.Equal(new[] { false, true, false }, form.myData.SelectedSpectra.ConvertAll(s => s.bSelected));

            selectedspec list = (selectedspec)TestData.Field(form, "mySelectedSpec");
            // A click on the row-header cell (column -1) of row 0 is expected to remove the
            // absorption row from both the data and the grid, leaving red.ems first.
            TestData.Call(list, "dataGridView1_CellClick", null, new DataGridViewCellEventArgs(-1, 0));
            Assert.Equal(2, form.myData.SelectedSpectra.Count);
            Assert.Equal("red.ems", form.myData.SelectedSpectra[0].cName);
            Assert.Equal(2, list.GetAllSpectra().Count);
        }

        [Fact]
        public void HoverShowsTheValueADragZoomsAndResetUnzooms()
        {
            string dir;
            PhotoChemCADMainForm form = FormWithSpectra(out dir);
            chartplot chart = (chartplot)TestData.Field(form, "myChartPlot");
            chart.ClientSize = new Size(800, 400);
            Paint(chart);

            Charts charts = (Charts)TestData.Field(chart, "myChart");
            Point peak = Point.Empty;
            // Walks the plot column by column from the left edge and stops at the first pixel that
            // GetSpecData maps onto a curve (return value 0) at 430 nm or more. Hovering there
            // should therefore read an X in the 430s.
            for (int x = charts.t1.X; x < charts.t2.X && peak.IsEmpty; x++)
                for (int y = charts.t1.Y + 1; y < charts.t2.Y; y++)
                    if (charts.GetSpecData(new Point(x, y), out PointF p) == 0 && p.X >= 430) { peak = new Point(x, y); break; }
            TestData.Call(chart, "chartplot_Move", null, new MouseEventArgs(MouseButtons.None, 0, peak.X, peak.Y, 0));
            Label label = (Label)TestData.Field(chart, "lblLeftIndicator");
            Assert.StartsWith("X=43", label.Text);

            // After a repaint, pressing near the plot's top-left corner, moving, and releasing
            // near its bottom-right selects a region, which must set bZoomed.
            Paint(chart);
            TestData.Call(chart, "chartplot_Down", null, new MouseEventArgs(MouseButtons.Left, 1, charts.t1.X + 5, charts.t1.Y + 5, 0));
            TestData.Call(chart, "chartplot_Move", null, new MouseEventArgs(MouseButtons.Left, 0, charts.t2.X - 5, charts.t2.Y - 5, 0));
            TestData.Call(chart, "chartplot_Up", null, new MouseEventArgs(MouseButtons.Left, 1, charts.t2.X - 5, charts.t2.Y - 5, 0));
            Assert.True(form.myData.bZoomed);

            // Reset must clear the zoom flag and collapse the zoom rectangle to a single point.
            TestData.Click(form, "toolStripReset_Click");
            Assert.False(form.myData.bZoomed);
            Assert.Equal(charts.ptZoomUpLeft, charts.ptZoomBottomRight);
        }

        [Fact]
        public void NewClearsAllAndNewAnalysisKeepsTheDatabases()
        {
            string dir;
            PhotoChemCADMainForm form = FormWithSpectra(out dir);
            // Registers one database so the two kinds of new can be told apart. New Analysis
            // clears the spectra and the grid but keeps the index at 1, while New also forgets the
            // database.
            form.myData.StoreDatabaseInfo(dir, Path.Combine(dir, "a.db"), 1);

            TestData.Click(form, "toolStripNewAnalysis_Click");
            Assert.Empty(form.myData.SelectedSpectra);
            Assert.Empty(((selectedspec)TestData.Field(form, "mySelectedSpec")).GetAllSpectra());
            Assert.Equal(1, form.myData.DatabaseIdx);

            TestData.Click(form, "newToolStripMenuItem_Click");
            Assert.Equal(0, form.myData.DatabaseIdx);
            Assert.Equal(-1, form.myData.IsDatabaseOpened(Path.Combine(dir, "a.db")));
        }

        [Fact]
        public void SavedImageAndPrintedPageHoldThePlot()
        {
            string dir;
            PhotoChemCADMainForm form = FormWithSpectra(out dir);
            chartplot chart = (chartplot)TestData.Field(form, "myChartPlot");
            string file = Path.Combine(dir, "graph.bmp");

            // The saved image is expected to be 2100 by 1500 pixels, independent of the window's
            // size.
            chart.SaveGraphToBitmapImage(file);
            using (Bitmap saved = new Bitmap(file))
            {
                Assert.Equal(new Size(2100, 1500), saved.Size);
            }

            using (Bitmap page = new Bitmap(850, 1100))
            using (Graphics g = Graphics.FromImage(page))
            {
                // Prints onto an 850 by 1100 bitmap with a 50 pixel margin. A fresh bitmap is
                // fully transparent, so more than 100 opaque pixels among those sampled on every
                // third row and column shows that the page was drawn on.
                TestData.Call(chart, "Doc_PrintPage", null, new PrintPageEventArgs(g, new Rectangle(50, 50, 750, 1000), new Rectangle(0, 0, 850, 1100), new PageSettings()));
                Assert.True(CountInk(page) > 100);
            }
        }

        static int CountInk(Bitmap bmp)
        {
            int n = 0;
            for (int x = 0; x < bmp.Width; x += 3)
                for (int y = 0; y < bmp.Height; y += 3)
                    if (bmp.GetPixel(x, y).A != 0) n++;
            return n;
        }

        [Fact]
        public void ExitClosesWithoutAsking()
        {
            PhotoChemCADMainForm form = new PhotoChemCADMainForm();
            // With bClosing already set, the closing handler must not cancel, so no question is
            // put to the user.
            TestData.SetField(form, "bClosing", true);
            FormClosingEventArgs e = new FormClosingEventArgs(CloseReason.UserClosing, false);
            TestData.Call(form, "PhotoChemCADMainForm_FormClosing", null, e);
            Assert.False(e.Cancel);
        }

        [Fact]
        public void OnlineItemHandsTheSiteToTheBrowser()
        {
            string dir = TestData.NewFolder();
            string seen = Path.Combine(dir, "url.txt");
            string browser = Path.Combine(dir, "xdg-open");
            // Places a script named xdg-open first on PATH. It writes its first argument to a
            // .part file and then renames it, so the poll below never reads a half-written value.
            File.WriteAllText(browser, "#!/bin/sh\necho \"$1\" > \"" + seen + ".part\" && mv \"" + seen + ".part\" \"" + seen + "\"\n");
            System.Diagnostics.Process.Start("chmod", "+x " + browser).WaitForExit();
            string path = Environment.GetEnvironmentVariable("PATH");
            Environment.SetEnvironmentVariable("PATH", dir + ":" + path);
            try
            {
                TestData.Click(new PhotoChemCADMainForm(), "photoChemCADOnlineToolStripMenuItem_Click");
                // Polls up to 100 times at 50 ms, about five seconds, because the script runs in a
                // process of its own.
                for (int i = 0; i < 100 && !File.Exists(seen); i++) Thread.Sleep(50);
                Assert.Equal("http://www.spectra-home.example/", File.ReadAllText(seen).Trim());
            }
            finally
            {
                // PATH is restored even when the assertion fails, so later tests see the usual
                // search path.
                Environment.SetEnvironmentVariable("PATH", path);
            }
        }
    }
}
