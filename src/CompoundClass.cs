/*
 * The constructor lists the caller's class names, all unticked. OK copies the ticked names, in
 * list order, into selectedClasses and records which radio button is set, then closes. Cancel
 * writes nothing.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace PhotoChemCAD
{
    /// <summary>
    /// Lets the user tick compound classes and choose whether a compound must be in any of them
    /// (union) or in all of them (intersection).
    /// </summary>
    public class CompoundClass : Form
    {
        public List<string> selectedClasses = new List<string>();
        /// <summary>
        /// Both flags are false on a new dialog that is cancelled. After OK, exactly one of them is
        /// true, because union starts checked and the two radio buttons share one container.
        /// </summary>
        public bool bUnion, bIntersection;

        private System.Windows.Forms.CheckedListBox lstClasses;
        private System.Windows.Forms.RadioButton radUnion;
        private System.Windows.Forms.RadioButton radIntersection;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;

        public CompoundClass(List<string> classes)
        {
            InitializeComponent();
            lstClasses.Items.AddRange(classes.ToArray());
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Cleared first so that a second OK on the same instance does not append duplicates;
            // ticking nothing gives an empty list.
            selectedClasses.Clear();
            foreach (object item in lstClasses.CheckedItems)
            {
                selectedClasses.Add(item.ToString());
            }
            bUnion = radUnion.Checked;
            bIntersection = radIntersection.Checked;
            this.DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.lstClasses = new System.Windows.Forms.CheckedListBox();
            this.radUnion = new System.Windows.Forms.RadioButton();
            this.radIntersection = new System.Windows.Forms.RadioButton();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lstClasses
            // 
            this.lstClasses.CheckOnClick = true;
            this.lstClasses.Location = new System.Drawing.Point(12, 12);
            this.lstClasses.Name = "lstClasses";
            this.lstClasses.Size = new System.Drawing.Size(200, 184);
            this.lstClasses.TabIndex = 0;
            // 
            // radUnion
            // 
            this.radUnion.Checked = true;
            this.radUnion.Location = new System.Drawing.Point(12, 204);
            this.radUnion.Name = "radUnion";
            this.radUnion.Size = new System.Drawing.Size(200, 20);
            this.radUnion.TabIndex = 1;
            this.radUnion.TabStop = true;
            this.radUnion.Text = "Union (in any class ticked)";
            this.radUnion.UseVisualStyleBackColor = true;
            // 
            // radIntersection
            // 
            this.radIntersection.Location = new System.Drawing.Point(12, 226);
            this.radIntersection.Name = "radIntersection";
            this.radIntersection.Size = new System.Drawing.Size(200, 20);
            this.radIntersection.TabIndex = 2;
            this.radIntersection.Text = "Intersection (in every class ticked)";
            this.radIntersection.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(56, 256);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(137, 256);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // CompoundClass
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(224, 291);
            this.Controls.Add(this.lstClasses);
            this.Controls.Add(this.radUnion);
            this.Controls.Add(this.radIntersection);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CompoundClass";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Compound Classes";
            this.ResumeLayout(false);
        }
    }
}
