/*
 * Tests the compound database browser and PhotochemcadData on text databases written to a new
 * folder. WriteDatabases creates a database in the current key format and one in the older format,
 * with Gaussian data files and one picture. Open repeats the open handler's steps after its file
 * dialog: store the database, list it, load with the loader for its detected type, then lay out
 * and fill the grid. The tests then raise private grid handlers by reflection. They check the
 * grid, the selected-spectrum list and myData, where a spectrum is addressed by a Point of 1-based
 * database and record numbers.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace PhotoChemCAD.Tests
{
    public class DatabaseTests
    {
        // Records out of alphabetical order: Perylene has a picture, Pyrene no emission file.
        const string Current =
            "Compound = Perylene\nClass = Aromatic & Polycyclic\nStructure = perylene.png\n[Absorption]\n" +
            "Solvent = cyclohexane\nEpsilon = 38500\nWavelength = 436\nData File = perylene.abs.txt\n" +
            "[Emission] = \nSolvent = toluene\nQuantum Yield = 0.94\nData File = perylene.ems.txt\nNotes = sample\n" +
            "Compound = Anthracene\nClass = Aromatic\n[Absorption]\nData File = anthracene.abs.txt\n" +
            "[Emission]\nQuantum Yield = 0.36\nData File = anthracene.ems.txt\n" +
            "Compound = Pyrene\nClass = Polycyclic\nStructure = missing.png\n[Absorption]\nData File = pyrene.abs.txt\n[Emission]\n";

        // The older keys, as DataTable.SaveDatabaseRecord writes them.
        const string Older =
            "[Absorption] = \nName = Fluorescein\nClass = Dye\nSolvent = NaOH\nEpsilon = 76900\nWavelength = 490\n" +
            "Inv = J. Doe\nFile = fluorescein.abs.txt\n[Emission] = \nQuantumYield = 0.79\nFile = fluorescein.ems.txt\nNotes = old\n";

        /// <summary>
        /// Writes seven data files, each the same Gaussian at 450. pyrene.ems is not among them,
        /// and missing.png is never written, which gives the absent-file cases. Returns the
        /// current-format path and passes the older one out.
        /// </summary>
        static string WriteDatabases(out string older)
        {
            string dir = TestData.NewFolder();
            foreach (string name in new[] { "perylene.abs", "perylene.ems", "anthracene.abs", "anthracene.ems", "pyrene.abs", "fluorescein.abs", "fluorescein.ems" })
            {
                TestData.Gaussian(dir, name + ".txt", 450, 20, 1);
            }
            new Bitmap(40, 30).Save(Path.Combine(dir, "perylene.png"), ImageFormat.Png);
            File.WriteAllText(Path.Combine(dir, "dyes.db"), Current);
            older = Path.Combine(dir, "old.db");
            File.WriteAllText(older, Older);
            return Path.Combine(dir, "dyes.db");
        }

        // What openDatabaseToolStripMenuItem_Click does once the dialog returns the file and filter.
        static void Open(PhotoChemCADMainForm form, string path, int filterIndex)
        {
            PhotochemcadData data = form.myData;
            dbbrowser browser = Browser(form);
            // The folder is the path with its file name removed, keeping the trailing separator.
            // In these tests filter index 1 is a .db file, and 2 to 4 are .lscdb, .filterdb and
            // .pmtdb.
            data.StoreDatabaseInfo(path.Replace(Path.GetFileName(path), ""), path, filterIndex);
            browser.AddToDatabaseList(Path.GetFileName(path));
            List<string> classes = new List<string>(), avail = new List<string>();
            // GetDatabaseType decides which loader reads the file; both loaders fill the class and
            // availability lists passed in.
            List<string> names = data.GetDatabaseType(path) == (int)dbTypeIndex.PHOTOCHEMCADv2
                ? data.LoadAllCompounds(path, classes, avail) : data.LoadAllCompoundsNew(path, classes, avail);
            // The layout for the filter index sets column headers and visibility before the rows
            // are listed.
            browser.setDatabaseTableLayout(filterIndex);
            browser.listCompounds(names, classes, data.DatabaseIdx, avail);
            // Class strings are split on '&', so "Aromatic & Polycyclic" counts as two classes.
            browser.listClasses(classes, '&');
        }

        /// <summary>
        /// Opens the current-format database as database 1 and, when asked, the older one as
        /// database 2, both through filter index 1.
        /// </summary>
        static PhotoChemCADMainForm Opened(bool withOlder, out string db)
        {
            string older;
            db = WriteDatabases(out older);
            PhotoChemCADMainForm form = TestData.NewMainForm();
            Open(form, db, 1);
            if (withOlder) Open(form, older, 1);
            return form;
        }

        static dbbrowser Browser(PhotoChemCADMainForm form) => (dbbrowser)TestData.Field(form, "myDbBrower");
        static DataGridView Grid(PhotoChemCADMainForm form) => (DataGridView)TestData.Field(Browser(form), "dataGridView1");
        static DataGridView SpecGrid(PhotoChemCADMainForm form) => (DataGridView)TestData.Field(TestData.Field(form, "mySelectedSpec"), "dataGridView1");

        /// <summary>
        /// Invokes a private handler with the given arguments; the tests pass null as the sender.
        /// </summary>
        static void Call(object target, string handler, params object[] args)
        {
            target.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, args);
        }

        /// <summary>
        /// DataGridViewCellEventArgs takes the column first. Column 1 holds the absorption box and
        /// column 2 the emission box.
        /// </summary>
        static void Tick(PhotoChemCADMainForm form, int row, int col)
        {
            Call(Browser(form), "dataGridView1_CellContentClick", null, new DataGridViewCellEventArgs(col, row));
        }

        /// <summary>
        /// Rows of other databases stay in the grid but are hidden, so only visible rows count.
        /// </summary>
        static List<string> VisibleNames(DataGridView grid)
        {
            List<string> names = new List<string>();
            foreach (DataGridViewRow row in grid.Rows)
            {
                if (row.Visible) names.Add(row.Cells[0].Value.ToString());
            }
            return names;
        }

        /// <summary>
        /// Rows keep file order, not alphabetical order. For each special kind the same file is
        /// copied under its extension and opened. .lscdb puts "Els" in column 2 and hides column 1;
        /// the filter and PMT kinds put their header in column 1 and hide column 2, and 3 - col
        /// names the other column.
        /// </summary>
        [Fact]
        public void OpenListsCompoundsWithTheirBoxesAndColumnsOfTheKind()
        {
            string db;
            PhotoChemCADMainForm form = Opened(false, out db);
            DataGridView grid = Grid(form);

            Assert.Equal(new[] { "Perylene", "Anthracene", "Pyrene" }, VisibleNames(grid));
            Assert.Equal("Total: 3", ((Label)TestData.Field(Browser(form), "lblTotalCompounds")).Text);
            Assert.Equal(Color.DarkGray, grid.Rows[2].Cells[2].Style.ForeColor);   // Pyrene has no emission file
            Assert.True(grid.Columns[1].Visible && grid.Columns[2].Visible);

            string[] kinds = { ".lscdb", ".filterdb", ".pmtdb" };
            string[] headers = { "Els", "Fil", "PMT" };
            for (int k = 0; k < 3; k++)
            {
                string path = Path.ChangeExtension(db, kinds[k]);
                File.Copy(db, path);
                Open(form, path, k + 2);
                int col = k == 0 ? 2 : 1;
                Assert.Equal(headers[k], grid.Columns[col].HeaderText);
                Assert.False(grid.Columns[3 - col].Visible);
            }
        }

        /// <summary>
        /// Ticking both boxes of Perylene adds an Abs and an Ems spectrum. The absorption row lists
        /// name, wavelength, epsilon and solvent; the emission row has quantum yield and solvent in
        /// those same cells 4 and 5. Unticking the absorption box removes one spectrum and clears
        /// the box.
        /// </summary>
        [Fact]
        public void TickingListsAndPlotsTheSpectrumAndUntickingRemovesIt()
        {
            PhotoChemCADMainForm form = Opened(false, out _);
            DataGridView list = SpecGrid(form);

            Tick(form, 0, 1);
            Tick(form, 0, 2);
            Assert.Equal(new[] { "Abs", "Ems" }, new[] { form.myData.SelectedSpectra[0].SpecType, form.myData.SelectedSpectra[1].SpecType });
            Assert.Equal(new object[] { "Perylene", "436", "38500", "cyclohexane" },
                new[] { list.Rows[0].Cells[1].Value, list.Rows[0].Cells[3].Value, list.Rows[0].Cells[4].Value, list.Rows[0].Cells[5].Value });
            Assert.Equal(new object[] { "0.94", "toluene" }, new[] { list.Rows[1].Cells[4].Value, list.Rows[1].Cells[5].Value });

            Tick(form, 0, 1);
            Assert.Single(form.myData.SelectedSpectra);
            Assert.Equal(false, Grid(form).Rows[0].Cells[1].Value);
        }

        /// <summary>
        /// After the three right-click events on row 1, both boxes are ticked and two spectra are
        /// listed. For row 0, CellMouseClick alone adds both spectra, taking the count from 2 to 4.
        /// </summary>
        [Fact]
        public void RightClickTicksBothBoxes()
        {
            PhotoChemCADMainForm form = Opened(false, out _);

            // Mono raises CellMouseDown, CellMouseClick and then CellContentClick for a right click.
            MouseEventArgs right = new MouseEventArgs(MouseButtons.Right, 1, 0, 0, 0);
            Call(Browser(form), "dataGridView1_CellMouseDown", null, new DataGridViewCellMouseEventArgs(1, 1, 0, 0, right));
            Call(Browser(form), "dataGridView1_CellMouseClick", null, new DataGridViewCellMouseEventArgs(1, 1, 0, 0, right));
            Tick(form, 1, 1);

            Assert.Equal(2, form.myData.SelectedSpectra.Count);
            Assert.Equal(true, Grid(form).Rows[1].Cells[1].Value);
            Assert.Equal(true, Grid(form).Rows[1].Cells[2].Value);

            // A row whose emission box was never set (null) has both ticked too.
            Grid(form).Rows[0].Cells[2].Value = null;
            Call(Browser(form), "dataGridView1_CellMouseClick", null, new DataGridViewCellMouseEventArgs(1, 0, 0, 0, right));
            Assert.Equal(4, form.myData.SelectedSpectra.Count);
            Assert.Equal(true, Grid(form).Rows[0].Cells[2].Value);
        }

        /// <summary>
        /// The name cell of row 0 loads the 40-pixel-wide perylene.png and records database 1,
        /// record 1 in picIndex.
        /// </summary>
        [Fact]
        public void ClickingANameShowsItsStructureOrNone()
        {
            PhotoChemCADMainForm form = Opened(false, out _);
            PictureBox picture = (PictureBox)TestData.Field(Browser(form), "pictureBox1");

            Call(Browser(form), "dataGridView1_CellClick", null, new DataGridViewCellEventArgs(0, 0));
            Assert.Equal(40, picture.Image.Width);
            Assert.Equal(new Point(1, 1), form.myData.picIndex);

            Call(Browser(form), "dataGridView1_CellClick", null, new DataGridViewCellEventArgs(0, 2));   // its picture file is missing
            Assert.Null(picture.Image);
        }

        /// <summary>
        /// The grid shows only the last opened database, Fluorescein, until the box selects the
        /// first one. IsDatabaseOpened gives the database's zero-based position, and -1 when it is
        /// not open.
        /// </summary>
        [Fact]
        public void SecondOpenIsRefusedAndTheDatabaseBoxSwitchesTheList()
        {
            string db;
            PhotoChemCADMainForm form = Opened(true, out db);

            Assert.Equal(0, form.myData.IsDatabaseOpened(db));   // the open handler refuses it
            Assert.Equal(new[] { "Fluorescein" }, VisibleNames(Grid(form)));
            ((ComboBox)TestData.Field(Browser(form), "comboBox1")).SelectedIndex = 0;
            Assert.Equal(new[] { "Perylene", "Anthracene", "Pyrene" }, VisibleNames(Grid(form)));
        }

        /// <summary>
        /// Fluorescein is grid row 3 because the rows of both databases stay in the grid. Once
        /// Perylene's spectrum is unticked the first database is free and is removed. The selected
        /// spectrum's index shifts from database 2 to 1, and row 0 then addresses Fluorescein for
        /// ticking its emission and unticking its absorption.
        /// </summary>
        [Fact]
        public void RemoveIsRefusedInUseAndTheOtherDatabaseKeepsWorking()
        {
            PhotoChemCADMainForm form = Opened(true, out _);
            DataGridView grid = Grid(form);
            Tick(form, 3, 1);   // Fluorescein, database 2
            ComboBox box = (ComboBox)TestData.Field(Browser(form), "comboBox1");
            box.SelectedIndex = 0;
            Tick(form, 0, 1);

            Assert.True(form.myData.IsDBinUse(1));   // btnRemove_Click refuses with a message
            Tick(form, 0, 1);
            Assert.False(form.myData.IsDBinUse(1));
            TestData.Click(Browser(form), "btnRemove_Click");

            Assert.Equal(new[] { "Fluorescein" }, VisibleNames(grid));
            Assert.Single(box.Items);
            Assert.Equal(new Point(1, 1), form.myData.DBindex[0]);
            Tick(form, 0, 2);
            Assert.Equal("0.79", SpecGrid(form).Rows[1].Cells[4].Value);
            Tick(form, 0, 1);
            Assert.Single(form.myData.SelectedSpectra);
            Assert.Equal("Ems", form.myData.SelectedSpectra[0].DataType);
        }

        /// <summary>
        /// Reset undoes the user's alphabetical sort and shows the file order again.
        /// </summary>
        [Fact]
        public void ResetListsTheCurrentDatabaseInOrder()
        {
            PhotoChemCADMainForm form = Opened(true, out _);
            ((ComboBox)TestData.Field(Browser(form), "comboBox1")).SelectedIndex = 0;
            DataGridView grid = Grid(form);
            grid.Sort(grid.Columns[0], System.ComponentModel.ListSortDirection.Ascending);

            TestData.Click(Browser(form), "btnReset_Click");

            Assert.Equal(new[] { "Perylene", "Anthracene", "Pyrene" }, VisibleNames(grid));
        }

        /// <summary>
        /// Both of Anthracene's spectra are listed, as rows 0 and 1. A click 5 pixels into row 1's
        /// header removes the emission spectrum and clears only its box.
        /// </summary>
        [Fact]
        public void RemoveLinkOfAListedSpectrumClearsItsBox()
        {
            PhotoChemCADMainForm form = Opened(false, out _);
            Tick(form, 1, 1);
            Tick(form, 1, 2);
            DataGridView list = SpecGrid(form);

            // Mono raises no CellClick for the row header, only MouseClick.
            Rectangle link = list.GetRowDisplayRectangle(1, false);
            Call(TestData.Field(form, "mySelectedSpec"), "dataGridView1_MouseClick", list,
                new MouseEventArgs(MouseButtons.Left, 1, link.X + 5, link.Y + link.Height / 2, 0));

            Assert.Equal(true, Grid(form).Rows[1].Cells[1].Value);
            Assert.Equal(false, Grid(form).Rows[1].Cells[2].Value);
        }

        /// <summary>
        /// Availability reads "absorption,emission" per compound as 1 or 0. GetDataFile returns the
        /// full path and fills the spectrum from the record: section fields such as solvent and
        /// yield, and compound fields such as the structure. "Els" resolves to the emission file
        /// and "Fil" to the absorption file. The older file, stored as database 2, is read through
        /// its own keys.
        /// </summary>
        [Fact]
        public void ReaderTellsTheFormatsAndReadsTheirSections()
        {
            string older;
            string db = WriteDatabases(out older);
            string dir = Path.GetDirectoryName(db);
            PhotochemcadData data = new PhotochemcadData();
            Assert.Equal((int)dbTypeIndex.NEWDB, data.GetDatabaseType(db));
            Assert.Equal((int)dbTypeIndex.PHOTOCHEMCADv2, data.GetDatabaseType(older));

            List<string> classes = new List<string>(), avail = new List<string>();
            data.StoreDatabaseInfo(dir, db, 1);
            Assert.Equal(new[] { "Perylene", "Anthracene", "Pyrene" }, data.LoadAllCompoundsNew(db, classes, avail));
            Assert.Equal(new[] { "Aromatic & Polycyclic", "Aromatic", "Polycyclic" }, classes);
            Assert.Equal(new[] { "1,1", "1,1", "1,0" }, avail);

            Spectrum ems = new Spectrum();
            Assert.Equal(Path.Combine(dir, "perylene.ems.txt"), data.GetDataFile(1, 1, "Ems", ems));
            Assert.Equal(new object[] { "toluene", 0.94f, "sample", "perylene.png" }, new object[] { ems.cSolvent, ems.fQuantumYield, ems.cNote, ems.cStructFile });
            Assert.EndsWith("anthracene.ems.txt", data.GetDataFile(1, 2, "Els", new Spectrum()));
            Assert.EndsWith("anthracene.abs.txt", data.GetDataFile(1, 2, "Fil", new Spectrum()));

            classes.Clear(); avail.Clear();
            data.StoreDatabaseInfo(dir, older, 1);
            Assert.Equal(new[] { "Fluorescein" }, data.LoadAllCompounds(older, classes, avail));
            Assert.Equal(new[] { "1,1" }, avail);
            Spectrum abs = new Spectrum();
            Assert.Equal(Path.Combine(dir, "fluorescein.abs.txt"), data.GetDataFile(2, 1, "Abs", abs));
            Assert.Equal(new object[] { "J. Doe", 76900f, 490f, "old" }, new object[] { abs.cInv, abs.fEpsilon, abs.fWavelength, abs.cNote });
            Spectrum qy = new Spectrum();
            data.GetDataFile(2, 1, "Ems", qy);
            Assert.Equal(0.79f, qy.fQuantumYield);
        }

        /// <summary>
        /// Record 3, Pyrene, has an absorption file but no emission file. Records 0 and 4 fall
        /// outside 1 to 3, and each of these cases returns an empty string.
        /// </summary>
        [Fact]
        public void MissingFilesAndRecordIndexesOutsideOneToCountGiveNothing()
        {
            string db = WriteDatabases(out _);
            PhotochemcadData data = new PhotochemcadData();
            data.StoreDatabaseInfo(Path.GetDirectoryName(db), db, 1);
            data.LoadAllCompoundsNew(db, new List<string>(), new List<string>());

            Assert.Equal("", data.GetDataFile(1, 3, "Ems", new Spectrum()));
            Assert.EndsWith("pyrene.abs.txt", data.GetDataFile(1, 3, "Abs", new Spectrum()));
            Assert.Equal("", data.GetDataFile(1, 0, "Abs", new Spectrum()));
            Assert.Equal("", data.GetDataFile(1, 4, "Abs", new Spectrum()));
            Assert.EndsWith("perylene.png", data.GetStructurePicFile(1, 1));
            Assert.Equal("", data.GetStructurePicFile(1, 2));   // names none
            Assert.Equal("", data.GetStructurePicFile(1, 3));   // names a missing file
        }

        /// <summary>
        /// The copy of the older database is opened as lamps under filter index 2, with a spectrum
        /// and the picture pointing at it as database 3. Removing database 2 moves lamps to
        /// position 1 and database number 2. Its filter index and the spectrum and picture indexes
        /// shift from 3 to 2, and "Els" still resolves its emission file.
        /// </summary>
        [Fact]
        public void RemovingADatabaseMovesTheLaterOnesDown()
        {
            string older;
            string db = WriteDatabases(out older);
            string dir = Path.GetDirectoryName(db);
            string lamps = Path.ChangeExtension(db, ".lscdb");
            File.Copy(older, lamps);
            PhotochemcadData data = new PhotochemcadData();
            foreach (string path in new[] { db, older, lamps })
            {
                data.StoreDatabaseInfo(dir, path, path == lamps ? 2 : 1);
                if (path == db) data.LoadAllCompoundsNew(path, new List<string>(), new List<string>());
                else data.LoadAllCompounds(path, new List<string>(), new List<string>());
            }
            data.AddSpecToSpectrumList(new Spectrum(), new Point(3, 1), 2, "lamp");
            data.picIndex = new Point(3, 1);

            data.RemoveDB(2);

            Assert.Equal(-1, data.IsDatabaseOpened(older));
            Assert.Equal(1, data.IsDatabaseOpened(lamps));
            Assert.Equal(2, data.GetDBTypeIndex(2));
            Assert.Equal(new Point(2, 1), data.DBindex[0]);
            Assert.Equal(new Point(2, 1), data.picIndex);
            Assert.EndsWith("fluorescein.ems.txt", data.GetDataFile(2, 1, "Els", new Spectrum()));
        }

        /// <summary>
        /// Converting the older file renames its keys: Name to Compound, Inv to Investigator, File
        /// to Data File and QuantumYield to Quantum Yield. The result is then detected as the
        /// current format.
        /// </summary>
        [Fact]
        public void ConversionWritesTheCurrentKeys()
        {
            string older;
            string converted = Path.Combine(Path.GetDirectoryName(WriteDatabases(out older)), "new.db");
            PhotochemcadData data = new PhotochemcadData();
            data.ConvertDatabase(older, converted);

            Assert.Equal((int)dbTypeIndex.NEWDB, data.GetDatabaseType(converted));
            string[] lines = File.ReadAllLines(converted);
            Assert.Equal(new[] { "Compound = Fluorescein", "Investigator = J. Doe", "Data File = fluorescein.abs.txt", "Quantum Yield = 0.79" },
                new[] { lines[1], lines[6], lines[7], lines[9] });
        }
    }
}
