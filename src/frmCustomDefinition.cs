/*
 * A dialog that produces one specification string: an item picked from the list, a file chosen
 * with the browse button, or, in filter mode, a filter definition built from the peak, width and
 * transmittance boxes. Picking, browsing and typing in a value box each overwrite the read-only
 * specification box, so the last action wins. Ok validates a built filter definition, copies the
 * text into the public customSpecification and sets DialogResult.OK.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace PhotoChemCAD
{
    public class frmCustomDefinition : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.ListBox lstItems;
        private System.Windows.Forms.TextBox txtPeak;
        private System.Windows.Forms.Label lblListTitle;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtTransmittance;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtWidth;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.TextBox txtSpecification;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button btnBrower;

        /// <summary>
        /// Written only by Ok, after any filter validation has passed; it can hold blank text when
        /// Ok then rejects an empty selection.
        /// </summary>
        public string customSpecification = "";
        /// <summary>
        /// File-type filter for the browse dialog, chosen by mode in the two-argument constructor.
        /// </summary>
        private string filterList;
        private System.Windows.Forms.Label label5;

        public frmCustomDefinition()
        {
            InitializeComponent();
        }

        /// <summary>
        /// A title of "filter" in any letter case selects filter mode, whose default definition
        /// matches the boxes' initial 300, 20 and 100. Any other title gives PMT mode with the
        /// first list item as the text. In PMT mode the height of 235 is less than the y positions
        /// 247 to 299 of the three value boxes, so they fall outside the form.
        /// </summary>
        public frmCustomDefinition(string[] items, string title)
        {
            InitializeComponent();
            lstItems.Items.AddRange(items);
            lblListTitle.Text = title;

            if (title.ToUpper() == "FILTER")
            {
                this.Size = new System.Drawing.Size(344, 370);
                this.txtSpecification.Text = Constants.filterHeader + "(300_20_100)";
                this.lblListTitle.Text = "Filter Specification";
                this.Text = "Filter Selection";
                filterList = "Filter files (*.txt)|*.txt|All files (*.*)|*.*";
            }
            else
            {
                filterList = "PMT files (*.txt)|*.txt|All files (*.*)|*.*";
                this.Size = new System.Drawing.Size(344, 235);
                this.Text = "PMT Selection";
                if (lstItems.Items.Count > 0)
                {
                    this.txtSpecification.Text = lstItems.Items[0].ToString();
                   
                }
            }
        }

        #region Windows Form Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

   
        /// <summary>
        /// Each value box gets its default Text before its TextChanged handler is attached, so
        /// building the form does not rebuild the specification.
        /// </summary>
        private void InitializeComponent()
        {
            this.lstItems = new System.Windows.Forms.ListBox();
            this.txtPeak = new System.Windows.Forms.TextBox();
            this.lblListTitle = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtTransmittance = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtWidth = new System.Windows.Forms.TextBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.txtSpecification = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.btnBrower = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lstItems
            // 
            this.lstItems.FormattingEnabled = true;
            this.lstItems.Location = new System.Drawing.Point(12, 65);
            this.lstItems.Name = "lstItems";
            this.lstItems.Size = new System.Drawing.Size(210, 121);
            this.lstItems.TabIndex = 0;
            this.lstItems.MouseClick +=new MouseEventHandler(lstItems_MouseClick);
            this.lstItems.SelectedIndexChanged += new EventHandler(lstItems_MouseClick);
            // 
            // txtPeak
            // 
            this.txtPeak.Location = new System.Drawing.Point(156, 247);
            this.txtPeak.Name = "txtPeak";
            this.txtPeak.Size = new System.Drawing.Size(66, 20);
            this.txtPeak.TabIndex = 1;
            this.txtPeak.Text = "300";
            this.txtPeak.TextChanged +=new EventHandler(txtPeak_TextChanged);
            // 
            // lblListTitle
            // 
            this.lblListTitle.AutoSize = true;
            this.lblListTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblListTitle.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblListTitle.Location = new System.Drawing.Point(9, 10);
            this.lblListTitle.Name = "lblListTitle";
            this.lblListTitle.Size = new System.Drawing.Size(51, 15);
            this.lblListTitle.TabIndex = 2;
            this.lblListTitle.Text = "Slection";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(9, 250);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(124, 13);
            this.label1.TabIndex = 3;
            this.label1.Tag = "Center";
            this.label1.Text = "Peak ((100nm ~2000nm)";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(9, 299);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(122, 13);
            this.label2.TabIndex = 5;
            this.label2.Tag = "Center";
            this.label2.Text = "Transmittance (0~100%)";
            // 
            // txtTransmittance
            // 
            this.txtTransmittance.AcceptsReturn = true;
            this.txtTransmittance.Location = new System.Drawing.Point(156, 299);
            this.txtTransmittance.Name = "txtTransmittance";
            this.txtTransmittance.Size = new System.Drawing.Size(66, 20);
            this.txtTransmittance.TabIndex = 4;
            this.txtTransmittance.Text = "100";
            this.txtTransmittance.TextChanged +=new EventHandler(txtTransmittance_TextChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(9, 275);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(103, 13);
            this.label3.TabIndex = 7;
            this.label3.Tag = "Center";
            this.label3.Text = "Width (0nm~100nm)";
            // 
            // txtWidth
            // 
            this.txtWidth.Location = new System.Drawing.Point(156, 273);
            this.txtWidth.Name = "txtWidth";
            this.txtWidth.Size = new System.Drawing.Size(66, 20);
            this.txtWidth.TabIndex = 6;
            this.txtWidth.Text = "20";
            this.txtWidth.TextChanged +=new EventHandler(txtWidth_TextChanged);
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(241, 65);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 8;
            this.btnOk.Text = "Ok";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click +=new EventHandler(btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(241, 94);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 9;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click +=new EventHandler(btnCancel_Click);
            // 
            // txtSpecification
            // 
            this.txtSpecification.Location = new System.Drawing.Point(12, 26);
            this.txtSpecification.Name = "txtSpecification";
            this.txtSpecification.ReadOnly = true;
            this.txtSpecification.Size = new System.Drawing.Size(210, 20);
            this.txtSpecification.TabIndex = 10;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.label4.Location = new System.Drawing.Point(9, 49);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(77, 15);
            this.label4.TabIndex = 11;
            this.label4.Text = "Select a filter";
            // 
            // btnBrower
            // 
            this.btnBrower.Location = new System.Drawing.Point(241, 24);
            this.btnBrower.Name = "btnBrower";
            this.btnBrower.Size = new System.Drawing.Size(75, 23);
            this.btnBrower.TabIndex = 12;
            this.btnBrower.Text = "Brower";
            this.btnBrower.UseVisualStyleBackColor = true;
            this.btnBrower.Click +=new EventHandler(btnBrower_Click);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.label5.Location = new System.Drawing.Point(9, 220);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(105, 15);
            this.label5.TabIndex = 13;
            this.label5.Text = "Create a new filter";
            // 
            // frmCustomDefinition
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(328, 330);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.btnBrower);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txtSpecification);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtWidth);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtTransmittance);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lblListTitle);
            this.Controls.Add(this.txtPeak);
            this.Controls.Add(this.lstItems);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmCustomDefinition";
            this.Text = "Define Custom ";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

     
        /// <summary>
        /// Only text that begins with the filter header is checked against the boxes, so a list
        /// item or file path is accepted as it is; the check reads the boxes again, not the
        /// specification text.
        /// </summary>
        private void btnOk_Click(object sender, System.EventArgs e)
        {
            if (txtSpecification.Text.IndexOf(Constants.filterHeader) == 0)
            {
                if (!IsValidCustomSpecification()) return;
            }

            customSpecification = txtSpecification.Text;
            if (customSpecification.Trim() == "")
            {
                MessageBox.Show("Empty filter selection/definition");
                return;
            }
            this.DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        private void lstItems_MouseClick(object sender, EventArgs e)
        {
            // Also runs when the arrow keys move the selection. A click on empty space below the
            // last item leaves SelectedIndex at -1.
            if (lstItems.SelectedIndex < 0) return;
            txtSpecification.Text = lstItems.SelectedItem.ToString();
            lblListTitle.Text = "Selection";
        }

        /// <summary>
        /// Checks in order peak in [100, 2000], width in [0, 100] and transmittance in [0, 100],
        /// bounds included, and reports only the first failure; text that does not parse as an
        /// invariant-culture number lands in the catch.
        /// </summary>
        private bool IsValidCustomSpecification()
        {
            try
            {

                float peak = float.Parse(txtPeak.Text, System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
                float width = float.Parse(txtWidth.Text, System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
                float trans = float.Parse(txtTransmittance.Text, System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
                if (peak < 100 || peak > 2000)
                {
                    MessageBox.Show("Value range is [100, 2,000]","Invalid peak value");
                    return false;
                }
                if (width < 0 || width > 100)
                {
                    MessageBox.Show("Value range is [0, 100]", "Invalid peak width value");
                    return false;
                }
                if (trans < 0 || trans > 100)
                {
                    MessageBox.Show("Value range is [0, 100]", "Invalid transmittance value");
                    return false;
                }
            }
            catch
            {
                MessageBox.Show("Invalid value entering");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Peak 450, width 20 and transmittance 80 give header + "(450_20_80)". Ranges are checked
        /// only on Ok; a box that does not parse, such as one just cleared, shows a message and
        /// leaves the specification as it was.
        /// </summary>
        private void CreateCustomFilterDefinition(string header)
        {
            try
            {
                float peak = float.Parse(txtPeak.Text, System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
                float width = float.Parse(txtWidth.Text, System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
                float trans = float.Parse(txtTransmittance.Text, System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
                txtSpecification.Text = header + "(" + peak.ToString() + "_" + width.ToString() + "_" + trans.ToString() + ")";
                lblListTitle.Text = "Filter Specification";
            }
            catch
            {
                MessageBox.Show("Invalid value entering");
            }
        }
        /// <summary>
        /// Every keystroke in any of the three value boxes replaces what the specification held,
        /// including a list item or file path.
        /// </summary>
        private void txtPeak_TextChanged(object sender, EventArgs e)
        {
            CreateCustomFilterDefinition(Constants.filterHeader);
        }

        private void txtWidth_TextChanged(object sender, EventArgs e)
        {
            CreateCustomFilterDefinition(Constants.filterHeader);
        }

        private void txtTransmittance_TextChanged(object sender, EventArgs e)
        {
            CreateCustomFilterDefinition(Constants.filterHeader);
        }

        /// <summary>
        /// Cancelling the file dialog leaves the specification unchanged; the using block disposes
        /// the dialog either way.
        /// </summary>
        private void btnBrower_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog openFileDialog1 = new OpenFileDialog())
            {
                openFileDialog1.Title = "File Open";
                openFileDialog1.Filter = filterList;
                openFileDialog1.FilterIndex = 1;
                openFileDialog1.RestoreDirectory = true;
                if (openFileDialog1.ShowDialog() != DialogResult.OK) return;
                txtSpecification.Text = openFileDialog1.FileName;
            }
        }
    }
}
