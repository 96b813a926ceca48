/*
 * Edits a wavelength range and a temperature. The constructor shows the caller's values in
 * invariant format. OK parses them back into the public fields and closes only when all three
 * parse. Cancel closes without writing, so the fields still hold the constructor's values and a
 * caller should read them after DialogResult.OK.
 */
using System;
using System.Globalization;
using System.Windows.Forms;

namespace PhotoChemCAD
{
    public class BlackBody : Form
    {
        /// <summary>
        /// The form asks for no order between low and high and no sign for temperature; any value
        /// that parses is kept.
        /// </summary>
        public float low, high, temperature;

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtLow;
        private System.Windows.Forms.TextBox txtHigh;
        private System.Windows.Forms.TextBox txtTemperature;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;

        public BlackBody(float low, float high, float temperature)
        {
            this.low = low; this.high = high; this.temperature = temperature;
            InitializeComponent();
            // The invariant format keeps the decimal separator a dot under every culture, which
            // matches the invariant parse in ReadInput, so the shown text parses back unchanged.
            txtLow.Text = low.ToString(NumberFormatInfo.InvariantInfo);
            txtHigh.Text = high.ToString(NumberFormatInfo.InvariantInfo);
            txtTemperature.Text = temperature.ToString(NumberFormatInfo.InvariantInfo);
        }

        /// <summary>
        /// Reads the three boxes into low, high and temperature. Returns null, or the message for
        /// the first box that does not hold a number (the fields are then left as they were).
        /// </summary>
        private string ReadInput()
        {
            // The arrays run in parallel. Index i pairs a box with the label that names it in the
            // message, so a temperature of "abc" yields: Temperature (K) is not a number: "abc".
            TextBox[] boxes = { txtLow, txtHigh, txtTemperature };
            Label[] labels = { label1, label2, label3 };
            float[] values = new float[boxes.Length];
            for (int i = 0; i < boxes.Length; i++)
            {
                if (!float.TryParse(boxes[i].Text, NumberStyles.Float, NumberFormatInfo.InvariantInfo, out values[i]))
                {
                    return labels[i].Text + " is not a number: \"" + boxes[i].Text + "\"";
                }
            }
            low = values[0]; high = values[1]; temperature = values[2];
            return null;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            string msg = ReadInput();
            // On a parse error the dialog stays open so the user can correct the box; setting
            // DialogResult is what closes it.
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
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.txtLow = new System.Windows.Forms.TextBox();
            this.txtHigh = new System.Windows.Forms.TextBox();
            this.txtTemperature = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Text = "Low wavelength (nm)";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 45);
            this.label2.Name = "label2";
            this.label2.Text = "High wavelength (nm)";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 75);
            this.label3.Name = "label3";
            this.label3.Text = "Temperature (K)";
            // 
            // txtLow
            // 
            this.txtLow.Location = new System.Drawing.Point(160, 12);
            this.txtLow.Name = "txtLow";
            this.txtLow.Size = new System.Drawing.Size(100, 20);
            this.txtLow.TabIndex = 0;
            // 
            // txtHigh
            // 
            this.txtHigh.Location = new System.Drawing.Point(160, 42);
            this.txtHigh.Name = "txtHigh";
            this.txtHigh.Size = new System.Drawing.Size(100, 20);
            this.txtHigh.TabIndex = 1;
            // 
            // txtTemperature
            // 
            this.txtTemperature.Location = new System.Drawing.Point(160, 72);
            this.txtTemperature.Name = "txtTemperature";
            this.txtTemperature.Size = new System.Drawing.Size(100, 20);
            this.txtTemperature.TabIndex = 2;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(104, 110);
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
            this.btnCancel.Location = new System.Drawing.Point(185, 110);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // BlackBody
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(276, 145);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtLow);
            this.Controls.Add(this.txtHigh);
            this.Controls.Add(this.txtTemperature);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BlackBody";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Blackbody Radiation";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
