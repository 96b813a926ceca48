/*
 * Shows the compounds of loaded databases in a grid and draws the structure image of the picked
 * compound above it. Check-box clicks in the two spectrum columns pass spectra to the main form or
 * remove them, and a right click adds both spectra of a spectrum compound at once. A database
 * picker, a class filter, a reset button and a save-list button change which rows are visible and
 * what the count label shows. Grid rows name their compound by a database index and a record
 * index. MainForm.myData.picIndex holds the pair whose structure is shown, and the click handlers
 * read it and write it. MainForm must be set before any grid or combo event fires.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

using System.Globalization;

namespace PhotoChemCAD
{
  public class dbbrowser : System.Windows.Forms.Form
  {
    /// <summary>
    /// Prefix for the count label; each count update puts it before the number.
    /// </summary>
    const string total = "Total: ";
    enum dbType {Spectrum, LighSource, Filter, PMT };

    /// <summary>
    /// Assigned by the owner; every click handler and update() dereference it through myData.
    /// </summary>
    public PhotoChemCADMainForm MainForm;
    /// <summary>
    /// Number of entries added to comboBox1, so the newest entry sits at index currentDBidx - 1;
    /// Clear resets it to 0 and btnRemove lowers it.
    /// </summary>
    int currentDBidx;
    int _PreviousSelectedRowIndex = -1;
    /// <summary>
    /// Set by CellMouseDown, which runs before the click events of the same press, and read by
    /// CellContentClick to ignore right-button presses.
    /// </summary>
    bool bRightClick;
    /// <summary>
    /// While false, FormClosing cancels every close unless the caption is "-1".
    /// </summary>
    public bool bClosing;
      
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Button btnReset;
    private System.Windows.Forms.Button btnSaveList;
    private System.Windows.Forms.PictureBox pictureBox1;
    private System.Windows.Forms.Label lblTotalCompounds;
    private System.Windows.Forms.DataGridViewCheckBoxColumn Column4;
    private System.Windows.Forms.DataGridViewCheckBoxColumn Column3;
    private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
    /// <summary>
    /// Besides the compound and check-box columns, each row carries database-index and record-index
    /// cells (TableTemplate.DBIdx, DBRecordIdx) that the handlers parse to know which compound a
    /// row is.
    /// </summary>
    private DataTable dataGridView1;
    private System.Windows.Forms.ComboBox cmbClass;
    private System.Windows.Forms.ComboBox comboBox1;
    private System.Windows.Forms.Button btnRemove;
    private System.Windows.Forms.Button btnClass;


      #region dbbrower methods
      public dbbrowser()
    {

      //
      // Required for Windows Form Designer support
      //
      InitializeComponent();
     
    }

    /// <summary>
    /// Setting currentDBidx to 0 makes the next AddToDatabaseList select index 0 again.
    /// </summary>
    public void Clear()
    {
        dataGridView1.RowCount = 0;
        pictureBox1.Image = null;
        cmbClass.Items.Clear();

        comboBox1.Items.Clear();
        comboBox1.Text = "";
        currentDBidx = 0;
    }

    /// <summary>
    /// Keeps the rows and the database list and only clears the image and the check marks.
    /// </summary>
    public void Reset()
    {
        pictureBox1.Image = null;
        dataGridView1.ResetCheckBox();
    }


    public void AdjustDGV(string headers, char ch)
    {
        dataGridView1.AdjustDGV(headers, ch);
    }

    public void setColSortMode(string headers, char ch)
    {
        dataGridView1.setColSortMode(headers, ch);
    }
    private void setCoHeader(int index, string headers)
    {
        dataGridView1.SetColHeader(index, headers);
    }

    public void SetReadOnly()
    {
        dataGridView1.SetReadOnly();
    }

    /// <summary>
    /// Sizes are taken from the controls' current sizes. The buttons sit three button heights above
    /// the bottom: the class button at x 0, Reset one button width plus margin in, and Save List
    /// right-aligned to the picture width. The grid fills the space down to four button heights
    /// above the bottom. Example: h 457, button 65x21, grid top 238 gives space 457 - 84 - 238 =
    /// 135, so the grid is 135 high; the compound column is 195 wide and abs/ems are 65 / 2 + 10 =
    /// 42.
    /// </summary>
    public void layoutDbBrowser(Rectangle rect)
    {
        int w = rect.Width;
        int h = rect.Height;

        int picboxHeight = pictureBox1.Height;
        int picboxWidth = pictureBox1.Width;
        int margin = pictureBox1.Margin.Right;
        int buttonheight, buttonwidth;

        Size sz = btnReset.Size;
        buttonheight = sz.Height;
        buttonwidth = sz.Width;
        btnReset.Location = new Point(buttonwidth + margin, h - 3 * buttonheight);

        btnSaveList.Location = new Point(picboxWidth - buttonwidth - margin, h - 3 * buttonheight);

        btnClass.Location = new Point(0, h - 3 * buttonheight);

        dataGridView1.Width = picboxWidth;
        Point table_loc = dataGridView1.Location;
        int space = h - 4 * buttonheight - table_loc.Y;
        // When the space is half a button high or less, the grid keeps its old height instead of
        // collapsing.
        if (space > buttonheight / 2)
        {
            dataGridView1.Height = space;
        }

        dataGridView1.SetColumnWidth(TableTemplate.DBcompound, buttonwidth * 3);
        dataGridView1.SetColumnWidth(TableTemplate.DBabs, buttonwidth / 2 + 10);
        dataGridView1.SetColumnWidth(TableTemplate.DBems, buttonwidth / 2 + 10);

    }


    /// <summary>
    /// pt.X is a database index and pt.Y a record index; the scan covers hidden rows too and
    /// returns the first row whose two index cells match both, or -1.
    /// </summary>
    public int GetCurrentRowIndx(Point pt)
    {
        int dbIdx = pt.X;
        int recordIdx = pt.Y;

        int n = dataGridView1.Rows.Count;
        for (int i = 0; i < n; i++)
        {
            int s = int.Parse(dataGridView1.Rows[i].Cells[TableTemplate.DBIdx].Value.ToString(), CultureInfo.InvariantCulture.NumberFormat);
            if (s == dbIdx)
            {
                int c = int.Parse(dataGridView1.Rows[i].Cells[TableTemplate.DBRecordIdx].Value.ToString(), CultureInfo.InvariantCulture.NumberFormat);
                if (c == recordIdx)
                {
                    return i;
                }

            }
        }
        return -1;
    }

    /// <summary>
    /// Toggles a left-clicked spectrum check box. Unchecking tells the main form to drop that
    /// spectrum. Checking passes the column header text (set by setDatabaseTableLayout) to
    /// AddToSelectedSpecForm, and the box is checked only if that call returns true.
    /// </summary>
    private void dataGridView1_CellContentClick(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
    {
        // Header-row clicks come with RowIndex -1.
        if (e.RowIndex < 0) return;

        if (e.ColumnIndex != TableTemplate.DBabs && e.ColumnIndex != TableTemplate.DBems) return;
        DataGridViewCheckBoxCell cell = (DataGridViewCheckBoxCell)dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex];

        // A dark-gray check box marks a spectrum that is not available for this row, so clicking
        // it does nothing (Mono does not keep a cell's FlatStyle). Mono also raises this event for
        // a right click, which CellMouseClick has handled; the button is noted on mouse down.
        if (cell.Style.ForeColor == Color.DarkGray || bRightClick) return;
        int i = int.Parse(dataGridView1.Rows[e.RowIndex].Cells[TableTemplate.DBIdx].Value.ToString());
        int j = int.Parse(dataGridView1.Rows[e.RowIndex].Cells[TableTemplate.DBRecordIdx].Value.ToString(), CultureInfo.InvariantCulture.NumberFormat);

        // A left click on column 0 already showed the structure and set picIndex for this
        // compound, so they are only refreshed when the click lands on another compound.
        if (MainForm.myData.picIndex != new Point(i, j))
        {
            DisplayStructure(i, j);

            MainForm.myData.picIndex = new Point(i, j);

        }

        // A cell never given a value counts as unchecked; a bool's ToString gives the
        // "True"/"False" the switch matches.
        if (cell.Value == null) cell.Value = false;
        switch (cell.Value.ToString())
        {
            case "True":
                cell.Value = false;
                MainForm.DeleteUncheckedSpecData(new Point(i, j), e.ColumnIndex);
                break;
            case "False":
                {
                    bool b = false;

                    if (e.ColumnIndex == TableTemplate.DBabs)
                    {
                        String header = dataGridView1.Columns[TableTemplate.DBabs].HeaderText;
                        b = MainForm.AddToSelectedSpecForm(i, j, header, TableTemplate.DBabs);
                    }
                    else if (e.ColumnIndex == TableTemplate.DBems)
                    {
                        String header = dataGridView1.Columns[TableTemplate.DBems].HeaderText;
                        b = MainForm.AddToSelectedSpecForm(i, j, header, TableTemplate.DBems);
                    }

                    if (b)
                        cell.Value = true;
                    else
                    {
                        // A refused add leaves the box unchecked and drops its selection
                        // highlight.
                        cell.Value = false;
                        cell.Selected = false;
                    }
                }
                break;
        }

    }      

    /// <summary>
    /// The form has no control box, and user or owner closes are cancelled. It closes only after
    /// the owner sets bClosing or sets the caption to "-1".
    /// </summary>
    private void dbbrowser_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
    {
        if (this.Text == "-1" | bClosing)
        {
            e.Cancel = false;
            return;
        }

        e.Cancel = true;
        return;
    }

    /// <summary>
    /// Fills the grid with one database's compounds, then shows that database's rows; the label
    /// counts the list passed in, not the count ShowDataBaseRecords returns.
    /// </summary>
    public void listCompounds(System.Collections.Generic.List<string> Compounds,
        System.Collections.Generic.List<string> classlist, int dbidx, System.Collections.Generic.List<string> specFileList)
    {
        dataGridView1.PopulateCompoundList(Compounds, classlist, TableTemplate.DBheader, dbidx, specFileList);



        lblTotalCompounds.Text = total + Compounds.Count.ToString();

        dataGridView1.ShowDataBaseRecords(dbidx);
    }

    /// <summary>
    /// Selecting the new entry raises comboBox1's SelectedIndexChanged, so update() switches the
    /// grid to it. Example: on the first add the counter goes 0 to 1 and index 0 is selected, which
    /// shows database 1.
    /// </summary>
    public void AddToDatabaseList(string dbName)
    {
        comboBox1.Items.Add(dbName);
        currentDBidx++;
        comboBox1.SelectedIndex = currentDBidx - 1;
    }

    /// <summary>
    /// Merges new class names into the items already in cmbClass. Each string is split on sep, each
    /// part is trimmed, and a part is added only if it is not already present, by exact match.
    /// Existing items stay first and new ones follow in order. Example: existing "Dye" and "Dye;
    /// Porphyrin" with ';' give "Dye", "Porphyrin". An empty class string adds one empty item.
    /// </summary>
    public void listClasses(System.Collections.Generic.List<string> classlist, char sep)
    {
        System.Collections.Generic.List<string> existinglist = new System.Collections.Generic.List<string>();
        if (cmbClass.Items.Count > 0)
        {
            String[] oitems = new string[cmbClass.Items.Count];
            cmbClass.Items.CopyTo(oitems, 0);
            for (int i = 0; i < cmbClass.Items.Count; i++)
            {
                existinglist.Add(oitems[i]);
            }
        }
        cmbClass.Items.Clear();


        for (int i = 0; i < classlist.Count; i++)
        {
            String s = classlist[i];
            char[] ch = new char[1];
            ch[0] = sep;

            foreach (string sv in s.Split(ch))
            {
                string t = sv.Trim();
                if (existinglist.IndexOf(t) < 0)
                {
                    existinglist.Add(t);
                }

            }
        }

        {
            string[] items = existinglist.ToArray();
            cmbClass.Items.AddRange(items);
            // DropDownList lets the user pick only listed classes, never type one.
            this.cmbClass.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbClass.Size = new System.Drawing.Size(136, 81);
            this.cmbClass.TabIndex = 0;

        }
    }

    #endregion

    /// <summary>
    /// Unlike GetCurrentRowIndx, pt.X here is a row index and pt.Y a column index; a negative one
    /// means no box to clear.
    /// </summary>
    public void ResetOneCheckBox(Point pt)
    {
        if (pt.X < 0 || pt.Y < 0) return;
        dataGridView1.Rows[pt.X].Cells[pt.Y].Value = false;
    }
    /// <summary>
    /// Handles clicks on the compound-name column only. Recording picIndex here lets later
    /// check-box clicks on the same row skip redrawing the structure.
    /// </summary>
    private void dataGridView1_CellClick(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
    {
        #region dtaGridView event ctlick routine
        if (e.RowIndex < 0) return;       
        if (e.ColumnIndex != TableTemplate.DBcompound) return;

        _PreviousSelectedRowIndex = e.RowIndex;

        int i = int.Parse(dataGridView1.Rows[e.RowIndex].Cells[TableTemplate.DBIdx].Value.ToString(), CultureInfo.InvariantCulture.NumberFormat);
        int j = int.Parse(dataGridView1.Rows[e.RowIndex].Cells[TableTemplate.DBRecordIdx].Value.ToString(), CultureInfo.InvariantCulture.NumberFormat);

        DisplayStructure(i, j);

        MainForm.myData.picIndex = new Point(i, j);
        #endregion
    }

    /// <summary>
    /// A null image from the main form blanks the box. Zoom is used when the image is larger than
    /// the box in either size, otherwise it is drawn at actual size. Example: a 400x150 image in
    /// the 297x200 box is wider, so Zoom.
    /// </summary>
    public void DisplayStructure(int dbidx, int compoundidx)
    {
        Image image;
        image = MainForm.GetStructurePic(dbidx, compoundidx);

        if (image == null)
        {
            pictureBox1.Image = null;
            return;
        }

        if (pictureBox1.Height < image.Height || pictureBox1.Width < image.Width)
            pictureBox1.SizeMode = PictureBoxSizeMode.Zoom;
        else
            pictureBox1.SizeMode = PictureBoxSizeMode.Normal;

        pictureBox1.Image = image;

    }


    private void cmbClass_SelectedIndexChanged(object sender, System.EventArgs e)
    {

        int count, dbidx;
        // The returned dbidx is a database index, passed through GetDBTypeIndex to choose the
        // column layout; the label then shows only the rows left visible by the class filter.
        count = dataGridView1.HideNoMatchRows(cmbClass.SelectedItem.ToString(), '&', out dbidx);

        lblTotalCompounds.Text = total + count.ToString();
        setDatabaseTableLayout(MainForm.myData.GetDBTypeIndex(dbidx));

    }

    /// <summary>
    /// Combo index 0 stands for database 1, so every call here adds 1. The label takes the count of
    /// rows shown, and the column layout follows that database's type.
    /// </summary>
    private void update()
    {
        int count = dataGridView1.ShowDataBaseRecords(comboBox1.SelectedIndex + 1);
       
        lblTotalCompounds.Text = total + count.ToString();

        setDatabaseTableLayout(MainForm.myData.GetDBTypeIndex(comboBox1.SelectedIndex + 1));


    }

    /// <summary>
    /// Re-showing the whole current database undoes any class filter; sorting follows so the list
    /// comes back in ascending order. Check marks are kept.
    /// </summary>
    private void btnReset_Click(object sender, System.EventArgs e)
    {
        update();
        dataGridView1.Sort(System.ComponentModel.ListSortDirection.Ascending);


    }

    private void btnSaveList_Click(object sender, System.EventArgs e)
    {

        System.Windows.Forms.SaveFileDialog sd = new System.Windows.Forms.SaveFileDialog();
        sd.Title = "Save Compound List";
        sd.Filter = "Text file (*.txt)|*.txt";
        sd.RestoreDirectory = true;

        if (sd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
        {
            string fileName = sd.FileName;

            FileInfo fileInfo = new FileInfo(fileName);

            // CreateText overwrites a file of the same name.
            StreamWriter sw = fileInfo.CreateText();

            // Each listed row's name in column 0 is written on its own line, so the file holds one
            // compound per line; rows of the other databases are hidden and left out.
            for (int i = 0; i < dataGridView1.Rows.Count; i++)
            {
                if (!dataGridView1.Rows[i].Visible) continue;
                string celstr = dataGridView1.Rows[i].Cells[TableTemplate.DBcompound].Value.ToString();
                sw.Write(celstr);
                sw.Write(sw.NewLine);
            }
            sw.Close();
        }
    }

    private void comboBox1_SelectedIndexChanged(object sender, System.EventArgs e)
    {
        update();
    }

    /// <summary>
    /// Maps a database type index to sort modes and header text: 1 is spectrum (Abs/Ems), 2 or 5
    /// light source (Els in the ems column), 3 or 6 filter (Fil), 4 or 7 PMT (PMT in the abs
    /// column). Other values leave the layout as it was. The headers matter elsewhere: they are
    /// passed to AddToSelectedSpecForm, and CellMouseClick acts only when the abs header reads
    /// "Abs".
    /// </summary>
    public void setDatabaseTableLayout(int Index)
    {
       
        if (Index == 2 || Index == 5) //lamp
        {

            setColSortMode(TableTemplate.DBLightSourcecolmode, ',');
            setCoHeader(TableTemplate.DBems, "Els");
        }
        else if (Index == 1) //spectrum
        {
            setColSortMode(TableTemplate.DBcolmode, ',');
            setCoHeader(TableTemplate.DBabs, "Abs");
            setCoHeader(TableTemplate.DBems, "Ems");


        }
        else if (Index == 3 || Index == 6)
        {
            setColSortMode(TableTemplate.DBFilterOrPMTcolmode, ',');
            setCoHeader(TableTemplate.DBabs, "Fil");
        }
        else if (Index == 4 || Index == 7)
        {
            setColSortMode(TableTemplate.DBFilterOrPMTcolmode, ',');
            setCoHeader(TableTemplate.DBabs, "PMT");
        }
       

    }

    /// <summary>
    /// Refuses while the main form reports the database in use. Otherwise it drops the data,
    /// deletes the grid rows whose DBIdx equals its number (combo index + 1), and removes the combo
    /// entry. It then shows the first remaining database, or blanks the picker when none are left.
    /// </summary>
    private void btnRemove_Click(object sender, EventArgs e)
    {
        int index = comboBox1.SelectedIndex;
        if (index < 0) return;

        if (MainForm.myData.IsDBinUse(comboBox1.SelectedIndex + 1))
        {
            MessageBox.Show("Some database files are in disply.  Close them before remove the database", "Reminder");
            return;
        }
        MainForm.myData.RemoveDB(comboBox1.SelectedIndex + 1);
        dataGridView1.RemoveRows(TableTemplate.DBIdx, comboBox1.SelectedIndex + 1, 1);
        comboBox1.Items.RemoveAt(comboBox1.SelectedIndex);
        currentDBidx--;
        if (comboBox1.Items.Count > 0) //list only show databases already loaded and not removed
        {
            comboBox1.SelectedIndex = 0;
            update();
        }
        else comboBox1.Text = "";

    }

    /// <summary>
    /// A right click on either check-box column of a spectrum database ("Abs" header) adds both
    /// available spectra at once, but only when neither box is checked yet. Dark-gray boxes mark a
    /// missing spectrum and are skipped. Each box is checked only if the main form accepts it. The
    /// structure is redrawn first if this row differs from picIndex.
    /// </summary>
    private void dataGridView1_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
    {
        if (e.Button != MouseButtons.Right) return; //only right click selects spectra
        if (e.RowIndex < 0) return;
        if (e.ColumnIndex != TableTemplate.DBabs && e.ColumnIndex != TableTemplate.DBems) return;
  
        DataGridViewCheckBoxCell cell = (DataGridViewCheckBoxCell)dataGridView1.Rows[e.RowIndex].Cells[TableTemplate.DBabs];

        DataGridViewCheckBoxCell cellemission = (DataGridViewCheckBoxCell)dataGridView1.Rows[e.RowIndex].Cells[TableTemplate.DBems];


        int dbIndex = int.Parse(dataGridView1.Rows[e.RowIndex].Cells[TableTemplate.DBIdx].Value.ToString(), CultureInfo.InvariantCulture.NumberFormat);
        int compoundIndex = int.Parse(dataGridView1.Rows[e.RowIndex].Cells[TableTemplate.DBRecordIdx].Value.ToString(), CultureInfo.InvariantCulture.NumberFormat);

        if (MainForm.myData.picIndex != new Point(dbIndex, compoundIndex))
        {
            DisplayStructure(dbIndex, compoundIndex);
            MainForm.myData.picIndex = new Point(dbIndex, compoundIndex);
        }


        if (cell.Value == null) cell.Value = false;
        if (cellemission.Value == null) cellemission.Value = false;

        String dbtype = dataGridView1.Columns[TableTemplate.DBabs].HeaderText;
        bool b = false;

        if (cell.Value.ToString() == "False" && cellemission.Value.ToString() == "False")
        {
            if (dbtype == "Abs")
            {
                //spectrum abs
                if (cell.Style.ForeColor != Color.DarkGray)
                {
                    b = MainForm.AddToSelectedSpecForm(dbIndex, compoundIndex, dbtype, TableTemplate.DBabs);
                    if (b) cell.Value = true;
                    else
                    {
                        {
                            cell.Value = false;
                            cell.Selected = false;
                        }
                    }
                }

                if (cellemission.Style.ForeColor != Color.DarkGray)
                {
                    {
                        dbtype = dataGridView1.Columns[TableTemplate.DBems].HeaderText;
                        b = MainForm.AddToSelectedSpecForm(dbIndex, compoundIndex, dbtype, TableTemplate.DBems);

                    if (b) cellemission.Value = true;
                    else
                    {
                        cellemission.Value = false;
                        cellemission.Selected = false;
                    }
                }
            }
        }
        }
    }

    private void dataGridView1_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
    {
        bRightClick = e.Button == MouseButtons.Right;
    }

    /// <summary>
    /// Offers the current class names in the CompoundClass dialog, and then hides rows by the
    /// chosen classes. If both flags are set, union is used. The label shows the count the grid
    /// returns, and the layout follows the type of the database index it returns. With no classes,
    /// no selection or neither flag, nothing changes.
    /// </summary>
    private void btnClass_Click(object sender, EventArgs e)
    {
        System.Collections.Generic.List<string> list = new System.Collections.Generic.List<string>();

        for (int i = 0; i < cmbClass.Items.Count; i++)
        {
            string classtext = cmbClass.GetItemText(cmbClass.Items[i]);
            list.Add(classtext);
        }


        if (list.Count < 1)
        {
            MessageBox.Show("No class information available");
            return;
        }
        CompoundClass dlg = new CompoundClass(list);
        if (dlg.ShowDialog() == DialogResult.OK)
        {
            if (dlg.selectedClasses.Count < 1) return;



            if (dlg.bUnion == false && dlg.bIntersection == false) return;
            int dbidx = 0;
            int selcount = 0;
            if (dlg.bUnion)
            {
                selcount = dataGridView1.HideNoMatchRowsUnion(dlg.selectedClasses, '&', out dbidx);
            }
            else if (dlg.bIntersection)
            {
                selcount = dataGridView1.HideNoMatchRowsIntersection(dlg.selectedClasses, '&', out dbidx);
            }

            lblTotalCompounds.Text = total + selcount.ToString();
            setDatabaseTableLayout(MainForm.myData.GetDBTypeIndex(dbidx));

        }
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region Windows Form Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        this.btnReset = new System.Windows.Forms.Button();
        this.btnSaveList = new System.Windows.Forms.Button();
        this.pictureBox1 = new System.Windows.Forms.PictureBox();
        this.lblTotalCompounds = new System.Windows.Forms.Label();
        this.cmbClass = new System.Windows.Forms.ComboBox();
        this.comboBox1 = new System.Windows.Forms.ComboBox();
        this.btnRemove = new System.Windows.Forms.Button();
        this.dataGridView1 = new DataTable();
        this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.Column3 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
        this.Column4 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
        this.btnClass = new System.Windows.Forms.Button();
        ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
        this.SuspendLayout();
        // 
        // btnReset
        // 
        this.btnReset.Location = new System.Drawing.Point(12, 378);
        this.btnReset.Name = "btnReset";
        this.btnReset.Size = new System.Drawing.Size(65, 21);
        this.btnReset.TabIndex = 3;
        this.btnReset.Text = "Reset";
        this.btnReset.UseVisualStyleBackColor = true;
        this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
        // 
        // btnSaveList
        // 
        this.btnSaveList.Location = new System.Drawing.Point(186, 378);
        this.btnSaveList.Name = "btnSaveList";
        this.btnSaveList.Size = new System.Drawing.Size(65, 21);
        this.btnSaveList.TabIndex = 4;
        this.btnSaveList.Text = "Save List";
        this.btnSaveList.UseVisualStyleBackColor = true;
        this.btnSaveList.Click += new System.EventHandler(this.btnSaveList_Click);
        // 
        // pictureBox1
        // 
        this.pictureBox1.BackColor = System.Drawing.SystemColors.Window;
        this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Top;
        this.pictureBox1.InitialImage = null;
        this.pictureBox1.Location = new System.Drawing.Point(0, 0);
        this.pictureBox1.Name = "pictureBox1";
        this.pictureBox1.Size = new System.Drawing.Size(297, 200);
        this.pictureBox1.TabIndex = 5;
        this.pictureBox1.TabStop = false;
        // 
        // lblTotalCompounds
        // 
        this.lblTotalCompounds.AutoSize = true;
        this.lblTotalCompounds.Location = new System.Drawing.Point(1, 220);
        this.lblTotalCompounds.Name = "lblTotalCompounds";
        this.lblTotalCompounds.Size = new System.Drawing.Size(34, 13);
        this.lblTotalCompounds.TabIndex = 6;
        this.lblTotalCompounds.Text = "Total:";
        // 
        // cmbClass
        // 
        this.cmbClass.Enabled = false;
        this.cmbClass.FormattingEnabled = true;
        this.cmbClass.Location = new System.Drawing.Point(119, 424);
        this.cmbClass.Name = "cmbClass";
        this.cmbClass.Size = new System.Drawing.Size(121, 21);
        this.cmbClass.TabIndex = 7;
        this.cmbClass.Text = "Class";
        this.cmbClass.Visible = false;
        this.cmbClass.SelectedIndexChanged += new System.EventHandler(this.cmbClass_SelectedIndexChanged);
        // 
        // comboBox1
        // 
        this.comboBox1.FormattingEnabled = true;
        this.comboBox1.Location = new System.Drawing.Point(175, 214);
        this.comboBox1.Name = "comboBox1";
        this.comboBox1.Size = new System.Drawing.Size(122, 21);
        this.comboBox1.TabIndex = 8;
        this.comboBox1.Text = "Database";
        this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
        // 
        // btnRemove
        // 
        this.btnRemove.AccessibleDescription = "button1";
        this.btnRemove.Location = new System.Drawing.Point(109, 214);
        this.btnRemove.Name = "btnRemove";
        this.btnRemove.Size = new System.Drawing.Size(60, 21);
        this.btnRemove.TabIndex = 9;
        this.btnRemove.Text = "Remove";
        this.btnRemove.UseVisualStyleBackColor = true;
        this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
        // 
        // dataGridView1
        // 
        this.dataGridView1.AllowUserToAddRows = false;
        this.dataGridView1.AllowUserToDeleteRows = false;
        this.dataGridView1.BackgroundColor = System.Drawing.SystemColors.Window;
        this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
        this.Column1,
        this.Column3,
        this.Column4});
        this.dataGridView1.Location = new System.Drawing.Point(0, 238);
        this.dataGridView1.Name = "dataGridView1";
        this.dataGridView1.Size = new System.Drawing.Size(297, 150);
        this.dataGridView1.TabIndex = 0;
        this.dataGridView1.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellClick);
        this.dataGridView1.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellContentClick);
        this.dataGridView1.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView1_CellMouseClick);
        this.dataGridView1.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView1_CellMouseDown);
        // 
        // Column1
        // 
        this.Column1.HeaderText = "compound";
        this.Column1.Name = "Column1";
        // 
        // Column3
        // 
        this.Column3.HeaderText = "abs";
        this.Column3.Name = "Column3";
        this.Column3.ReadOnly = true;
        // 
        // Column4
        // 
        this.Column4.HeaderText = "ems";
        this.Column4.Name = "Column4";
        this.Column4.ReadOnly = true;
        // 
        // btnClass
        // 
        this.btnClass.Location = new System.Drawing.Point(12, 423);
        this.btnClass.Name = "btnClass";
        this.btnClass.Size = new System.Drawing.Size(65, 21);
        this.btnClass.TabIndex = 10;
        this.btnClass.Text = "List class";
        this.btnClass.UseVisualStyleBackColor = true;
        this.btnClass.Click += new System.EventHandler(this.btnClass_Click);
        // 
        // dbbrowser
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(297, 457);
        this.ControlBox = false;
        this.Controls.Add(this.btnClass);
        this.Controls.Add(this.btnRemove);
        this.Controls.Add(this.comboBox1);
        this.Controls.Add(this.cmbClass);
        this.Controls.Add(this.lblTotalCompounds);
        this.Controls.Add(this.pictureBox1);
        this.Controls.Add(this.btnSaveList);
        this.Controls.Add(this.btnReset);
        this.Controls.Add(this.dataGridView1);
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "dbbrowser";
        this.Text = "Database List and Structure Display";
        this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.dbbrowser_FormClosing);
        ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();

    }
    #endregion
}
}
