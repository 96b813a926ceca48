/*
 * Computes Förster energy transfer from a donor emission spectrum and an acceptor absorption
 * spectrum. The constructor names both spectra, shows the acceptor's peak wavelength, and fills in
 * the donor quantum yield, plus epsilon when that is positive. Calculate reads five boxes and
 * returns a message for the first refused value. Otherwise it builds the overlap integral with the
 * entered epsilon and writes J, R0 and E into read-only boxes.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace PhotoChemCAD
{
    public class Forster : Form
    {
        Spectrum emsSpec, absSpec;

        private System.Windows.Forms.Label lblDonor;
        private System.Windows.Forms.Label lblAcceptor;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtKappa2;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtRefractiveIndex;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtQuantumYield;
        private System.Windows.Forms.Label lblEpsilon;
        private System.Windows.Forms.TextBox txtEpsilon;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtDistance;
        private System.Windows.Forms.Button btnCalculate;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtOverlap;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txtR0;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txtEfficiency;

        public Forster(Spectrum ems, Spectrum abs)
        {
            emsSpec = ems; absSpec = abs;
            InitializeComponent();
            lblDonor.Text = "Donor emission: " + emsSpec.cName;
            lblAcceptor.Text = "Acceptor absorption: " + absSpec.cName + "    peak " + absSpec.fWavelength.ToString(NumberFormatInfo.InvariantInfo) + " nm";
            lblEpsilon.Text = "Acceptor \u03b5 at " + absSpec.fWavelength.ToString(NumberFormatInfo.InvariantInfo) + " nm (M\u207b\u00b9cm\u207b\u00b9)";
            txtQuantumYield.Text = emsSpec.fQuantumYield.ToString(NumberFormatInfo.InvariantInfo);
            // When the stored epsilon is zero or negative, the box stays empty, so Calculate
            // refuses the input until the user types a value.
            if (absSpec.fEpsilon > 0)
                txtEpsilon.Text = absSpec.fEpsilon.ToString(NumberFormatInfo.InvariantInfo);
        }

        private void btnCalculate_Click(object sender, EventArgs e)
        {
            string msg = Calculate();
            if (msg != null)
                MessageBox.Show(msg, Text);
        }

        /// <summary>
        /// J = integral F_D eps_A lambda^4 dlambda / integral F_D dlambda (M-1 cm-1 nm^4),
        /// R0 = 0.02108 (kappa^2 Phi_D n^-4 J)^(1/6) nm and E = 1/(1+(r/R0)^6). Returns the message
        /// for a refused value, or null when the result is shown.
        /// </summary>
        private string Calculate()
        {
            float kappa2, n, phi, epsilon, r;
            // The || stops at the first box that fails, so one message covers all five boxes.
            if (!ReadValue(txtKappa2, out kappa2) || !ReadValue(txtRefractiveIndex, out n) || !ReadValue(txtQuantumYield, out phi)
                || !ReadValue(txtEpsilon, out epsilon) || !ReadValue(txtDistance, out r))
                return "Enter numbers for \u03ba\u00b2, the refractive index, the quantum yield, epsilon and the distance.";
            // A κ² of 0 or a Φ of 0 still passes. R0 then becomes 0, r/R0 is infinite, and E comes
            // out as 0.
            if (kappa2 < 0)
                return "\u03ba\u00b2 must not be negative.";
            if (n <= 0)
                return "The refractive index must be greater than 0.";
            if (phi < 0 || phi > 1)
                return "The donor quantum yield must be from 0 to 1.";
            if (epsilon <= 0)
                return "Epsilon must be greater than 0.";
            if (r <= 0)
                return "The distance must be greater than 0.";

            // Each point takes a donor x value with y = x^4, supplying the λ^4 factor of the
            // integrand; at 500 nm, for example, y = 6.25e10.
            Spectrum lambda4 = new Spectrum();
            foreach (PointF p in emsSpec.m_pointArray)
                lambda4.m_pointArray.Add(new PointF(p.X, p.X * p.X * p.X * p.X));
            Spectrum overlap = emsSpec.Multiply(absSpec).Multiply(lambda4);
            // The acceptor curve scaled so that its value at fWavelength is the entered epsilon.
            Spectrum epsSpec = (Spectrum)absSpec.Clone();
            epsSpec.fEpsilon = epsilon;
            float J = epsSpec.ConvertIntensityUnit((int)PLTCConstants.yUnitTypes.EPSILON, overlap.GetSpectrumArea((int)PLTCConstants.xUnitTypes.WAVELENGTH))
                / emsSpec.GetSpectrumArea((int)PLTCConstants.xUnitTypes.WAVELENGTH);
            // Worked example: with κ² = 1, Φ = 1, n = 1 and J = 1e15, the sixth root is about
            // 316.2, so R0 ≈ 6.666 nm. At r = 5 nm, (5/6.666)^6 ≈ 0.178, so E ≈ 0.849. When r
            // equals R0, E is exactly 0.5.
            float R0 = 0.02108f * (float)Math.Pow(kappa2 * phi * J / (n * n * n * n), 1.0 / 6);
            float E = 1 / (1 + (float)Math.Pow(r / R0, 6));

            // Invariant formats: a J of 12345678 shows as 1.2346E+7.
            txtOverlap.Text = J.ToString("0.0000E+0", NumberFormatInfo.InvariantInfo);
            txtR0.Text = R0.ToString("0.000", NumberFormatInfo.InvariantInfo);
            txtEfficiency.Text = E.ToString("0.0000", NumberFormatInfo.InvariantInfo);
            return null;
        }

        private static bool ReadValue(TextBox box, out float value)
        {
            // The check also refuses NaN and infinity, because TryParse accepts the text "NaN" and
            // "Infinity", so only finite values reach the range checks.
            return float.TryParse(box.Text, NumberStyles.Float, NumberFormatInfo.InvariantInfo, out value)
                && !float.IsNaN(value) && !float.IsInfinity(value);
        }

        /// <summary>
        /// Calculate is the accept button, so Enter recomputes instead of closing. Close carries
        /// DialogResult.Cancel and is also the Esc button, which dismisses the dialog when it is
        /// shown modally.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblDonor = new System.Windows.Forms.Label();
            this.lblAcceptor = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.txtKappa2 = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtRefractiveIndex = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtQuantumYield = new System.Windows.Forms.TextBox();
            this.lblEpsilon = new System.Windows.Forms.Label();
            this.txtEpsilon = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtDistance = new System.Windows.Forms.TextBox();
            this.btnCalculate = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.txtOverlap = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txtR0 = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.txtEfficiency = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // lblDonor
            // 
            this.lblDonor.AutoSize = true;
            this.lblDonor.Location = new System.Drawing.Point(14, 14);
            this.lblDonor.Name = "lblDonor";
            this.lblDonor.Size = new System.Drawing.Size(60, 13);
            this.lblDonor.TabIndex = 0;
            // 
            // lblAcceptor
            // 
            this.lblAcceptor.AutoSize = true;
            this.lblAcceptor.Location = new System.Drawing.Point(14, 34);
            this.lblAcceptor.Name = "lblAcceptor";
            this.lblAcceptor.Size = new System.Drawing.Size(60, 13);
            this.lblAcceptor.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(14, 65);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(120, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Orientation factor \u03ba\u00b2";
            // 
            // txtKappa2
            // 
            this.txtKappa2.Location = new System.Drawing.Point(210, 62);
            this.txtKappa2.Name = "txtKappa2";
            this.txtKappa2.Size = new System.Drawing.Size(90, 20);
            this.txtKappa2.TabIndex = 3;
            this.txtKappa2.Text = "0.6667";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(14, 93);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(120, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "Refractive index n";
            // 
            // txtRefractiveIndex
            // 
            this.txtRefractiveIndex.Location = new System.Drawing.Point(210, 90);
            this.txtRefractiveIndex.Name = "txtRefractiveIndex";
            this.txtRefractiveIndex.Size = new System.Drawing.Size(90, 20);
            this.txtRefractiveIndex.TabIndex = 5;
            this.txtRefractiveIndex.Text = "1.4";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(14, 121);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(120, 13);
            this.label3.TabIndex = 6;
            this.label3.Text = "Donor quantum yield \u03a6D";
            // 
            // txtQuantumYield
            // 
            this.txtQuantumYield.Location = new System.Drawing.Point(210, 118);
            this.txtQuantumYield.Name = "txtQuantumYield";
            this.txtQuantumYield.Size = new System.Drawing.Size(90, 20);
            this.txtQuantumYield.TabIndex = 7;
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
            this.txtEpsilon.Location = new System.Drawing.Point(210, 146);
            this.txtEpsilon.Name = "txtEpsilon";
            this.txtEpsilon.Size = new System.Drawing.Size(90, 20);
            this.txtEpsilon.TabIndex = 9;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(14, 177);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(120, 13);
            this.label4.TabIndex = 10;
            this.label4.Text = "Distance r (nm)";
            // 
            // txtDistance
            // 
            this.txtDistance.Location = new System.Drawing.Point(210, 174);
            this.txtDistance.Name = "txtDistance";
            this.txtDistance.Size = new System.Drawing.Size(90, 20);
            this.txtDistance.TabIndex = 11;
            this.txtDistance.Text = "5";
            // 
            // btnCalculate
            // 
            this.btnCalculate.Location = new System.Drawing.Point(320, 60);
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
            this.btnClose.Location = new System.Drawing.Point(320, 90);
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
            this.label5.Text = "Overlap J (M\u207b\u00b9cm\u207b\u00b9nm\u2074)";
            // 
            // txtOverlap
            // 
            this.txtOverlap.Location = new System.Drawing.Point(210, 214);
            this.txtOverlap.Name = "txtOverlap";
            this.txtOverlap.ReadOnly = true;
            this.txtOverlap.Size = new System.Drawing.Size(90, 20);
            this.txtOverlap.TabIndex = 15;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(14, 245);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(150, 13);
            this.label6.TabIndex = 16;
            this.label6.Text = "Forster distance R0 (nm)";
            // 
            // txtR0
            // 
            this.txtR0.Location = new System.Drawing.Point(210, 242);
            this.txtR0.Name = "txtR0";
            this.txtR0.ReadOnly = true;
            this.txtR0.Size = new System.Drawing.Size(90, 20);
            this.txtR0.TabIndex = 17;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(14, 273);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(150, 13);
            this.label7.TabIndex = 18;
            this.label7.Text = "Transfer efficiency E at r";
            // 
            // txtEfficiency
            // 
            this.txtEfficiency.Location = new System.Drawing.Point(210, 270);
            this.txtEfficiency.Name = "txtEfficiency";
            this.txtEfficiency.ReadOnly = true;
            this.txtEfficiency.Size = new System.Drawing.Size(90, 20);
            this.txtEfficiency.TabIndex = 19;
            // 
            // Forster
            // 
            this.AcceptButton = this.btnCalculate;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(410, 310);
            this.Controls.Add(this.lblDonor);
            this.Controls.Add(this.lblAcceptor);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtKappa2);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtRefractiveIndex);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtQuantumYield);
            this.Controls.Add(this.lblEpsilon);
            this.Controls.Add(this.txtEpsilon);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txtDistance);
            this.Controls.Add(this.btnCalculate);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.txtOverlap);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.txtR0);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.txtEfficiency);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Forster";
            this.Text = "Forster Energy Transfer";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
