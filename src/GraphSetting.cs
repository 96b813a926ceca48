/*
 * Holds every chart setting in public fields and lets the user edit them in a modal dialog. Each
 * time the dialog becomes visible, the controls are refilled from the fields, and a snapshot of
 * the six range texts is kept so that later edits can be recognised as typed by the user. Changing
 * the X unit converts the shown X range with Spectrum.ConvertEnergyUnit and updates the snapshot.
 * OK parses every numeric box and, only if all parse, orders each range, sets the sticky change
 * flags and copies everything into the fields. InitializeParameter loads data ranges and Reset
 * restores defaults.
 */
using System;
using System.Globalization;
using System.Windows.Forms;

namespace PhotoChemCAD
{
    /// <summary>
    /// The Set Graph dialog: every setting the chart reads. Until it has been applied once
    /// (bNewSettings), the chart writes the data ranges back into it; after that, those of the
    /// ranges the user did not set (bChange...Value).
    /// </summary>
    public class GraphSetting : Form
    {
        /// <summary>
        /// Set only by ApplySettings and cleared only by Reset.
        /// </summary>
        public bool bNewSettings = false;
        /// <summary>
        /// Combined with |=, so once a range counts as the user's it stays so until Reset.
        /// </summary>
        public bool bChangeXValue, bChangeYValue, bChange2ndYValue;
        /// <summary>
        /// X range in the unit of radioGroupXidx; Y ranges in their intensity units. ApplySettings
        /// stores each pair with low &lt;= high.
        /// </summary>
        public float xlow, xhigh, ylow, yhigh, y2ndlow, y2ndhigh;
        /// <summary>
        /// X unit codes map to combo position as code - 1; Y codes map through yUnitCodes and
        /// y2ndUnitCodes.
        /// </summary>
        public int radioGroupXidx = Constants.SPECUNITwavelength, radioGroupYidx = Constants.SPECINTENSITYUNITabs,
            radioGroup2ndYidx = Constants.SPECINTENSITYUNITemsintensity;
        /// <summary>
        /// Large-tick counts per axis; smallTicks, largeSize and smallSize below apply to all axes.
        /// </summary>
        public int xticks = 5, yticks = 5, y2ndticks = 5;
        public string graphTitle = "";
        public string xlabel = "Wavelength (nm)";
        public string ylabel = "Absorbance";
        public string y2ndlabel = "Emission intensity";
        public string x2ndlabel = "Wavenumber (cm⁻¹)";
        public bool bx2ndUnit = false;
        public int x2ndUnitIndex = Constants.SPECUNITwavenumber;
        public double xScale = 1.0;
        public bool bSwitchYaxisRoles = false;
        public float lineThickness = 1.0F;
        public int smallTicks = 5;
        public int largeSize = 5;
        public int smallSize = 3;
        public float frameWidth = 1.0F;
        public float xyHeadersFontSize = 10.0F;
        public float ticksFontSize = 8.0F;

        // Unit codes as the chart takes them (Constants.cs), with the axis label each gives.
        static readonly string[] xUnitNames = { "Wavelength (nm)", "Wavenumber (cm⁻¹)", "Frequency (THz)", "Energy (eV)", "Energy (kcal/mol)", "Energy (a.u.)", "Energy (kJ/mol)" };
        /// <summary>
        /// Parallel to yUnitNames: combo item i stands for yUnitCodes[i].
        /// </summary>
        static readonly int[] yUnitCodes = { Constants.SPECINTENSITYUNITabs, Constants.SPECINTENSITYUNITabsepsilon,
            Constants.SPECINTENSITYUNITabslogepsilon, Constants.SPECINTENSITYUNITprimaryunitscale };
        static readonly string[] yUnitNames = { "Absorbance", "ε (M⁻¹cm⁻¹)", "log ε", "Normalized absorbance" };
        static readonly int[] y2ndUnitCodes = { Constants.SPECINTENSITYUNITemsfluorescence, Constants.SPECINTENSITYUNITemsintensity,
            Constants.SPECINTENSITYUNITelsirradiance, Constants.SPECINTENSITYUNITsecondaryunitscale };
        static readonly string[] y2ndUnitNames = { "Emission intensity × λ²", "Emission intensity", "Irradiance", "Normalized emission" };

        // The X unit the range boxes are in, and the range texts as the dialog last filled them
        // in: a range whose text differs was typed by the user.
        int shownXunit;
        /// <summary>
        /// Texts in rangeBoxes order, as last written by the dialog itself.
        /// </summary>
        string[] shownRange = new string[6];
        /// <summary>
        /// Order X low, X high, Y low, Y high, second low, second high; Typed(i) reads the pair at
        /// 2i and 2i+1.
        /// </summary>
        TextBox[] rangeBoxes;
        /// <summary>
        /// Remembers a typed X range across a unit change, which overwrites the snapshot.
        /// </summary>
        bool bTypedX;
        /// <summary>
        /// True while VisibleChanged fills the controls, so the combo handlers neither convert nor
        /// overwrite saved labels.
        /// </summary>
        bool bLoading;

