/*
 * A dialog that computes a natural radiative lifetime from an emission spectrum and an absorption
 * spectrum, and shows it with the fluorescence lifetime in read-only boxes. The constructor fills
 * the band with the full extent of the absorption data and copies the stored epsilon and quantum
 * yield. Calculate can run any number of times while the dialog stays open; Close returns Cancel.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace PhotoChemCAD
{
    public class StricklerBerg : Form
    {
        Spectrum emsSpec, absSpec;

        private System.Windows.Forms.Label lblEmission;
        private System.Windows.Forms.Label lblAbsorption;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtRefractiveIndex;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtLow;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtHigh;
        private System.Windows.Forms.Label lblEpsilon;
        private System.Windows.Forms.TextBox txtEpsilon;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtQuantumYield;
        private System.Windows.Forms.Button btnCalculate;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtTau0;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txtTau;

        public StricklerBerg(Spectrum ems, Spectrum abs)
        {
            emsSpec = ems; absSpec = abs;
            InitializeComponent();
            lblEmission.Text = "Emission: " + emsSpec.cName;
            lblAbsorption.Text = "Absorption: " + absSpec.cName + "    peak " + absSpec.fWavelength.ToString(NumberFormatInfo.InvariantInfo) + " nm";
            lblEpsilon.Text = "\u03b5 at " + absSpec.fWavelength.ToString(NumberFormatInfo.InvariantInfo) + " nm (M\u207b\u00b9cm\u207b\u00b9)";
            txtLow.Text = absSpec.minX.ToString(NumberFormatInfo.InvariantInfo);
            txtHigh.Text = absSpec.maxX.ToString(NumberFormatInfo.InvariantInfo);
            // When the stored epsilon is not positive, the box stays empty, and Calculate refuses
            // until a number is entered.
            if (absSpec.fEpsilon > 0)
                txtEpsilon.Text = absSpec.fEpsilon.ToString(NumberFormatInfo.InvariantInfo);
            txtQuantumYield.Text = emsSpec.fQuantumYield.ToString(NumberFormatInfo.InvariantInfo);
        }

        private void btnCalculate_Click(object sender, EventArgs e)
        {
            string msg = Calculate();
            if (msg != null)
                MessageBox.Show(msg, Text);
        }

        /// <summary>
        /// 1/tau0 = 2.880e-9 n^2 &lt;v_f^-3&gt;^-1 * integral of epsilon(v)/v dv over the absorption band
        /// (v in cm-1, rate in s-1). Returns the message for a refused value, or null when the
        /// result is shown.
        /// </summary>
        private string Calculate()
        {
            float n, low, high, epsilon, phi;
            // The || chain stops at the first box that fails, and every failure gets this one
            // message.
            if (!ReadValue(txtRefractiveIndex, out n) || !ReadValue(txtLow, out low) || !ReadValue(txtHigh, out high)
                || !ReadValue(txtEpsilon, out epsilon) || !ReadValue(txtQuantumYield, out phi))
                return "Enter numbers for the refractive index, the band, epsilon and the quantum yield.";
            if (n <= 0)
                return "The refractive index must be greater than 0.";
            // The band must be ordered and lie inside the absorption data, so the area is taken
            // only over measured points.
            if (low >= high || low < absSpec.minX || high > absSpec.maxX)
                return "The band must run from low to high within the absorption data (" + absSpec.minX + " to " + absSpec.maxX + " nm).";
            if (epsilon <= 0)
                return "Epsilon must be greater than 0.";
            if (phi < 0 || phi > 1)
                return "The quantum yield must be from 0 to 1.";

            // <v_f^-3>^-1 in cm-3
            emsSpec.GetSpectrumArea();
            float v3 = emsSpec.fluoArea / emsSpec.fluoV3;

            // 1/v in cm is x/1e7 for x in nm
            Spectrum perWavenumber = new Spectrum();
            // The helper curve shares the absorption X values. At 500 nm its Y is 5e-5 cm, which
            // is 1/(20000 cm-1).
            foreach (PointF p in absSpec.m_pointArray)
                perWavenumber.m_pointArray.Add(new PointF(p.X, p.X / 1e7f));
            // The curve scaled so that its value at fWavelength is the entered epsilon.
            Spectrum epsSpec = (Spectrum)absSpec.Clone();
            epsSpec.fEpsilon = epsilon;
            // The product absSpec × 1/v is integrated over the band. Only the conversion goes
            // through epsSpec, the clone that carries the entered epsilon.
            float integral = epsSpec.ConvertIntensityUnit((int)PLTCConstants.yUnitTypes.EPSILON, absSpec.Multiply(perWavenumber).GetSelectedArea(low, high, 0.1f));

            // The bracket is the rate in s-1, and 1e9 turns its inverse into ns. A rate of 1e8 s-1
            // gives a tau0 of 10 ns.
            float tau0 = 1e9f / (2.880e-9f * n * n * v3 * integral);
            txtTau0.Text = tau0.ToString("0.000", NumberFormatInfo.InvariantInfo);
            // With a yield of 0.5 and a tau0 of 10 ns the box shows 5.000. A yield of 0 leaves it
            // blank.
            txtTau.Text = phi > 0 ? (phi * tau0).ToString("0.000", NumberFormatInfo.InvariantInfo) : "";
            return null;
        }

        private static bool ReadValue(TextBox box, out float value)
        {
            // TryParse accepts "NaN" and "Infinity", so those values are refused separately.
            return float.TryParse(box.Text, NumberStyles.Float, NumberFormatInfo.InvariantInfo, out value)
                && !float.IsNaN(value) && !float.IsInfinity(value);
        }

        /// <summary>
        /// AcceptButton is Calculate, so pressing Enter recomputes instead of closing the dialog.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblEmission = new System.Windows.Forms.Label();
            this.lblAbsorption = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.txtRefractiveIndex = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtLow = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtHigh = new System.Windows.Forms.TextBox();
            this.lblEpsilon = new System.Windows.Forms.Label();
            this.txtEpsilon = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtQuantumYield = new System.Windows.Forms.TextBox();
            this.btnCalculate = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.txtTau0 = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txtTau = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // lblEmission
            // 
            this.lblEmission.AutoSize = true;
            this.lblEmission.Location = new System.Drawing.Point(14, 14);
            this.lblEmission.Name = "lblEmission";
            this.lblEmission.Size = new System.Drawing.Size(60, 13);
            this.lblEmission.TabIndex = 0;
            // 
            // lblAbsorption
            // 
            this.lblAbsorption.AutoSize = true;
            this.lblAbsorption.Location = new System.Drawing.Point(14, 34);
            this.lblAbsorption.Name = "lblAbsorption";
            this.lblAbsorption.Size = new System.Drawing.Size(60, 13);
            this.lblAbsorption.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(14, 65);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(120, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Refractive index n";
            // 
            // txtRefractiveIndex
            // 
            this.txtRefractiveIndex.Location = new System.Drawing.Point(230, 62);
            this.txtRefractiveIndex.Name = "txtRefractiveIndex";
            this.txtRefractiveIndex.Size = new System.Drawing.Size(90, 20);
            this.txtRefractiveIndex.TabIndex = 3;
            this.txtRefractiveIndex.Text = "1.4";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(14, 93);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(120, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "Absorption band low (nm)";
            // 
            // txtLow
            // 
            this.txtLow.Location = new System.Drawing.Point(230, 90);
            this.txtLow.Name = "txtLow";
            this.txtLow.Size = new System.Drawing.Size(90, 20);
            this.txtLow.TabIndex = 5;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(14, 121);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(120, 13);
            this.label3.TabIndex = 6;
            this.label3.Text = "Absorption band high (nm)";
            // 
            // txtHigh
            // 
            this.txtHigh.Location = new System.Drawing.Point(230, 118);
            this.txtHigh.Name = "txtHigh";
            this.txtHigh.Size = new System.Drawing.Size(90, 20);
            this.txtHigh.TabIndex = 7;
            // 
            // lblEpsilon
            // 
            this.lblEpsilon.AutoSize = true;
            this.lblEpsilon.Location = new System.Drawing.Point(14, 149);
            this.lblEpsilon.Name = "lblEpsilon";
            this.lblEpsilon.Size = new System.Drawing.Size(150, 13);
            this.lblEpsilon.TabIndex = 8;
            // 
            // txtEpsilon
            // 
            this.txtEpsilon.Location = new System.Drawing.Point(230, 146);
            this.txtEpsilon.Name = "txtEpsilon";
            this.txtEpsilon.Size = new System.Drawing.Size(90, 20);
            this.txtEpsilon.TabIndex = 9;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(14, 177);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(150, 13);
            this.label4.TabIndex = 10;
            this.label4.Text = "Fluorescence quantum yield \u03a6f";
            // 
            // txtQuantumYield
            // 
            this.txtQuantumYield.Location = new System.Drawing.Point(230, 174);
            this.txtQuantumYield.Name = "txtQuantumYield";
            this.txtQuantumYield.Size = new System.Drawing.Size(90, 20);
            this.txtQuantumYield.TabIndex = 11;
            // 
            // btnCalculate
            // 
            this.btnCalculate.Location = new System.Drawing.Point(340, 60);
            this.btnCalculate.Name = "btnCalculate";
            this.btnCalculate.Size = new System.Drawing.Size(75, 23);
            this.btnCalculate.TabIndex = 12;
            this.btnCalculate.Text = "Calculate";
            this.btnCalculate.UseVisualStyleBackColor = true;
            this.btnCalculate.Click += new System.EventHandler(this.btnCalculate_Click);
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(340, 90);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 13;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(14, 217);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(150, 13);
            this.label5.TabIndex = 14;
            this.label5.Text = "Natural radiative lifetime \u03c40 (ns)";
            // 
            // txtTau0
            // 
            this.txtTau0.Location = new System.Drawing.Point(230, 214);
            this.txtTau0.Name = "txtTau0";
            this.txtTau0.ReadOnly = true;
            this.txtTau0.Size = new System.Drawing.Size(90, 20);
            this.txtTau0.TabIndex = 15;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(14, 245);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(150, 13);
            this.label6.TabIndex = 16;
            this.label6.Text = "Fluorescence lifetime \u03a6f\u00b7\u03c40 (ns)";
            // 
            // txtTau
            // 
            this.txtTau.Location = new System.Drawing.Point(230, 242);
            this.txtTau.Name = "txtTau";
            this.txtTau.ReadOnly = true;
            this.txtTau.Size = new System.Drawing.Size(90, 20);
            this.txtTau.TabIndex = 17;
            // 
            // StricklerBerg
            // 
            this.AcceptButton = this.btnCalculate;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(430, 280);
            this.Controls.Add(this.lblEmission);
            this.Controls.Add(this.lblAbsorption);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtRefractiveIndex);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtLow);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtHigh);
            this.Controls.Add(this.lblEpsilon);
            this.Controls.Add(this.txtEpsilon);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txtQuantumYield);
            this.Controls.Add(this.btnCalculate);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.txtTau0);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.txtTau);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "StricklerBerg";
            this.Text = "Natural Radiative Lifetime";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
