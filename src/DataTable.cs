/*
 * Extends the Windows Forms grid to build and query several table layouts. These are a
 * three-column label/value/key sheet for a spectrum or a database record, a compound list whose
 * cells sit at TableTemplate column indices, and a list of loaded data files whose row headers
 * read "Remove A", "Remove B" and so on. Columns are created first by AdjustDGV, then
 * SetCheckboxColumn and setColSortMode adjust them. The populate methods append rows, and the
 * hide, show, sort and save methods then read the cells those methods wrote. All state lives in
 * the grid's own rows and columns; the class declares no fields.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;

namespace PhotoChemCAD
{
    class DataTable : DataGridView
    {
        public DataTable()
        {
        }

        /// <summary>
        /// Appends the spectrum's fields as label/value/key rows, then an X/Y heading row, then one
        /// row per point with X in column 0 and Y in column 1. The one array is refilled before
        /// each Add, which takes its current values as a new row. Column 2 holds a short key kept
        /// apart from the shown label in column 0, e.g. "Inv" beside "Investigator". Existing rows
        /// are not cleared first, and the grid needs at least three columns.
        /// </summary>
        public void InitializeSpectrumTable(Spectrum spec)
        {
            string[] row = new string[3];
            row[2] = "Name"; row[0] = "Compound"; row[1] = spec.cName;
            this.Rows.Add(row);
            row[2] = "CAS #"; row[0] = "CAS #"; row[1] = spec.cCASSI;
            this.Rows.Add(row);
            row[2] = "Class"; row[0] = "Class"; row[1] = spec.cClass;
            this.Rows.Add(row);
            row[2] = "Instrument"; row[0] = "Instrument"; row[1] = spec.cInstrument;
            this.Rows.Add(row);
            row[2] = "Solvent"; row[0] = "Solvent"; row[1] = spec.cSolvent;
            this.Rows.Add(row);
            row[2] = "Date"; row[0] = "Date"; row[1] = spec.cDate;
            this.Rows.Add(row);
            row[2] = "Inv"; row[0] = "Investigator"; row[1] = spec.cInv;
            this.Rows.Add(row);
            // Only "Abs" adds the epsilon and wavelength rows, and only "Ems" adds the
            // quantum-yield row; any other DataType gets neither, so the rows after them move up.
            if (spec.DataType == "Abs")
            {
                row[2] = "Epsilon"; row[0] = "Epsilon (M⁻¹cm⁻¹)"; row[1] = spec.fEpsilon.ToString();
                this.Rows.Add(row);
                row[2] = "Wavelength"; row[0] = "Wavelength"; row[1] = spec.fWavelength.ToString();
                this.Rows.Add(row);
            }
            else if (spec.DataType == "Ems")
            {
                row[2] = "QuantumYield"; row[0] = "Quantum Yield"; row[1] = spec.fQuantumYield.ToString();
                this.Rows.Add(row);
            }
            row[2] = "Reference"; row[0] = "Reference"; row[1] = spec.cReference;
            this.Rows.Add(row);
            row[2] = "File"; row[0] = "Data File"; row[1] = spec.cDataFile;
            this.Rows.Add(row);
            row[2] = "Notes"; row[0] = "Notes"; row[1] = spec.cNote;
            this.Rows.Add(row);
            // This heading row separates the metadata from the points; its key cell is empty, as
            // is every point row's.
            row[2] = ""; row[0] = "X"; row[1] = "Y";
            this.Rows.Add(row);
            for (int i=0; i < spec.m_pointArray.Count; i++)
            {
                PointF point = spec.m_pointArray[i];
                row[0] = point.X.ToString();
                row[1] = point.Y.ToString();
                row[2] = "";
                this.Rows.Add(row);
            }
            // Only the label column is locked; value and key cells stay editable.
            this.Columns[0].ReadOnly = true;
        }

		/// <summary>
		/// Scans rows top-down and returns the index of the first row whose cell in column colidx
		/// is selected, or -1 when there is none; a selection in any other column is ignored.
		/// </summary>
		public int GetSelectedRowIndex(int colidx)
		{
			int ret = -1;
			int rn = this.RowCount;
			for (int i = 0; i < rn; i++)
			{
				if (this.Rows[i].Cells[colidx].Selected)
				{
					return i;
				}
			}
			return ret;
		}

		public void RemoveHighlightedRows()
		{
			foreach (DataGridViewRow row in this.SelectedRows)
			{
				this.Rows.RemoveAt(row.Index);
			}
			return;
		}

        /// <summary>
        /// Walks from the bottom up so that RemoveAt never shifts a row not yet visited. Rows whose
        /// integer in column colidx equals value are removed, and rows with a larger integer are
        /// lowered by deduction; e.g. numbers 1, 2, 3 with value 2 and deduction 1 become 1, 2.
        /// Every cell in that column must hold integer text, since a null cell or other text
        /// throws. The lowered number is stored as an int, not a string.
        /// </summary>
        public void RemoveRows(int colidx, int value, int deduction=0)
        {
            for(int i = this.Rows.Count - 1; i >= 0; i--)
            {
                int col_val = int.Parse(this.Rows[i].Cells[colidx].Value.ToString(),CultureInfo.InvariantCulture.NumberFormat);
                if( col_val == value )
                {
                    this.Rows.RemoveAt(i);
                }
                else if( col_val > value )
                {
                    this.Rows[i].Cells[colidx].Value = col_val - deduction;
                }
            }
            return;
        }

		/// <summary>
		/// Reports whether any row but the last holds exactly val in column colidx. Cells that are
		/// null or do not parse as a float are skipped by the empty catch, and the match uses exact
		/// float equality with no tolerance.
		/// </summary>
		public bool SearchData(int colidx, float val)
		{
			bool ret = false;
			int rn = this.RowCount - 1;
			for (int i = 0; i < rn; i++)
			{
				try
				{
					float v = float.Parse(this.Rows[i].Cells[colidx].Value.ToString(),CultureInfo.InvariantCulture.NumberFormat);
					if (v == val) {ret = true; break;}
				}
				catch
				{
				}
			}
			return ret;
		}

		/// <summary>
		/// Counts the cells, over every row but the last and every column listed in cols, that are
		/// null or fail to parse as a float; 0 means all checked cells are numeric. E.g. two
		/// checked rows, cols {0, 1} and one cell holding "abc" give 1. The parsed value is
		/// discarded, since only failures are counted.
		/// </summary>
		public int ScanDataTable(int[] cols)
		{
			int ret = 0;
			int rn = this.RowCount - 1;
			for (int i = 0; i < rn; i++)
			{
				for (int c = 0; c < cols.Length; c++)
				{
					int k = cols[c];
					try
					{
						float v = float.Parse(this.Rows[i].Cells[k].Value.ToString(),CultureInfo.InvariantCulture.NumberFormat);
					}
					catch
					{
						ret++;
					}
				}
			}
			return ret;
		}

		public void SetReadOnly()
		{
			this.AllowUserToAddRows = false;
			this.AllowUserToDeleteRows = false;
			this.ReadOnly = true;
			return;
		}

		/// <summary>
		/// Splits headers on ch into one column per part, e.g. "Name,Class,Idx" with ',' makes
		/// three columns headed Name, Class and Idx. SetCheckboxColumn and setColSortMode index
		/// columns by position, so the columns they touch must already exist from this call.
		/// </summary>
		public void AdjustDGV(string headers, char ch) 
		{
			string[] headerNames = headers.Split(new char[] {ch});
			int n = headerNames.Count(); 
			AddColumns(n);
			for (int i = 0; i < n; i++) {
				this.Columns[i].HeaderText = headerNames[i];
			}
			return;
		}

		/// <summary>
		/// Unchecks both checkbox columns on every row, including boxes DisableCheckBox made
		/// read-only; those stay read-only because only the value changes.
		/// </summary>
		public void ResetCheckBox()
        {
			int rn = this.RowCount;
			for (int i = 0; i < rn; i++) {
				this.Rows[i].Cells[TableTemplate.DBabs].Value = false;
                this.Rows[i].Cells[TableTemplate.DBems].Value = false;
			}
			return;
		}

		/// <summary>
		/// Replaces the column at colidx with a checkbox column in the same position, carrying over
		/// only the header text, so values in the old column's cells are lost. Programmatic sort
		/// mode stops the grid from sorting this column by itself on a header click.
		/// DisableCheckBox needs the DBabs and DBems columns converted this way, since it casts
		/// their cells to checkbox cells.
		/// </summary>
		public void SetCheckboxColumn(int colidx)
        {
			string headerText = this.Columns[colidx].HeaderText;
			this.Columns.RemoveAt(colidx);
			DataGridViewCheckBoxColumn chk = new DataGridViewCheckBoxColumn();
			this.Columns.Insert(colidx, chk);
			this.Columns[colidx].HeaderText = headerText;
			this.Columns[colidx].SortMode = DataGridViewColumnSortMode.Programmatic;
			return;
		}

		/// <summary>
		/// Reads one integer code per column from the ch-separated string, in column order. A code
		/// matching no case leaves that column unchanged, and a hidden column keeps its previous
		/// sort mode. A part that is not an integer, or more codes than columns, throws.
		/// </summary>
		public void setColSortMode(string headers, char ch) 
		{
			string[] modes = headers.Split(new char[] {ch});
			int n = modes.Count(); 
			for (int i = 0; i < n; i++) { // 0:NotSortable, 1:Programmatic, 2:Automatic, 3:Hidden
				int mode = int.Parse(modes[i],CultureInfo.InvariantCulture.NumberFormat);
				switch (mode)
                {
				    case TableTemplate.NOCOLSORT:
					    this.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
					    this.Columns[i].Visible = true;
                        break;
				    case TableTemplate.COLCLICK:
					    this.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;
					    this.Columns[i].Visible = true;
                        break;
				    case TableTemplate.ALLOWCOLSORT:
					    this.Columns[i].SortMode = DataGridViewColumnSortMode.Automatic;
					    this.Columns[i].Visible = true;
                        break;
					case TableTemplate.COLHIDEN:
						this.Columns[i].Visible = false;
                        break;
				}
			}
			return;
		}

		/// <summary>
		/// Sets the column count, adding or dropping columns to match, and gives every header a
		/// bold 8-point Verdana font on an aqua background.
		/// </summary>
		private void AddColumns(int colN)
        {
			this.ColumnCount = colN;
            this.ColumnHeadersVisible = true;
			var style = new DataGridViewCellStyle();
			style.BackColor = Color.Aqua;
			style.Font = new Font("Verdana", 8, FontStyle.Bold);
			this.ColumnHeadersDefaultCellStyle = style;
		}

		/// <summary>
		/// Appends one row for a loaded spectrum and colours its compound text. It then reletters
		/// every row header by position and sets every row's SPECdata cell to "List". The letter is
		/// the row index added to 'A', so the third row reads "Remove C", and removing a row moves
		/// the letters of those below it on the next call.
		/// </summary>
		public void PopulateDataFile(string solvent, string type, Color color, string wave, string EorQYvalue, string name) 
		{
			this.Rows.Add();
			int n = this.RowCount;
			this.Rows[n - 1].Cells[TableTemplate.SPECcompound].Value = name;
			this.Rows[n - 1].Cells[TableTemplate.SPECsolvent].Value = solvent;
			this.Rows[n - 1].Cells[TableTemplate.SPECwavelength].Value = wave;
			this.Rows[n - 1].Cells[TableTemplate.SPECtype].Value = type;
			this.Rows[n - 1].Cells[TableTemplate.SPECepsilonOrQY].Value = EorQYvalue;
			this.Rows[n - 1].Cells[TableTemplate.SPECcompound].Style.ForeColor = color;
			int ch = 'A';
			for(int i = 0; i < n; i++)
			{
				this.Rows[i].HeaderCell.Value = "Remove "+ (char)(i+ch);
				this.Rows[i].Cells[TableTemplate.SPECdata].Value = "List";
			}
            // The row header width is twice the measured width of "Remove" in 11-point Segoe UI,
            // taken on a throwaway 1x1 bitmap, so "Remove " and its letter fit. The using blocks
            // dispose of the bitmap, graphics and font.
            using (Bitmap bitmap = new Bitmap(1, 1))
            using (Graphics graphics = Graphics.FromImage(bitmap))
            using (Font font = new Font("Segoe UI", 11, FontStyle.Regular, GraphicsUnit.Point))
            {
                SizeF size = graphics.MeasureString("Remove", font);
                this.RowHeadersWidth = 2 * (int)size.Width;
            }
            ResizeAllColumns();
		}

		/// <summary>
		/// Works like the six-argument overload for a file with no solvent or epsilon/quantum-yield
		/// value. The file name goes in the compound column, and the solvent and epsilon-or-QY
		/// cells are not set.
		/// </summary>
		public void PopulateDataFile(string datafile, string type, Color color, string wave) 
		{
			this.Rows.Add();
			int n = this.RowCount;
			this.Rows[n - 1].Cells[TableTemplate.SPECcompound].Value = datafile;
			this.Rows[n - 1].Cells[TableTemplate.SPECwavelength].Value = wave;
			this.Rows[n - 1].Cells[TableTemplate.SPECtype].Value = type;
			this.Rows[n - 1].Cells[TableTemplate.SPECcompound].Style.ForeColor = color;
			int ch = 'A';
			for(int i = 0; i < n; i++)
			{
				this.Rows[i].HeaderCell.Value = "Remove "+ (char)(i+ch);
				this.Rows[i].Cells[TableTemplate.SPECdata].Value = "List";
			}
            using (Bitmap bitmap = new Bitmap(1, 1))
            using (Graphics graphics = Graphics.FromImage(bitmap))
            using (Font font = new Font("Segoe UI", 11, FontStyle.Regular, GraphicsUnit.Point))
            {
                SizeF size = graphics.MeasureString("Remove", font);
                this.RowHeadersWidth = 2 * (int)size.Width;
            }
            ResizeAllColumns();
		}

		/// <summary>
		/// Appends one row per compound after the existing rows; classes and specFileList must
		/// have at least compounds.Count entries. Column 4 numbers compounds from 1 within this
		/// call, and column 6 numbers from 10001 over the whole grid, e.g. off 5 and i 0 give 10006.
		/// Returns the new row count.
		/// </summary>
		public int PopulateCompoundList(List<string> compounds, List<string> classes, string HeaderStr, int dbidx, List<string> specFileList)
		{
			int cn = compounds.Count; 
			// off is the row count before this call, so new rows land at i + off, and order
			// numbers keep rising across repeated calls for several databases.
			int off = this.RowCount;
			for (int i = 0; i < cn; i++)
			{
				this.Rows.Add(new object[] { compounds[i]});
				this.Rows[i + off].Cells[TableTemplate.DBabs].Value = false;
				this.Rows[i + off].Cells[TableTemplate.DBems].Value = false;
				this.Rows[i + off].Cells[TableTemplate.DBRecordIdx].Value = (i + 1).ToString();
				this.Rows[i + off].Cells[TableTemplate.DBIdx].Value = dbidx.ToString();
				this.Rows[i + off].Cells[TableTemplate.DBClassIdx].Value = classes[i];
				this.Rows[i + off].Cells[TableTemplate.DBOrderIdx].Value = (10000 + i + off + 1).ToString();

				// No "1," disables the checkbox in column 1, and no ",1" disables column 2; a
				// value with both keeps both enabled.
				string spectype = specFileList[i];
				// E.g. "1,0" keeps the DBabs box enabled and disables DBems, while "0,1" does the
				// reverse.
				if (spectype.IndexOf("1,") < 0)
                {
					DisableCheckBox(i + off, TableTemplate.DBabs);
				}
				if (spectype.IndexOf(",1") < 0)
                {
					DisableCheckBox(i + off, TableTemplate.DBems);
				}
			}
			// Row headers are hidden for the compound list, unlike the "Remove" headers of the
			// data-file list.
			this.RowHeadersVisible = false;
			return (off + cn);
		}

		/// <summary>
		/// Unchecks the box, greys it and makes the cell read-only, so the user cannot tick it. The
		/// cell must be a checkbox cell; otherwise the as-cast yields null and the next line
		/// throws.
		/// </summary>
		private void DisableCheckBox(int rowidx, int colidx) 
		{
			DataGridViewCell cell = this.Rows[rowidx].Cells[colidx];
			DataGridViewCheckBoxCell cbCell = cell as DataGridViewCheckBoxCell;
			cbCell.Value = false;
			cbCell.FlatStyle = FlatStyle.Flat;
			cbCell.Style.ForeColor = Color.DarkGray;
			// Mono keeps no FlatStyle and draws every box alike; the gray cell shows it is off.
			cbCell.Style.BackColor = Color.LightGray;
			cell.ReadOnly = true;
		}


		public void ResizeAllColumns()
		{
			this.AutoResizeColumns();
			return;
		}

		/// <summary>
		/// Removes each selected row; if a removal throws, the method returns at once without
		/// renumbering. Otherwise every row except the last gets its 1-based position as header
		/// text, and the last keeps whatever header it had.
		/// </summary>
		public void deleteRow() 
		{
			try 
			{
				foreach (DataGridViewRow row in this.SelectedRows) 
				{
					this.Rows.Remove(row);
				}
			} 
			catch 
			{
				return;
			}
			int rn = this.Rows.Count; 
			for (int i = 0; i < rn - 1; i++)
			{
				this.Rows[i].HeaderCell.Value = (i + 1).ToString();
			}
			return;
		}

		/// <summary>
		/// Removes the row at rowIdx without renumbering headers, unlike the selection overload.
		/// </summary>
		public void deleteRow(int rowIdx) 
		{
			DataGridViewRow dr = this.Rows[rowIdx];
			this.Rows.Remove(dr);
		}

		/// <summary>
		/// Appends an empty row, then numbers every row except the last from 1 by position, as the
		/// selection-based deleteRow does.
		/// </summary>
		public void addRow() 
		{
			this.Rows.Add();
			int n = this.Rows.Count; 
			for (int i = 0; i < n - 1; i++)
			{
				this.Rows[i].HeaderCell.Value = (i + 1).ToString();
			}
			return;
		}

		/// <summary>
		/// Shows only rows whose DBIdx cell parses to dbidx, hides the rest and returns how many
		/// stay visible. Every row's DBIdx cell must hold integer text, as PopulateCompoundList
		/// writes.
		/// </summary>
		public int ShowDataBaseRecords(int dbidx) 
		{
			int cnt = 0;
			for (int i = 0; i < this.Rows.Count; i++) 
			{
				int db = int.Parse(this.Rows[i].Cells[TableTemplate.DBIdx].Value.ToString(),CultureInfo.InvariantCulture.NumberFormat);
				if (db != dbidx) 
				{
					this.Rows[i].Visible = false;
				} 
				else 
				{
					this.Rows[i].Visible = true;
					cnt++;
				}
			}
			return cnt;
		}

		/// <summary>
		/// Shows a row when any part of its class cell, split on sep and trimmed, equals name
		/// exactly and case-sensitively; e.g. "Dyes; Porphyrins" split on ';' matches "Porphyrins".
		/// A non-matching part hides the row until a later part matches, so only the final state
		/// counts. dbidx is read from the last visible row, or from row 0 when nothing matches, so
		/// the grid needs at least one row.
		/// </summary>
		public int HideNoMatchRows(string name, char sep, out int dbidx)
		{
			int cnt = 0;
			int index = 0;
			for (int i = 0; i < this.Rows.Count; i++) 
			{
				string x = this.Rows[i].Cells[TableTemplate.DBClassIdx].Value.ToString();
				string[] strs = x.Split(sep); 
				foreach (string s in strs)
				{
					string str = s.Trim();
					if (!(str.Equals(name)))
					{
						this.Rows[i].Visible = false;
					}
					else
					{
						this.Rows[i].Visible = true;
						cnt++;
						index = i;
						break;
					}
				}
			}
			dbidx = int.Parse(this.Rows[index].Cells[TableTemplate.DBIdx].Value.ToString(),CultureInfo.InvariantCulture.NumberFormat);
			return cnt;
		}

		/// <summary>
		/// Like HideNoMatchRows, but shows a row when any trimmed part of its class cell appears in
		/// the list; the list entries themselves are compared as given, without trimming. dbidx
		/// follows the same rule: the last visible row, else row 0.
		/// </summary>
		public int HideNoMatchRowsUnion(List<string> name, char sep, out int dbidx)
		{
			int cnt = 0;
			int index = 0;
			for (int i = 0; i < this.Rows.Count; i++) 
			{
				string x = this.Rows[i].Cells[TableTemplate.DBClassIdx].Value.ToString();
				string[] strs = x.Split(sep); 
                bool flag = false;
				for (int c = 0; c < strs.Length; c++)
				{
					string str = strs[c].Trim();
					if (name.IndexOf(str) >= 0)
					{
						this.Rows[i].Visible = true;
						cnt++;
						index = i;
                        flag = true;
						break;
					}
				}
				if (!flag) this.Rows[i].Visible = false;
			}
			dbidx = int.Parse(this.Rows[index].Cells[TableTemplate.DBIdx].Value.ToString(),CultureInfo.InvariantCulture.NumberFormat);
			return cnt;
		}

		/// <summary>
		/// Intersection: a row stays visible only if it has every listed name, compared trimmed as
		/// in the union.
		/// </summary>
		public int HideNoMatchRowsIntersection(List<string> names, char sep, out int dbidx)
		{
            int cnt = 0;
            int index = 0;
            for (int j = 0; j < this.Rows.Count; j++)
            {
                string str = this.Rows[j].Cells[TableTemplate.DBClassIdx].Value.ToString();
                string[] strs = str.Split(sep);
                List<string> compoundName = strs.Select(s => s.Trim()).ToList();
                // flag starts true and only a missing name clears it, so an empty names list shows
                // every row.
                bool flag = true;
                for (int i = 0; i < names.Count; i++)
                {
                    string name = names[i].Trim();
                    if (compoundName.IndexOf(name) < 0)
                    {
                        flag = false;
                        break;
                    }
                }
                if (flag)
                {
                    this.Rows[j].Visible = true;
                    cnt++;
                    index = j;
                }
                else
                {
                    this.Rows[j].Visible = false;
                }
            }

            // As in the other filters, dbidx comes from the last visible row, or row 0 when none
            // matched.
            dbidx = int.Parse(this.Rows[index].Cells[TableTemplate.DBIdx].Value.ToString(), CultureInfo.InvariantCulture.NumberFormat);
            return cnt;
		}

		/// <summary>
		/// Makes every row visible again and returns the total row count, which is the number now
		/// shown.
		/// </summary>
		public int UnHideRows()
		{
			int rn = this.Rows.Count; 
			for (int i = 0; i < rn; i++) 
			{
				this.Rows[i].Visible = true;
			}
			return rn;
		}

		/// <summary>
		/// Sorts the whole grid by the DBOrderIdx column. PopulateCompoundList writes those values
		/// as equal-length strings from "10001" up, so text order matches insertion order, e.g.
		/// "10009" before "10010", while fewer than 90000 rows have been added.
		/// </summary>
		public void Sort(ListSortDirection direction)
		{
			this.Sort(this.Columns[TableTemplate.DBOrderIdx],direction);
			return;
		}

		public void SetColumnWidth(int index, int Width)
        {
		    this.Columns[index].Width = Width;
			return;
		}

		public void SetColHeader(int index, string header)
        {
		    this.Columns[index].HeaderText = header;
			return;
		}

        /// <summary>
        /// Clears the grid and builds the editable record template: a label in column 0, an empty
        /// value in column 1 and a key in column 2. Fixed indices 0, 3, 11, 12 and 19 pick the rows
        /// to shade, so adding or moving a row here means updating them. Keys such as "Instrument"
        /// and "File" appear in both sections, and only their position after a section row tells
        /// them apart.
        /// </summary>
        public void ResetDatabaseTable()
        {
            this.Rows.Clear();
            string[] row = new string[] { "", "", "" };
            row[0] = "[Absorption]"; row[2] = "[Absorption]";
            this.Rows.Add(row);
            this.Rows[0].Cells[0].Style.BackColor = System.Drawing.Color.LightGray;
            row[0] = "Compound Name"; row[2] = "Name";
            this.Rows.Add(row);
            row[0] = "Class"; row[2] = "Class";
            this.Rows.Add(row);
            row[0] = "Structure Image"; row[2] = "Structure";
            this.Rows.Add(row);
            this.Rows[3].Cells[0].Style.BackColor = System.Drawing.Color.Blue;
            row[0] = "Instrument"; row[2] = "Instrument";
            this.Rows.Add(row);
            row[0] = "Solvent"; row[2] = "Solvent";
            this.Rows.Add(row);
            row[0] = "Date"; row[2] = "Date";
            this.Rows.Add(row);
            row[0] = "Investigator"; row[2] = "Inv";
            this.Rows.Add(row);
            row[0] = "Epsilon"; row[2] = "Epsilon";
            this.Rows.Add(row);
            row[0] = "Wavelength"; row[2] = "Wavelength";
            this.Rows.Add(row);
            row[0] = "Reference"; row[2] = "Reference";
            this.Rows.Add(row);
            row[0] = "Abs Data File"; row[2] = "File";
            this.Rows.Add(row);
            this.Rows[11].Cells[0].Style.BackColor = System.Drawing.Color.Blue;

            row[0] = "[Emission]"; row[2] = "[Emission]";
            this.Rows.Add(row);
            this.Rows[12].Cells[0].Style.BackColor = System.Drawing.Color.LightGray;

            row[0] = "Instrument"; row[2] = "Instrument";
            this.Rows.Add(row);
            row[0] = "Solvent"; row[2] = "Solvent";
            this.Rows.Add(row);
            row[0] = "Date"; row[2] = "Date";
            this.Rows.Add(row);
            row[0] = "Investigator"; row[2] = "Inv";
            this.Rows.Add(row);
            row[0] = "Quantum Yield"; row[2] = "QuantumYield";
            this.Rows.Add(row);
            row[0] = "Reference"; row[2] = "Reference";
            this.Rows.Add(row);
            row[0] = "Ems Data File"; row[2] = "File";
            this.Rows.Add(row);
            this.Rows[19].Cells[0].Style.BackColor = System.Drawing.Color.Blue;

            row[0] = "Notes"; row[2] = "Notes";
            this.Rows.Add(row);
            this.Columns[0].ReadOnly = true;
        }

        /// <summary>
        /// Turns each row into "variable = value" from the DATAVariable and DATAValue columns in
        /// grid order, so section rows and repeated keys keep their meaning by position. Both cells
        /// of every row must be non-null, since ToString is called on each.
        /// </summary>
        public List<string> SaveDatabaseRecord()
        {
            List<string> save = new List<string>();
            for (int i = 0; i < this.Rows.Count; i++)
            {
                string latestLog = this.Rows[i].Cells[TableTemplate.DATAVariable].Value.ToString()+ " = " + this.Rows[i].Cells[TableTemplate.DATAValue].Value.ToString();
    	        save.Add(latestLog);
            }
            return save;
        }

        /// <summary>
        /// Returns the grid as text rows: first an empty string followed by every column header,
        /// then for each row its header cell followed by every cell, with null written as a single
        /// space. Every list thus has ColumnCount + 1 entries, e.g. four for a three-column grid.
        /// </summary>
        public List<List<string>> SaveWholeTable()
        {
            List<List<string>> rows = new List<List<string>>();
			List<string> header = new List<string>();
			header.Add("");
			int n = this.ColumnCount;
			for (int i = 0; i < n; i++) {
				header.Add(this.Columns[i].HeaderText.ToString());
			}
            rows.Add(header);
            for (int i = 0; i < this.Rows.Count; i++)
            {
	            List<string> log = new List<string>();
				if (this.Rows[i].HeaderCell.Value == null) {
					log.Add(" ");
				}
				else {
	                log.Add(this.Rows[i].HeaderCell.Value.ToString());
				}
				for (int k = 0; k < n; k++) {
					if (this.Rows[i].Cells[k].Value == null) {
						log.Add(" ");
					} else {
						log.Add(this.Rows[i].Cells[k].Value.ToString());
					}
				}
                rows.Add(log);
            }
            return rows;
        }

		/// <summary>
		/// Appends, without clearing, a template with [Common], [Absorption] and [Emission] section
		/// rows. Unlike ResetDatabaseTable, no row is shaded, and column 1 stays null because the
		/// array's middle slot is never set.
		/// </summary>
		public void SetLightSourceTable()
        {
            string[] row = new string[3];
            row[0] = "[Common]";  
            this.Rows.Add(row);
            row[2] = "Name"; row[0] = "Compound";
            this.Rows.Add(row);
            row[2] = "Class"; row[0] = "Class";
            this.Rows.Add(row);
            row[2] = "Structure"; row[0] = "Structure Image";
            this.Rows.Add(row);
            row[2] = "Notes"; row[0] = "Notes";
            this.Rows.Add(row);
            row[0] = "[Absorption]"; 
            this.Rows.Add(row);
            row[2] = "Instrument"; row[0] = "Instrument";
            this.Rows.Add(row);
            row[2] = "Solvent"; row[0] = "Solvent";
            this.Rows.Add(row);
            row[2] = "Date"; row[0] = "Date";
            this.Rows.Add(row);
            row[2] = "Inv"; row[0] = "Investigator";
            this.Rows.Add(row);
            row[2] = "Epsilon"; row[0] = "Epsilon";
            this.Rows.Add(row);
            row[2] = "Wavelength"; row[0] = "Wavelength";
            this.Rows.Add(row);
            row[0] = "[Emission]";
            this.Rows.Add(row);
            row[2] = "QuantumYield"; row[0] = "Quantum Yield";
            this.Rows.Add(row);
            row[2] = "Reference"; row[0] = "Reference";
            this.Rows.Add(row);
            row[2] = "File"; row[0] = "Data File";
            this.Rows.Add(row);
            this.Columns[0].ReadOnly = true;
        }
    }
}