        private System.Windows.Forms.Label lblXAxis;
        private System.Windows.Forms.Label lblYAxis;
        private System.Windows.Forms.Label lblY2ndAxis;
        private System.Windows.Forms.Label lblUnit;
        private System.Windows.Forms.ComboBox cmbXUnit;
        private System.Windows.Forms.ComboBox cmbYUnit;
        private System.Windows.Forms.ComboBox cmbY2ndUnit;
        private System.Windows.Forms.Label lblLow;
        private System.Windows.Forms.TextBox txtXLow;
        private System.Windows.Forms.TextBox txtYLow;
        private System.Windows.Forms.TextBox txtY2ndLow;
        private System.Windows.Forms.Label lblHigh;
        private System.Windows.Forms.TextBox txtXHigh;
        private System.Windows.Forms.TextBox txtYHigh;
        private System.Windows.Forms.TextBox txtY2ndHigh;
        private System.Windows.Forms.Label lblTicks;
        private System.Windows.Forms.TextBox txtXTicks;
        private System.Windows.Forms.TextBox txtYTicks;
        private System.Windows.Forms.TextBox txtY2ndTicks;
        private System.Windows.Forms.Label lblLabel;
        private System.Windows.Forms.TextBox txtXLabel;
        private System.Windows.Forms.TextBox txtYLabel;
        private System.Windows.Forms.TextBox txtY2ndLabel;
        private System.Windows.Forms.Label lblXScale;
        private System.Windows.Forms.TextBox txtXScale;
        private System.Windows.Forms.CheckBox chkSwitchY;
        private System.Windows.Forms.CheckBox chkX2nd;
        private System.Windows.Forms.ComboBox cmbX2ndUnit;
        private System.Windows.Forms.TextBox txtX2ndLabel;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.TextBox txtTitle;
        private System.Windows.Forms.Label lblLineThickness;
        private System.Windows.Forms.TextBox txtLineThickness;
        private System.Windows.Forms.Label lblFrameWidth;
        private System.Windows.Forms.TextBox txtFrameWidth;
        private System.Windows.Forms.Label lblHeaderFont;
        private System.Windows.Forms.TextBox txtHeaderFont;
        private System.Windows.Forms.Label lblTickFont;
        private System.Windows.Forms.TextBox txtTickFont;
        private System.Windows.Forms.Label lblSmallTicks;
        private System.Windows.Forms.TextBox txtSmallTicks;
        private System.Windows.Forms.Label lblLargeSize;
        private System.Windows.Forms.TextBox txtLargeSize;
        private System.Windows.Forms.Label lblSmallSize;
        private System.Windows.Forms.TextBox txtSmallSize;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;

        public GraphSetting()
        {
            InitializeComponent();
            cmbXUnit.Items.AddRange(xUnitNames);
            cmbX2ndUnit.Items.AddRange(xUnitNames);
            cmbYUnit.Items.AddRange(yUnitNames);
            cmbY2ndUnit.Items.AddRange(y2ndUnitNames);
            // Must match the order of shownRange and the range array in VisibleChanged.
            rangeBoxes = new TextBox[] { txtXLow, txtXHigh, txtYLow, txtYHigh, txtY2ndLow, txtY2ndHigh };
        }

        /// <summary>
        /// Copies the data's overall ranges without touching any flag.
        /// </summary>
        public void InitializeParameter(PhotochemcadData data)
        {
            xlow = data.totalLowX; xhigh = data.totalHighX;
            ylow = data.totalLowAbsY; yhigh = data.totalHighAbsY;
            y2ndlow = data.totalLowEmsY; y2ndhigh = data.totalHighEmsY;
        }

        /// <summary>
        /// Restores every setting except the six range fields; those are left for the caller to
        /// refill, e.g. through InitializeParameter.
        /// </summary>
        public void Reset()
        {
            // A fresh instance carries the field initializers, so the defaults live in one place;
            // it is disposed below.
            GraphSetting defaults = new GraphSetting();
            bNewSettings = false;
            bChangeXValue = bChangeYValue = bChange2ndYValue = false;
            radioGroupXidx = defaults.radioGroupXidx; radioGroupYidx = defaults.radioGroupYidx; radioGroup2ndYidx = defaults.radioGroup2ndYidx;
            xticks = defaults.xticks; yticks = defaults.yticks; y2ndticks = defaults.y2ndticks;
            graphTitle = defaults.graphTitle;
            xlabel = defaults.xlabel; ylabel = defaults.ylabel; y2ndlabel = defaults.y2ndlabel; x2ndlabel = defaults.x2ndlabel;
            bx2ndUnit = defaults.bx2ndUnit; x2ndUnitIndex = defaults.x2ndUnitIndex;
            xScale = defaults.xScale; bSwitchYaxisRoles = defaults.bSwitchYaxisRoles; lineThickness = defaults.lineThickness;
            smallTicks = defaults.smallTicks; largeSize = defaults.largeSize; smallSize = defaults.smallSize;
            frameWidth = defaults.frameWidth; xyHeadersFontSize = defaults.xyHeadersFontSize; ticksFontSize = defaults.ticksFontSize;
            defaults.Dispose();
        }

