/*
 * Lets the user edit the five numbers of a peak shape (peak, width, height, low and high
 * wavelength) and hands them back in public fields. The constructor stores the caller's values and
 * shows them in the boxes. OK parses all five and copies them into the fields only if every box
 * holds a number; otherwise it shows a message and the dialog stays open. Cancel closes without
 * touching the fields, so the caller reads the values it passed in.
 */
using System;
using System.Globalization;
using System.Windows.Forms;

namespace PhotoChemCAD
{
    public class GaussianLorentzian : Form
    {
        /// <summary>
        /// The values in effect: the constructor's arguments until OK succeeds, then the parsed
        /// boxes.
        /// </summary>
        public float peakWave, halfWidth, height, low, high;

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblWidth;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtPeak;
        private System.Windows.Forms.TextBox txtWidth;
        private System.Windows.Forms.TextBox txtHeight;
        private System.Windows.Forms.TextBox txtLow;
        private System.Windows.Forms.TextBox txtHigh;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;

        public GaussianLorentzian(string title, float peak, float width, float height, float low, float high, string widthLabel)
        {
            // Set before the form is built so that a cancelled dialog still leaves the caller's
            // values here.
            peakWave = peak; halfWidth = width; this.height = height; this.low = low; this.high = high;
            InitializeComponent();
            Text = title;
            lblWidth.Text = widthLabel;
            // Invariant formatting writes '.' as the decimal mark, matching the invariant parse in
            // ReadInput, so shown values round-trip on any locale.
            txtPeak.Text = peak.ToString(NumberFormatInfo.InvariantInfo);
            txtWidth.Text = width.ToString(NumberFormatInfo.InvariantInfo);
            txtHeight.Text = height.ToString(NumberFormatInfo.InvariantInfo);
            txtLow.Text = low.ToString(NumberFormatInfo.InvariantInfo);
            txtHigh.Text = high.ToString(NumberFormatInfo.InvariantInfo);
        }

        /// <summary>
        /// Reads the five boxes into the public fields. Returns null, or the message for the first
        /// box that does not hold a number (the fields are then left as they were).
        /// </summary>
        private string ReadInput()
        {
            // Parallel arrays: labels[i] names boxes[i], so the message uses the caption the user
            // sees, including the caller's widthLabel for the width box.
            TextBox[] boxes = { txtPeak, txtWidth, txtHeight, txtLow, txtHigh };
            Label[] labels = { label1, lblWidth, label3, label4, label5 };
            float[] values = new float[boxes.Length];
            for (int i = 0; i < boxes.Length; i++)
            {
                // NumberStyles.Float allows surrounding spaces, a sign, a decimal point and an
                // exponent but no thousands separator, so "1,5" fails while "1.5e2" parses as 150.
                if (!float.TryParse(boxes[i].Text, NumberStyles.Float, NumberFormatInfo.InvariantInfo, out values[i]))
                {
                    return labels[i].Text + " is not a number: \"" + boxes[i].Text + "\"";
                }
            }
            peakWave = values[0]; halfWidth = values[1]; height = values[2]; low = values[3]; high = values[4];
            return null;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            string msg = ReadInput();
            if (msg != null)
            {
                // Returning without a DialogResult keeps the modal dialog open so the user can
                // correct the box.
                MessageBox.Show(msg, Text);
                return;
            }
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Enter triggers btnOK (AcceptButton), so it goes through the same check; Esc triggers
        /// btnCancel, whose DialogResult closes the dialog as Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.lblWidth = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.txtPeak = new System.Windows.Forms.TextBox();
            this.txtWidth = new System.Windows.Forms.TextBox();
            this.txtHeight = new System.Windows.Forms.TextBox();
            this.txtLow = new System.Windows.Forms.TextBox();
            this.txtHigh = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Text = "Peak (nm)";
            // 
            // lblWidth
            // 
            this.lblWidth.AutoSize = true;
            this.lblWidth.Location = new System.Drawing.Point(12, 45);
            this.lblWidth.Name = "lblWidth";
            this.lblWidth.Text = "Width (nm)";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 75);
            this.label3.Name = "label3";
            this.label3.Text = "Height";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 105);
            this.label4.Name = "label4";
            this.label4.Text = "Low wavelength (nm)";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 135);
            this.label5.Name = "label5";
            this.label5.Text = "High wavelength (nm)";
            // 
            // txtPeak
            // 
            this.txtPeak.Location = new System.Drawing.Point(170, 12);
            this.txtPeak.Name = "txtPeak";
            this.txtPeak.Size = new System.Drawing.Size(100, 20);
            this.txtPeak.TabIndex = 0;
            // 
            // txtWidth
            // 
            this.txtWidth.Location = new System.Drawing.Point(170, 42);
            this.txtWidth.Name = "txtWidth";
            this.txtWidth.Size = new System.Drawing.Size(100, 20);
            this.txtWidth.TabIndex = 1;
            // 
            // txtHeight
            // 
            this.txtHeight.Location = new System.Drawing.Point(170, 72);
            this.txtHeight.Name = "txtHeight";
            this.txtHeight.Size = new System.Drawing.Size(100, 20);
            this.txtHeight.TabIndex = 2;
            // 
            // txtLow
            // 
            this.txtLow.Location = new System.Drawing.Point(170, 102);
            this.txtLow.Name = "txtLow";
            this.txtLow.Size = new System.Drawing.Size(100, 20);
            this.txtLow.TabIndex = 3;
            // 
            // txtHigh
            // 
            this.txtHigh.Location = new System.Drawing.Point(170, 132);
            this.txtHigh.Name = "txtHigh";
            this.txtHigh.Size = new System.Drawing.Size(100, 20);
            this.txtHigh.TabIndex = 4;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(114, 170);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 5;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(195, 170);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // GaussianLorentzian
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(286, 205);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lblWidth);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.txtPeak);
            this.Controls.Add(this.txtWidth);
            this.Controls.Add(this.txtHeight);
            this.Controls.Add(this.txtLow);
            this.Controls.Add(this.txtHigh);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GaussianLorentzian";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
