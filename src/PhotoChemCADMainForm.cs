/*
 * Runs the main MDI window, which hosts three child windows (chart plot, database browser and
 * selected-spectrum table) that all work on one shared PhotochemcadData instance, and routes every
 * menu and toolbar command to them. Commands that add a spectrum follow the same path: load or
 * compute a Spectrum, register it with myData.AddSpecToSpectrumList, add a matching row to
 * mySelectedSpec, then call CalculateRanges before ReDraw so the chart uses the new axis ranges.
 * Row indices from mySelectedSpec are used directly as indices into myData.SelectedSpectra, so the
 * two lists are always appended and deleted in step. The help toolbar button arms bhelpclick, and
 * a handler that tests it shows a help topic instead of running. Generated curves and formula
 * spectra are sampled at one-unit steps between a low and a high bound.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Globalization;
using System.Diagnostics;
using System.IO;

namespace PhotoChemCAD
{
    public partial class PhotoChemCADMainForm : Form
    {
        /// <summary>
        /// Armed by toolStripHelpButton_Click. Each handler that tests it shows its help topic,
        /// clears it and restores the arrow cursor instead of running, so the armed state lasts for
        /// exactly one such click.
        /// </summary>
        bool bhelpclick = false;
        /// <summary>
        /// Set only by the Exit command. PhotoChemCADMainForm_FormClosing reads it to skip the
        /// confirmation prompt, and the same value is copied into the three child forms.
        /// </summary>
        bool bClosing = false;
        Charts myChart = new Charts();
        chartplot myChartPlot;
        dbbrowser myDbBrower;
        selectedspec mySelectedSpec;

        /// <summary>
        /// Public because child forms and module dialogs are handed this same instance
        /// (EnergyTransfer, MCA and FlowCytometry receive it in their constructors); every spectrum
        /// list and range they see comes from here.
        /// </summary>
        public PhotochemcadData myData;

        /// <summary>
        /// Spectrum indices that currently have a DataEditor window open. listData refuses an index
        /// already in the list, and removeOpenData takes it out again so the same spectrum can be
        /// opened once more.
        /// </summary>
        List<int> listSpecData = new List<int>();

        /// <summary>
        /// Shared by the Gaussian and Lorentzian dialogs: each dialog is prefilled from these and
        /// writes its accepted values back, so the last values entered in either one appear in the
        /// other.
        /// </summary>
        float peak = 300, half = 20, height = 1;
        /// <summary>
        /// Wavelength bounds shared by the blackbody, Gaussian, Lorentzian and spectrum simulation
        /// dialogs; each accepted dialog stores its bounds here, swapped into ascending order when
        /// needed.
        /// </summary>
        float low = 200, high = 800;
        /// <summary>
        /// Blackbody temperature, prefilled into the BlackBody dialog and updated only when that
        /// dialog returns OK.
        /// </summary>
        float temperature = 5776;

        /// <summary>
        /// Builds the child windows and sets up both grids from TableTemplate header and sort-mode
        /// strings, which are split on ','. The children only get MdiParent here; they are shown in
        /// the Load handler, once the main window exists.
        /// </summary>
        public PhotoChemCADMainForm()
        {
            InitializeComponent();
            myData = new PhotochemcadData();
            myChartPlot = new chartplot();
            myDbBrower = new dbbrowser();
            // The database browser grid is read-only, so users change data only through the
            // commands on this form.
            myDbBrower.AdjustDGV(TableTemplate.DBheader,',');
            myDbBrower.setColSortMode(TableTemplate.DBcolmode, ',');
            myDbBrower.SetReadOnly();

            mySelectedSpec = new selectedspec();
            mySelectedSpec.AdjustDGV(TableTemplate.SPECHeader, ',');
            mySelectedSpec.setColSortMode(TableTemplate.SPECColmode,',');
            mySelectedSpec.SetReadOnly();
            myChartPlot.MdiParent = this;
            myDbBrower.MdiParent = this;
            mySelectedSpec.MdiParent = this;
        }

        

        /// <summary>
        /// MainForm is set on each child right after it is shown, giving the children a way back to
        /// the public methods of this form, such as SetClickStatus or DeleteSpecData.
        /// </summary>
        private void PhotoChemCADMainForm_Load(object sender, EventArgs e)
        {
            myChartPlot.Show();
            myChartPlot.MainForm = this;
            myDbBrower.Show();
            myDbBrower.MainForm = this;
            mySelectedSpec.Show();
            mySelectedSpec.MainForm = this;
        }

        /// <summary>
        /// Recomputes the free client area below the menu and tool strips and above the status
        /// strip on every paint, then lays out the children. Example with ClientSize 878x413 and
        /// strip heights 24, 25 and 22: width 878-4=874, height 413-(25+24+22+4)=338.
        /// </summary>
        private void PhotoChemCADMainForm_Paint(object sender, PaintEventArgs e)
        {
            int adjustHeight = 4;
            Rectangle rect = new Rectangle();
            Size cs = this.ClientSize;
            rect.Width = cs.Width - adjustHeight;
            rect.Height = cs.Height;

            Rectangle rt1 = toolStrip1.ClientRectangle;
            Rectangle rt2 = menuStrip1.ClientRectangle;
            Rectangle rect4 = statusStrip1.ClientRectangle;
            rect.Height -= rt1.Height + rt2.Height + rect4.Height + adjustHeight;

            layoutMDIForms(rect);
        }

        /// <summary>
        /// The database browser keeps a fixed width of 313 on the left at full height. The chart
        /// takes the rest of the width over the top two thirds, and the selected-spectrum table
        /// sits below it. Example for 874x338: chart 561x225 at (313,0), table 561x113 at
        /// (313,225), browser 313x338 at (0,0).
        /// </summary>
        private void layoutMDIForms(Rectangle rect)
        {
            int width = rect.Width;
            int height = rect.Height;

            int dbBrowserWidth = 313;
            myChartPlot.Width = width - dbBrowserWidth;
            myChartPlot.Height = 2 * height / 3;
            mySelectedSpec.Width = width - dbBrowserWidth;
            // The +1 makes the two right-hand panes reach the full height when integer division
            // drops a pixel: 338 gives 225 + 112 + 1 = 338.
            mySelectedSpec.Height = height / 3+1;
            myDbBrower.Width = dbBrowserWidth;
            myDbBrower.Height = height;

            mySelectedSpec.Location = new Point(dbBrowserWidth, 2 * height / 3);
            myChartPlot.Location = new Point(dbBrowserWidth, 0);
            myDbBrower.Location = new Point(0, 0);

            // The browser also lays out its own inner controls, using a rectangle in its own
            // coordinates rather than its location in the parent.
            Rectangle dbrect = new Rectangle(0, 0, dbBrowserWidth, height);
            myDbBrower.layoutDbBrowser(dbrect);
        }

        //////////////////////////////////////////////////////////////////////////
        private void openDatabaseToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // With help armed, the click opens this command's topic in the compiled help file and
            // returns without asking for a database.
            if (bhelpclick)
            {
                Help.ShowHelp(this, "photochemcad.chm", HelpNavigator.Topic, "html/phot3z78.htm");
                bhelpclick = !bhelpclick;
                Cursor = Cursors.Arrow;
                return;
            }

            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Title = "Database Open";
            // The filter order matters: the chosen FilterIndex (1 to 4) is later passed to
            // StoreDatabaseInfo and setDatabaseTableLayout to select how the database is stored
            // and shown.
            dlg.Filter = "Database file (*.db)|*.db|Light source db file (*.lscdb)|*.lscdb|Filter db file (*.filterdb)|*.filterdb|PMT db file (*.pmtdb)|*.pmtdb";
            dlg.FilterIndex = 1;
            dlg.RestoreDirectory = true;
            string dlgfile = "";
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                dlgfile = dlg.FileName;
                // IsDatabaseOpened returns a non-negative index when this path is already loaded;
                // returning here keeps the same database from being added to the browser list
                // twice.
                if (myData.IsDatabaseOpened(dlgfile) >= 0)
                {
                    MessageBox.Show("Database already opened");
                    return;
                }
                // The first argument is the folder part of the path, made by removing the file
                // name text from the full name, e.g. folder\dyes.db gives folder\; the full path
                // and the filter index follow.
                myData.StoreDatabaseInfo(dlgfile.Replace(dlg.SafeFileName, ""), dlgfile, dlg.FilterIndex);
                myDbBrower.AddToDatabaseList(dlg.SafeFileName);


                // Both loaders fill these lists in place, so they must be created before the call
                // and are read afterwards alongside the returned name list.
                List<string> classlist = new List<string>();
                List<string> fileList = new List<string>();
                List<string> nameList = new List<string>();
                // Older-format databases use their own loader. Both loaders fill the class and file
                // lists passed in and return the compound names.
                if (myData.GetDatabaseType(dlgfile) == (int)dbTypeIndex.PHOTOCHEMCADv2)
                {
                    nameList = myData.LoadAllCompounds(dlgfile, classlist, fileList);
                }
                else
                {
                    nameList = myData.LoadAllCompoundsNew(dlgfile, classlist, fileList);
                }

                // Read after StoreDatabaseInfo and loading, so listCompounds can tag each compound
                // row with this database index; later actions on a row use that pair to find the
                // compound again.
                int cidx = myData.DatabaseIdx;
                myDbBrower.setDatabaseTableLayout(dlg.FilterIndex);
                myDbBrower.listCompounds(nameList, classlist, cidx, fileList);

                // listClasses receives the same class list that the loader filled, with '&' as the
                // separator character it uses for class entries.
                myDbBrower.listClasses(classlist, '&');
            }
        }

        /// <summary>
        /// Every closing flag is set before Application.Exit, so the FormClosing handler of this
        /// form lets the window close without the Yes/No prompt.
        /// </summary>
        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            bClosing = true;
            myDbBrower.bClosing = true;
            mySelectedSpec.bClosing = true;
            myChartPlot.bClosing = true;
            Application.Exit();
        }
        
        /// <summary>
        /// Loads a single spectrum text file rather than a database. The filter index picks the
        /// data type: 1 gives "Abs", 2 "Ems" and 3 "Els", matching the three entries in the dialog
        /// filter.
        /// </summary>
        private void openDataFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // With help armed, shows the topic for opening data files and skips the dialog.
            if (bhelpclick)
            {
                Help.ShowHelp(this, "photochemcad.chm", HelpNavigator.Topic, "html/phot9393.htm");
                bhelpclick = !bhelpclick;
                Cursor = Cursors.Arrow;
                return;
            }

            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Title = "Spectrum File Open";
            dlg.Filter = "Absorption files (*.abs.txt)|*.abs.txt|Emission files (*.ems.txt)|*.ems.txt|Solar files (*.els.txt)|*.els.txt";
            dlg.FilterIndex = 1;
            dlg.RestoreDirectory = true;
            string dlgfile = "";
            string type = null;
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                dlgfile = dlg.FileName;
                int idx = dlg.FilterIndex;
                switch (idx)
                {
                    case 1:
                        type = "Abs";
                        break;
                    case 2:
                        type = "Ems";
                        break;
                    case 3:
                        type = "Els";
                        break;
                }
               
                // The file overload below takes the name from the path and does all loading,
                // registering and redrawing.
                AddToSelectedSpecForm(dlgfile, type);              
            }
        }

        /// <summary>
        /// Full reset of the data model, the zoom state, the chart, the database browser and the
        /// spectrum table; the browser is cleared with Clear, unlike the New Analysis command,
        /// which uses Reset.
        /// </summary>
        private void newToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (bhelpclick)
            {
                Help.ShowHelp(this, "photochemcad.chm", HelpNavigator.Topic, "html/phot4sa7.htm");
                bhelpclick = !bhelpclick;
                Cursor = Cursors.Arrow;
                return;
            }

            myData.Clear();
            myData.bZoomed = false;
            myChartPlot.Reset();
            myDbBrower.Clear();
            mySelectedSpec.Reset();
        }

        /// <summary>
        /// Loads the spectrum of compound compoundidx in database dbidx and adds it to the chart
        /// and table. Returns false when no data file is found or the file cannot be read, and in
        /// that case nothing is registered in myData. On success the spectrum is stored with
        /// Point(dbidx, compoundidx) so later deletions can find its browser row.
        /// </summary>
        public bool AddToSelectedSpecForm(int dbidx, int compoundidx, string type, int idx)
        {
            Spectrum spec = new Spectrum();
            spec.DataType = type; //"Abs", "Ems", 
            // Only "Ems" gives an emission SpecType; every other data type is plotted as
            // absorption.
            if (type == "Ems")
            {
                spec.SpecType = "Ems";
            }
            else
            {
                spec.SpecType = "Abs";
            }
            // A blank or whitespace-only file name means the compound has no data file of this
            // type, which leads to the "No spectrum data file found" branch.
            string filename = myData.GetDataFile(dbidx, compoundidx, spec.DataType, spec);
            if (filename.Trim() != "")
            {
                if (!myData.LoadSpecData(filename, spec))
                {
                    MessageBox.Show("Can't read the data file");
                    return false;
                }
                myData.AddSpecToSpectrumList(spec, new Point(dbidx, compoundidx), idx, filename);


                string maxwavelength = "";
                string maxEpsilon = "";

                // Table cells stay empty unless the value is meaningful: for absorption,
                // wavelength and epsilon are shown only when positive; for emission the epsilon
                // column shows the quantum yield, including zero, and a negative yield leaves it
                // empty.
                if (spec.DataType == "Abs")
                {
                    if (spec.fWavelength > 0)
                    {
                        maxwavelength = spec.fWavelength.ToString();
                    }
                    if (spec.fEpsilon > 0)
                    {
                        maxEpsilon = spec.fEpsilon.ToString();
                    }
                }
                else if (spec.DataType == "Ems")
                {
                    if (spec.fQuantumYield >= 0)
                    {
                        maxEpsilon = spec.fQuantumYield.ToString();
                    }
                }

                mySelectedSpec.AddToSelectedSpecForm(spec.cSolvent, spec.DataType, spec.myColor, maxwavelength, maxEpsilon, spec.cName);
                // Ranges must be recalculated before ReDraw so the axes include the new spectrum.
                myData.CalculateRanges();
                myChartPlot.ReDraw();
                return true;
            }
            else
            {
                MessageBox.Show("No spectrum data file found");
                return false;
            }
        }

        /// <summary>
        /// Adds a spectrum loaded from a file path, not from a database. The name is the last path
        /// segment with its last four characters removed, e.g. C:/data/dye.abs.txt gives "dye.abs";
        /// both '/' and '\\' count as separators. "Els" files are plotted as emission.
        /// </summary>
        public void AddToSelectedSpecForm(string datafile, string type)
        {
            Spectrum spec = new Spectrum();
            spec.DataType = type; //"Abs", "Ems", 
            spec.SpecType = "Abs";
            if (type == "Ems" || type == "Els")
            {
                spec.SpecType = "Ems";
            }

            string[] aryFilename = datafile.Split('/', '\\');
            string filename = aryFilename[aryFilename.Length - 1];
            spec.cName = filename.Substring(0, filename.Length-4);
            if (!myData.LoadSpecData(datafile, spec))
            {
                MessageBox.Show("Can't read the data file");
                return;
            }
            // Point(-1, -1) and index -1 mark a spectrum that does not come from a database, so it
            // has no browser row to update.
            myData.AddSpecToSpectrumList(spec, new Point(-1, -1), -1, datafile);
            string maxwavelength = "";
            // Unlike the database overload, the peak wavelength is shown for every absorption
            // spectrum, whatever its sign.
            if (spec.DataType == "Abs")
            {
                maxwavelength = spec.fWavelength.ToString();
            }
            mySelectedSpec.AddToSelectedSpecForm(datafile, spec.DataType, spec.myColor, maxwavelength);
            myData.CalculateRanges();
            myChartPlot.ReDraw();
        }

        /// <summary>
        /// Adds only the table row and redraws; the spectrum is not registered in myData here, so
        /// the caller must already have added it with AddSpecToSpectrumList.
        /// </summary>
        public void AddToSelectedSpecForm(string datafile, Spectrum spec)
        {

            string maxwavelength = "";
            if (spec.DataType == "Abs")
            {
                maxwavelength = spec.fWavelength.ToString();
            }
            mySelectedSpec.AddToSelectedSpecForm(datafile, spec.DataType, spec.myColor, maxwavelength);
            myData.CalculateRanges();
            myChartPlot.ReDraw();
        }

        /// <summary>
        /// Removes row index from the data model, then unticks the matching checkbox in the
        /// database browser using the source point returned by DeleteOneSpectrum.
        /// </summary>
        public void DeleteSpecData(int index)
        {
            int rowIndex;
            string type = myData.SelectedSpectra[index].SpecType;
            // "Empty" is the SpecType given to simulated spectra made from delta lines, so
            // removing one also clears the vertical lines drawn for it.
            if(type=="Empty")
            {
                myChartPlot.vLines.Clear();
            }

            Point p = myData.DeleteOneSpectrum(index, out rowIndex);
            int dbidx = myDbBrower.GetCurrentRowIndx(p);
            myDbBrower.ResetOneCheckBox(new Point(dbidx, rowIndex));

            // When the deleted spectrum owned the structure picture on display, the browser shows
            // the structure of the last remaining database entry instead.
            if(myData.IsPictureDeleted())
            {
                Point pt = myData.GetLastDBindex();
                myDbBrower.DisplayStructure(pt.X, pt.Y);
            }

            myData.CalculateRanges();
            myChartPlot.ReDraw();
        }

        /// <summary>
        /// Deletes the spectrum that belongs to a browser checkbox. GetRowIndex maps the database
        /// point and checkbox index to a table row, and a negative row means that spectrum is not
        /// listed, so nothing changes.
        /// </summary>
        public void DeleteUncheckedSpecData(Point pt, int chkboxidx)
        {
           int rowindx= myData.GetRowIndex(pt, chkboxidx);
           if (rowindx < 0)
           {
               return;
           }
           // The same row index is removed from the data model and from the table so the two lists
           // stay aligned.
           myData.DeleteOneSpectrum(rowindx);
           mySelectedSpec.DeleteOneRow(rowindx);
           if (myData.IsPictureDeleted())
           {
               Point pt1 = myData.GetLastDBindex();
               myDbBrower.DisplayStructure(pt1.X, pt1.Y);
           }
           myData.CalculateRanges();
           myChartPlot.ReDraw();
        }

        /// <summary>
        /// Handles a click on table row rowidx. The clicked spectrum and all spectra GetRelatedSpec
        /// finds for the same compound name have bSelected flipped together, while every other
        /// spectrum is deselected. The chart, structure picture and picIndex change only when a
        /// flip happened.
        /// </summary>
        public void SetClickStatus(int rowidx, bool toggle)
        {
            myData.currentSpecIndex = rowidx;
            Point pt = myData.DBindex[rowidx];
            bool refresh = false;

            // Example: if the list for a click on row 1 is {0, 1}, rows 0 and 1 flip together and
            // row 2 is set to unselected.
            List<int> list = myData.GetRelatedSpec(myData.SelectedSpectra[rowidx].cName);

                for (int i = 0; i < myData.SelectedSpectra.Count; i++)
                {
                    if (i == rowidx)
                    {
                        // Skips the flip when the click is not a toggle, the compound is already
                        // the one pictured and the row is already selected, so clicking the
                        // current selection again does not deselect it. Point equality compares
                        // both X and Y.
                        if (!(!toggle && myData.picIndex == pt && myData.SelectedSpectra[i].bSelected))
                        {
                            for (int j = 0; j < list.Count; j++)
                            {
                                int idx = list[j];
                                myData.SelectedSpectra[idx].bSelected = !myData.SelectedSpectra[idx].bSelected;
                            }
                            refresh = true;
                        }
                    }
                    else
                    {
                        // Rows related to the clicked one are left for the flip above and are
                        // never cleared here.
                        if (list.IndexOf(i) < 0)
                        {
                            myData.SelectedSpectra[i].bSelected = false;
                        }
                    }
                }

            // picIndex is updated only after a flip, and the next non-toggle click compares
            // against it.
            if (refresh)
            {
                myChartPlot.ReDraw();
                myDbBrower.DisplayStructure(pt.X, pt.Y);
                myData.picIndex = pt;
            }
        }
        
        /// <summary>
        /// Returns null when the database has no structure picture for the compound (null or empty
        /// file name); otherwise loads the image from disk.
        /// </summary>
        public Image GetStructurePic(int dbidx, int compoundidx)
        {
            string picfilename= myData.GetStructurePicFile(dbidx, compoundidx);
            if (picfilename == null || picfilename == "")
            {
                return null;
            }
            return Image.FromFile(picfilename);
        }
        private void printPreviewToolStripMenuItem_Click(object sender, EventArgs e)
        {
            myChartPlot.PrintPlot();
        }

        private void toolStripBibliography_Click(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Toolbar Set Graph button: with help armed it shows the topic, otherwise it opens the
        /// graph settings dialog.
        /// </summary>
        private void graphToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (bhelpclick)
            {
                Help.ShowHelp(this, "photochemcad.chm", HelpNavigator.Topic, "html/phot7msx.htm");
                bhelpclick = !bhelpclick;
                Cursor = Cursors.Arrow;
                return;
            }

            SetGraph();

        }

        /// <summary>
        /// The settings are filled from the current data only while bNewSettings is false, so
        /// values the user has already changed are kept when the dialog is opened again. The chart
        /// is redrawn only when the dialog returns OK.
        /// </summary>
        private void SetGraph()
        {
            if (!myChartPlot.mySettings.bNewSettings)
            {
                myChartPlot.mySettings.InitializeParameter(myData);
            }
            if (myChartPlot.mySettings.ShowDialog() == DialogResult.OK)
            {
                myChartPlot.ReDraw();
            }

            
        }

        /// <summary>
        /// Public entry point so the child forms can open the same graph settings dialog.
        /// </summary>
        public void SetGraphParameters()
        {
            SetGraph();
        }

        /// <summary>
        /// Shared by the Reset toolbar button and the Reset Graph menu item. The spectra are
        /// restored and ranges recalculated before the zoom flag is cleared and the chart reset, so
        /// the reset chart uses ranges from the restored data.
        /// </summary>
        private void toolStripReset_Click(object sender, EventArgs e)
        {
            if (bhelpclick)
            {
                Help.ShowHelp(this, "photochemcad.chm", HelpNavigator.Topic, "html/phot7ue9.htm");
                bhelpclick = !bhelpclick;
                Cursor = Cursors.Arrow;
                return;
            }
            myData.RestoreSpectra();
            myData.CalculateRanges();
            myData.bZoomed = false;
            myChartPlot.Reset();
        }

        /// <summary>
        /// Starts a new analysis: it uses the Reset methods on the data model and database browser,
        /// where the Data and Database command uses Clear. The zoom state is also dropped.
        /// </summary>
        private void toolStripNewAnalysis_Click(object sender, EventArgs e)
        {
            if (bhelpclick)
            {
                Help.ShowHelp(this, "photochemcad.chm", HelpNavigator.Topic, "html/phot0tma.htm");
                bhelpclick = !bhelpclick;
                Cursor = Cursors.Arrow;
                return;
            }

            myData.Reset();
            myData.bZoomed = false;
            myChartPlot.Reset();
            mySelectedSpec.Reset();
            myDbBrower.Reset();
        }

        //////////////////////////////////////////////////////////////////////
        bool isOpenData(int specidx)
        {
            if (listSpecData.IndexOf(specidx) < 0)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Returns true when the index was registered and has been removed, false otherwise.
        /// </summary>
        public bool removeOpenData(int specidx)
        {
         return  listSpecData.Remove(specidx);
        }

        /// <summary>
        /// Opens at most one DataEditor per spectrum index; a second request shows a reminder
        /// instead. The editor receives this form so it can call back, and its grid is set up from
        /// the same comma-separated TableTemplate strings as the other grids.
        /// </summary>
        public void listData(int specidx)
        {
            if (isOpenData(specidx))
            {
                MessageBox.Show("The data file is still listed!", "Reminder");
                return;
            }
            listSpecData.Add(specidx);
            DataEditor dataedit = new DataEditor(specidx,this);
            dataedit.AdjustDGV(TableTemplate.DATAHeader, ',');
            dataedit.setColSortMode(TableTemplate.DATAColmode, ',');
            dataedit.InitializeDataTable();
            dataedit.SetReadOnly();
            dataedit.Show();
        }

        public void SetDataType(int rix, int cix, string type)
        {
            mySelectedSpec.SetDataType(rix, cix, type);
        }

        public void SetRowColor(int rix, Color color)
        {
            mySelectedSpec.SetRowColor(rix, color);
        }
        
        /// <summary>
        /// Public reset of zoom and chart only; the spectra and the table are left unchanged.
        /// </summary>
        public void Reset()
        {
            myData.bZoomed = false;
            myChartPlot.Reset();
        }

        /// <summary>
        /// The database editor runs modally and is disposed afterwards, because a form shown with
        /// ShowDialog is not disposed when it closes.
        /// </summary>
        private void addDabaseToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DatabaseEditor edit = new DatabaseEditor();
            edit.AdjustDGV(TableTemplate.DATAHeader, ',');
            edit.setColSortMode(TableTemplate.DATAColmode, ',');
            edit.InilializeDatabaseTable();
            edit.SetReadOnly();
            edit.ShowDialog();
            edit.Dispose();
        }

        /// <summary>
        /// Closing is cancelled by default. The Exit command sets bClosing to close without asking;
        /// otherwise the window closes only if the user answers Yes.
        /// </summary>
        private void PhotoChemCADMainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            e.Cancel = true;
            if (bClosing)
            {
                e.Cancel = false;
                return;
            }
            if(MessageBox.Show("Do you want to exit?","",MessageBoxButtons.YesNo)== System.Windows.Forms.DialogResult.Yes)
            {
                e.Cancel = false;
            }
        }

        //////////////////////////////////////////////////////////////////////////////////
        private void blackbodyRadiationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The dialog opens with the last bounds and temperature; the accepted values are
            // stored back before use so the next dialog starts from them.
            BlackBody bb = new BlackBody(low,high,temperature);
            if (bb.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                low = bb.low;
                high = bb.high;
                temperature = bb.temperature;

                float temp;
                // Reversed bounds are swapped so the curve is always computed from low to high,
                // e.g. 800 and 200 become 200..800.
                if (high < low)
                {
                    temp = high;
                    high = low;
                    low = temp;
                }
                // The name includes the temperature, e.g. "Blackbody radiation at 5776" with the
                // defaults; the same text is used for the spectrum name, the registry entry and
                // the table row.
                string datafile = "Blackbody radiation at " + temperature.ToString();
                Spectrum retspec = Distribution.ComputeBlackBodyPoints(low, high, temperature);
                // The blackbody curve is plotted as an emission spectrum, and the wavelength cell
                // is left empty.
                retspec.SpecType="Ems";
                retspec.myColor = myData.GetNextColor();
                retspec.cName = datafile;
                myData.AddSpecToSpectrumList(retspec, new Point(-1, -1), -1, datafile);
                string maxwavelength = "";
                mySelectedSpec.AddToSelectedSpecForm(datafile, retspec.DataType, retspec.myColor, maxwavelength);
                myData.CalculateRanges();
                myChartPlot.ReDraw();
                  
            }
        }

        private void gaussianDistributionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The dialog label calls the width value a standard deviation in nm; it is stored in
            // half and shared with the Lorentzian dialog.
            GaussianLorentzian gl = new GaussianLorentzian("Gaussian Distribution", peak, half, height,low,high, "Standard deviation (nm)");
            if (gl.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                peak = gl.peakWave;
                half = gl.halfWidth;
                height = gl.height;
                low = gl.low;
                high = gl.high;

                float temp;
                if (high < low)
                {
                    temp = high;
                    high = low;
                    low = temp;
                }
                // With the default values the name is "Gaussian at 300 & 20"; the curve is plotted
                // as absorption.
                string datafile = "Gaussian at " + peak.ToString() + " & " + half.ToString();
                Spectrum retspec = Distribution.ComputeGaussianPoints(peak, half, height, low, high);
                retspec.SpecType = "Abs";
                retspec.myColor = myData.GetNextColor();
                retspec.cName = datafile;
                myData.AddSpecToSpectrumList(retspec, new Point(-1, -1), -1, datafile);
                string maxwavelength = "";
                mySelectedSpec.AddToSelectedSpecForm(datafile, retspec.DataType, retspec.myColor, maxwavelength);
                myData.CalculateRanges();
                myChartPlot.ReDraw();

            }
        }

        private void lorentzianDistributionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Same flow as the Gaussian command, but the width label reads fwhm and the points
            // come from ComputeLorentzianPoints.
            GaussianLorentzian gl = new GaussianLorentzian("Lorentzian Distribution", peak, half, height, low, high, "fwhm (nm)");
            if (gl.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                peak = gl.peakWave;
                half = gl.halfWidth;
                height = gl.height;
                low = gl.low;
                high = gl.high;

                float temp;
                if (high < low)
                {
                    temp = high;
                    high = low;
                    low = temp;
                }
                string datafile = "Lorentzian at " + peak.ToString() + " & " + half.ToString();
                Spectrum retspec = Distribution.ComputeLorentzianPoints(peak, half, height, low, high);
                retspec.SpecType = "Abs";
                retspec.myColor = myData.GetNextColor();
                retspec.cName = datafile;
                myData.AddSpecToSpectrumList(retspec, new Point(-1, -1), -1, datafile);
                string maxwavelength = "";
                mySelectedSpec.AddToSelectedSpecForm(datafile, retspec.DataType, retspec.myColor, maxwavelength);
                myData.CalculateRanges();
                myChartPlot.ReDraw();

            }
        }

        ////////////////////////////////////////////////////////////////////////////
        private void spectrumSimulationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SpectrumSimulation ss = new SpectrumSimulation(low, high);
            if (ss.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                low = ss.low;
                high = ss.high;
                float temp;
                if (high < low)
                {
                    temp = high;
                    high = low;
                    low = temp;
                }

                List<string> functions = ss.functions;
                List<string> parameters = ss.parameters;
                // Default name counts the parameter entries, e.g. "Spectrum Simulation: 3"; it is
                // replaced by "Delta: n" when n delta functions are present.
                string datafile = "Spectrum Simulation: "+parameters.Count.ToString();
                Spectrum newspec = new Spectrum();
                newspec.DataType = ss.specType;
                newspec.myColor = myData.GetNextColor();

                float lowY = 0;
                float highY = 0;
                int count=0;
                // First pass only counts delta functions, because the count decides which terms
                // the sampling loop sums.
                for(int i=0; i<functions.Count; i++)
                {
                    string func = functions[i];
                    string para = parameters[i];
                    string[] array = para.Split(',');
                    if(func.IndexOf("Delta")>=0)
                    {
                        count++;
                    }
                }
                if(count>0)
                {
                    datafile = "Delta: " + count.ToString();
                }

                PointF pt = new PointF();
                // Samples every 1 nm from low to high inclusive, e.g. 200 to 800 gives 601 points.
                for (float x = low; x <= high; x++)
                {
                    float y = 0;
                    for (int i = 0; i < functions.Count; i++)
                    {
                        string func = functions[i];
                        string para = parameters[i];
                        string[] array = para.Split(',');
                        // The first two fields are parsed for every function, so each entry needs
                        // at least two; Gaussian and Lorentzian entries also need a third.
                        // Malformed text makes float.Parse throw.
                        float a0 = float.Parse(array[0], NumberFormatInfo.InvariantInfo);
                        float a1 = float.Parse(array[1], NumberFormatInfo.InvariantInfo);
                        float a2 = 1;
                        // A delta entry supplies only two numbers: the first becomes a0, the
                        // second a2, and a1 is fixed at 1.
                        if (func.IndexOf("Delta") >= 0)
                        {
                            a2 = float.Parse(array[1], NumberFormatInfo.InvariantInfo);
                            a0 = float.Parse(array[0], NumberFormatInfo.InvariantInfo);
                            a1 = 1;
                            y += Distribution.ComputeDeltaPoint(a0, a1, a2, x);
                            continue;
                        }
                        // Once any delta is present, Gaussian and Lorentzian terms are skipped, so
                        // a mixed list plots only the delta lines.
                        if (count > 0)
                        {
                            continue;
                        }

                        a2 = float.Parse(array[2], NumberFormatInfo.InvariantInfo);
                        if (func.IndexOf("Gaussian") >= 0)
                        {
                            y += Distribution.ComputeGaussianPoint(a0, a1, a2, x);
                        }
                        else if (func.IndexOf("Lorentzian") >= 0)
                        {
                            y += Distribution.ComputeLorentzianPoint(a0, a1, a2, x);
                        }
                    }
                    pt.X = x;
                    pt.Y = y;
                    newspec.m_pointArray.Add(pt);

                    // lowY and highY start at 0, so the stored Y range always includes zero, even
                    // when every sum is positive.
                    if (y < lowY)
                    {
                        lowY = y;
                    }
                    if (y > highY)
                    {
                        highY = y;
                    }
                }
                newspec.maxY = highY;
                newspec.minY = lowY;
                newspec.maxX = high;
                newspec.minX = low;
                // Whatever type the dialog returned, the result is stored with DataType "Els" and
                // SpecType "Abs", or "Empty" when deltas were used.
                newspec.DataType = "Els";
                newspec.SpecType = "Abs";
                if (count > 0)
                {
                    newspec.SpecType = "Empty";
                }
                myData.AddSpecToSpectrumList(newspec, new Point(-1, -1), -1, datafile);

                string maxwavelength = "";
                mySelectedSpec.AddToSelectedSpecForm(datafile, newspec.DataType, newspec.myColor, maxwavelength);
                myData.CalculateRanges();
                // Redraw is the public wrapper that calls myChartPlot.ReDraw.
                Redraw();
            }
        }

        /// <summary>
        /// Evaluates a linear combination of existing spectra at one-unit steps from low to high.
        /// Each term is a comma string read as: [1] coefficient, [2] sign "+", "" or "-", [3] row
        /// in SelectedSpectra, [4] data type, taken from the first term only; field [0] is not read
        /// here. Example: "A,0.5,,2,Ems" adds 0.5 times row 2. If low is greater than high no
        /// points are made and the Y range stays 0.
        /// </summary>
        Spectrum CreateOneFormulaSpectrum(float low, float high, List<string> oneFormula)
        {
            Spectrum spec = new Spectrum();
            Spectrum refSpec;

            PointF pt = new PointF();
            float lowY = 0;
            float highY = 0;
            // These start at 1000 and 1 and are narrowed to the smallest and largest peak
            // wavelength (fWavelength) of the spectra used, which bounds the peak search
            // afterwards.
            float locallowX = 1000;
            float locallhighX = 1;
            string type = "";

            for (float x = low; x <= high; x++)
            {
                pt.X = x;
                pt.Y = 0;
                for (int i = 0; i < oneFormula.Count; i++)
                {
                    string[] array = oneFormula[i].Split(',');
                    if (i == 0)
                    {
                        type = array[4];
                    }
                    string formulaSign = array[2];
                    int selectedSpecIdx = int.Parse(array[3], NumberFormatInfo.InvariantInfo);
                    float coef = float.Parse(array[1], NumberFormatInfo.InvariantInfo);
                    refSpec = myData.SelectedSpectra[selectedSpecIdx];
                    float ytemp = refSpec.GetIntensity(x);
                    float wtemp = refSpec.fWavelength;
                    if (wtemp > locallhighX) { locallhighX = wtemp; }
                    if (wtemp < locallowX)
                    {
                        locallowX = wtemp;
                    }
                    
                    // When the chart's Y axis is set to photons per nm, each intensity is
                    // converted before scaling, so the sum matches what the chart shows; otherwise
                    // raw intensities are combined. A sign other than "+", "" or "-" adds nothing.
                    if(myChartPlot.mySettings.radioGroupYidx==(int)zaxisEMSscale.photonsPerNmStr)
                    {
                        if (formulaSign == "+" || formulaSign == "")
                        {

                            pt.Y += coef*refSpec.ConvertIntensityUnit((int)zaxisEMSscale.photonsPerNmStr, ytemp, 1);
                        }
                        else if (formulaSign == "-")
                        {
                            pt.Y -= coef * refSpec.ConvertIntensityUnit((int)zaxisEMSscale.photonsPerNmStr, ytemp, 1);
                        }
                    }
                    else
                    {
                        if (formulaSign == "+" || formulaSign == "")
                        {

                            pt.Y += coef * ytemp;
                        }
                        else if (formulaSign == "-")
                        {
                            pt.Y -= coef * ytemp;
                        }
                    }
                }

                // The Y range is seeded with the first sample, so unlike the simulation it need
                // not include zero.
                if (x == low)
                {
                    lowY = pt.Y;
                    highY = pt.Y;
                }
                if (pt.Y > highY)
                {
                    highY = pt.Y;
                }
                else if (pt.Y < lowY)
                {
                    lowY = pt.Y;
                }


                spec.m_pointArray.Add(pt);
            }
            // The peak is searched 30 units beyond the peaks of the spectra used, e.g. peaks at
            // 450 and 520 give a search from 420 to 550.
            spec.fWavelength = spec.GetPeakPosition(locallowX - 30, locallhighX + 30);

            spec.maxY = highY;
            spec.minY = lowY;
            spec.maxX = high;
            spec.minX = low;
            spec.DataType = type;

            // Emission results get an area and quantum yield of 1, so later normalisation has
            // defined values to work with.
            if (type.Trim() == "Ems")
            {
                spec.fluoArea = 1;
                spec.fQuantumYield = 1;
            }

            return spec;
        }

        /// <summary>
        /// Computes epsilon for a formula spectrum at averageWave using the same term layout as
        /// CreateOneFormulaSpectrum. specFinalEpsilon sums coefficient times converted intensity,
        /// epsilonPeakHeight sums coefficient times raw intensity, and solvent is taken from the
        /// last term. Example: 0.5*A + 0.5*B with raw values 10000 and 20000 gives a peak height of
        /// 15000.
        /// </summary>
        bool CalculateOneFormulaSpectrumEpsilon(float averageWave, List<string> oneFormula, out float specFinalEpsilon, out string solvent, out float epsilonPeakHeight)
        {
            Spectrum refSpec;

            specFinalEpsilon = 0;
            solvent = "";
            epsilonPeakHeight = 0;
            {
                float ytemp;

                for (int i = 0; i < oneFormula.Count; i++)
                {
                    string[] array = oneFormula[i].Split(',');
                    string formulaSign = array[2];
                    int selectedSpecIdx = int.Parse(array[3], NumberFormatInfo.InvariantInfo);
                    float coef = float.Parse(array[1], NumberFormatInfo.InvariantInfo);
                    refSpec = myData.SelectedSpectra[selectedSpecIdx];
                    // Returns false as soon as a term refers to a non-absorption spectrum, so the
                    // caller sets epsilon only for all-absorption formulas.
                    if (refSpec.DataType != "Abs")
                    {
                        return false;
                    }

                    solvent = refSpec.cSolvent;

                    ytemp = refSpec.GetIntensity(averageWave);

                    if (formulaSign == "+" || formulaSign == "")
                    {

                        specFinalEpsilon += coef*refSpec.ConvertIntensityUnit((int)zaxisEMSscale.photonsPerNmStr, ytemp, 1); ;
                        epsilonPeakHeight += coef * ytemp;
                    }
                    else if (formulaSign == "-")
                    {
                        specFinalEpsilon -= coef * refSpec.ConvertIntensityUnit((int)zaxisEMSscale.photonsPerNmStr, ytemp, 1);
                        epsilonPeakHeight -= coef * ytemp;
                    }
                }
            }
            return true;
        }
        //
        ////////Spectrum Math
        private void spectrumMixerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            List<string> specialSymbols = mySelectedSpec.GetSymbolList();

            if (specialSymbols.Count <=0)
            {
                MessageBox.Show("No spectrum found for math opertion");
                return;
            }

            SpectrumMath sm = new SpectrumMath(specialSymbols,myData.totalLowX,myData.totalHighX);

            if (sm.ShowDialog() == DialogResult.OK)
            {
                 float low = sm.low;
                 float high = sm.high;
                 List<List<string>> formulas = sm.formulas;
                 List<string> userformulas = sm.userFormulas;

                 // Optional normalisation of all emission spectra is done before any formula is
                 // evaluated, so every formula uses the normalised intensities.
                 if (sm.bNormalizedEms)
                 {
                     myData.NormalizeAllEMS(); //normalization
                 }

                for (int j = 0; j < formulas.Count; j++)
                {
                    // The name wraps the formula as typed, e.g. "(A+B) spec".
                    string datafile = "(" + userformulas[j] + ") spec";
                    List<string> aFormula = formulas[j];
                    Spectrum newspec = CreateOneFormulaSpectrum(low, high, aFormula);
                    newspec.cName = datafile;
                    newspec.myColor = myData.GetNextColor();
                    // Data and spectrum type are copied from the first listed spectrum, replacing
                    // the type CreateOneFormulaSpectrum read from the formula.
                    newspec.DataType = myData.SelectedSpectra[0].DataType;
                    newspec.SpecType = myData.SelectedSpectra[0].SpecType;

                        float averageWave;
                        float specAveEpsilion;
                        float epsilonPeakHeight = 0;
                        averageWave = newspec.fWavelength;
                        string solvent;
                        // The epsilon is evaluated at the peak wavelength found for the new
                        // spectrum, and is only set when every term is an absorption spectrum.
                        if (CalculateOneFormulaSpectrumEpsilon(averageWave, aFormula, out specAveEpsilion, out solvent, out epsilonPeakHeight))
                        {
                            newspec.fEpsilon = specAveEpsilion;
                            newspec.cSolvent = solvent;
                            newspec.fEpsilonPeakHeight = epsilonPeakHeight;
                        }

                    myData.AddSpecToSpectrumList(newspec, new Point(-1, -1), -1, datafile);

                    string maxwavelength = "";
                    if (newspec.DataType == "Abs")
                    {
                        maxwavelength = newspec.fWavelength.ToString();
                    }
                    mySelectedSpec.AddToSelectedSpecForm(solvent, newspec.DataType, newspec.myColor, maxwavelength, specAveEpsilion.ToString(), datafile);
                    
                    // Ranges are recalculated and the chart redrawn after each formula, so each
                    // new spectrum is in place before the next one is built.
                    myData.CalculateRanges();
                    myChartPlot.ReDraw();
                }
            }
        }

        /// <summary>
        /// The Create Spectrum button runs the spectrum simulation command unless help is armed.
        /// </summary>
        private void toolStripSpecCreator_Click(object sender, EventArgs e)
        {
            if (bhelpclick)
            {
                Help.ShowHelp(this, "photochemcad.chm", HelpNavigator.Topic, "html/phot7tko.htm");
                bhelpclick = !bhelpclick;
                Cursor = Cursors.Arrow;
                return;
            }
            spectrumSimulationToolStripMenuItem_Click(sender, e);
        }

        /// <summary>
        /// The Spectrum Math button runs the formula command unless help is armed.
        /// </summary>
        private void toolStripSpecGenerator_Click(object sender, EventArgs e)
        {
            if (bhelpclick)
            {
                Help.ShowHelp(this, "photochemcad.chm", HelpNavigator.Topic, "html/phot4yk8.htm");
                bhelpclick = !bhelpclick;
                Cursor = Cursors.Arrow;
                return;
            }
            spectrumMixerToolStripMenuItem_Click(sender, e);
        }

        /// <summary>
        /// Blackbody toolbar button; same flow as the menu item unless help is armed.
        /// </summary>
        private void toolStripBlackbody_Click(object sender, EventArgs e)
        {
            if (bhelpclick)
            {
                Help.ShowHelp(this, "photochemcad.chm", HelpNavigator.Topic, "html/phot8467.htm");
                bhelpclick = !bhelpclick;
                Cursor = Cursors.Arrow;
                return;
            }
            blackbodyRadiationToolStripMenuItem_Click(sender, e);
        }

        ////////Module
        private void energyTransferSimulationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int count;
            List<int> retlist = mySelectedSpec.GetSelectedCells(TableTemplate.SPECcompound, out count);
            List<int> emslist = new List<int>();    
                Spectrum retspec;
                for (int i = 0; i < retlist.Count; i++)
                {
                    int idx = retlist[i];

                    retspec = myData.SelectedSpectra[idx];
                    if (retspec.DataType == "Ems")
                    {
                        emslist.Add(idx);
                    }
                }

                var titleMsg = "Energy Transfer Simulation";

                string bigMessage = titleMsg + ": This simulation can be done in a 'forward' or 'reverse' manner.  'Forward Simulation' takes the known spectra of the component parts and computes the expected overall emission spectra for specified values of the individual energy-transfer steps.  'Reverse Analysis' takes the known spectrum of the array and computes the values of the individual energy-transfer steps.\n\nForward Simulation: Open the emission spectra of the successive components in the order in which energy transfer occurs.  Then highlight the data files in the Data File window and click the module icon on the toolbar.\n\nReverse Analysis: Open the emission spectrum of the array.  Then open the emission spectra of the successive components in the order in which energy transfer occurs.  Then highlight the data files in the Data File window and click the module icon on the toolbar.\n\nContinue as Energy Transfer calculator?";
                var calculatorOnly = false;
                // Fewer than two emission spectra leaves nothing to simulate, so the explanation
                // is shown; Yes continues as a calculator and No ends the command.
                if (emslist.Count < 2)
                {                    
                    var result = MessageBox.Show(bigMessage, titleMsg, MessageBoxButtons.YesNo);
                    if (result == DialogResult.Yes)
                    {
                         calculatorOnly = true;
                    }
                    else
                    {
                        return;
                    }
                }
                

                // All emission spectra are normalised before the dialog opens, so it works on
                // normalised intensities.
                myData.NormalizeAllEMS(); //normalization
                EnergyTransfer et = new EnergyTransfer(emslist, myData);
                et.bCalculatorOnly = calculatorOnly;
                if (et.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    if(et.bCalculatorOnly)
                    {
                        return;
                    }
                    List<string> symbolList = mySelectedSpec.GetSymbolList();
                    List<string> formula = new List<string>();
                    List<float> pflist = et.pFractions;
                    List<float> pTlist = et.pTs;
                    float lsq = et.lsq;
                    float total=0;
                    // Terms start at et.startPosition, and pflist is indexed from zero for that
                    // start, e.g. a start position of 1 pairs emslist[1] with pflist[0]. The empty
                    // sign field means each term is added.
                    for (int i = et.startPosition; i < emslist.Count; i++)
                    {
                        string formulaString = symbolList[emslist[i]] + "," + pflist[i-et.startPosition].ToString() + ",," + emslist[i].ToString()+","+myData.SelectedSpectra[0].DataType;
                        formula.Add(formulaString);
                        total += pflist[i - et.startPosition]; 
                    }
                    // The result spans the full X range of the loaded data.
                    Spectrum newSpec = CreateOneFormulaSpectrum(myData.totalLowX, myData.totalHighX, formula);
                    string specName = "Reverse analysis: resulting emission spectrum";
                    if (et.bForwardAnalysis)
                    {
                        specName = "Forward analysis: resulting emission spectrum";
                    }
                    newSpec.cName = specName;
                    newSpec.DataType = "Ems";
                    newSpec.SpecType = "Ems";
                    newSpec.myColor = myData.GetNextColor();

                    // The quantum yield from the dialog replaces the value of 1 that
                    // CreateOneFormulaSpectrum set for emission results.
                    newSpec.fQuantumYield = et.newTotalQY;
                    myData.AddSpecToSpectrumList(newSpec,new Point(-1,-1),-1, specName);

                    string maxwavelength = "";
                    mySelectedSpec.AddToSelectedSpecForm(specName, newSpec.DataType, newSpec.myColor, maxwavelength);

                    // Appending the new row lets computeResidualspectrum subtract this result,
                    // which is now the last entry, from the first selected spectrum.
                    retlist.Add(myData.SelectedSpectra.Count - 1);
                    myData.NormalizeAllEMSByQuantumYield(emslist,et.startPosition);
                    // Reverse analysis only: the residual is first selected minus fitted, and LSQ
                    // is recomputed from its summed squared intensity, replacing the dialog value.
                    if (!et.bForwardAnalysis)
                    {
                        Spectrum resSpec = computeResidualspectrum(symbolList, retlist);
                        resSpec.DataType = myData.SelectedSpectra[retlist[0]].DataType;
                        myData.AddSpecToSpectrumList(resSpec, new Point(-1, -1), -1, resSpec.cName);
                        mySelectedSpec.AddToSelectedSpecForm(resSpec.cName, resSpec.DataType, resSpec.myColor, "");

                        lsq = resSpec.computeSumSquareIntensity();
                        
                        string res = "";
                        // LSQ is shown in scientific notation, e.g. 0.000123 becomes "1.23E-4".
                        res += "LSQ: " + lsq.ToString("0.##E+0") + Environment.NewLine;
                        // Transfer values are listed for entries 1 to Count-2, which leaves out
                        // the first row and the appended result; e.g. 3 selected rows plus the
                        // result give T1 and T2 from pTs[0] and pTs[1].
                        for (int i = 1; i < retlist.Count - 1; i++)
                        {
                            res += "T" + i.ToString() + ": " + pTlist[i - 1].ToString("f1") + Environment.NewLine;
                        }
                        myChartPlot.mcaResults = res;

                    }
                    myData.CalculateRanges();
                    myChartPlot.ReDraw();
                }
        }

        /// <summary>
        /// Builds first minus last from a row list: the row at index[0] with coefficient 1 and the
        /// row at the final position with coefficient -1, over the full data range, named "Residual
        /// spectrum" and coloured gray. The passed symbol list is replaced by a fresh one from the
        /// table before use.
        /// </summary>
        Spectrum computeResidualspectrum(List<string> validSymbols, List<int> index)
        {
            List<string> formula = new List<string>();
            validSymbols = mySelectedSpec.GetSymbolList();
            string formulaString = validSymbols[index[0]] + ",1,,"+index[0] + ","+myData.SelectedSpectra[0].DataType;
            formula.Add(formulaString);
            formulaString = validSymbols[index[index.Count-1]] + ",-1,," + index[index.Count - 1] + "," + myData.SelectedSpectra[0].DataType;
            formula.Add(formulaString);
            Spectrum resSpec = CreateOneFormulaSpectrum(myData.totalLowX, myData.totalHighX, formula);
            resSpec.cName = "Residual spectrum";
            resSpec.myColor = Color.Gray;
            return resSpec;
        }

        /// <summary>
        /// Förster module: needs one absorption spectrum as acceptor and one emission spectrum as
        /// donor. When the selected-cells list holds two rows those are used; when it does not but
        /// count is 2, rows 0 and 1 of the spectrum list are used.
        /// </summary>
        private void forsterEnergyTransferToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int count;
           List<int> retlist = mySelectedSpec.GetSelectedCells(TableTemplate.SPECcompound, out count);
           string bigMessage = "Forster Energy Transfer:  Open one emission spectrum (for the donor) and one absorption spectrum (for the acceptor) to calculate the Forster energy transfer efficiency, or highlight both data files in the Data File window.  Then click the module icon on the toolbar.";
           string titleMsg = "Forster Energy Transfer";
            if (retlist.Count !=2 && count !=2)
            {
                MessageBox.Show(bigMessage,titleMsg);
                return;
            }

            int absCount = 0;
            int emsCount = 0;
            Spectrum retspec = new Spectrum();
            Spectrum spec1 =new Spectrum();
            Spectrum spec2 = new Spectrum();
            if (retlist.Count == 2 || count==2)
            {
                for (int i = 0; i < 2; i++)
                {
                    int idx = i;
                    if(retlist.Count==2)
                    {
                        idx = retlist[i];
                    }

                    retspec = myData.SelectedSpectra[idx];
                    if (retspec.DataType == "Abs")
                    {
                        absCount++;
                        spec1 = myData.SelectedSpectra[idx];
                    }
                    else if (retspec.DataType == "Ems")
                    {
                        emsCount++;
                        spec2 = myData.SelectedSpectra[idx];
                    }
                }
            }

            // Any pair other than exactly one absorption and one emission spectrum shows the
            // instructions instead.
            if (absCount !=1 || emsCount!=1)
            {
                MessageBox.Show(bigMessage, titleMsg);
                return;
            }

            // The emission spectrum is passed first and the absorption spectrum second.
            Forster ft = new Forster(spec2, spec1);
            ft.ShowDialog();
        }

        /// <summary>
        /// Natural radiative lifetime module. It picks one absorption and one emission spectrum
        /// with the same rules as the Förster command and passes them, emission first, to the
        /// StricklerBerg dialog.
        /// </summary>
        private void fluorescenceLifetimeCalculationToolStripMenuItem_Click(object sender, EventArgs e)
        {

            int count;
            List<int> retlist = mySelectedSpec.GetSelectedCells(TableTemplate.SPECcompound, out count);
            string bigMessage = "Natural Radiative Lifetime:  Open the emission spectrum and the absorption spectrum of the desired compound, or highlight the data files in the Data File window and click the module icon on the toolbar.";
            string titleMsg = "Natural Radiative Lifetime";
            if (retlist.Count != 2 && count != 2)
            {
                MessageBox.Show(bigMessage, titleMsg);
                return;
            }

            int absCount = 0;
            int emsCount = 0;
            Spectrum retspec = new Spectrum();
            Spectrum spec1 = new Spectrum();
            Spectrum spec2 = new Spectrum();
            if (retlist.Count == 2 || count==2)
            {
                for (int i = 0; i < 2; i++)
                {
                    int idx = i;
                    if(retlist.Count==2)
                    {
                        idx = retlist[i];
                    }

                    retspec = myData.SelectedSpectra[idx];
                    if (retspec.DataType == "Abs")
                    {
                        absCount++;
                        spec1 = myData.SelectedSpectra[idx];
                    }
                    else if (retspec.DataType == "Ems")
                    {
                        emsCount++;
                        spec2 = myData.SelectedSpectra[idx];
                    }
                }
            }

            if (absCount != 1 || emsCount != 1)
            {
                MessageBox.Show(bigMessage,titleMsg);
                return;
            }

            // Different compound names are allowed, but only after the user confirms the warning.
            if (spec1.cName != spec2.cName)
            {
                if (MessageBox.Show("Two spectra don't have same compound name!  Continue?", "Warning", MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.No)
                {
                    return;
                }
            }

            StricklerBerg sb = new StricklerBerg(spec2,spec1);
            sb.ShowDialog();
        }

        /// <summary>
        /// Oscillator strength module: takes the single selected row, or row 0 when count is 1 but
        /// no single row is selected, and opens the dialog only when that spectrum is an absorption
        /// spectrum.
        /// </summary>
        private void oscillatorStrengthCalculatorToolStripMenuItem_Click(object sender, EventArgs e)
        {
             int count;
            List<int> retlist = mySelectedSpec.GetSelectedCells(TableTemplate.SPECcompound, out count);
            string bigMessage = "Oscillator Strength Calculation:  Open the absorption spectrum of the desired compound, or highlight the data file in the Data File window.  Then click the module icon on the toolbar.";
            string titleMsg = "Oscillator Strength Calculation";
            if (retlist.Count != 1 && count != 1)
            {
                MessageBox.Show(bigMessage, titleMsg);
                return;
            }

            Spectrum spec1 = new Spectrum();
            int absCount = 0;
            if (retlist.Count == 1 || count==1)
            {
                int idx = 0;
                for (int i = 0; i < 1; i++)
                {
                    idx = i;
                    if(retlist.Count==1)
                    {
                        idx = retlist[i];
                    }

                    spec1 = myData.SelectedSpectra[idx];
                    if (spec1.DataType == "Abs")
                    {
                        absCount++;
                    }
                }
            }

            if (absCount != 1)
            {
                MessageBox.Show(bigMessage,titleMsg);
                return;
            }

            OscillatorStrength os = new OscillatorStrength(spec1);
            os.ShowDialog();
            
        }

        /// <summary>
        /// Oscillator toolbar button; help topic when armed, otherwise the module command.
        /// </summary>
        private void toolStripOscillator_Click(object sender, EventArgs e)
        {
            if (bhelpclick)
            {
                Help.ShowHelp(this, "photochemcad.chm", HelpNavigator.Topic, "html/phot1bqn.htm");
                bhelpclick = !bhelpclick;
                Cursor = Cursors.Arrow;
                return;
            }
            oscillatorStrengthCalculatorToolStripMenuItem_Click(sender, e);
        }

        /// <summary>
        /// The Strickler-Berg toolbar button runs the natural radiative lifetime command.
        /// </summary>
        private void toolStripStricklerBerg_Click(object sender, EventArgs e)
        {
            if (bhelpclick)
            {
                Help.ShowHelp(this, "photochemcad.chm", HelpNavigator.Topic, "html/phot1apa.htm");
                bhelpclick = !bhelpclick;
                Cursor = Cursors.Arrow;
                return;
            }

            fluorescenceLifetimeCalculationToolStripMenuItem_Click(sender, e);
        }

        /// <summary>
        /// Förster toolbar button; help topic when armed, otherwise the module command.
        /// </summary>
        private void toolStripForster_Click(object sender, EventArgs e)
        {
            if (bhelpclick)
            {
                Help.ShowHelp(this, "photochemcad.chm", HelpNavigator.Topic, "html/phot3fmz.htm");
                bhelpclick = !bhelpclick;
                Cursor = Cursors.Arrow;
                return;
            }

            forsterEnergyTransferToolStripMenuItem_Click(sender, e);
        }

        /// <summary>
        /// Multiple component analysis. The first selected row is the composite and the remaining
        /// rows are its components. After the dialog, the fitted sum of the components and the
        /// residual (composite minus fit) are added, and the chart shows LSQ, percent match and
        /// each component's share.
        /// </summary>
        private void mcaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int count;
            List<int> retlist = mySelectedSpec.GetSelectedCells(TableTemplate.SPECcompound, out count);
            string bigMessage = "Multiple Component Analysis:  First open the spectrum for the composite sample.  Then the spectra of the compounds which give rise to the composite sample (in any order and as many as you wish).  Then, highlight the data file in the Data File window and click the module icon on the toolbar.  A minimum of 3 data files must be selected of a single type (ems or abs) before 'Multiple Component Analysis' can be performed.";
            string titleMsg = "Multiple Component Analysis";
            if (retlist.Count < 3 )
            {
                MessageBox.Show(bigMessage, titleMsg);
                return;
            }

            int absCount = 0;
            int emsCount = 0;
            Spectrum spec1;

              for (int i =0;i< retlist.Count;i++)
            {
                int idx = retlist[i];
                spec1 = myData.SelectedSpectra[idx];
                if (spec1.DataType == "Ems")
                {
                    emsCount++;
                }
                else
                {
                    absCount++;
                }
              }

            // The type of the first selected row decides which count must reach 3; every row that
            // is not "Ems" counts as absorption.
            if (  (absCount < 3 && myData.SelectedSpectra[retlist[0]].DataType == "Abs") ||
                  (emsCount < 3 && myData.SelectedSpectra[retlist[0]].DataType == "Ems"))
            {
                MessageBox.Show(bigMessage, titleMsg);
                return;
            }

            MCA mca = new MCA(retlist, myData);
            if (mca.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                List<string> symbolList = mySelectedSpec.GetSymbolList();
                List<string> formula = new List<string>();
                List<float> pflist=mca.pFractions;
                float lsq = mca.lsq; 
                float total=0;
                // The component rows start at retlist[1] and line up with pFractions[0], e.g.
                // fractions 0.3 and 0.1 scale rows retlist[1] and retlist[2].
                for(int i =1;i<retlist.Count;i++)
                {
                   string  formulaString = symbolList[retlist[i]] + "," + pflist[i-1].ToString() + ",,"+retlist[i].ToString()+","+myData.SelectedSpectra[0].DataType;
                    formula.Add(formulaString);
                    total+=pflist[i-1];   
                }
                Spectrum newSpec = CreateOneFormulaSpectrum(myData.totalLowX, myData.totalHighX, formula);
                // The fit takes the data type of the composite rather than the type read from the
                // formula.
                newSpec.DataType = myData.SelectedSpectra[retlist[0]].DataType;
                newSpec.cName = "MCA resulting spectrum";
                newSpec.myColor = myData.GetNextColor();

                myData.AddSpecToSpectrumList(newSpec, new Point(-1, -1), -1, newSpec.cName);
                string maxwavelength = "";

                mySelectedSpec.AddToSelectedSpecForm(newSpec.cName, newSpec.DataType, newSpec.myColor, maxwavelength);
                // Appends the row of the newly added fit so that computeResidualspectrum, which
                // takes the first and last entries, subtracts it from the composite.
                retlist.Add(myData.SelectedSpectra.Count - 1);
                Spectrum resSpec = computeResidualspectrum(symbolList, retlist);
                resSpec.DataType = myData.SelectedSpectra[retlist[0]].DataType;
                myData.AddSpecToSpectrumList(resSpec, new Point(-1, -1), -1, resSpec.cName);
                mySelectedSpec.AddToSelectedSpecForm(resSpec.cName, resSpec.DataType, resSpec.myColor, maxwavelength);

                string res = "";

                float minw = mca.minWave;
                float maxw = mca.maxWave;
                // Both areas are taken over the wavelength range chosen in the dialog with a 0.1
                // step.
                float rarea = resSpec.GetSelectedArea(minw,maxw,0.1f,(int)PLTCConstants.xUnitTypes.WAVELENGTH);
                float tarea = myData.SelectedSpectra[retlist[0]].GetSelectedArea(minw,maxw,0.1f,(int)PLTCConstants.xUnitTypes.WAVELENGTH);
                // Example: residual area 5 against composite area 100 gives 95.0% match; a zero
                // composite area makes the float division give an infinite or NaN percentage
                // rather than an exception.
                float per =100*(1-rarea/tarea);


                lsq = mca.lsq;
                res += "LSQ: " + lsq.ToString("f5") + Environment.NewLine;
                res += "% Match: " + per.ToString("f1") + Environment.NewLine;
                // Shares are fractions divided by their total, e.g. 0.3 and 0.1 give 75.0% and
                // 25.0%; the loop stops before the appended fit row.
                for (int i = 1; i < retlist.Count-1; i++)
                {
                    res += symbolList[retlist[i]] + ": " + (100 * pflist[i - 1] / total).ToString("f1") + "%" + Environment.NewLine;
                }
                myChartPlot.mcaResults = res;
                myData.CalculateRanges();
                myChartPlot.ReDraw();
            }
        }

        /// <summary>
        /// MCA toolbar button; help topic when armed, otherwise the module command.
        /// </summary>
        private void toolStripMCA_Click(object sender, EventArgs e)
        {
            if (bhelpclick)
            {
                Help.ShowHelp(this, "photochemcad.chm", HelpNavigator.Topic, "html/phot2zcc.htm");
                bhelpclick = !bhelpclick;
                Cursor = Cursors.Arrow;
                return;
            }
            mcaToolStripMenuItem_Click(sender, e);
        }

        /// <summary>
        /// Energy transfer toolbar button; help topic when armed, otherwise the module command.
        /// </summary>
        private void toolStripEnergyTransfer_Click(object sender, EventArgs e)
        {
            if (bhelpclick)
            {
                Help.ShowHelp(this, "photochemcad.chm", HelpNavigator.Topic, "html/phot7khl.htm");
                bhelpclick = !bhelpclick;
                Cursor = Cursors.Arrow;
                return;
            }
            energyTransferSimulationToolStripMenuItem_Click(sender, e);
        }

        ///////// Overall help

        private void viewHelpToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Before opening the help file, checks that it sits next to the executable, and shows
            // a message when it does not.
            string exepath;
            exepath = Application.StartupPath;
            string helpfilename = "photochemcad.chm";
            string helppath = exepath + "\\" + helpfilename;
            FileInfo fi = new FileInfo(helppath);
            if (fi.Exists)
            {
                Help.ShowHelp(this, "photochemcad.chm", HelpNavigator.Topic, "html/phot5aaw.htm");
            }
            else
            {
                MessageBox.Show("Help file Is in Progress.. ", "PhotoChemCAD");
            }
        }        

        /// <summary>
        /// Arms help mode: the cursor becomes the help cursor, and the next handler that tests
        /// bhelpclick shows its topic instead of running.
        /// </summary>
        private void toolStripHelpButton_Click(object sender, EventArgs e)
        {
            Cursor = Cursors.Help;
            bhelpclick = true;
        }

        private void photoChemCADOnlineToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string target = "http://www.spectra-home.example/";

            // Under the Mono runtime the address is opened with xdg-open; elsewhere Process.Start
            // hands it to the shell to open.
            if (Type.GetType("Mono.Runtime") != null)
                Process.Start("xdg-open", target);
            else
                Process.Start(target);
        }
        private void acknowlegementToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Help.ShowHelp(this, "photochemcad.chm", HelpNavigator.Topic, "html/phot3jed.htm");
        }

        /// <summary>
        /// The about box runs modally.
        /// </summary>
        private void authorsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AboutBox ab = new AboutBox();
            ab.ShowDialog();
        }

        private void bibliographyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Help.ShowHelp(this, "photochemcad.chm", HelpNavigator.Topic, "html/phot4iw8.htm");
        }

        private void developmentToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Help.ShowHelp(this, "photochemcad.chm", HelpNavigator.Topic, "html/phot6y76.htm");
        }

        private void overviewToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Help.ShowHelp(this, "photochemcad.chm", HelpNavigator.Topic, "html/phot2t4m.htm");
        }

        private void pedagogyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Help.ShowHelp(this, "photochemcad.chm", HelpNavigator.Topic, "html/phot8hx5.htm");
        }

        /// <summary>
        /// Saves the current chart as a bitmap at the path chosen in the dialog; nothing happens if
        /// the dialog is cancelled.
        /// </summary>
        private void saveGraphToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.Title = "PhotoChemCAD Graph Save";
            dlg.Filter = "Spectrum graph image (*.bmp)|*.bmp";
            dlg.RestoreDirectory=true;
            if(dlg.ShowDialog()==System.Windows.Forms.DialogResult.OK)
            {
                    myChartPlot.SaveGraphToBitmapImage(dlg.FileName);
            }

        }

        private void setGraphToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SetGraph();
        }

        /// <summary>
        /// Uses every listed spectrum, not just the selection, sorted by data type into absorption,
        /// emission, filter ("Fil") and detector ("PMT") index lists in table order. Absorption and
        /// emission lists must be the same non-zero length, and they are paired by position.
        /// </summary>
        private void flowCytometryBrightnessAssessmentToolStripMenuItem_Click(object sender, EventArgs e)
        {
            List<int> retlist = mySelectedSpec.GetAllSpectra();
            List<int> absset = new List<int>();
            List<int> emsset = new List<int>();
            List<int> filterset = new List<int>();
            List<int> pmtset = new List<int>();
            

            Spectrum retspec;
            for (int i = 0; i < retlist.Count; i++)
            {
                int idx = retlist[i];

                retspec = myData.SelectedSpectra[idx];
                if (retspec.DataType == "Abs")
                {
                    absset.Add(idx);
                }
                else if (retspec.DataType == "Ems")
                {
                    emsset.Add(idx);
                }
                else if (retspec.DataType == "Fil")
                {
                    filterset.Add(idx);
                }
                else if (retspec.DataType == "PMT")
                {
                    pmtset.Add(idx);
                }
            }

            string titleMsg = "Flow Cytometry Brightness Assessment";
            string bigMessage = "Reminder: Open qual number of absorption spectra and emission spectra first, and make sure\nThe relative order of emission spectra should be same as the one of absorption spectra.";
            if (emsset.Count != absset.Count || emsset.Count<=0)
            {
                MessageBox.Show(bigMessage, titleMsg);
                return;
            }

            // The form is modeless and gets this form as MainForm, so it can call back while the
            // main window stays usable.
            FlowCytometry fc = new FlowCytometry(emsset, absset, filterset, pmtset, myData);
            fc.MainForm = this;
            fc.Show();
        }

        /// <summary>
        /// Flow cytometry toolbar button; help topic when armed, otherwise the assessment command.
        /// </summary>
        private void toolStripFlowCytometry_Click(object sender, EventArgs e)
        {
            if (bhelpclick)
            {
                Help.ShowHelp(this, "photochemcad.chm", HelpNavigator.Topic, "html/phot67sm.htm");
                bhelpclick = !bhelpclick;
                Cursor = Cursors.Arrow;
                return;
            }

            flowCytometryBrightnessAssessmentToolStripMenuItem_Click(sender, e);
        }

        /// <summary>
        /// Replaces the chart's whole vertical-line list with the caller's list before redrawing.
        /// </summary>
        public void RedrawChart(List<VerticalLine> vlines)
        {
            myChartPlot.vLines = vlines;
            myChartPlot.ReDraw();
        }

        public void Redraw()
        {
            myChartPlot.ReDraw();
        }

        /// <summary>
        /// Public callback for spectra produced by the Gouterman window. It assigns the next
        /// colour, registers the spectrum with no database source, adds the table row (with the
        /// peak wavelength for absorption), recalculates ranges and redraws.
        /// </summary>
        public void addGoutermanSimulationSpectrum(Spectrum spec, string datafile)
        {
            spec.myColor = myData.GetNextColor();
                myData.AddSpecToSpectrumList(spec, new Point(-1, -1), -1, datafile);
                string maxwavelength = "";
                if (spec.DataType == "Abs")
                {
                    maxwavelength = spec.fWavelength.ToString();
                }
                mySelectedSpec.AddToSelectedSpecForm(datafile, spec.DataType, spec.myColor, maxwavelength);
                myData.CalculateRanges();
                myChartPlot.ReDraw();
        }

        /// <summary>
        /// The Gouterman window is modeless and receives this form so it can return spectra through
        /// addGoutermanSimulationSpectrum.
        /// </summary>
        private void goutermansEquationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Gouterman gm = new Gouterman();
            gm.MainForm = this;
            gm.Show();
        }

        /// <summary>
        /// With help armed this button only disarms help mode and shows no topic.
        /// </summary>
        private void toolStripGoutermanButton_Click(object sender, EventArgs e)
        {
            if (bhelpclick)
            {
                bhelpclick = !bhelpclick;
                Cursor = Cursors.Arrow;
                return;
            }

            goutermansEquationToolStripMenuItem_Click(sender, e);
        }

        /// <summary>
        /// Converts a text database into a database file whose name replaces ".txt" in the chosen
        /// path with ".db", e.g. dyes.txt becomes dyes.db.
        /// </summary>
        private void databaseConversionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Title = "Database Open";
            dlg.Filter = "Database file (*.txt)|*.txt|All file (*.*)|*.*";
            dlg.FilterIndex = 1;
            dlg.RestoreDirectory = true;
            string dlgfile = "";
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                dlgfile = dlg.FileName;
                string newdbName = dlgfile.Replace(".txt", ".db");
                myData.ConvertDatabase(dlgfile, newdbName);
            }
        }
    }
}