        /// <summary>
        /// Six significant digits, invariant: 1234.5678 shows as "1234.57".
        /// </summary>
        static string Format(float v)
        {
            return v.ToString("G6", NumberFormatInfo.InvariantInfo);
        }

        static bool ReadFloat(TextBox box, out float v)
        {
            return float.TryParse(box.Text, NumberStyles.Float, NumberFormatInfo.InvariantInfo, out v);
        }

        /// <summary>
        /// (700, 300) becomes (300, 700); equal or ordered values are left alone.
        /// </summary>
        static void Order(ref float low, ref float high)
        {
            if (low > high) { float t = low; low = high; high = t; }
        }

        // Range i: 0 X, 1 Y, 2 second Y.
        bool Typed(int i)
        {
            // Compares text, not value: if "300" was shown and the user types "300.0", the range
            // counts as typed.
            return rangeBoxes[2 * i].Text != shownRange[2 * i] || rangeBoxes[2 * i + 1].Text != shownRange[2 * i + 1];
        }

        /// <summary>
        /// Fills the controls from the fields each time the dialog is shown.
        /// </summary>
        private void GraphSetting_VisibleChanged(object sender, EventArgs e)
        {
            // VisibleChanged also fires on hiding; only showing refills.
            if (!Visible) return;
            bLoading = true;
            cmbXUnit.SelectedIndex = radioGroupXidx - 1;
            cmbYUnit.SelectedIndex = Array.IndexOf(yUnitCodes, radioGroupYidx);
            cmbY2ndUnit.SelectedIndex = Array.IndexOf(y2ndUnitCodes, radioGroup2ndYidx);
            cmbX2ndUnit.SelectedIndex = x2ndUnitIndex - 1;
            float[] range = { xlow, xhigh, ylow, yhigh, y2ndlow, y2ndhigh };
            for (int i = 0; i < 6; i++)
            {
                // The same string goes to the box and the snapshot, so an untouched range is not
                // taken as typed.
                rangeBoxes[i].Text = shownRange[i] = Format(range[i]);
            }
            txtXTicks.Text = xticks.ToString(); txtYTicks.Text = yticks.ToString(); txtY2ndTicks.Text = y2ndticks.ToString();
            txtXLabel.Text = xlabel; txtYLabel.Text = ylabel; txtY2ndLabel.Text = y2ndlabel; txtX2ndLabel.Text = x2ndlabel;
            txtTitle.Text = graphTitle;
            chkX2nd.Checked = bx2ndUnit;
            chkSwitchY.Checked = bSwitchYaxisRoles;
            txtXScale.Text = xScale.ToString(NumberFormatInfo.InvariantInfo);
            txtLineThickness.Text = Format(lineThickness); txtFrameWidth.Text = Format(frameWidth);
            txtHeaderFont.Text = Format(xyHeadersFontSize); txtTickFont.Text = Format(ticksFontSize);
            txtSmallTicks.Text = smallTicks.ToString(); txtLargeSize.Text = largeSize.ToString(); txtSmallSize.Text = smallSize.ToString();
            // The range boxes are now in the stored X unit.
            shownXunit = radioGroupXidx;
            bTypedX = false;
            bLoading = false;
        }

        /// <summary>
        /// Converts the X range shown to the new unit (through nm) and sets the label of that unit.
        /// </summary>
        private void cmbXUnit_SelectedIndexChanged(object sender, EventArgs e)
        {
            int unit = cmbXUnit.SelectedIndex + 1;
            // Also stops the re-entry caused by the revert below, since the selection then equals
            // shownXunit.
            if (bLoading || unit == shownXunit) return;
            float low, high;
            // On an unparsable range the selection goes back and nothing is converted.
            if (!ReadFloat(txtXLow, out low) || !ReadFloat(txtXHigh, out high))
            {
                MessageBox.Show("The X range is not a number.", "Set Graph");
                cmbXUnit.SelectedIndex = shownXunit - 1;
                return;
            }
            // Must run before the snapshot is overwritten below, or a typed X range would be
            // forgotten.
            bTypedX |= Typed(0);
            // The inner call takes the value out of the shown unit; the outer one brings it into
            // the newly chosen unit.
            low = Spectrum.ConvertEnergyUnit(unit, Spectrum.ConvertEnergyUnit(shownXunit, low));
            high = Spectrum.ConvertEnergyUnit(unit, Spectrum.ConvertEnergyUnit(shownXunit, high));
            // Energy units run opposite to wavelength, so the ends swap.
            Order(ref low, ref high);
            // The converted text becomes the snapshot, so a conversion alone does not count as
            // typing.
            txtXLow.Text = shownRange[0] = Format(low);
            txtXHigh.Text = shownRange[1] = Format(high);
            // Replaces any custom X label with the new unit's name.
            txtXLabel.Text = xUnitNames[unit - 1];
            shownXunit = unit;
        }

