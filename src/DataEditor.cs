/*
 * Shows one spectrum's table. The window keeps a row index into the main form's SelectedSpectra,
 * uses it for its title and for InitializeDataTable, and hands it back to the main form when
 * closed. The spectrum list must not shift while the window is open, because both reads use the
 * same index.
 */
using System;
using System.Windows.Forms;

namespace PhotoChemCAD
{
    /// <summary>
    /// Lists one selected spectrum's record and points. Closing it frees the row so it can be
    /// listed again.
    /// </summary>
    public class DataEditor : Form
    {
        /// <summary>
        /// Serves both as the index into SelectedSpectra and as the key passed to removeOpenData.
        /// </summary>
        int specIndex;
        PhotoChemCADMainForm mainForm;
        private DataTable dataGridView1;

        public DataEditor(int row, PhotoChemCADMainForm mainForm)
        {
            specIndex = row;
            this.mainForm = mainForm;
            InitializeComponent();
            this.Text = "Data - " + mainForm.myData.SelectedSpectra[row].cName;
        }

        public void AdjustDGV(string headers, char ch) { dataGridView1.AdjustDGV(headers, ch); }
        public void setColSortMode(string headers, char ch) { dataGridView1.setColSortMode(headers, ch); }
        public void SetReadOnly() { dataGridView1.SetReadOnly(); }
        public void InitializeDataTable() { dataGridView1.InitializeSpectrumTable(mainForm.myData.SelectedSpectra[specIndex]); }

        /// <summary>
        /// FormClosed fires however the window is closed, so the row is released even when the
        /// title bar's close button is used.
        /// </summary>
        private void DataEditor_FormClosed(object sender, FormClosedEventArgs e)
        {
            mainForm.removeOpenData(specIndex);
        }

        private void InitializeComponent()
        {
            this.dataGridView1 = new PhotoChemCAD.DataTable();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridView1
            // 
            this.dataGridView1.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.TabIndex = 0;
            // 
            // DataEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(360, 480);
            this.Controls.Add(this.dataGridView1);
            this.Name = "DataEditor";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.DataEditor_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
