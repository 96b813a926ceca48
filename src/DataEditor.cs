using System;
using System.Windows.Forms;

namespace PhotoChemCAD
{
    public class DataEditor : Form
    {
        int specIndex;
        PhotoChemCADMainForm mainForm;
        DataTable dataGridView1 = new DataTable();

        public DataEditor(int row, PhotoChemCADMainForm mainForm)
        {
            specIndex = row;
            this.mainForm = mainForm;
        }

        public void AdjustDGV(string headers, char ch) { dataGridView1.AdjustDGV(headers, ch); }
        public void setColSortMode(string headers, char ch) { dataGridView1.setColSortMode(headers, ch); }
        public void SetReadOnly() { dataGridView1.SetReadOnly(); }
        public void InitializeDataTable() { dataGridView1.InitializeSpectrumTable(mainForm.myData.SelectedSpectra[specIndex]); }
    }
}