        private void cmbYUnit_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Skipped while loading so a custom saved label is not replaced by the unit name.
            if (!bLoading) txtYLabel.Text = yUnitNames[cmbYUnit.SelectedIndex];
        }

        private void cmbY2ndUnit_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!bLoading) txtY2ndLabel.Text = y2ndUnitNames[cmbY2ndUnit.SelectedIndex];
        }

        private void cmbX2ndUnit_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!bLoading) txtX2ndLabel.Text = xUnitNames[cmbX2ndUnit.SelectedIndex];
        }

        /// <summary>
        /// Copies the controls into the fields. A box that isn't a number leaves every field as it
        /// was and gives the message to show.
        /// </summary>
        private string ApplySettings()
        {
            // Positions 0 to 5 are the ranges, 6 to 10 the scale, line, frame and font sizes, as
            // unpacked below.
            TextBox[] floatBoxes = { txtXLow, txtXHigh, txtYLow, txtYHigh, txtY2ndLow, txtY2ndHigh, txtXScale, txtLineThickness, txtFrameWidth, txtHeaderFont, txtTickFont };
            TextBox[] intBoxes = { txtXTicks, txtYTicks, txtY2ndTicks, txtSmallTicks, txtLargeSize, txtSmallSize };
            float[] f = new float[floatBoxes.Length];
            int[] n = new int[intBoxes.Length];
            TextBox wrong = null;
            // Stops at the first bad box; float boxes are checked before the integer ones.
            for (int i = 0; i < f.Length && wrong == null; i++)
            {
                if (!ReadFloat(floatBoxes[i], out f[i])) wrong = floatBoxes[i];
            }
            for (int i = 0; i < n.Length && wrong == null; i++)
            {
                // Integer style only, so "5.0" in a tick box is rejected.
                if (!int.TryParse(intBoxes[i].Text, NumberStyles.Integer, NumberFormatInfo.InvariantInfo, out n[i])) wrong = intBoxes[i];
            }
            if (wrong != null)
            {
                // Puts the cursor on the bad box with its text selected so the user can retype it.
                wrong.Focus();
                wrong.SelectAll();
                return "\"" + wrong.Text + "\" is not a number.";
            }

            // A range in another unit than nm is always the user's: the chart's data range is in nm.
            bChangeXValue |= bTypedX || Typed(0) || cmbXUnit.SelectedIndex != 0;
            bChangeYValue |= Typed(1);
            bChange2ndYValue |= Typed(2);
            // A range typed high-to-low, such as 700 to 300, is stored as 300 to 700.
            Order(ref f[0], ref f[1]); Order(ref f[2], ref f[3]); Order(ref f[4], ref f[5]);
            xlow = f[0]; xhigh = f[1]; ylow = f[2]; yhigh = f[3]; y2ndlow = f[4]; y2ndhigh = f[5];
            xScale = f[6]; lineThickness = f[7]; frameWidth = f[8]; xyHeadersFontSize = f[9]; ticksFontSize = f[10];
            xticks = n[0]; yticks = n[1]; y2ndticks = n[2]; smallTicks = n[3]; largeSize = n[4]; smallSize = n[5];
            // Combo position + 1 gives the X unit code, the inverse of VisibleChanged.
            radioGroupXidx = cmbXUnit.SelectedIndex + 1;
            radioGroupYidx = yUnitCodes[cmbYUnit.SelectedIndex];
            radioGroup2ndYidx = y2ndUnitCodes[cmbY2ndUnit.SelectedIndex];
            x2ndUnitIndex = cmbX2ndUnit.SelectedIndex + 1;
            bx2ndUnit = chkX2nd.Checked;
            bSwitchYaxisRoles = chkSwitchY.Checked;
            xlabel = txtXLabel.Text; ylabel = txtYLabel.Text; y2ndlabel = txtY2ndLabel.Text; x2ndlabel = txtX2ndLabel.Text;
            graphTitle = txtTitle.Text;
            // From here on, the ranges the user did not set are the ones still open to outside
            // updates.
            bNewSettings = true;
            return null;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            string message = ApplySettings();
            if (message != null)
            {
                // The dialog stays open, and no field has changed.
                MessageBox.Show(message, "Set Graph");
                return;
            }
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// cmbXUnit and the other unit combos are drop-down lists, so only listed units can be
        /// picked. Enter triggers btnOK (AcceptButton) and so runs ApplySettings; Esc triggers
        /// btnCancel, which closes with Cancel and leaves the fields as they were.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblXAxis = new System.Windows.Forms.Label();
            this.lblYAxis = new System.Windows.Forms.Label();
            this.lblY2ndAxis = new System.Windows.Forms.Label();
            this.lblUnit = new System.Windows.Forms.Label();
            this.cmbXUnit = new System.Windows.Forms.ComboBox();
            this.cmbYUnit = new System.Windows.Forms.ComboBox();
            this.cmbY2ndUnit = new System.Windows.Forms.ComboBox();
            this.lblLow = new System.Windows.Forms.Label();
            this.txtXLow = new System.Windows.Forms.TextBox();
            this.txtYLow = new System.Windows.Forms.TextBox();
            this.txtY2ndLow = new System.Windows.Forms.TextBox();
            this.lblHigh = new System.Windows.Forms.Label();
            this.txtXHigh = new System.Windows.Forms.TextBox();
            this.txtYHigh = new System.Windows.Forms.TextBox();
            this.txtY2ndHigh = new System.Windows.Forms.TextBox();
            this.lblTicks = new System.Windows.Forms.Label();
            this.txtXTicks = new System.Windows.Forms.TextBox();
            this.txtYTicks = new System.Windows.Forms.TextBox();
            this.txtY2ndTicks = new System.Windows.Forms.TextBox();
            this.lblLabel = new System.Windows.Forms.Label();
            this.txtXLabel = new System.Windows.Forms.TextBox();
            this.txtYLabel = new System.Windows.Forms.TextBox();
            this.txtY2ndLabel = new System.Windows.Forms.TextBox();
            this.lblXScale = new System.Windows.Forms.Label();
            this.txtXScale = new System.Windows.Forms.TextBox();
            this.chkSwitchY = new System.Windows.Forms.CheckBox();
            this.chkX2nd = new System.Windows.Forms.CheckBox();
            this.cmbX2ndUnit = new System.Windows.Forms.ComboBox();
            this.txtX2ndLabel = new System.Windows.Forms.TextBox();
            this.lblTitle = new System.Windows.Forms.Label();
            this.txtTitle = new System.Windows.Forms.TextBox();
            this.lblLineThickness = new System.Windows.Forms.Label();
            this.txtLineThickness = new System.Windows.Forms.TextBox();
            this.lblFrameWidth = new System.Windows.Forms.Label();
            this.txtFrameWidth = new System.Windows.Forms.TextBox();
            this.lblHeaderFont = new System.Windows.Forms.Label();
            this.txtHeaderFont = new System.Windows.Forms.TextBox();
            this.lblTickFont = new System.Windows.Forms.Label();
            this.txtTickFont = new System.Windows.Forms.TextBox();
            this.lblSmallTicks = new System.Windows.Forms.Label();
            this.txtSmallTicks = new System.Windows.Forms.TextBox();
            this.lblLargeSize = new System.Windows.Forms.Label();
            this.txtLargeSize = new System.Windows.Forms.TextBox();
            this.lblSmallSize = new System.Windows.Forms.Label();
            this.txtSmallSize = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblXAxis
            // 
            this.lblXAxis.AutoSize = true;
            this.lblXAxis.Location = new System.Drawing.Point(100, 12);
            this.lblXAxis.Name = "lblXAxis";
            this.lblXAxis.TabIndex = 0;
            this.lblXAxis.Text = "X axis";
            // 
            // lblYAxis
            // 
            this.lblYAxis.AutoSize = true;
            this.lblYAxis.Location = new System.Drawing.Point(240, 12);
            this.lblYAxis.Name = "lblYAxis";
            this.lblYAxis.TabIndex = 1;
            this.lblYAxis.Text = "Y axis";
            // 
            // lblY2ndAxis
            // 
            this.lblY2ndAxis.AutoSize = true;
            this.lblY2ndAxis.Location = new System.Drawing.Point(380, 12);
            this.lblY2ndAxis.Name = "lblY2ndAxis";
            this.lblY2ndAxis.TabIndex = 2;
            this.lblY2ndAxis.Text = "Second Y axis";
            // 
            // lblUnit
            // 
            this.lblUnit.AutoSize = true;
            this.lblUnit.Location = new System.Drawing.Point(12, 35);
            this.lblUnit.Name = "lblUnit";
            this.lblUnit.TabIndex = 3;
            this.lblUnit.Text = "Unit";
            // 
            // cmbXUnit
            // 
            this.cmbXUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbXUnit.Location = new System.Drawing.Point(100, 32);
            this.cmbXUnit.Name = "cmbXUnit";
            this.cmbXUnit.Size = new System.Drawing.Size(130, 21);
            this.cmbXUnit.TabIndex = 4;
            this.cmbXUnit.SelectedIndexChanged += new System.EventHandler(this.cmbXUnit_SelectedIndexChanged);
            // 
            // cmbYUnit
            // 
            this.cmbYUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbYUnit.Location = new System.Drawing.Point(240, 32);
            this.cmbYUnit.Name = "cmbYUnit";
            this.cmbYUnit.Size = new System.Drawing.Size(130, 21);
            this.cmbYUnit.TabIndex = 5;
            this.cmbYUnit.SelectedIndexChanged += new System.EventHandler(this.cmbYUnit_SelectedIndexChanged);
            // 
            // cmbY2ndUnit
            // 
            this.cmbY2ndUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbY2ndUnit.Location = new System.Drawing.Point(380, 32);
            this.cmbY2ndUnit.Name = "cmbY2ndUnit";
            this.cmbY2ndUnit.Size = new System.Drawing.Size(130, 21);
            this.cmbY2ndUnit.TabIndex = 6;
            this.cmbY2ndUnit.SelectedIndexChanged += new System.EventHandler(this.cmbY2ndUnit_SelectedIndexChanged);
            // 
            // lblLow
            // 
            this.lblLow.AutoSize = true;
            this.lblLow.Location = new System.Drawing.Point(12, 61);
            this.lblLow.Name = "lblLow";
            this.lblLow.TabIndex = 7;
            this.lblLow.Text = "From";
            // 
            // txtXLow
            // 
            this.txtXLow.Location = new System.Drawing.Point(100, 58);
            this.txtXLow.Name = "txtXLow";
            this.txtXLow.Size = new System.Drawing.Size(130, 20);
            this.txtXLow.TabIndex = 8;
            // 
            // txtYLow
            // 
            this.txtYLow.Location = new System.Drawing.Point(240, 58);
            this.txtYLow.Name = "txtYLow";
            this.txtYLow.Size = new System.Drawing.Size(130, 20);
            this.txtYLow.TabIndex = 9;
            // 
            // txtY2ndLow
            // 
            this.txtY2ndLow.Location = new System.Drawing.Point(380, 58);
            this.txtY2ndLow.Name = "txtY2ndLow";
            this.txtY2ndLow.Size = new System.Drawing.Size(130, 20);
            this.txtY2ndLow.TabIndex = 10;
            // 
            // lblHigh
            // 
            this.lblHigh.AutoSize = true;
            this.lblHigh.Location = new System.Drawing.Point(12, 87);
            this.lblHigh.Name = "lblHigh";
            this.lblHigh.TabIndex = 11;
            this.lblHigh.Text = "To";
            // 
            // txtXHigh
            // 
            this.txtXHigh.Location = new System.Drawing.Point(100, 84);
            this.txtXHigh.Name = "txtXHigh";
            this.txtXHigh.Size = new System.Drawing.Size(130, 20);
            this.txtXHigh.TabIndex = 12;
            // 
            // txtYHigh
            // 
            this.txtYHigh.Location = new System.Drawing.Point(240, 84);
            this.txtYHigh.Name = "txtYHigh";
            this.txtYHigh.Size = new System.Drawing.Size(130, 20);
            this.txtYHigh.TabIndex = 13;
            // 
            // txtY2ndHigh
            // 
            this.txtY2ndHigh.Location = new System.Drawing.Point(380, 84);
            this.txtY2ndHigh.Name = "txtY2ndHigh";
            this.txtY2ndHigh.Size = new System.Drawing.Size(130, 20);
            this.txtY2ndHigh.TabIndex = 14;
            // 
            // lblTicks
            // 
            this.lblTicks.AutoSize = true;
            this.lblTicks.Location = new System.Drawing.Point(12, 113);
            this.lblTicks.Name = "lblTicks";
            this.lblTicks.TabIndex = 15;
            this.lblTicks.Text = "Large ticks";
            // 
            // txtXTicks
            // 
            this.txtXTicks.Location = new System.Drawing.Point(100, 110);
            this.txtXTicks.Name = "txtXTicks";
            this.txtXTicks.Size = new System.Drawing.Size(130, 20);
            this.txtXTicks.TabIndex = 16;
            // 
            // txtYTicks
            // 
            this.txtYTicks.Location = new System.Drawing.Point(240, 110);
            this.txtYTicks.Name = "txtYTicks";
            this.txtYTicks.Size = new System.Drawing.Size(130, 20);
            this.txtYTicks.TabIndex = 17;
            // 
            // txtY2ndTicks
            // 
            this.txtY2ndTicks.Location = new System.Drawing.Point(380, 110);
            this.txtY2ndTicks.Name = "txtY2ndTicks";
            this.txtY2ndTicks.Size = new System.Drawing.Size(130, 20);
            this.txtY2ndTicks.TabIndex = 18;
            // 
            // lblLabel
            // 
            this.lblLabel.AutoSize = true;
            this.lblLabel.Location = new System.Drawing.Point(12, 139);
            this.lblLabel.Name = "lblLabel";
            this.lblLabel.TabIndex = 19;
            this.lblLabel.Text = "Label";
            // 
            // txtXLabel
            // 
            this.txtXLabel.Location = new System.Drawing.Point(100, 136);
            this.txtXLabel.Name = "txtXLabel";
            this.txtXLabel.Size = new System.Drawing.Size(130, 20);
            this.txtXLabel.TabIndex = 20;
            // 
            // txtYLabel
            // 
            this.txtYLabel.Location = new System.Drawing.Point(240, 136);
            this.txtYLabel.Name = "txtYLabel";
            this.txtYLabel.Size = new System.Drawing.Size(130, 20);
            this.txtYLabel.TabIndex = 21;
            // 
            // txtY2ndLabel
            // 
            this.txtY2ndLabel.Location = new System.Drawing.Point(380, 136);
            this.txtY2ndLabel.Name = "txtY2ndLabel";
            this.txtY2ndLabel.Size = new System.Drawing.Size(130, 20);
            this.txtY2ndLabel.TabIndex = 22;
            // 
            // lblXScale
            // 
            this.lblXScale.AutoSize = true;
            this.lblXScale.Location = new System.Drawing.Point(12, 171);
            this.lblXScale.Name = "lblXScale";
            this.lblXScale.TabIndex = 23;
            this.lblXScale.Text = "X scale";
            // 
            // txtXScale
            // 
            this.txtXScale.Location = new System.Drawing.Point(100, 168);
            this.txtXScale.Name = "txtXScale";
            this.txtXScale.Size = new System.Drawing.Size(130, 20);
            this.txtXScale.TabIndex = 24;
            // 
            // chkSwitchY
            // 
            this.chkSwitchY.Location = new System.Drawing.Point(240, 168);
            this.chkSwitchY.Name = "chkSwitchY";
            this.chkSwitchY.Size = new System.Drawing.Size(200, 17);
            this.chkSwitchY.TabIndex = 25;
            this.chkSwitchY.Text = "Switch the Y axis roles";
            // 
            // chkX2nd
            // 
            this.chkX2nd.Location = new System.Drawing.Point(12, 196);
            this.chkX2nd.Name = "chkX2nd";
            this.chkX2nd.Size = new System.Drawing.Size(88, 17);
            this.chkX2nd.TabIndex = 26;
            this.chkX2nd.Text = "Second X";
            // 
            // cmbX2ndUnit
            // 
            this.cmbX2ndUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbX2ndUnit.Location = new System.Drawing.Point(100, 194);
            this.cmbX2ndUnit.Name = "cmbX2ndUnit";
            this.cmbX2ndUnit.Size = new System.Drawing.Size(130, 21);
            this.cmbX2ndUnit.TabIndex = 27;
            this.cmbX2ndUnit.SelectedIndexChanged += new System.EventHandler(this.cmbX2ndUnit_SelectedIndexChanged);
            // 
            // txtX2ndLabel
            // 
            this.txtX2ndLabel.Location = new System.Drawing.Point(240, 194);
            this.txtX2ndLabel.Name = "txtX2ndLabel";
            this.txtX2ndLabel.Size = new System.Drawing.Size(270, 20);
            this.txtX2ndLabel.TabIndex = 28;
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Location = new System.Drawing.Point(12, 223);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.TabIndex = 29;
            this.lblTitle.Text = "Title";
            // 
            // txtTitle
            // 
            this.txtTitle.Location = new System.Drawing.Point(100, 220);
            this.txtTitle.Name = "txtTitle";
            this.txtTitle.Size = new System.Drawing.Size(410, 20);
            this.txtTitle.TabIndex = 30;
            // 
            // lblLineThickness
            // 
            this.lblLineThickness.AutoSize = true;
            this.lblLineThickness.Location = new System.Drawing.Point(12, 255);
            this.lblLineThickness.Name = "lblLineThickness";
            this.lblLineThickness.TabIndex = 31;
            this.lblLineThickness.Text = "Line thickness";
            // 
            // txtLineThickness
            // 
            this.txtLineThickness.Location = new System.Drawing.Point(100, 252);
            this.txtLineThickness.Name = "txtLineThickness";
            this.txtLineThickness.Size = new System.Drawing.Size(50, 20);
            this.txtLineThickness.TabIndex = 32;
            // 
            // lblFrameWidth
            // 
            this.lblFrameWidth.AutoSize = true;
            this.lblFrameWidth.Location = new System.Drawing.Point(190, 255);
            this.lblFrameWidth.Name = "lblFrameWidth";
            this.lblFrameWidth.TabIndex = 33;
            this.lblFrameWidth.Text = "Frame width";
            // 
            // txtFrameWidth
            // 
            this.txtFrameWidth.Location = new System.Drawing.Point(280, 252);
            this.txtFrameWidth.Name = "txtFrameWidth";
            this.txtFrameWidth.Size = new System.Drawing.Size(50, 20);
            this.txtFrameWidth.TabIndex = 34;
            // 
            // lblHeaderFont
            // 
            this.lblHeaderFont.AutoSize = true;
            this.lblHeaderFont.Location = new System.Drawing.Point(12, 281);
            this.lblHeaderFont.Name = "lblHeaderFont";
            this.lblHeaderFont.TabIndex = 35;
            this.lblHeaderFont.Text = "Label font size";
            // 
            // txtHeaderFont
            // 
            this.txtHeaderFont.Location = new System.Drawing.Point(100, 278);
            this.txtHeaderFont.Name = "txtHeaderFont";
            this.txtHeaderFont.Size = new System.Drawing.Size(50, 20);
            this.txtHeaderFont.TabIndex = 36;
            // 
            // lblTickFont
            // 
            this.lblTickFont.AutoSize = true;
            this.lblTickFont.Location = new System.Drawing.Point(190, 281);
            this.lblTickFont.Name = "lblTickFont";
            this.lblTickFont.TabIndex = 37;
            this.lblTickFont.Text = "Tick font size";
            // 
            // txtTickFont
            // 
            this.txtTickFont.Location = new System.Drawing.Point(280, 278);
            this.txtTickFont.Name = "txtTickFont";
            this.txtTickFont.Size = new System.Drawing.Size(50, 20);
            this.txtTickFont.TabIndex = 38;
            // 
            // lblSmallTicks
            // 
            this.lblSmallTicks.AutoSize = true;
            this.lblSmallTicks.Location = new System.Drawing.Point(12, 307);
            this.lblSmallTicks.Name = "lblSmallTicks";
            this.lblSmallTicks.TabIndex = 39;
            this.lblSmallTicks.Text = "Small ticks";
            // 
            // txtSmallTicks
            // 
            this.txtSmallTicks.Location = new System.Drawing.Point(100, 304);
            this.txtSmallTicks.Name = "txtSmallTicks";
            this.txtSmallTicks.Size = new System.Drawing.Size(50, 20);
            this.txtSmallTicks.TabIndex = 40;
            // 
            // lblLargeSize
            // 
            this.lblLargeSize.AutoSize = true;
            this.lblLargeSize.Location = new System.Drawing.Point(190, 307);
            this.lblLargeSize.Name = "lblLargeSize";
            this.lblLargeSize.TabIndex = 41;
            this.lblLargeSize.Text = "Large tick size";
            // 
            // txtLargeSize
            // 
            this.txtLargeSize.Location = new System.Drawing.Point(280, 304);
            this.txtLargeSize.Name = "txtLargeSize";
            this.txtLargeSize.Size = new System.Drawing.Size(50, 20);
            this.txtLargeSize.TabIndex = 42;
            // 
            // lblSmallSize
            // 
            this.lblSmallSize.AutoSize = true;
            this.lblSmallSize.Location = new System.Drawing.Point(368, 307);
            this.lblSmallSize.Name = "lblSmallSize";
            this.lblSmallSize.TabIndex = 43;
            this.lblSmallSize.Text = "Small tick size";
            // 
            // txtSmallSize
            // 
            this.txtSmallSize.Location = new System.Drawing.Point(460, 304);
            this.txtSmallSize.Name = "txtSmallSize";
            this.txtSmallSize.Size = new System.Drawing.Size(50, 20);
            this.txtSmallSize.TabIndex = 44;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(354, 340);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 45;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(435, 340);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 46;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            // 
            // GraphSetting
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(524, 375);
            this.Controls.Add(this.lblXAxis);
            this.Controls.Add(this.lblYAxis);
            this.Controls.Add(this.lblY2ndAxis);
            this.Controls.Add(this.lblUnit);
            this.Controls.Add(this.cmbXUnit);
            this.Controls.Add(this.cmbYUnit);
            this.Controls.Add(this.cmbY2ndUnit);
            this.Controls.Add(this.lblLow);
            this.Controls.Add(this.txtXLow);
            this.Controls.Add(this.txtYLow);
            this.Controls.Add(this.txtY2ndLow);
            this.Controls.Add(this.lblHigh);
            this.Controls.Add(this.txtXHigh);
            this.Controls.Add(this.txtYHigh);
            this.Controls.Add(this.txtY2ndHigh);
            this.Controls.Add(this.lblTicks);
            this.Controls.Add(this.txtXTicks);
            this.Controls.Add(this.txtYTicks);
            this.Controls.Add(this.txtY2ndTicks);
            this.Controls.Add(this.lblLabel);
            this.Controls.Add(this.txtXLabel);
            this.Controls.Add(this.txtYLabel);
            this.Controls.Add(this.txtY2ndLabel);
            this.Controls.Add(this.lblXScale);
            this.Controls.Add(this.txtXScale);
            this.Controls.Add(this.chkSwitchY);
            this.Controls.Add(this.chkX2nd);
            this.Controls.Add(this.cmbX2ndUnit);
            this.Controls.Add(this.txtX2ndLabel);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.txtTitle);
            this.Controls.Add(this.lblLineThickness);
            this.Controls.Add(this.txtLineThickness);
            this.Controls.Add(this.lblFrameWidth);
            this.Controls.Add(this.txtFrameWidth);
            this.Controls.Add(this.lblHeaderFont);
            this.Controls.Add(this.txtHeaderFont);
            this.Controls.Add(this.lblTickFont);
            this.Controls.Add(this.txtTickFont);
            this.Controls.Add(this.lblSmallTicks);
            this.Controls.Add(this.txtSmallTicks);
            this.Controls.Add(this.lblLargeSize);
            this.Controls.Add(this.txtLargeSize);
            this.Controls.Add(this.lblSmallSize);
            this.Controls.Add(this.txtSmallSize);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GraphSetting";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Set Graph";
            this.VisibleChanged += new System.EventHandler(this.GraphSetting_VisibleChanged);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
