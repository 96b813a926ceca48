/*
 * A dialog that builds a simulated spectrum from Gaussian, Lorentzian or Delta terms, plus a
 * wavelength range and a spectrum type. The public lists functions and parameters run in parallel,
 * row for row with lstTerms. Add term appends to all three and Remove term deletes the same row
 * from all three. These changes happen at once, so the lists hold the terms even if the dialog is
 * cancelled. OK only checks that at least one term exists and reads the range and type.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;

namespace PhotoChemCAD
{
    public class SpectrumSimulation : Form
    {
        public float low, high;
        public List<string> functions = new List<string>();
        public List<string> parameters = new List<string>();
        public string specType = "Abs";

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cboFunction;
        private System.Windows.Forms.Label lblPeak;
        private System.Windows.Forms.Label lblWidth;
        private System.Windows.Forms.Label lblHeight;
        private System.Windows.Forms.TextBox txtPeak;
        private System.Windows.Forms.TextBox txtWidth;
        private System.Windows.Forms.TextBox txtHeight;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Button btnRemove;
        private System.Windows.Forms.ListBox lstTerms;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txtLow;
        private System.Windows.Forms.TextBox txtHigh;
        private System.Windows.Forms.ComboBox cboType;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;

        public SpectrumSimulation(float low, float high)
        {
            this.low = low; this.high = high;
            InitializeComponent();
            txtLow.Text = low.ToString(NumberFormatInfo.InvariantInfo);
            txtHigh.Text = high.ToString(NumberFormatInfo.InvariantInfo);
            // Moving the selection from none to index 0 raises SelectedIndexChanged, which is
            // already wired, so the labels are set up for Gaussian.
            cboFunction.SelectedIndex = 0;
            // Selects "Abs", the default value of specType.
            cboType.SelectedItem = specType;
        }

        /// <summary>
        /// Adds the term in the boxes: "peak,width,height", or "position,height" for a Delta.
        /// Returns null, or the message for the first box that does not hold a number.
        /// </summary>
        private string AddTerm()
        {
            string func = cboFunction.Text;
            bool delta = func == "Delta";
            // A Delta has no width, so only two boxes are read for it, and its label and box
            // arrays stay the same length.
            TextBox[] boxes = delta ? new TextBox[] { txtPeak, txtHeight } : new TextBox[] { txtPeak, txtWidth, txtHeight };
            Label[] labels = delta ? new Label[] { lblPeak, lblHeight } : new Label[] { lblPeak, lblWidth, lblHeight };
            string para = "";
            for (int i = 0; i < boxes.Length; i++)
            {
                float value;
                if (!float.TryParse(boxes[i].Text, NumberStyles.Float, NumberFormatInfo.InvariantInfo, out value))
                {
                    return labels[i].Text + " is not a number: \"" + boxes[i].Text + "\"";
                }
                // Numbers are reformatted, so "020" is stored as "20". Gaussian 450, 20, 1 gives
                // "450,20,1", and Delta 500, 0.5 gives "500,0.5".
                para += (i > 0 ? "," : "") + value.ToString(NumberFormatInfo.InvariantInfo);
            }
            // Nothing is added until every box has parsed, so a refused term leaves all three
            // lists unchanged.
            functions.Add(func);
            parameters.Add(para);
            lstTerms.Items.Add(func + ": " + para);
            return null;
        }

        /// <summary>
        /// Reads the range and the spectrum type. Returns null, or the message when the term list
        /// is empty or a range box does not hold a number.
        /// </summary>
        private string ReadInput()
        {
            if (functions.Count == 0)
            {
                return "The term list is empty: enter a term and press Add term.";
            }
            float l, h;
            if (!float.TryParse(txtLow.Text, NumberStyles.Float, NumberFormatInfo.InvariantInfo, out l))
            {
                return label6.Text + " is not a number: \"" + txtLow.Text + "\"";
            }
            if (!float.TryParse(txtHigh.Text, NumberStyles.Float, NumberFormatInfo.InvariantInfo, out h))
            {
                return label7.Text + " is not a number: \"" + txtHigh.Text + "\"";
            }
            // The pair is stored as entered. A reversed range is not swapped here.
            low = l; high = h;
            // cboType is a drop-down list, so its Text is "Abs" or "Ems".
            specType = cboType.Text;
            return null;
        }

        private void cboFunction_SelectedIndexChanged(object sender, EventArgs e)
        {
            bool delta = cboFunction.Text == "Delta";
            lblPeak.Text = delta ? "Position (nm)" : "Peak (nm)";
            // Only Gaussian shows the width as a standard deviation. Lorentzian and Delta show
            // fwhm, and the width box is disabled for Delta.
            lblWidth.Text = cboFunction.Text == "Gaussian" ? "Standard deviation (nm)" : "fwhm (nm)";
            txtWidth.Enabled = !delta;
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            string msg = AddTerm();
            if (msg != null)
            {
                MessageBox.Show(msg, Text);
            }
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            int i = lstTerms.SelectedIndex;
            // With nothing selected the index is -1 and nothing is removed. Otherwise the same
            // index is removed from all three parallel collections.
            if (i < 0) return;
            functions.RemoveAt(i);
            parameters.RemoveAt(i);
            lstTerms.Items.RemoveAt(i);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            string msg = ReadInput();
            if (msg != null)
            {
                MessageBox.Show(msg, Text);
                return;
            }
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.cboFunction = new System.Windows.Forms.ComboBox();
            this.lblPeak = new System.Windows.Forms.Label();
            this.lblWidth = new System.Windows.Forms.Label();
            this.lblHeight = new System.Windows.Forms.Label();
            this.txtPeak = new System.Windows.Forms.TextBox();
            this.txtWidth = new System.Windows.Forms.TextBox();
            this.txtHeight = new System.Windows.Forms.TextBox();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnRemove = new System.Windows.Forms.Button();
            this.lstTerms = new System.Windows.Forms.ListBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.txtLow = new System.Windows.Forms.TextBox();
            this.txtHigh = new System.Windows.Forms.TextBox();
            this.cboType = new System.Windows.Forms.ComboBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Text = "Function";
            // 
            // cboFunction
            // 
            this.cboFunction.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboFunction.Items.AddRange(new object[] { "Gaussian", "Lorentzian", "Delta" });
            this.cboFunction.Location = new System.Drawing.Point(170, 12);
            this.cboFunction.Name = "cboFunction";
            this.cboFunction.Size = new System.Drawing.Size(100, 21);
            this.cboFunction.TabIndex = 0;
            this.cboFunction.SelectedIndexChanged += new System.EventHandler(this.cboFunction_SelectedIndexChanged);
            // 
            // lblPeak
            // 
            this.lblPeak.AutoSize = true;
            this.lblPeak.Location = new System.Drawing.Point(12, 45);
            this.lblPeak.Name = "lblPeak";
            this.lblPeak.Text = "Peak (nm)";
            // 
            // lblWidth
            // 
            this.lblWidth.AutoSize = true;
            this.lblWidth.Location = new System.Drawing.Point(12, 75);
            this.lblWidth.Name = "lblWidth";
            this.lblWidth.Text = "Standard deviation (nm)";
            // 
            // lblHeight
            // 
            this.lblHeight.AutoSize = true;
            this.lblHeight.Location = new System.Drawing.Point(12, 105);
            this.lblHeight.Name = "lblHeight";
            this.lblHeight.Text = "Height";
            // 
            // txtPeak
            // 
            this.txtPeak.Location = new System.Drawing.Point(170, 42);
            this.txtPeak.Name = "txtPeak";
            this.txtPeak.Size = new System.Drawing.Size(100, 20);
            this.txtPeak.TabIndex = 1;
            // 
            // txtWidth
            // 
            this.txtWidth.Location = new System.Drawing.Point(170, 72);
            this.txtWidth.Name = "txtWidth";
            this.txtWidth.Size = new System.Drawing.Size(100, 20);
            this.txtWidth.TabIndex = 2;
            this.txtWidth.Text = "20";
            // 
            // txtHeight
            // 
            this.txtHeight.Location = new System.Drawing.Point(170, 102);
            this.txtHeight.Name = "txtHeight";
            this.txtHeight.Size = new System.Drawing.Size(100, 20);
            this.txtHeight.TabIndex = 3;
            this.txtHeight.Text = "1";
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(290, 40);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(100, 23);
            this.btnAdd.TabIndex = 4;
            this.btnAdd.Text = "Add term";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnRemove
            // 
            this.btnRemove.Location = new System.Drawing.Point(290, 70);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(100, 23);
            this.btnRemove.TabIndex = 5;
            this.btnRemove.Text = "Remove term";
            this.btnRemove.UseVisualStyleBackColor = true;
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // lstTerms
            // 
            this.lstTerms.Location = new System.Drawing.Point(12, 135);
            this.lstTerms.Name = "lstTerms";
            this.lstTerms.Size = new System.Drawing.Size(378, 95);
            this.lstTerms.TabIndex = 6;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 245);
            this.label5.Name = "label5";
            this.label5.Text = "Spectrum type";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(12, 275);
            this.label6.Name = "label6";
            this.label6.Text = "Low wavelength (nm)";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(12, 305);
            this.label7.Name = "label7";
            this.label7.Text = "High wavelength (nm)";
            // 
            // cboType
            // 
            this.cboType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboType.Items.AddRange(new object[] { "Abs", "Ems" });
            this.cboType.Location = new System.Drawing.Point(170, 242);
            this.cboType.Name = "cboType";
            this.cboType.Size = new System.Drawing.Size(100, 21);
            this.cboType.TabIndex = 7;
            // 
            // txtLow
            // 
            this.txtLow.Location = new System.Drawing.Point(170, 272);
            this.txtLow.Name = "txtLow";
            this.txtLow.Size = new System.Drawing.Size(100, 20);
            this.txtLow.TabIndex = 8;
            // 
            // txtHigh
            // 
            this.txtHigh.Location = new System.Drawing.Point(170, 302);
            this.txtHigh.Name = "txtHigh";
            this.txtHigh.Size = new System.Drawing.Size(100, 20);
            this.txtHigh.TabIndex = 9;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(234, 340);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 10;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(315, 340);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 11;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // SpectrumSimulation
            // 
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(404, 375);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cboFunction);
            this.Controls.Add(this.lblPeak);
            this.Controls.Add(this.lblWidth);
            this.Controls.Add(this.lblHeight);
            this.Controls.Add(this.txtPeak);
            this.Controls.Add(this.txtWidth);
            this.Controls.Add(this.txtHeight);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.btnRemove);
            this.Controls.Add(this.lstTerms);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.cboType);
            this.Controls.Add(this.txtLow);
            this.Controls.Add(this.txtHigh);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SpectrumSimulation";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Spectrum Simulation";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
