using System;
using System.Windows.Forms;

namespace PhotoChemCAD
{
    /// <summary>
    /// The database record editor. Its menu item is hidden in the main form's designer, so it
    /// holds only the members the main form calls: a record table laid out by ResetDatabaseTable.
    /// </summary>
    public class DatabaseEditor : Form
    {
        DataTable dataGridView1 = new DataTable();

        public DatabaseEditor()
        {
            dataGridView1.Dock = DockStyle.Fill;
            Controls.Add(dataGridView1);
            Text = "Database Editor";
        }

        public void AdjustDGV(string headers, char ch) { dataGridView1.AdjustDGV(headers, ch); }
        public void setColSortMode(string headers, char ch) { dataGridView1.setColSortMode(headers, ch); }
        public void SetReadOnly() { dataGridView1.SetReadOnly(); }
        public void InilializeDatabaseTable() { dataGridView1.ResetDatabaseTable(); }
    }
}
