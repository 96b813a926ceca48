/*
 * Lets the user fit weights to the selected component spectra so that their weighted sum matches a
 * composite spectrum over a chosen wavelength range. The constructor lists every spectrum in the
 * grid, composite first, and fills in a starting range. Each Fit click runs RunFit, which parses
 * the range, samples all spectra, and hands a squared-error cost to FlexibleSimplex.Minimize. The
 * result is copied into the public fields and the grid. OK is enabled only after a fit succeeds,
 * so the public fields hold a completed fit whenever the dialog closes with OK.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;

namespace PhotoChemCAD
{
    /// <summary>
    /// Multiple component analysis: the least-squares fractions of the components Index[1..] that
    /// best make up the composite Index[0], sampled every 1 nm over the wavelength range. The caller
    /// reads pFractions (one per component), lsq, minWave and maxWave once DialogResult is OK.
    /// </summary>
    public class MCA : Form
    {
        /// <summary>
        /// Replaced on each successful fit. Entry j is the weight of the spectrum at Index[j + 1].
        /// </summary>
        public List<float> pFractions = new List<float>();
        public float lsq, minWave, maxWave;

        /// <summary>
        /// Positions in myData.SelectedSpectra. Index[0] is the composite and the remaining entries
        /// are components.
        /// </summary>
        List<int> Index;
        PhotochemcadData myData;

        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.DataGridViewTextBoxColumn SpectrumName;
        private System.Windows.Forms.DataGridViewTextBoxColumn Fraction;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtMinWave;
        private System.Windows.Forms.TextBox txtMaxWave;
        private System.Windows.Forms.TextBox txtLSQ;
        private System.Windows.Forms.Button btnFit;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;

        public MCA(List<int> index, PhotochemcadData data)
        {
            Index = index;
            myData = data;
            InitializeComponent();

            // The range is seeded with the span that all the spectra cover.
            float low = float.MinValue, high = float.MaxValue;
            // For example, spectra covering 250–600 and 300–700 give 300 to 600. If the spectra do
            // not overlap, low ends above high, and RunFit then refuses the range.
            for (int i = 0; i < Index.Count; i++)
            {
                Spectrum spec = myData.SelectedSpectra[Index[i]];
                this.dataGridView1.Rows.Add(i == 0 ? spec.cName + " (composite)" : spec.cName, "");
                low = Math.Max(low, spec.minX);
                high = Math.Min(high, spec.maxX);
            }
            this.txtMinWave.Text = low.ToString(NumberFormatInfo.InvariantInfo);
            this.txtMaxWave.Text = high.ToString(NumberFormatInfo.InvariantInfo);
        }

        /// <summary>
        /// Fits the fractions and shows them; returns "" or the message for a refused range.
        /// </summary>
        private string RunFit()
        {
            float min, max;
            try
            {
                min = float.Parse(this.txtMinWave.Text, NumberFormatInfo.InvariantInfo);
                max = float.Parse(this.txtMaxWave.Text, NumberFormatInfo.InvariantInfo);
            }
            catch
            {
                return "Enter the wavelength range as two numbers (nm)";
            }
            // Written as a negation so that NaN, which float.Parse accepts, also fails this test.
            if (!(min < max))
            {
                return "The wavelength range is empty: the first wavelength must be below the second";
            }

            Spectrum composite = myData.SelectedSpectra[Index[0]];
            List<float> compositeIntensities = new List<float>();
            List<List<float>> componentIntensities = new List<List<float>>();
            for (int j = 1; j < Index.Count; j++)
            {
                componentIntensities.Add(new List<float>());
            }
            float maxi = 0;
            // The samples are min, min+1, and so on up to max. For 300.5 to 302 the samples are
            // 300.5 and 301.5, and 302 is never sampled.
            for (float w = min; w <= max; w++)
            {
                float y = composite.GetIntensity(w);
                compositeIntensities.Add(y);
                // Keeps the largest absolute composite intensity, which is used below to scale the
                // tolerance.
                if (Math.Abs(y) > maxi) maxi = Math.Abs(y);
                for (int j = 1; j < Index.Count; j++)
                {
                    componentIntensities[j - 1].Add(myData.SelectedSpectra[Index[j]].GetIntensity(w));
                }
            }

            // Returns the sum over samples of the squared difference between the composite and the
            // weighted sum of components. x[j] pairs with componentIntensities[j].
            Func<float[], double> cost = delegate (float[] x)
            {
                double sum = 0;
                for (int w = 0; w < compositeIntensities.Count; w++)
                {
                    float y = 0;
                    for (int j = 0; j < x.Length; j++)
                    {
                        y += x[j] * componentIntensities[j][w];
                    }
                    double d = compositeIntensities[w] - y;
                    sum += d * d;
                }
                return sum;
            };

            FlexibleSimplex simplex = new FlexibleSimplex();
            // Scales the default tolerance by the composite's peak absolute intensity. The
            // tolerance is left unchanged when the composite samples are all zero.
            if (maxi > 0) simplex.tolerance *= maxi;
            float[] start = new float[Index.Count - 1];
            // The starting weights are equal and sum to 1. With three components, each starts at
            // 1/3.
            for (int j = 0; j < start.Length; j++) start[j] = 1.0f / start.Length;
            float[] best = simplex.Minimize(cost, start, 0, float.MaxValue);

            pFractions = new List<float>(best);
            lsq = (float)cost(best);
            minWave = min;
            maxWave = max;
            for (int j = 0; j < best.Length; j++)
            {
                // Rows are offset by one because row 0 is the composite, which receives no
                // fraction.
                this.dataGridView1.Rows[j + 1].Cells[1].Value = best[j].ToString("f4");
            }
            this.txtLSQ.Text = lsq.ToString("G5");
            // This is the only place OK gets enabled. A later failed fit leaves it enabled, and
            // the fields keep the previous result.
            this.btnOK.Enabled = true;
            return "";
        }

        private void btnFit_Click(object sender, EventArgs e)
        {
            string msg = RunFit();
            if (msg != "")
            {
                MessageBox.Show(msg, "Multiple Component Analysis");
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// btnOK starts disabled, and each button's Click event is wired to its handler here.
        /// </summary>
        private void InitializeComponent()
        {
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.SpectrumName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Fraction = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.txtMinWave = new System.Windows.Forms.TextBox();
            this.txtMaxWave = new System.Windows.Forms.TextBox();
            this.txtLSQ = new System.Windows.Forms.TextBox();
            this.btnFit = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.SpectrumName,
            this.Fraction});
            this.dataGridView1.Location = new System.Drawing.Point(12, 12);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.Size = new System.Drawing.Size(423, 160);
            this.dataGridView1.TabIndex = 0;
            // 
            // SpectrumName
            // 
            this.SpectrumName.HeaderText = "Spectrum";
            this.SpectrumName.Name = "SpectrumName";
            this.SpectrumName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.SpectrumName.Width = 320;
            // 
            // Fraction
            // 
            this.Fraction.HeaderText = "Fraction";
            this.Fraction.Name = "Fraction";
            this.Fraction.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Fraction.Width = 100;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 185);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(120, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Wavelength range (nm)";
            // 
            // txtMinWave
            // 
            this.txtMinWave.Location = new System.Drawing.Point(140, 182);
            this.txtMinWave.Name = "txtMinWave";
            this.txtMinWave.Size = new System.Drawing.Size(60, 20);
            this.txtMinWave.TabIndex = 2;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(206, 185);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(16, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "to";
            // 
            // txtMaxWave
            // 
            this.txtMaxWave.Location = new System.Drawing.Point(228, 182);
            this.txtMaxWave.Name = "txtMaxWave";
            this.txtMaxWave.Size = new System.Drawing.Size(60, 20);
            this.txtMaxWave.TabIndex = 4;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 215);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(30, 13);
            this.label3.TabIndex = 5;
            this.label3.Text = "LSQ";
            // 
            // txtLSQ
            // 
            this.txtLSQ.Location = new System.Drawing.Point(140, 212);
            this.txtLSQ.Name = "txtLSQ";
            this.txtLSQ.ReadOnly = true;
            this.txtLSQ.Size = new System.Drawing.Size(148, 20);
            this.txtLSQ.TabIndex = 6;
            // 
            // btnFit
            // 
            this.btnFit.Location = new System.Drawing.Point(470, 12);
            this.btnFit.Name = "btnFit";
            this.btnFit.Size = new System.Drawing.Size(61, 23);
            this.btnFit.TabIndex = 7;
            this.btnFit.Text = "Fit";
            this.btnFit.UseVisualStyleBackColor = true;
            this.btnFit.Click += new System.EventHandler(this.btnFit_Click);
            // 
            // btnOK
            // 
            this.btnOK.Enabled = false;
            this.btnOK.Location = new System.Drawing.Point(470, 45);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(61, 23);
            this.btnOK.TabIndex = 8;
            this.btnOK.Text = "Ok";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(470, 78);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(61, 23);
            this.btnCancel.TabIndex = 9;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // MCA
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(545, 245);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtMinWave);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtMaxWave);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtLSQ);
            this.Controls.Add(this.btnFit);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Name = "MCA";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Multiple Component Analysis";
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
