/*
 * Shows the loaded spectra in a grid, one row per spectrum. The row index is passed to the main
 * form as the spectrum index, so rows must stay in the same order as the main form's data.
 * Clicking a row header removes the row and the matching data, clicking the compound cell marks
 * that spectrum, and clicking the data cell lists its values. The form ignores close requests
 * unless bClosing is set or its title is "-1". MainForm must be assigned before any click arrives.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


namespace PhotoChemCAD
{
	public class selectedspec : Form
    {
        /// <summary>
        /// Every click handler calls into this form, so it must be set before the grid is used.
        /// </summary>
        public PhotoChemCADMainForm MainForm = null;

        /// <summary>
        /// When true, FormClosing lets the form close; otherwise close requests are cancelled.
        /// </summary>
        public bool bClosing;   // if force to close this form.

        private IContainer components = null;
        /// <summary>
        /// A grid control that provides PopulateDataFile, AdjustDGV and deleteRow on top of the
        /// usual DataGridView members.
        /// </summary>
        private DataTable dataGridView1;
        private DataGridViewButtonColumn Column3;
        private DataGridViewTextBoxColumn Column1;
        private DataGridViewTextBoxColumn Type;

		public selectedspec()
		{
			InitializeComponent();
		}

		public void Reset()
		{
			// Clears all rows. The main form's spectrum list is not changed.
			dataGridView1.RowCount = 0;
		}
        /*******************************************************************************************
         * when user do not allow to click the spectrum, then set the button diabled
         *******************************************************************************************/
        public void SetReadOnly()
        {
            dataGridView1.SetReadOnly() ;
        }
        public void AddToSelectedSpecForm(string datafile, string type, Color color, string wave)
        {
            dataGridView1.PopulateDataFile(datafile, type, color, wave);
        }
        public void AddToSelectedSpecForm(string solvent, string type, Color color,
                                     string wave, string EorQYvalue, string name)
        {
            dataGridView1.PopulateDataFile(solvent, type, color, wave, EorQYvalue, name);
        }
        /*********************************************************************************************
         * correct header position, i.e. header in each column
         * This is used when open csv format data
         ********************************************************************************************/
        public void AdjustDGV(string headers, char ch)
        {
            dataGridView1.AdjustDGV(headers, ch);
        }

        public void setColSortMode(String headers, char ch)
        {
            dataGridView1.setColSortMode(headers, ch);
        }

        /// <summary>
        /// The out value is the total row count, not the number of selected rows. For example, a
        /// grid of 5 rows with rows 1 and 3 selected in col gives [1, 3] and a count of 5.
        /// </summary>
        public List<int> GetSelectedCells(int col, out int count)
        {
            count = dataGridView1.RowCount;
            List<int> indexes = new List<int>();
            for (int i = 0; i < dataGridView1.RowCount; i++)
            {
                if (dataGridView1.Rows[i].Cells[col].Selected)
                {
                    indexes.Add(i);
                }
            }
            return indexes;
        }

        public List<int> GetAllSpectra()
        {
            List<int> indexes = new List<int>();
            for (int i = 0; i < dataGridView1.RowCount; i++)
            {
                indexes.Add(i);
            }
            return indexes;
        }

		/**********************************************************************
		 * User clicked the link to delete one file
		 * *********************************************************************/

		private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
		{
			// Column -1 is the row header. The row is removed here first, and then the main form
			// deletes the spectrum at the same index, so both lists stay aligned.
			if (e.ColumnIndex == -1 && e.RowIndex >= 0)  // clicked the link "remove"
			{
				DeleteOneRow(e.RowIndex);
				MainForm.DeleteSpecData( e.RowIndex ) ;
			}
		}
		/// <summary>
		/// Mono's grid raises no CellClick for a row header, so a click on the link there is passed
		/// on as the CellClick with column -1 that .NET raises.
		/// </summary>
		private void dataGridView1_MouseClick(object sender, MouseEventArgs e)
		{
			DataGridView.HitTestInfo hit = dataGridView1.HitTest(e.X, e.Y);
			// Only on Mono, and only for hits on a row header; on .NET, CellClick handles these
			// clicks already.
			if (System.Type.GetType("Mono.Runtime") != null && hit.Type == DataGridViewHitTestType.RowHeader)
			{
				dataGridView1_CellClick(sender, new DataGridViewCellEventArgs(-1, hit.RowIndex));
			}
		}
		public void DeleteOneRow(int index)
		{
			dataGridView1.deleteRow(index);
		}

		public void SetDataType(int rix, int cix, string type)
		{
			dataGridView1.Rows[rix].Cells[cix].Value = type;
		}

		public void SetRowColor(int rix, Color color)
		{
			dataGridView1.Rows[rix].Cells[TableTemplate.SPECcompound].Style.ForeColor = color;
		}

        /**************************************************************************
         * This function is only used to create gnu plot data file
         * **********************************************************************/

        public List<string> GetSymbolList()
        {
            List<string> specList = new List<string>();
            for (int i = 0; i < dataGridView1.RowCount; i++)
            {
                // The header text also holds the "Remove" link label, which is stripped off to
                // leave the name. Each entry reads "name (type)".
                string name = dataGridView1.Rows[i].HeaderCell.Value.ToString().Replace("Remove", "").Trim();
                string type = dataGridView1.Rows[i].Cells[TableTemplate.SPECtype].Value.ToString();
                specList.Add(name + " (" + type + ")");
            }
            return specList;
        }

        /********************************************************************************
         * Force close this form!
         * ******************************************************************************/
        private void selectedspec_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Both conditions are evaluated. Any other close attempt is cancelled, so the form
            // stays open.
            if (this.Text == "-1" | bClosing)
            {
                e.Cancel = false;
                return;
            }
            e.Cancel = true;
        }
	    /**********************************************************************
	     * User clicked the item color button or delete link
	     * *********************************************************************/
	    private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
	    {
	        // Header-row clicks have RowIndex -1 and are ignored.
	        if ( e.RowIndex < 0 )
	            return ;

	        if ( e.ColumnIndex == TableTemplate.SPECcompound )     // item color
	        {
	            // The flag is cleared so the main form treats this as a selection, not a data
	            // listing.
	            MainForm.myData.bClickedListdata = false;
	            MainForm.SetClickStatus(e.RowIndex, true);
	        }
	        else if ( e.ColumnIndex == TableTemplate.SPECdata )
	        {
	            // The current index and click status are updated only when a different row is
	            // clicked, but the values are listed again on every click.
	            if (MainForm.myData.currentSpecIndex != e.RowIndex)   // different spectrum index
	            {
	                MainForm.myData.currentSpecIndex = e.RowIndex;
	                MainForm.SetClickStatus(e.RowIndex, true);
	            }
	            MainForm.myData.bClickedListdata = true;
	            MainForm.listData(e.RowIndex);         // list value in data area
	        }
	    }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the grid with three columns, docks it to fill the form and wires the three click
        /// handlers. The form has no control box, so only code closes it, through bClosing or the
        /// "-1" title.
        /// </summary>
        private void InitializeComponent()
        {
            this.dataGridView1 = new DataTable();
            this.Column3 = new DataGridViewButtonColumn();
            this.Column1 = new DataGridViewTextBoxColumn();
            this.Type = new DataGridViewTextBoxColumn();
            ((ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowDrop = true;
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.BackgroundColor = SystemColors.Window;
            this.dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new DataGridViewColumn[] {
                this.Column3,
                this.Column1,
                this.Type});
            this.dataGridView1.Dock = DockStyle.Fill;
            this.dataGridView1.Location = new Point(0, 0);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.Size = new Size(378, 262);
            this.dataGridView1.TabIndex = 0;
            this.dataGridView1.CellClick += new DataGridViewCellEventHandler(this.dataGridView1_CellClick);
            this.dataGridView1.CellContentClick += new DataGridViewCellEventHandler(this.dataGridView1_CellContentClick);
            this.dataGridView1.MouseClick += new MouseEventHandler(this.dataGridView1_MouseClick);
            // 
            // Column3
            // 
            this.Column3.HeaderText = "Data";
            this.Column3.Name = "Column3";
            this.Column3.Resizable = DataGridViewTriState.True;
            this.Column3.SortMode = DataGridViewColumnSortMode.Automatic;
            // 
            // Column1
            // 
            this.Column1.HeaderText = "Data file";
            this.Column1.Name = "Column1";
            // 
            // Type
            // 
            this.Type.HeaderText = "Type";
            this.Type.Name = "Type";
            // 
            // selectedspec
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(378, 262);
            this.ControlBox = false;
            this.Controls.Add(this.dataGridView1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "selectedspec";
            this.Text = "Selected spectral files";
            this.FormClosing += new FormClosingEventHandler(this.selectedspec_FormClosing);
            ((ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
        }
	}
}
