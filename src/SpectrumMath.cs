/*
 * A dialog where the user writes formulas that combine listed spectra by letter, and sets a
 * wavelength range and an emission-normalization flag. The constructor splits each list entry into
 * a letter and a type, kept in parallel lists indexed by list row. On OK, ReadInput checks
 * everything and writes the public fields only if every check passes; the caller reads them after
 * the dialog returns OK. A refused entry shows a message box and leaves the dialog open with the
 * earlier field values unchanged.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;

namespace PhotoChemCAD
{
    public class SpectrumMath : Form
    {
        public float low, high;
        public List<string> userFormulas = new List<string>();
        public List<List<string>> formulas = new List<List<string>>();
        public bool bNormalizedEms;

        // Letter and type of each listed spectrum, by its row in the list ("A (Abs)" gives A, Abs).
        List<string> letters = new List<string>();
        List<string> types = new List<string>();

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ListBox lstSymbols;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtFormulas;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtLow;
        private System.Windows.Forms.TextBox txtHigh;
        private System.Windows.Forms.CheckBox chkNormalizeEms;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;

        public SpectrumMath(List<string> symbols, float low, float high)
        {
            this.low = low; this.high = high;
            InitializeComponent();
            foreach (string s in symbols)
            {
                // Each entry must contain " (". Splitting at the last one keeps the whole text
                // before it as the letter.
                int p = s.LastIndexOf(" (");
                letters.Add(s.Substring(0, p));
                // For "B (Ems)", p is 1, so the letter is "B" and Substring(3) gives "Ems)", which
                // TrimEnd turns into "Ems".
                types.Add(s.Substring(p + 2).TrimEnd(')'));
                lstSymbols.Items.Add(s);
            }
            // Writing with the invariant format gives "350.5" in every locale, which the invariant
            // parse in ReadInput reads back.
            txtLow.Text = low.ToString(NumberFormatInfo.InvariantInfo);
            txtHigh.Text = high.ToString(NumberFormatInfo.InvariantInfo);
        }

        /// <summary>
        /// Reads the range, the formulas (one per line) and the check box. Each term of a formula
        /// becomes "symbol,coef,op,row,type". Returns null, or the message for an empty formula
        /// box, a range box that does not hold a number, a coefficient that cannot be read or a
        /// letter that names no listed spectrum.
        /// </summary>
        private string ReadInput()
        {
            float l, h;
            if (!float.TryParse(txtLow.Text, NumberStyles.Float, NumberFormatInfo.InvariantInfo, out l))
            {
                return label3.Text + " is not a number: \"" + txtLow.Text + "\"";
            }
            if (!float.TryParse(txtHigh.Text, NumberStyles.Float, NumberFormatInfo.InvariantInfo, out h))
            {
                return label4.Text + " is not a number: \"" + txtHigh.Text + "\"";
            }

            FormulaParser parser = new FormulaParser();
            List<string> texts = new List<string>();
            List<List<string>> terms = new List<List<string>>();
            foreach (string line in txtFormulas.Lines)
            {
                string text = line.Trim();
                // Blank or whitespace-only lines are skipped, so they neither count as formulas
                // nor trigger the empty-box message.
                if (text.Length == 0) continue;
                List<string> oneFormula = new List<string>();
                // The string returned by ParseFormula is split on '@' into units. Empty pieces,
                // such as one after a trailing '@', are dropped.
                foreach (string unit in parser.ParseFormula(text).Split('@'))
                {
                    if (unit.Length == 0) continue;
                    string term;
                    try
                    {
                        term = parser.ParseUnit(unit);
                    }
                    catch (FormatException)
                    {
                        // Only a FormatException from ParseUnit is turned into this message. Any
                        // other exception leaves ReadInput.
                        return "The coefficient in \"" + unit + "\" of \"" + text + "\" is not a number";
                    }
                    // The first comma field of the term is its symbol. IndexOf returns the first
                    // matching row, so a letter listed twice always resolves to its earlier row.
                    int row = letters.IndexOf(term.Split(',')[0]);
                    if (row < 0)
                    {
                        return "\"" + unit + "\" in \"" + text + "\" names no listed spectrum (" + string.Join(", ", letters) + ")";
                    }
                    // A term for A, where A sits at list row 0 with type Abs, gets ",0,Abs"
                    // appended.
                    oneFormula.Add(term + "," + row.ToString() + "," + types[row]);
                }
                // texts and terms grow together, so userFormulas[i] is the source line of
                // formulas[i].
                texts.Add(text);
                terms.Add(oneFormula);
            }
            if (terms.Count == 0)
            {
                return "Enter a formula, such as A+2B or 1/2A-B.";
            }

            // A reversed range is swapped, as the other curve dialogs' callers do, because the
            // formula spectrum is stepped upward from low.
            low = Math.Min(l, h); high = Math.Max(l, h);
            // These fields are set only here, after every check has passed.
            userFormulas = texts;
            formulas = terms;
            bNormalizedEms = chkNormalizeEms.Checked;
            return null;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            string msg = ReadInput();
            if (msg != null)
            {
                MessageBox.Show(msg, Text);
                return;
            }
            // Setting DialogResult closes the modal dialog with OK. Cancel goes through btnCancel,
            // which is the CancelButton.
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.lstSymbols = new System.Windows.Forms.ListBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtFormulas = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.txtLow = new System.Windows.Forms.TextBox();
            this.txtHigh = new System.Windows.Forms.TextBox();
            this.chkNormalizeEms = new System.Windows.Forms.CheckBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 12);
            this.label1.Name = "label1";
            this.label1.Text = "Listed spectra";
            // 
            // lstSymbols
            // 
            this.lstSymbols.Location = new System.Drawing.Point(12, 32);
            this.lstSymbols.Name = "lstSymbols";
            this.lstSymbols.SelectionMode = System.Windows.Forms.SelectionMode.None;
            this.lstSymbols.Size = new System.Drawing.Size(150, 134);
            this.lstSymbols.TabIndex = 5;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(180, 12);
            this.label2.Name = "label2";
            this.label2.Text = "Formulas, one per line (e.g. A+2B or 1/2A-B)";
            // 
            // txtFormulas
            // 
            this.txtFormulas.AcceptsReturn = true;
            this.txtFormulas.Location = new System.Drawing.Point(180, 32);
            this.txtFormulas.Multiline = true;
            this.txtFormulas.Name = "txtFormulas";
            this.txtFormulas.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtFormulas.Size = new System.Drawing.Size(260, 134);
            this.txtFormulas.TabIndex = 0;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 183);
            this.label3.Name = "label3";
            this.label3.Text = "Low wavelength (nm)";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 213);
            this.label4.Name = "label4";
            this.label4.Text = "High wavelength (nm)";
            // 
            // txtLow
            // 
            this.txtLow.Location = new System.Drawing.Point(180, 180);
            this.txtLow.Name = "txtLow";
            this.txtLow.Size = new System.Drawing.Size(100, 20);
            this.txtLow.TabIndex = 1;
            // 
            // txtHigh
            // 
            this.txtHigh.Location = new System.Drawing.Point(180, 210);
            this.txtHigh.Name = "txtHigh";
            this.txtHigh.Size = new System.Drawing.Size(100, 20);
            this.txtHigh.TabIndex = 2;
            // 
            // chkNormalizeEms
            // 
            this.chkNormalizeEms.AutoSize = true;
            this.chkNormalizeEms.Location = new System.Drawing.Point(12, 243);
            this.chkNormalizeEms.Name = "chkNormalizeEms";
            this.chkNormalizeEms.TabIndex = 3;
            this.chkNormalizeEms.Text = "Normalize emission spectra";
            this.chkNormalizeEms.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(284, 275);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 4;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(365, 275);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // SpectrumMath
            // 
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(454, 310);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lstSymbols);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtFormulas);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txtLow);
            this.Controls.Add(this.txtHigh);
            this.Controls.Add(this.chkNormalizeEms);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SpectrumMath";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Spectrum Math";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
