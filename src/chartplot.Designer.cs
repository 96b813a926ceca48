namespace PhotoChemCAD
{
    partial class chartplot
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lblLeftIndicator = new System.Windows.Forms.Label();
            this.lblMCAresult = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblLeftIndicator
            // 
            this.lblLeftIndicator.AutoSize = true;
            this.lblLeftIndicator.Location = new System.Drawing.Point(120, 54);
            this.lblLeftIndicator.Name = "lblLeftIndicator";
            this.lblLeftIndicator.Size = new System.Drawing.Size(31, 13);
            this.lblLeftIndicator.TabIndex = 2;
            this.lblLeftIndicator.Text = "1000";
            this.lblLeftIndicator.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblLeftIndicator.Visible = false;
            // 
            // lblMCAresult
            // 
            this.lblMCAresult.AutoSize = true;
            this.lblMCAresult.Location = new System.Drawing.Point(294, 113);
            this.lblMCAresult.Name = "lblMCAresult";
            this.lblMCAresult.Size = new System.Drawing.Size(0, 13);
            this.lblMCAresult.TabIndex = 3;
            this.lblMCAresult.Visible = false;
            // 
            // chartplot
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(474, 298);
            this.Controls.Add(this.lblMCAresult);
            this.Controls.Add(this.lblLeftIndicator);
            this.Name = "chartplot";
            this.Text = "Spectra View";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.chartplot_FormClosing);
            this.DoubleClick += new System.EventHandler(this.chartplot_DoubleClick);
            this.MouseClick += new System.Windows.Forms.MouseEventHandler(this.chartplot_MouseClick);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.chartplot_Down);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.chartplot_Move);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.chartplot_Up);
            this.Resize += new System.EventHandler(this.chartplot_Resize);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblLeftIndicator;
        private System.Windows.Forms.Label lblMCAresult;
    }
}
