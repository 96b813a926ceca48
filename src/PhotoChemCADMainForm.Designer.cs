namespace PhotoChemCAD
{
    partial class PhotoChemCADMainForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PhotoChemCADMainForm));
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fILEToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.newToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.newToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.newAnalysysToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openDataFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openDatabaseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.addToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addDabaseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.databaseConversionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.printPreviewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveGraphToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mODULESToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.oscillatorStrengthCalculatorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fluorescenceLifetimeCalculationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.forsterEnergyTransferToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mcaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.energyTransferSimulationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.flowCytometryBrightnessAssessmentToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.goutermansEquationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cURVESToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.blackbodyRadiationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.gaussianDistributionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.lorentzianDistributionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.spectrumSimulationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.spectrumMixerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.vIEWToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.setGraphToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.resetGraphToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.authorsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.photoChemCADOnlineToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripNew = new System.Windows.Forms.ToolStripButton();
            this.toolStripNewAnalysis = new System.Windows.Forms.ToolStripButton();
            this.toolStripOpenFile = new System.Windows.Forms.ToolStripButton();
            this.toolStripOpenDB = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripEnergyTransfer = new System.Windows.Forms.ToolStripButton();
            this.toolStripStricklerBerg = new System.Windows.Forms.ToolStripButton();
            this.toolStripForster = new System.Windows.Forms.ToolStripButton();
            this.toolStripMCA = new System.Windows.Forms.ToolStripButton();
            this.toolStripOscillator = new System.Windows.Forms.ToolStripButton();
            this.toolStripFlowCytometry = new System.Windows.Forms.ToolStripButton();
            this.toolStripGoutermanButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripBlackbody = new System.Windows.Forms.ToolStripButton();
            this.toolStripSpecGenerator = new System.Windows.Forms.ToolStripButton();
            this.toolStripSpecCreator = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSetGraph = new System.Windows.Forms.ToolStripButton();
            this.toolStripReset = new System.Windows.Forms.ToolStripButton();
            this.toolStripTransmission = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripHelpButton = new System.Windows.Forms.ToolStripButton();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.menuStrip1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fILEToolStripMenuItem,
            this.mODULESToolStripMenuItem,
            this.cURVESToolStripMenuItem,
            this.vIEWToolStripMenuItem,
            this.aboutToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(878, 24);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // fILEToolStripMenuItem
            // 
            this.fILEToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newToolStripMenuItem1,
            this.openToolStripMenuItem,
            this.toolStripSeparator4,
            this.addToolStripMenuItem,
            this.toolStripSeparator2,
            this.printPreviewToolStripMenuItem,
            this.saveGraphToolStripMenuItem,
            this.toolStripSeparator3,
            this.exitToolStripMenuItem});
            this.fILEToolStripMenuItem.Name = "fILEToolStripMenuItem";
            this.fILEToolStripMenuItem.Size = new System.Drawing.Size(40, 20);
            this.fILEToolStripMenuItem.Text = "FILE";
            // 
            // newToolStripMenuItem1
            // 
            this.newToolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newToolStripMenuItem,
            this.newAnalysysToolStripMenuItem});
            this.newToolStripMenuItem1.Name = "newToolStripMenuItem1";
            this.newToolStripMenuItem1.Size = new System.Drawing.Size(169, 22);
            this.newToolStripMenuItem1.Text = "New";
            // 
            // newToolStripMenuItem
            // 
            this.newToolStripMenuItem.Name = "newToolStripMenuItem";
            this.newToolStripMenuItem.Size = new System.Drawing.Size(194, 22);
            this.newToolStripMenuItem.Text = "Data and Database";
            this.newToolStripMenuItem.Click += new System.EventHandler(this.newToolStripMenuItem_Click);
            // 
            // newAnalysysToolStripMenuItem
            // 
            this.newAnalysysToolStripMenuItem.Name = "newAnalysysToolStripMenuItem";
            this.newAnalysysToolStripMenuItem.Size = new System.Drawing.Size(194, 22);
            this.newAnalysysToolStripMenuItem.Text = "Spectrum and Analysis";
            this.newAnalysysToolStripMenuItem.Click += new System.EventHandler(this.toolStripNewAnalysis_Click);
            // 
            // openToolStripMenuItem
            // 
            this.openToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openDataFileToolStripMenuItem,
            this.openDatabaseToolStripMenuItem});
            this.openToolStripMenuItem.Name = "openToolStripMenuItem";
            this.openToolStripMenuItem.Size = new System.Drawing.Size(169, 22);
            this.openToolStripMenuItem.Text = "Open";
            // 
            // openDataFileToolStripMenuItem
            // 
            this.openDataFileToolStripMenuItem.Name = "openDataFileToolStripMenuItem";
            this.openDataFileToolStripMenuItem.Size = new System.Drawing.Size(122, 22);
            this.openDataFileToolStripMenuItem.Text = "Data File";
            this.openDataFileToolStripMenuItem.Click += new System.EventHandler(this.openDataFileToolStripMenuItem_Click);
            // 
            // openDatabaseToolStripMenuItem
            // 
            this.openDatabaseToolStripMenuItem.Name = "openDatabaseToolStripMenuItem";
            this.openDatabaseToolStripMenuItem.Size = new System.Drawing.Size(122, 22);
            this.openDatabaseToolStripMenuItem.Text = "Database";
            this.openDatabaseToolStripMenuItem.Click += new System.EventHandler(this.openDatabaseToolStripMenuItem_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(166, 6);
            // 
            // addToolStripMenuItem
            // 
            this.addToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addDabaseToolStripMenuItem,
            this.databaseConversionToolStripMenuItem});
            this.addToolStripMenuItem.Name = "addToolStripMenuItem";
            this.addToolStripMenuItem.Size = new System.Drawing.Size(169, 22);
            this.addToolStripMenuItem.Text = "Add";
            this.addToolStripMenuItem.Visible = false;
            // 
            // addDabaseToolStripMenuItem
            // 
            this.addDabaseToolStripMenuItem.Name = "addDabaseToolStripMenuItem";
            this.addDabaseToolStripMenuItem.Size = new System.Drawing.Size(185, 22);
            this.addDabaseToolStripMenuItem.Text = "Database";
            this.addDabaseToolStripMenuItem.Click += new System.EventHandler(this.addDabaseToolStripMenuItem_Click);
            // 
            // databaseConversionToolStripMenuItem
            // 
            this.databaseConversionToolStripMenuItem.Name = "databaseConversionToolStripMenuItem";
            this.databaseConversionToolStripMenuItem.Size = new System.Drawing.Size(185, 22);
            this.databaseConversionToolStripMenuItem.Text = "Database Conversion";
            this.databaseConversionToolStripMenuItem.Click += new System.EventHandler(this.databaseConversionToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(166, 6);
            // 
            // printPreviewToolStripMenuItem
            // 
            this.printPreviewToolStripMenuItem.Name = "printPreviewToolStripMenuItem";
            this.printPreviewToolStripMenuItem.Size = new System.Drawing.Size(169, 22);
            this.printPreviewToolStripMenuItem.Text = "Print Graph";
            this.printPreviewToolStripMenuItem.Click += new System.EventHandler(this.printPreviewToolStripMenuItem_Click);
            // 
            // saveGraphToolStripMenuItem
            // 
            this.saveGraphToolStripMenuItem.Name = "saveGraphToolStripMenuItem";
            this.saveGraphToolStripMenuItem.Size = new System.Drawing.Size(169, 22);
            this.saveGraphToolStripMenuItem.Text = "Save Graph Image";
            this.saveGraphToolStripMenuItem.Click += new System.EventHandler(this.saveGraphToolStripMenuItem_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(166, 6);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(169, 22);
            this.exitToolStripMenuItem.Text = "Exit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // mODULESToolStripMenuItem
            // 
            this.mODULESToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.oscillatorStrengthCalculatorToolStripMenuItem,
            this.fluorescenceLifetimeCalculationToolStripMenuItem,
            this.forsterEnergyTransferToolStripMenuItem,
            this.mcaToolStripMenuItem,
            this.energyTransferSimulationToolStripMenuItem,
            this.flowCytometryBrightnessAssessmentToolStripMenuItem,
            this.goutermansEquationToolStripMenuItem});
            this.mODULESToolStripMenuItem.Name = "mODULESToolStripMenuItem";
            this.mODULESToolStripMenuItem.Size = new System.Drawing.Size(73, 20);
            this.mODULESToolStripMenuItem.Text = "MODULES";
            // 
            // oscillatorStrengthCalculatorToolStripMenuItem
            // 
            this.oscillatorStrengthCalculatorToolStripMenuItem.Name = "oscillatorStrengthCalculatorToolStripMenuItem";
            this.oscillatorStrengthCalculatorToolStripMenuItem.Size = new System.Drawing.Size(231, 22);
            this.oscillatorStrengthCalculatorToolStripMenuItem.Text = "Oscillator Strength Calculator";
            this.oscillatorStrengthCalculatorToolStripMenuItem.Click += new System.EventHandler(this.oscillatorStrengthCalculatorToolStripMenuItem_Click);
            // 
            // fluorescenceLifetimeCalculationToolStripMenuItem
            // 
            this.fluorescenceLifetimeCalculationToolStripMenuItem.Name = "fluorescenceLifetimeCalculationToolStripMenuItem";
            this.fluorescenceLifetimeCalculationToolStripMenuItem.Size = new System.Drawing.Size(231, 22);
            this.fluorescenceLifetimeCalculationToolStripMenuItem.Text = "Natural Radiative Lifetime";
            this.fluorescenceLifetimeCalculationToolStripMenuItem.Click += new System.EventHandler(this.fluorescenceLifetimeCalculationToolStripMenuItem_Click);
            // 
            // forsterEnergyTransferToolStripMenuItem
            // 
            this.forsterEnergyTransferToolStripMenuItem.Name = "forsterEnergyTransferToolStripMenuItem";
            this.forsterEnergyTransferToolStripMenuItem.Size = new System.Drawing.Size(231, 22);
            this.forsterEnergyTransferToolStripMenuItem.Text = "Forster Energy Transfer";
            this.forsterEnergyTransferToolStripMenuItem.Click += new System.EventHandler(this.forsterEnergyTransferToolStripMenuItem_Click);
            // 
            // mcaToolStripMenuItem
            // 
            this.mcaToolStripMenuItem.Name = "mcaToolStripMenuItem";
            this.mcaToolStripMenuItem.Size = new System.Drawing.Size(231, 22);
            this.mcaToolStripMenuItem.Text = "Multiple Component Analysis";
            this.mcaToolStripMenuItem.Click += new System.EventHandler(this.mcaToolStripMenuItem_Click);
            // 
            // energyTransferSimulationToolStripMenuItem
            // 
            this.energyTransferSimulationToolStripMenuItem.Name = "energyTransferSimulationToolStripMenuItem";
            this.energyTransferSimulationToolStripMenuItem.Size = new System.Drawing.Size(231, 22);
            this.energyTransferSimulationToolStripMenuItem.Text = "Energy Transfer Simulation";
            this.energyTransferSimulationToolStripMenuItem.Click += new System.EventHandler(this.energyTransferSimulationToolStripMenuItem_Click);
            // 
            // flowCytometryBrightnessAssessmentToolStripMenuItem
            // 
            this.flowCytometryBrightnessAssessmentToolStripMenuItem.Name = "flowCytometryBrightnessAssessmentToolStripMenuItem";
            this.flowCytometryBrightnessAssessmentToolStripMenuItem.Size = new System.Drawing.Size(231, 22);
            this.flowCytometryBrightnessAssessmentToolStripMenuItem.Text = "FullBright";
            this.flowCytometryBrightnessAssessmentToolStripMenuItem.Visible = false;
            this.flowCytometryBrightnessAssessmentToolStripMenuItem.Click += new System.EventHandler(this.flowCytometryBrightnessAssessmentToolStripMenuItem_Click);
            // 
            // goutermansEquationToolStripMenuItem
            // 
            this.goutermansEquationToolStripMenuItem.Name = "goutermansEquationToolStripMenuItem";
            this.goutermansEquationToolStripMenuItem.Size = new System.Drawing.Size(231, 22);
            this.goutermansEquationToolStripMenuItem.Text = "Gouterman";
            this.goutermansEquationToolStripMenuItem.Visible = false;
            this.goutermansEquationToolStripMenuItem.Click += new System.EventHandler(this.goutermansEquationToolStripMenuItem_Click);
            // 
            // cURVESToolStripMenuItem
            // 
            this.cURVESToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.blackbodyRadiationToolStripMenuItem,
            this.gaussianDistributionToolStripMenuItem,
            this.lorentzianDistributionToolStripMenuItem,
            this.toolStripSeparator8,
            this.spectrumSimulationToolStripMenuItem,
            this.spectrumMixerToolStripMenuItem});
            this.cURVESToolStripMenuItem.Name = "cURVESToolStripMenuItem";
            this.cURVESToolStripMenuItem.Size = new System.Drawing.Size(61, 20);
            this.cURVESToolStripMenuItem.Text = "CURVES";
            // 
            // blackbodyRadiationToolStripMenuItem
            // 
            this.blackbodyRadiationToolStripMenuItem.Name = "blackbodyRadiationToolStripMenuItem";
            this.blackbodyRadiationToolStripMenuItem.Size = new System.Drawing.Size(247, 22);
            this.blackbodyRadiationToolStripMenuItem.Text = "Blackbody Radiation Distribution";
            this.blackbodyRadiationToolStripMenuItem.Click += new System.EventHandler(this.blackbodyRadiationToolStripMenuItem_Click);
            // 
            // gaussianDistributionToolStripMenuItem
            // 
            this.gaussianDistributionToolStripMenuItem.Name = "gaussianDistributionToolStripMenuItem";
            this.gaussianDistributionToolStripMenuItem.Size = new System.Drawing.Size(247, 22);
            this.gaussianDistributionToolStripMenuItem.Text = "Gaussian Distribution";
            this.gaussianDistributionToolStripMenuItem.Click += new System.EventHandler(this.gaussianDistributionToolStripMenuItem_Click);
            // 
            // lorentzianDistributionToolStripMenuItem
            // 
            this.lorentzianDistributionToolStripMenuItem.Name = "lorentzianDistributionToolStripMenuItem";
            this.lorentzianDistributionToolStripMenuItem.Size = new System.Drawing.Size(247, 22);
            this.lorentzianDistributionToolStripMenuItem.Text = "Lorentzian Distribution";
            this.lorentzianDistributionToolStripMenuItem.Click += new System.EventHandler(this.lorentzianDistributionToolStripMenuItem_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(244, 6);
            // 
            // spectrumSimulationToolStripMenuItem
            // 
            this.spectrumSimulationToolStripMenuItem.Name = "spectrumSimulationToolStripMenuItem";
            this.spectrumSimulationToolStripMenuItem.Size = new System.Drawing.Size(247, 22);
            this.spectrumSimulationToolStripMenuItem.Text = "Spectrum Simulation";
            this.spectrumSimulationToolStripMenuItem.Click += new System.EventHandler(this.spectrumSimulationToolStripMenuItem_Click);
            // 
            // spectrumMixerToolStripMenuItem
            // 
            this.spectrumMixerToolStripMenuItem.Name = "spectrumMixerToolStripMenuItem";
            this.spectrumMixerToolStripMenuItem.Size = new System.Drawing.Size(247, 22);
            this.spectrumMixerToolStripMenuItem.Text = "Spectrum Math";
            this.spectrumMixerToolStripMenuItem.Click += new System.EventHandler(this.spectrumMixerToolStripMenuItem_Click);
            // 
            // vIEWToolStripMenuItem
            // 
            this.vIEWToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.setGraphToolStripMenuItem,
            this.resetGraphToolStripMenuItem});
            this.vIEWToolStripMenuItem.Name = "vIEWToolStripMenuItem";
            this.vIEWToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.L)));
            this.vIEWToolStripMenuItem.Size = new System.Drawing.Size(46, 20);
            this.vIEWToolStripMenuItem.Text = "VIEW";
            // 
            // setGraphToolStripMenuItem
            // 
            this.setGraphToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("setGraphToolStripMenuItem.Image")));
            this.setGraphToolStripMenuItem.Name = "setGraphToolStripMenuItem";
            this.setGraphToolStripMenuItem.Size = new System.Drawing.Size(178, 22);
            this.setGraphToolStripMenuItem.Text = "Set Graph";
            this.setGraphToolStripMenuItem.Click += new System.EventHandler(this.setGraphToolStripMenuItem_Click);
            // 
            // resetGraphToolStripMenuItem
            // 
            this.resetGraphToolStripMenuItem.Image = global::PhotoChemCAD.Properties.Resources.button22;
            this.resetGraphToolStripMenuItem.Name = "resetGraphToolStripMenuItem";
            this.resetGraphToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.R)));
            this.resetGraphToolStripMenuItem.Size = new System.Drawing.Size(178, 22);
            this.resetGraphToolStripMenuItem.Text = "Reset Graph";
            this.resetGraphToolStripMenuItem.Click += new System.EventHandler(this.toolStripReset_Click);
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripSeparator9,
            this.authorsToolStripMenuItem,
            this.photoChemCADOnlineToolStripMenuItem});
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(57, 20);
            this.aboutToolStripMenuItem.Text = "ABOUT";
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            this.toolStripSeparator9.Size = new System.Drawing.Size(195, 6);
            // 
            // authorsToolStripMenuItem
            // 
            this.authorsToolStripMenuItem.Name = "authorsToolStripMenuItem";
            this.authorsToolStripMenuItem.Size = new System.Drawing.Size(198, 22);
            this.authorsToolStripMenuItem.Text = "Authors and Info";
            this.authorsToolStripMenuItem.Click += new System.EventHandler(this.authorsToolStripMenuItem_Click);
            // 
            // photoChemCADOnlineToolStripMenuItem
            // 
            this.photoChemCADOnlineToolStripMenuItem.Name = "photoChemCADOnlineToolStripMenuItem";
            this.photoChemCADOnlineToolStripMenuItem.Size = new System.Drawing.Size(198, 22);
            this.photoChemCADOnlineToolStripMenuItem.Text = "PhotochemCAD Online";
            this.photoChemCADOnlineToolStripMenuItem.Click += new System.EventHandler(this.photoChemCADOnlineToolStripMenuItem_Click);
            // 
            // toolStrip1
            // 
            this.toolStrip1.BackColor = System.Drawing.SystemColors.ScrollBar;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripNew,
            this.toolStripNewAnalysis,
            this.toolStripOpenFile,
            this.toolStripOpenDB,
            this.toolStripSeparator5,
            this.toolStripEnergyTransfer,
            this.toolStripStricklerBerg,
            this.toolStripForster,
            this.toolStripMCA,
            this.toolStripOscillator,
            this.toolStripFlowCytometry,
            this.toolStripGoutermanButton,
            this.toolStripSeparator6,
            this.toolStripBlackbody,
            this.toolStripSpecGenerator,
            this.toolStripSpecCreator,
            this.toolStripSeparator7,
            this.toolStripSetGraph,
            this.toolStripReset,
            this.toolStripTransmission,
            this.toolStripSeparator10,
            this.toolStripHelpButton});
            this.toolStrip1.Location = new System.Drawing.Point(0, 24);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(878, 25);
            this.toolStrip1.TabIndex = 1;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolStripNew
            // 
            this.toolStripNew.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripNew.Image = ((System.Drawing.Image)(resources.GetObject("toolStripNew.Image")));
            this.toolStripNew.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripNew.Name = "toolStripNew";
            this.toolStripNew.Size = new System.Drawing.Size(23, 22);
            this.toolStripNew.Text = "Button2";
            this.toolStripNew.ToolTipText = "New run";
            this.toolStripNew.Click += new System.EventHandler(this.newToolStripMenuItem_Click);
            // 
            // toolStripNewAnalysis
            // 
            this.toolStripNewAnalysis.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripNewAnalysis.Image = ((System.Drawing.Image)(resources.GetObject("toolStripNewAnalysis.Image")));
            this.toolStripNewAnalysis.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripNewAnalysis.Name = "toolStripNewAnalysis";
            this.toolStripNewAnalysis.Size = new System.Drawing.Size(23, 22);
            this.toolStripNewAnalysis.Text = "Button1";
            this.toolStripNewAnalysis.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.toolStripNewAnalysis.ToolTipText = "New analysis";
            this.toolStripNewAnalysis.Click += new System.EventHandler(this.toolStripNewAnalysis_Click);
            // 
            // toolStripOpenFile
            // 
            this.toolStripOpenFile.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripOpenFile.Image = ((System.Drawing.Image)(resources.GetObject("toolStripOpenFile.Image")));
            this.toolStripOpenFile.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripOpenFile.Name = "toolStripOpenFile";
            this.toolStripOpenFile.Size = new System.Drawing.Size(23, 22);
            this.toolStripOpenFile.Text = "Button3";
            this.toolStripOpenFile.ToolTipText = "Open data file";
            this.toolStripOpenFile.Click += new System.EventHandler(this.openDataFileToolStripMenuItem_Click);
            // 
            // toolStripOpenDB
            // 
            this.toolStripOpenDB.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripOpenDB.Image = ((System.Drawing.Image)(resources.GetObject("toolStripOpenDB.Image")));
            this.toolStripOpenDB.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripOpenDB.Name = "toolStripOpenDB";
            this.toolStripOpenDB.Size = new System.Drawing.Size(23, 22);
            this.toolStripOpenDB.Tag = "";
            this.toolStripOpenDB.Text = "Button4";
            this.toolStripOpenDB.ToolTipText = "Open Dabase";
            this.toolStripOpenDB.Click += new System.EventHandler(this.openDatabaseToolStripMenuItem_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripEnergyTransfer
            // 
            this.toolStripEnergyTransfer.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripEnergyTransfer.Image = ((System.Drawing.Image)(resources.GetObject("toolStripEnergyTransfer.Image")));
            this.toolStripEnergyTransfer.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripEnergyTransfer.Name = "toolStripEnergyTransfer";
            this.toolStripEnergyTransfer.Size = new System.Drawing.Size(23, 22);
            this.toolStripEnergyTransfer.Text = "Button9";
            this.toolStripEnergyTransfer.ToolTipText = "Energy Transfer Simulation";
            this.toolStripEnergyTransfer.Click += new System.EventHandler(this.toolStripEnergyTransfer_Click);
            // 
            // toolStripStricklerBerg
            // 
            this.toolStripStricklerBerg.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripStricklerBerg.Image = ((System.Drawing.Image)(resources.GetObject("toolStripStricklerBerg.Image")));
            this.toolStripStricklerBerg.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripStricklerBerg.Name = "toolStripStricklerBerg";
            this.toolStripStricklerBerg.Size = new System.Drawing.Size(23, 22);
            this.toolStripStricklerBerg.Text = "Button10";
            this.toolStripStricklerBerg.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.toolStripStricklerBerg.ToolTipText = "Strickler-Berg calculation";
            this.toolStripStricklerBerg.Click += new System.EventHandler(this.toolStripStricklerBerg_Click);
            // 
            // toolStripForster
            // 
            this.toolStripForster.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripForster.Image = ((System.Drawing.Image)(resources.GetObject("toolStripForster.Image")));
            this.toolStripForster.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripForster.Name = "toolStripForster";
            this.toolStripForster.Size = new System.Drawing.Size(23, 22);
            this.toolStripForster.Text = "Button11";
            this.toolStripForster.ToolTipText = "Forster Energy Transfer";
            this.toolStripForster.Click += new System.EventHandler(this.toolStripForster_Click);
            // 
            // toolStripMCA
            // 
            this.toolStripMCA.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripMCA.Image = ((System.Drawing.Image)(resources.GetObject("toolStripMCA.Image")));
            this.toolStripMCA.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripMCA.Name = "toolStripMCA";
            this.toolStripMCA.Size = new System.Drawing.Size(23, 22);
            this.toolStripMCA.Text = "Button12";
            this.toolStripMCA.ToolTipText = "Multiple Component Analysis";
            this.toolStripMCA.Click += new System.EventHandler(this.toolStripMCA_Click);
            // 
            // toolStripOscillator
            // 
            this.toolStripOscillator.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripOscillator.Image = ((System.Drawing.Image)(resources.GetObject("toolStripOscillator.Image")));
            this.toolStripOscillator.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripOscillator.Name = "toolStripOscillator";
            this.toolStripOscillator.Size = new System.Drawing.Size(23, 22);
            this.toolStripOscillator.Text = "Button13";
            this.toolStripOscillator.ToolTipText = "Oscillator Strength Calculation";
            this.toolStripOscillator.Click += new System.EventHandler(this.toolStripOscillator_Click);
            // 
            // toolStripFlowCytometry
            // 
            this.toolStripFlowCytometry.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripFlowCytometry.Enabled = false;
            this.toolStripFlowCytometry.Image = global::PhotoChemCAD.Properties.Resources.flowcytometry;
            this.toolStripFlowCytometry.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripFlowCytometry.Name = "toolStripFlowCytometry";
            this.toolStripFlowCytometry.Size = new System.Drawing.Size(23, 22);
            this.toolStripFlowCytometry.Text = "toolStripFlowCytometry";
            this.toolStripFlowCytometry.ToolTipText = "FlowCytometry assessment";
            this.toolStripFlowCytometry.Visible = false;
            this.toolStripFlowCytometry.Click += new System.EventHandler(this.toolStripFlowCytometry_Click);
            // 
            // toolStripGoutermanButton
            // 
            this.toolStripGoutermanButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripGoutermanButton.Enabled = false;
            this.toolStripGoutermanButton.Image = global::PhotoChemCAD.Properties.Resources.gouterman;
            this.toolStripGoutermanButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripGoutermanButton.Name = "toolStripGoutermanButton";
            this.toolStripGoutermanButton.Size = new System.Drawing.Size(23, 22);
            this.toolStripGoutermanButton.Text = "toolStripGoutermanButton";
            this.toolStripGoutermanButton.ToolTipText = "4-orbital spectral simulator";
            this.toolStripGoutermanButton.Visible = false;
            this.toolStripGoutermanButton.Click += new System.EventHandler(this.toolStripGoutermanButton_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripBlackbody
            // 
            this.toolStripBlackbody.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripBlackbody.Image = ((System.Drawing.Image)(resources.GetObject("toolStripBlackbody.Image")));
            this.toolStripBlackbody.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripBlackbody.Name = "toolStripBlackbody";
            this.toolStripBlackbody.Size = new System.Drawing.Size(23, 22);
            this.toolStripBlackbody.Text = "Button15";
            this.toolStripBlackbody.ToolTipText = "Blackbody Radiator";
            this.toolStripBlackbody.Click += new System.EventHandler(this.toolStripBlackbody_Click);
            // 
            // toolStripSpecGenerator
            // 
            this.toolStripSpecGenerator.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripSpecGenerator.Image = ((System.Drawing.Image)(resources.GetObject("toolStripSpecGenerator.Image")));
            this.toolStripSpecGenerator.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripSpecGenerator.Name = "toolStripSpecGenerator";
            this.toolStripSpecGenerator.Size = new System.Drawing.Size(23, 22);
            this.toolStripSpecGenerator.Text = "Button16";
            this.toolStripSpecGenerator.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.toolStripSpecGenerator.ToolTipText = "Spectrum math";
            this.toolStripSpecGenerator.Click += new System.EventHandler(this.toolStripSpecGenerator_Click);
            // 
            // toolStripSpecCreator
            // 
            this.toolStripSpecCreator.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripSpecCreator.Image = ((System.Drawing.Image)(resources.GetObject("toolStripSpecCreator.Image")));
            this.toolStripSpecCreator.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripSpecCreator.Name = "toolStripSpecCreator";
            this.toolStripSpecCreator.Size = new System.Drawing.Size(23, 22);
            this.toolStripSpecCreator.Text = "Button18";
            this.toolStripSpecCreator.ToolTipText = "Create spectrum";
            this.toolStripSpecCreator.Click += new System.EventHandler(this.toolStripSpecCreator_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripSetGraph
            // 
            this.toolStripSetGraph.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripSetGraph.Image = ((System.Drawing.Image)(resources.GetObject("toolStripSetGraph.Image")));
            this.toolStripSetGraph.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripSetGraph.Name = "toolStripSetGraph";
            this.toolStripSetGraph.Size = new System.Drawing.Size(23, 22);
            this.toolStripSetGraph.Text = "P";
            this.toolStripSetGraph.ToolTipText = "Set graph";
            this.toolStripSetGraph.Click += new System.EventHandler(this.graphToolStripMenuItem_Click);
            // 
            // toolStripReset
            // 
            this.toolStripReset.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripReset.Image = ((System.Drawing.Image)(resources.GetObject("toolStripReset.Image")));
            this.toolStripReset.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripReset.Name = "toolStripReset";
            this.toolStripReset.Size = new System.Drawing.Size(23, 22);
            this.toolStripReset.Text = "Button22";
            this.toolStripReset.ToolTipText = "Reset";
            this.toolStripReset.Click += new System.EventHandler(this.toolStripReset_Click);
            // 
            // toolStripTransmission
            // 
            this.toolStripTransmission.Name = "toolStripTransmission";
            this.toolStripTransmission.Size = new System.Drawing.Size(23, 22);
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            this.toolStripSeparator10.Size = new System.Drawing.Size(6, 25);
            this.toolStripSeparator10.Visible = false;
            // 
            // toolStripHelpButton
            // 
            this.toolStripHelpButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripHelpButton.Image = ((System.Drawing.Image)(resources.GetObject("toolStripHelpButton.Image")));
            this.toolStripHelpButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripHelpButton.Name = "toolStripHelpButton";
            this.toolStripHelpButton.Size = new System.Drawing.Size(23, 22);
            this.toolStripHelpButton.Text = "toolStripHelpButton";
            this.toolStripHelpButton.ToolTipText = "Tool Button Help";
            this.toolStripHelpButton.Visible = false;
            this.toolStripHelpButton.Click += new System.EventHandler(this.toolStripHelpButton_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Location = new System.Drawing.Point(0, 391);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(878, 22);
            this.statusStrip1.TabIndex = 2;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // PhotoChemCADMainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(878, 413);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.menuStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.IsMdiContainer = true;
            this.Name = "PhotoChemCADMainForm";
            this.RightToLeftLayout = true;
            this.Text = "PhotochemCAD";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.PhotoChemCADMainForm_FormClosing);
            this.Load += new System.EventHandler(this.PhotoChemCADMainForm_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.PhotoChemCADMainForm_Paint);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem fILEToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mODULESToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem cURVESToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem vIEWToolStripMenuItem;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton toolStripNewAnalysis;
        private System.Windows.Forms.ToolStripButton toolStripNew;
        private System.Windows.Forms.ToolStripButton toolStripOpenFile;
        private System.Windows.Forms.ToolStripButton toolStripOpenDB;
        private System.Windows.Forms.ToolStripButton toolStripEnergyTransfer;
        private System.Windows.Forms.ToolStripButton toolStripStricklerBerg;
        private System.Windows.Forms.ToolStripButton toolStripForster;
        private System.Windows.Forms.ToolStripButton toolStripMCA;
        private System.Windows.Forms.ToolStripButton toolStripOscillator;
        private System.Windows.Forms.ToolStripButton toolStripTransmission;
        private System.Windows.Forms.ToolStripButton toolStripBlackbody;
        private System.Windows.Forms.ToolStripButton toolStripSpecGenerator;
        private System.Windows.Forms.ToolStripButton toolStripSpecCreator;
        private System.Windows.Forms.ToolStripButton toolStripReset;
        private System.Windows.Forms.ToolStripButton toolStripSetGraph;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem printPreviewToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem newToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem newToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem newAnalysysToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openDataFileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openDatabaseToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem addToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem resetGraphToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem addDabaseToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripMenuItem energyTransferSimulationToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem fluorescenceLifetimeCalculationToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem forsterEnergyTransferToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem oscillatorStrengthCalculatorToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mcaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem blackbodyRadiationToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem gaussianDistributionToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem lorentzianDistributionToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.ToolStripMenuItem spectrumSimulationToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem spectrumMixerToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton toolStripHelpButton;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem photoChemCADOnlineToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
        private System.Windows.Forms.ToolStripMenuItem authorsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveGraphToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem setGraphToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
        private System.Windows.Forms.ToolStripMenuItem flowCytometryBrightnessAssessmentToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton toolStripFlowCytometry;
        private System.Windows.Forms.ToolStripMenuItem goutermansEquationToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton toolStripGoutermanButton;
        private System.Windows.Forms.ToolStripMenuItem databaseConversionToolStripMenuItem;
    }
}
