/*
 * Computes the oscillator strength of one band of an absorption spectrum in a fixed-size dialog.
 * The constructor fills the band limits from the spectrum's X range and fills epsilon from the
 * spectrum when it is positive. The Calculate button (or Enter, as AcceptButton) runs Calculate,
 * which checks the three boxes, takes the band area from the spectrum and converts it on a clone
 * that carries the entered epsilon. It writes the area and f into the read-only boxes, or returns
 * a message that the click handler shows.
 */
using System;
using System.Globalization;
using System.Windows.Forms;

namespace PhotoChemCAD
{
    public class OscillatorStrength : Form
    {
        /// <summary>
        /// The spectrum passed in; Calculate sets the entered epsilon on a clone of it, not on this
        /// object.
        /// </summary>
        Spectrum absSpec;

        private System.Windows.Forms.Label lblSpectrum;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtLow;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtHigh;
        private System.Windows.Forms.Label lblEpsilon;
        private System.Windows.Forms.TextBox txtEpsilon;
        private System.Windows.Forms.Button btnCalculate;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtArea;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtStrength;

        public OscillatorStrength(Spectrum abs)
        {
            absSpec = abs;
            // Must run first: the labels and boxes written below exist only after it has created
            // them.
            InitializeComponent();
            lblSpectrum.Text = "Absorption: " + absSpec.cName + "    peak " + absSpec.fWavelength.ToString(NumberFormatInfo.InvariantInfo) + " nm";
            lblEpsilon.Text = "\u03b5 at " + absSpec.fWavelength.ToString(NumberFormatInfo.InvariantInfo) + " nm (M\u207b\u00b9cm\u207b\u00b9)";
            // Defaulting the band to the whole data range means an unedited band always passes the
            // range check in Calculate.
            txtLow.Text = absSpec.minX.ToString(NumberFormatInfo.InvariantInfo);
            txtHigh.Text = absSpec.maxX.ToString(NumberFormatInfo.InvariantInfo);
            // A zero or negative stored epsilon leaves the box empty, so ReadValue fails until the
            // user types one.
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
        /// f = 4.32e-9 * integral of epsilon over wavenumber (cm-1) across the band. Returns the
        /// message for a refused value, or null when the result is shown.
        /// </summary>
        private string Calculate()
        {
            float low, high, epsilon;
            if (!ReadValue(txtLow, out low) || !ReadValue(txtHigh, out high) || !ReadValue(txtEpsilon, out epsilon))
                return "Enter numbers for the band and epsilon.";
            // Equal limits are refused, as is any limit outside the data: with data from 250 to
            // 700 nm, a band from 240 to 400 is rejected.
            if (low >= high || low < absSpec.minX || high > absSpec.maxX)
                return "The band must run from low to high within the data (" + absSpec.minX + " to " + absSpec.maxX + " nm).";
            if (epsilon <= 0)
                return "Epsilon must be greater than 0.";

            // The curve scaled so that its value at fWavelength is the entered epsilon.
            Spectrum epsSpec = (Spectrum)absSpec.Clone();
            epsSpec.fEpsilon = epsilon;
            // The area is taken from the original spectrum and converted by the clone, which
            // carries the entered epsilon.
            float area = epsSpec.ConvertIntensityUnit((int)PLTCConstants.yUnitTypes.EPSILON, absSpec.GetSelectedArea(low, high, 0.1f));
            txtArea.Text = area.ToString("0.0000E+0", NumberFormatInfo.InvariantInfo);
            // Example: an area of 1.0E+8 gives 4.32e-9 × 1e8 = 0.432, shown as "0.4320".
            txtStrength.Text = (4.32e-9f * area).ToString("0.0000", NumberFormatInfo.InvariantInfo);
            return null;
        }

        private static bool ReadValue(TextBox box, out float value)
        {
            // The invariant culture makes "." the decimal separator on every system; the NaN check
            // matters because NaN compares false and would get past every range and sign check in
            // Calculate.
            return float.TryParse(box.Text, NumberStyles.Float, NumberFormatInfo.InvariantInfo, out value)
                && !float.IsNaN(value) && !float.IsInfinity(value);
        }

        private void InitializeComponent()
        {
            this.lblSpectrum = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.txtLow = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtHigh = new System.Windows.Forms.TextBox();
            this.lblEpsilon = new System.Windows.Forms.Label();
            this.txtEpsilon = new System.Windows.Forms.TextBox();
            this.btnCalculate = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.txtArea = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtStrength = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // lblSpectrum
            // 
            this.lblSpectrum.AutoSize = true;
            this.lblSpectrum.Location = new System.Drawing.Point(14, 14);
            this.lblSpectrum.Name = "lblSpectrum";
            this.lblSpectrum.Size = new System.Drawing.Size(60, 13);
            this.lblSpectrum.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(14, 45);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(80, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Band low (nm)";
            // 
            // txtLow
            // 
            this.txtLow.Location = new System.Drawing.Point(190, 42);
            this.txtLow.Name = "txtLow";
            this.txtLow.Size = new System.Drawing.Size(90, 20);
            this.txtLow.TabIndex = 2;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(14, 73);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(80, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Band high (nm)";
            // 
            // txtHigh
            // 
            this.txtHigh.Location = new System.Drawing.Point(190, 70);
            this.txtHigh.Name = "txtHigh";
            this.txtHigh.Size = new System.Drawing.Size(90, 20);
            this.txtHigh.TabIndex = 4;
            // 
            // lblEpsilon
            // 
            this.lblEpsilon.AutoSize = true;
            this.lblEpsilon.Location = new System.Drawing.Point(14, 101);
            this.lblEpsilon.Name = "lblEpsilon";
            this.lblEpsilon.Size = new System.Drawing.Size(150, 13);
            this.lblEpsilon.TabIndex = 5;
            // 
            // txtEpsilon
            // 
            this.txtEpsilon.Location = new System.Drawing.Point(190, 98);
            this.txtEpsilon.Name = "txtEpsilon";
            this.txtEpsilon.Size = new System.Drawing.Size(90, 20);
            this.txtEpsilon.TabIndex = 6;
            // 
            // btnCalculate
            // 
            this.btnCalculate.Location = new System.Drawing.Point(300, 40);
            this.btnCalculate.Name = "btnCalculate";
            this.btnCalculate.Size = new System.Drawing.Size(75, 23);
            this.btnCalculate.TabIndex = 7;
            this.btnCalculate.Text = "Calculate";
            this.btnCalculate.UseVisualStyleBackColor = true;
            this.btnCalculate.Click += new System.EventHandler(this.btnCalculate_Click);
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(300, 70);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 8;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(14, 141);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(150, 13);
            this.label3.TabIndex = 9;
            this.label3.Text = "\u222b\u03b5 d\u03bd (M\u207b\u00b9cm\u207b\u00b2)";
            // 
            // txtArea
            // 
            this.txtArea.Location = new System.Drawing.Point(190, 138);
            this.txtArea.Name = "txtArea";
            this.txtArea.ReadOnly = true;
            this.txtArea.Size = new System.Drawing.Size(90, 20);
            this.txtArea.TabIndex = 10;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(14, 169);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(150, 13);
            this.label4.TabIndex = 11;
            this.label4.Text = "Oscillator strength f";
            // 
            // txtStrength
            // 
            this.txtStrength.Location = new System.Drawing.Point(190, 166);
            this.txtStrength.Name = "txtStrength";
            this.txtStrength.ReadOnly = true;
            this.txtStrength.Size = new System.Drawing.Size(90, 20);
            this.txtStrength.TabIndex = 12;
            // 
            // OscillatorStrength
            // 
            this.AcceptButton = this.btnCalculate;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(390, 205);
            this.Controls.Add(this.lblSpectrum);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtLow);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtHigh);
            this.Controls.Add(this.lblEpsilon);
            this.Controls.Add(this.txtEpsilon);
            this.Controls.Add(this.btnCalculate);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtArea);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txtStrength);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OscillatorStrength";
            this.Text = "Oscillator Strength Calculation";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
