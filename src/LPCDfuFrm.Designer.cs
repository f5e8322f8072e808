namespace LPCDfu
{
    partial class LPCDfuFrm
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
            this.components = new System.ComponentModel.Container();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.ModeStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.SpeedStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.loadToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.locateINIFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveLogsToFilesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.optionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.operatingModeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.normalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.link2ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.lockUnlockDFUUtilityToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpPagesOnLpcwarecomToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dFUUtilityDownloadPageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.link2ProgrammingUtilityToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemRestore = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemLPCware = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemShutdown = new System.Windows.Forms.ToolStripMenuItem();
            this.ModeTabControl = new System.Windows.Forms.TabControl();
            this.HDR = new System.Windows.Forms.TabPage();
            this.PROG = new System.Windows.Forms.TabPage();
            this.SETTINGS = new System.Windows.Forms.TabPage();
            this.RAWfileLabel = new System.Windows.Forms.Label();
            this.RAWfileTextBox = new System.Windows.Forms.TextBox();
            this.RAWfileBrowseButton = new System.Windows.Forms.Button();
            this.RAWAutoGenHeaderCheckBox = new System.Windows.Forms.CheckBox();
            this.RAWAutoVerifyCheckBox = new System.Windows.Forms.CheckBox();
            this.RAWAutoDFUBootCheckBox = new System.Windows.Forms.CheckBox();
            this.GenBinFileHeaderbutton = new System.Windows.Forms.Button();
            this.ProgStepLabel = new System.Windows.Forms.Label();
            this.ProgStepUpDown = new System.Windows.Forms.NumericUpDown();
            this.ProgAddStepButton = new System.Windows.Forms.Button();
            this.ProgClearSteps = new System.Windows.Forms.Button();
            this.checkBoxReadState = new System.Windows.Forms.CheckBox();
            this.ProgAlgoLabel = new System.Windows.Forms.Label();
            this.ProgAlgoTextBox = new System.Windows.Forms.TextBox();
            this.ProgAlgoBrowseButton = new System.Windows.Forms.Button();
            this.ProgFileLabel = new System.Windows.Forms.Label();
            this.ProgFileTextBox = new System.Windows.Forms.TextBox();
            this.ProgFileBrowseButton = new System.Windows.Forms.Button();
            this.ProgOffsetLabel = new System.Windows.Forms.Label();
            this.ProgOffsetTextBox = new System.Windows.Forms.TextBox();
            this.ProgSizeLabel = new System.Windows.Forms.Label();
            this.ProgSizeTextBox = new System.Windows.Forms.TextBox();
            this.ParamSizeLabel = new System.Windows.Forms.Label();
            this.ParamSizeTextBox = new System.Windows.Forms.TextBox();
            this.ProgEraseGroupBox = new System.Windows.Forms.GroupBox();
            this.progNoEraseRadio = new System.Windows.Forms.RadioButton();
            this.progRegionEraseRadio = new System.Windows.Forms.RadioButton();
            this.ProgEraseDeviceRadio = new System.Windows.Forms.RadioButton();
            this.ProgActionGroupBox = new System.Windows.Forms.GroupBox();
            this.progNothingRadio = new System.Windows.Forms.RadioButton();
            this.progResetRadio = new System.Windows.Forms.RadioButton();
            this.ProgExecRadio = new System.Windows.Forms.RadioButton();
            this.ExecAddrTextBox = new System.Windows.Forms.TextBox();
            this.ProgInsertCheckSum = new System.Windows.Forms.CheckBox();
            this.verifyCheckbox = new System.Windows.Forms.CheckBox();
            this.ProgHoldOnResetCheckbox = new System.Windows.Forms.CheckBox();
            this.ProgAutoStart = new System.Windows.Forms.CheckBox();
            this.EraseTimeoutLabel = new System.Windows.Forms.Label();
            this.to_erase_all = new System.Windows.Forms.NumericUpDown();
            this.ProgTimeoutLabel = new System.Windows.Forms.Label();
            this.to_prog_all = new System.Windows.Forms.NumericUpDown();
            this.ReadTimeoutLabel = new System.Windows.Forms.Label();
            this.to_read_all = new System.Windows.Forms.NumericUpDown();
            this.Stage2TimeoutLabel = new System.Windows.Forms.Label();
            this.to_stage2num = new System.Windows.Forms.NumericUpDown();
            this.otpFeatureEnableCheckbox = new System.Windows.Forms.CheckBox();
            this.simOTPCheckbox = new System.Windows.Forms.CheckBox();
            this.progOTP1EnableCheckbox = new System.Windows.Forms.CheckBox();
            this.otp1label = new System.Windows.Forms.Label();
            this.otp1FileTextBox = new System.Windows.Forms.TextBox();
            this.otp1FileButton = new System.Windows.Forms.Button();
            this.OTP1LockcheckBox = new System.Windows.Forms.CheckBox();
            this.progOTP2EnableCheckbox = new System.Windows.Forms.CheckBox();
            this.otp2label = new System.Windows.Forms.Label();
            this.otp2FileTextBox = new System.Windows.Forms.TextBox();
            this.otp2FileButton = new System.Windows.Forms.Button();
            this.OTP2LockcheckBox = new System.Windows.Forms.CheckBox();
            this.vendorUsbIdEnableCheckbox = new System.Windows.Forms.CheckBox();
            this.USBVIDPIDGroupBox = new System.Windows.Forms.GroupBox();
            this.vendorIdText = new System.Windows.Forms.Label();
            this.userVendorIdTextbox = new System.Windows.Forms.TextBox();
            this.productIdText = new System.Windows.Forms.Label();
            this.userProductIdTextbox = new System.Windows.Forms.TextBox();
            this.bootSourceEnableCheckbox = new System.Windows.Forms.CheckBox();
            this.bootSourceGroup = new System.Windows.Forms.GroupBox();
            this.SelBootSourceText = new System.Windows.Forms.Label();
            this.bootSourceCombobox = new System.Windows.Forms.ComboBox();
            this.jtagDisableCheckbox = new System.Windows.Forms.CheckBox();
            this.gp21ProgEnableCheckbox = new System.Windows.Forms.CheckBox();
            this.gp21ProgEnableText = new System.Windows.Forms.Label();
            this.gp21ProgEnableTextFileBox = new System.Windows.Forms.TextBox();
            this.gp21ProgEnableTextFileButton = new System.Windows.Forms.Button();
            this.gp22ProgEnableCheckbox = new System.Windows.Forms.CheckBox();
            this.gp22ProgEnableText = new System.Windows.Forms.Label();
            this.gp22ProgEnableTextFileBox = new System.Windows.Forms.TextBox();
            this.gp22ProgEnableTextFileButton = new System.Windows.Forms.Button();
            this.OTPEnableAreYouSureCheckbox = new System.Windows.Forms.CheckBox();
            this.progFuseChainCheckbox = new System.Windows.Forms.CheckBox();
            this.DownloadButton = new System.Windows.Forms.Button();
            this.ClearTextButton = new System.Windows.Forms.Button();
            this.CloseButton = new System.Windows.Forms.Button();
            this.ProgramProgressBar = new System.Windows.Forms.ProgressBar();
            this.LogTabControl = new System.Windows.Forms.TabControl();
            this.OutputTabPage = new System.Windows.Forms.TabPage();
            this.lstResults = new System.Windows.Forms.ListBox();
            this.progStatusText = new System.Windows.Forms.ListBox();
            this.LinkStep1Panel = new System.Windows.Forms.Panel();
            this.Step1Lamp = new System.Windows.Forms.Label();
            this.Link2AutoProgCheckBox = new System.Windows.Forms.CheckBox();
            this.checkBoxSkipStage1 = new System.Windows.Forms.CheckBox();
            this.Link2DebugEnable = new System.Windows.Forms.CheckBox();
            this.LinkStep2Panel = new System.Windows.Forms.Panel();
            this.Step2Lamp = new System.Windows.Forms.Label();
            this.Link2ProgSelBox = new System.Windows.Forms.ComboBox();
            this.Link2ProgStartButton = new System.Windows.Forms.Button();
            this.Link2ProgSelDesc = new System.Windows.Forms.RichTextBox();
            this.Link2PictureBox = new System.Windows.Forms.PictureBox();
            this.LinkStep3Panel = new System.Windows.Forms.Panel();
            this.Step3Lamp = new System.Windows.Forms.Label();
            this.SuspendLayout();
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Text = "File";
            this.loadToolStripMenuItem.Name = "loadToolStripMenuItem";
            this.loadToolStripMenuItem.Text = "Load INI file...";
            this.loadToolStripMenuItem.Click += new System.EventHandler(this.loadToolStripMenuItem_Click);
            this.locateINIFileToolStripMenuItem.Name = "locateINIFileToolStripMenuItem";
            this.locateINIFileToolStripMenuItem.Text = "Locate INI file";
            this.locateINIFileToolStripMenuItem.Click += new System.EventHandler(this.locateINIFileToolStripMenuItem_Click);
            this.saveLogsToFilesToolStripMenuItem.Name = "saveLogsToFilesToolStripMenuItem";
            this.saveLogsToFilesToolStripMenuItem.Text = "Save logs to files";
            this.saveLogsToFilesToolStripMenuItem.Click += new System.EventHandler(this.saveLogsToFilesToolStripMenuItem_Click);
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Text = "Exit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            this.optionsToolStripMenuItem.Name = "optionsToolStripMenuItem";
            this.optionsToolStripMenuItem.Text = "Options";
            this.operatingModeToolStripMenuItem.Name = "operatingModeToolStripMenuItem";
            this.operatingModeToolStripMenuItem.Text = "Operating mode";
            this.normalToolStripMenuItem.Name = "normalToolStripMenuItem";
            this.normalToolStripMenuItem.Text = "Normal";
            this.normalToolStripMenuItem.Click += new System.EventHandler(this.normalToolStripMenuItem_Click);
            this.link2ToolStripMenuItem.Name = "link2ToolStripMenuItem";
            this.link2ToolStripMenuItem.Text = "Link2";
            this.link2ToolStripMenuItem.Click += new System.EventHandler(this.link2ToolStripMenuItem_Click);
            this.lockUnlockDFUUtilityToolStripMenuItem.Name = "lockUnlockDFUUtilityToolStripMenuItem";
            this.lockUnlockDFUUtilityToolStripMenuItem.Text = "Lock to Link2 mode";
            this.lockUnlockDFUUtilityToolStripMenuItem.Click += new System.EventHandler(this.lockUnlockDFUUtilityToolStripMenuItem_Click);
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Text = "Help";
            this.helpPagesOnLpcwarecomToolStripMenuItem.Name = "helpPagesOnLpcwarecomToolStripMenuItem";
            this.helpPagesOnLpcwarecomToolStripMenuItem.Text = "Help pages";
            this.helpPagesOnLpcwarecomToolStripMenuItem.Click += new System.EventHandler(this.helpPagesOnDraterocomToolStripMenuItem_Click);
            this.dFUUtilityDownloadPageToolStripMenuItem.Name = "dFUUtilityDownloadPageToolStripMenuItem";
            this.dFUUtilityDownloadPageToolStripMenuItem.Text = "DFU utility download page";
            this.dFUUtilityDownloadPageToolStripMenuItem.Click += new System.EventHandler(this.dFUUtilityDownloadPageToolStripMenuItem_Click);
            this.link2ProgrammingUtilityToolStripMenuItem.Name = "link2ProgrammingUtilityToolStripMenuItem";
            this.link2ProgrammingUtilityToolStripMenuItem.Text = "Link2 programming utility";
            this.link2ProgrammingUtilityToolStripMenuItem.Click += new System.EventHandler(this.link2ProgrammingUtilityToolStripMenuItem_Click);
            this.toolStripMenuItemRestore.Name = "toolStripMenuItemRestore";
            this.toolStripMenuItemRestore.Text = "Restore";
            this.toolStripMenuItemRestore.Click += new System.EventHandler(this.toolStripMenuItemRestore_Click);
            this.toolStripMenuItemLPCware.Name = "toolStripMenuItemLPCware";
            this.toolStripMenuItemLPCware.Text = "Support site";
            this.toolStripMenuItemLPCware.Click += new System.EventHandler(this.toolStripMenuItemLPCware_Click);
            this.toolStripMenuItemShutdown.Name = "toolStripMenuItemShutdown";
            this.toolStripMenuItemShutdown.Text = "Shutdown";
            this.toolStripMenuItemShutdown.Click += new System.EventHandler(this.toolStripMenuItemShutdown_Click);
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.loadToolStripMenuItem, this.locateINIFileToolStripMenuItem, this.saveLogsToFilesToolStripMenuItem, this.exitToolStripMenuItem });
            this.optionsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.operatingModeToolStripMenuItem, this.lockUnlockDFUUtilityToolStripMenuItem });
            this.operatingModeToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.normalToolStripMenuItem, this.link2ToolStripMenuItem });
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.helpPagesOnLpcwarecomToolStripMenuItem, this.dFUUtilityDownloadPageToolStripMenuItem, this.link2ProgrammingUtilityToolStripMenuItem });
            // menuStrip1
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.fileToolStripMenuItem, this.optionsToolStripMenuItem, this.helpToolStripMenuItem });
            this.menuStrip1.Name = "menuStrip1";
            // statusStrip1
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.ModeStatusLabel, this.SpeedStatusLabel });
            this.statusStrip1.Name = "statusStrip1";
            this.ModeStatusLabel.Name = "ModeStatusLabel";
            this.SpeedStatusLabel.Name = "SpeedStatusLabel";
            // contextMenuStrip1 (the tray icon's menu)
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.toolStripMenuItemRestore, this.toolStripMenuItemLPCware, this.toolStripMenuItemShutdown });
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            // notifyIcon1
            this.notifyIcon1.ContextMenuStrip = this.contextMenuStrip1;
            this.notifyIcon1.Icon = System.Drawing.SystemIcons.Application;
            this.notifyIcon1.Text = "DFU programming utility";
            this.notifyIcon1.Visible = true;
            this.notifyIcon1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.notifyIcon1_MouseDoubleClick);
            // timer1
            this.timer1.Enabled = true;
            this.timer1.Interval = 500;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // ModeTabControl
            this.ModeTabControl.Location = new System.Drawing.Point(8, 32);
            this.ModeTabControl.Name = "ModeTabControl";
            this.ModeTabControl.Size = new System.Drawing.Size(730, 340);
            this.ModeTabControl.SelectedIndexChanged += new System.EventHandler(this.ModeTabControl_SelectedIndexChanged);
            // HDR
            this.HDR.Name = "HDR";
            this.HDR.Text = "HDR/RAW";
            this.HDR.UseVisualStyleBackColor = true;
            this.ModeTabControl.Controls.Add(this.HDR);
            // PROG
            this.PROG.Name = "PROG";
            this.PROG.Text = "PROG";
            this.PROG.UseVisualStyleBackColor = true;
            this.ModeTabControl.Controls.Add(this.PROG);
            // SETTINGS
            this.SETTINGS.Name = "SETTINGS";
            this.SETTINGS.Text = "Settings";
            this.SETTINGS.UseVisualStyleBackColor = true;
            this.ModeTabControl.Controls.Add(this.SETTINGS);
            // RAWfileLabel
            this.RAWfileLabel.Location = new System.Drawing.Point(10, 15);
            this.RAWfileLabel.Name = "RAWfileLabel";
            this.RAWfileLabel.Text = "Binary file (bin, enc or hdr)";
            this.RAWfileLabel.AutoSize = true;
            this.HDR.Controls.Add(this.RAWfileLabel);
            // RAWfileTextBox
            this.RAWfileTextBox.Location = new System.Drawing.Point(10, 35);
            this.RAWfileTextBox.Name = "RAWfileTextBox";
            this.RAWfileTextBox.Size = new System.Drawing.Size(560, 20);
            this.RAWfileTextBox.TextChanged += new System.EventHandler(this.RAWfileTextBox_TextChanged);
            this.HDR.Controls.Add(this.RAWfileTextBox);
            // RAWfileBrowseButton
            this.RAWfileBrowseButton.Location = new System.Drawing.Point(580, 33);
            this.RAWfileBrowseButton.Name = "RAWfileBrowseButton";
            this.RAWfileBrowseButton.Size = new System.Drawing.Size(90, 24);
            this.RAWfileBrowseButton.Text = "Browse...";
            this.RAWfileBrowseButton.Click += new System.EventHandler(this.RAWfileBrowseButton_Click);
            this.HDR.Controls.Add(this.RAWfileBrowseButton);
            // RAWAutoGenHeaderCheckBox
            this.RAWAutoGenHeaderCheckBox.Location = new System.Drawing.Point(10, 70);
            this.RAWAutoGenHeaderCheckBox.Name = "RAWAutoGenHeaderCheckBox";
            this.RAWAutoGenHeaderCheckBox.Text = "Auto append header";
            this.RAWAutoGenHeaderCheckBox.AutoSize = true;
            this.RAWAutoGenHeaderCheckBox.CheckedChanged += new System.EventHandler(this.RAWAutoGenHeaderCheckBox_CheckedChanged);
            this.HDR.Controls.Add(this.RAWAutoGenHeaderCheckBox);
            // RAWAutoVerifyCheckBox
            this.RAWAutoVerifyCheckBox.Location = new System.Drawing.Point(10, 95);
            this.RAWAutoVerifyCheckBox.Name = "RAWAutoVerifyCheckBox";
            this.RAWAutoVerifyCheckBox.Text = "Verify header (refuse a file that has one)";
            this.RAWAutoVerifyCheckBox.AutoSize = true;
            this.RAWAutoVerifyCheckBox.CheckedChanged += new System.EventHandler(this.RAWAutoVerifyCheckBox_CheckedChanged);
            this.HDR.Controls.Add(this.RAWAutoVerifyCheckBox);
            // RAWAutoDFUBootCheckBox
            this.RAWAutoDFUBootCheckBox.Location = new System.Drawing.Point(10, 120);
            this.RAWAutoDFUBootCheckBox.Name = "RAWAutoDFUBootCheckBox";
            this.RAWAutoDFUBootCheckBox.Text = "Auto DFU boot when a board is found";
            this.RAWAutoDFUBootCheckBox.AutoSize = true;
            this.RAWAutoDFUBootCheckBox.CheckedChanged += new System.EventHandler(this.RAWAutoDFUBootCheckBox_CheckedChanged);
            this.HDR.Controls.Add(this.RAWAutoDFUBootCheckBox);
            // GenBinFileHeaderbutton
            this.GenBinFileHeaderbutton.Location = new System.Drawing.Point(10, 155);
            this.GenBinFileHeaderbutton.Name = "GenBinFileHeaderbutton";
            this.GenBinFileHeaderbutton.Size = new System.Drawing.Size(150, 28);
            this.GenBinFileHeaderbutton.Text = "Generate .hdr file";
            this.GenBinFileHeaderbutton.Click += new System.EventHandler(this.GenBinFileHeaderbutton_Click);
            this.HDR.Controls.Add(this.GenBinFileHeaderbutton);
            // ProgStepLabel
            this.ProgStepLabel.Location = new System.Drawing.Point(10, 12);
            this.ProgStepLabel.Name = "ProgStepLabel";
            this.ProgStepLabel.Text = "Step";
            this.ProgStepLabel.AutoSize = true;
            this.PROG.Controls.Add(this.ProgStepLabel);
            // ProgStepUpDown
            this.ProgStepUpDown.Location = new System.Drawing.Point(50, 10);
            this.ProgStepUpDown.Name = "ProgStepUpDown";
            this.ProgStepUpDown.Size = new System.Drawing.Size(50, 20);
            this.ProgStepUpDown.Maximum = new decimal(new int[] { 9, 0, 0, 0 });
            this.ProgStepUpDown.ValueChanged += new System.EventHandler(this.ProgStepUpDown_ValueChanged);
            this.PROG.Controls.Add(this.ProgStepUpDown);
            // ProgAddStepButton
            this.ProgAddStepButton.Location = new System.Drawing.Point(110, 8);
            this.ProgAddStepButton.Name = "ProgAddStepButton";
            this.ProgAddStepButton.Size = new System.Drawing.Size(90, 24);
            this.ProgAddStepButton.Text = "Add step";
            this.ProgAddStepButton.Click += new System.EventHandler(this.ProgAddStepButton_Click);
            this.PROG.Controls.Add(this.ProgAddStepButton);
            // ProgClearSteps
            this.ProgClearSteps.Location = new System.Drawing.Point(210, 8);
            this.ProgClearSteps.Name = "ProgClearSteps";
            this.ProgClearSteps.Size = new System.Drawing.Size(90, 24);
            this.ProgClearSteps.Text = "Clear steps";
            this.ProgClearSteps.Click += new System.EventHandler(this.ProgClearSteps_Click);
            this.PROG.Controls.Add(this.ProgClearSteps);
            // checkBoxReadState
            this.checkBoxReadState.Location = new System.Drawing.Point(320, 11);
            this.checkBoxReadState.Name = "checkBoxReadState";
            this.checkBoxReadState.Text = "Read only";
            this.checkBoxReadState.AutoSize = true;
            this.checkBoxReadState.CheckedChanged += new System.EventHandler(this.checkBoxReadState_CheckedChanged);
            this.PROG.Controls.Add(this.checkBoxReadState);
            // ProgAlgoLabel
            this.ProgAlgoLabel.Location = new System.Drawing.Point(10, 45);
            this.ProgAlgoLabel.Name = "ProgAlgoLabel";
            this.ProgAlgoLabel.Text = "Algorithm";
            this.ProgAlgoLabel.AutoSize = true;
            this.PROG.Controls.Add(this.ProgAlgoLabel);
            // ProgAlgoTextBox
            this.ProgAlgoTextBox.Location = new System.Drawing.Point(90, 42);
            this.ProgAlgoTextBox.Name = "ProgAlgoTextBox";
            this.ProgAlgoTextBox.Size = new System.Drawing.Size(520, 20);
            this.ProgAlgoTextBox.TextChanged += new System.EventHandler(this.ProgAlgoTextBox_TextChanged);
            this.PROG.Controls.Add(this.ProgAlgoTextBox);
            // ProgAlgoBrowseButton
            this.ProgAlgoBrowseButton.Location = new System.Drawing.Point(620, 40);
            this.ProgAlgoBrowseButton.Name = "ProgAlgoBrowseButton";
            this.ProgAlgoBrowseButton.Size = new System.Drawing.Size(40, 24);
            this.ProgAlgoBrowseButton.Text = "...";
            this.ProgAlgoBrowseButton.Click += new System.EventHandler(this.ProgAlgoBrowseButton_Click);
            this.PROG.Controls.Add(this.ProgAlgoBrowseButton);
            // ProgFileLabel
            this.ProgFileLabel.Location = new System.Drawing.Point(10, 75);
            this.ProgFileLabel.Name = "ProgFileLabel";
            this.ProgFileLabel.Text = "Image";
            this.ProgFileLabel.AutoSize = true;
            this.PROG.Controls.Add(this.ProgFileLabel);
            // ProgFileTextBox
            this.ProgFileTextBox.Location = new System.Drawing.Point(90, 72);
            this.ProgFileTextBox.Name = "ProgFileTextBox";
            this.ProgFileTextBox.Size = new System.Drawing.Size(520, 20);
            this.ProgFileTextBox.TextChanged += new System.EventHandler(this.ProgFileTextBox_TextChanged);
            this.PROG.Controls.Add(this.ProgFileTextBox);
            // ProgFileBrowseButton
            this.ProgFileBrowseButton.Location = new System.Drawing.Point(620, 70);
            this.ProgFileBrowseButton.Name = "ProgFileBrowseButton";
            this.ProgFileBrowseButton.Size = new System.Drawing.Size(40, 24);
            this.ProgFileBrowseButton.Text = "...";
            this.ProgFileBrowseButton.Click += new System.EventHandler(this.ProgFileBrowseButton_Click);
            this.PROG.Controls.Add(this.ProgFileBrowseButton);
            // ProgOffsetLabel
            this.ProgOffsetLabel.Location = new System.Drawing.Point(10, 105);
            this.ProgOffsetLabel.Name = "ProgOffsetLabel";
            this.ProgOffsetLabel.Text = "Address";
            this.ProgOffsetLabel.AutoSize = true;
            this.PROG.Controls.Add(this.ProgOffsetLabel);
            // ProgOffsetTextBox
            this.ProgOffsetTextBox.Location = new System.Drawing.Point(90, 102);
            this.ProgOffsetTextBox.Name = "ProgOffsetTextBox";
            this.ProgOffsetTextBox.Size = new System.Drawing.Size(100, 20);
            this.ProgOffsetTextBox.TextChanged += new System.EventHandler(this.ProgOffsetTextBox_TextChanged);
            this.PROG.Controls.Add(this.ProgOffsetTextBox);
            // ProgSizeLabel
            this.ProgSizeLabel.Location = new System.Drawing.Point(205, 105);
            this.ProgSizeLabel.Name = "ProgSizeLabel";
            this.ProgSizeLabel.Text = "Size";
            this.ProgSizeLabel.AutoSize = true;
            this.PROG.Controls.Add(this.ProgSizeLabel);
            // ProgSizeTextBox
            this.ProgSizeTextBox.Location = new System.Drawing.Point(240, 102);
            this.ProgSizeTextBox.Name = "ProgSizeTextBox";
            this.ProgSizeTextBox.Size = new System.Drawing.Size(100, 20);
            this.ProgSizeTextBox.TextChanged += new System.EventHandler(this.ProgSizeTextBox_TextChanged);
            this.PROG.Controls.Add(this.ProgSizeTextBox);
            // ParamSizeLabel
            this.ParamSizeLabel.Location = new System.Drawing.Point(355, 105);
            this.ParamSizeLabel.Name = "ParamSizeLabel";
            this.ParamSizeLabel.Text = "Parameters";
            this.ParamSizeLabel.AutoSize = true;
            this.PROG.Controls.Add(this.ParamSizeLabel);
            // ParamSizeTextBox
            this.ParamSizeTextBox.Location = new System.Drawing.Point(430, 102);
            this.ParamSizeTextBox.Name = "ParamSizeTextBox";
            this.ParamSizeTextBox.Size = new System.Drawing.Size(100, 20);
            this.ParamSizeTextBox.TextChanged += new System.EventHandler(this.ParamSizeTextBox_TextChanged);
            this.PROG.Controls.Add(this.ParamSizeTextBox);
            // ProgEraseGroupBox
            this.ProgEraseGroupBox.Location = new System.Drawing.Point(10, 135);
            this.ProgEraseGroupBox.Name = "ProgEraseGroupBox";
            this.ProgEraseGroupBox.Size = new System.Drawing.Size(200, 100);
            this.ProgEraseGroupBox.Text = "Erase";
            this.PROG.Controls.Add(this.ProgEraseGroupBox);
            // progNoEraseRadio
            this.progNoEraseRadio.Location = new System.Drawing.Point(10, 20);
            this.progNoEraseRadio.Name = "progNoEraseRadio";
            this.progNoEraseRadio.Text = "None";
            this.progNoEraseRadio.AutoSize = true;
            this.progNoEraseRadio.CheckedChanged += new System.EventHandler(this.progNoEraseRadio_CheckedChanged);
            this.ProgEraseGroupBox.Controls.Add(this.progNoEraseRadio);
            // progRegionEraseRadio
            this.progRegionEraseRadio.Location = new System.Drawing.Point(10, 45);
            this.progRegionEraseRadio.Name = "progRegionEraseRadio";
            this.progRegionEraseRadio.Text = "Region";
            this.progRegionEraseRadio.AutoSize = true;
            this.progRegionEraseRadio.CheckedChanged += new System.EventHandler(this.progRegionEraseRadio_CheckedChanged);
            this.ProgEraseGroupBox.Controls.Add(this.progRegionEraseRadio);
            // ProgEraseDeviceRadio
            this.ProgEraseDeviceRadio.Location = new System.Drawing.Point(10, 70);
            this.ProgEraseDeviceRadio.Name = "ProgEraseDeviceRadio";
            this.ProgEraseDeviceRadio.Text = "Device";
            this.ProgEraseDeviceRadio.AutoSize = true;
            this.ProgEraseDeviceRadio.CheckedChanged += new System.EventHandler(this.ProgEraseDeviceRadio_CheckedChanged);
            this.ProgEraseGroupBox.Controls.Add(this.ProgEraseDeviceRadio);
            // ProgActionGroupBox
            this.ProgActionGroupBox.Location = new System.Drawing.Point(220, 135);
            this.ProgActionGroupBox.Name = "ProgActionGroupBox";
            this.ProgActionGroupBox.Size = new System.Drawing.Size(260, 100);
            this.ProgActionGroupBox.Text = "After programming";
            this.PROG.Controls.Add(this.ProgActionGroupBox);
            // progNothingRadio
            this.progNothingRadio.Location = new System.Drawing.Point(10, 20);
            this.progNothingRadio.Name = "progNothingRadio";
            this.progNothingRadio.Text = "Nothing";
            this.progNothingRadio.AutoSize = true;
            this.progNothingRadio.CheckedChanged += new System.EventHandler(this.progNothingRadio_CheckedChanged);
            this.ProgActionGroupBox.Controls.Add(this.progNothingRadio);
            // progResetRadio
            this.progResetRadio.Location = new System.Drawing.Point(10, 45);
            this.progResetRadio.Name = "progResetRadio";
            this.progResetRadio.Text = "Reset";
            this.progResetRadio.AutoSize = true;
            this.progResetRadio.CheckedChanged += new System.EventHandler(this.progResetRadio_CheckedChanged);
            this.ProgActionGroupBox.Controls.Add(this.progResetRadio);
            // ProgExecRadio
            this.ProgExecRadio.Location = new System.Drawing.Point(10, 70);
            this.ProgExecRadio.Name = "ProgExecRadio";
            this.ProgExecRadio.Text = "Execute at";
            this.ProgExecRadio.AutoSize = true;
            this.ProgExecRadio.CheckedChanged += new System.EventHandler(this.ProgExecRadio_CheckedChanged);
            this.ProgActionGroupBox.Controls.Add(this.ProgExecRadio);
            // ExecAddrTextBox
            this.ExecAddrTextBox.Location = new System.Drawing.Point(110, 69);
            this.ExecAddrTextBox.Name = "ExecAddrTextBox";
            this.ExecAddrTextBox.Size = new System.Drawing.Size(120, 20);
            this.ExecAddrTextBox.TextChanged += new System.EventHandler(this.ExecAddrTextBox_TextChanged);
            this.ProgActionGroupBox.Controls.Add(this.ExecAddrTextBox);
            // ProgInsertCheckSum
            this.ProgInsertCheckSum.Location = new System.Drawing.Point(495, 140);
            this.ProgInsertCheckSum.Name = "ProgInsertCheckSum";
            this.ProgInsertCheckSum.Text = "Insert checksum";
            this.ProgInsertCheckSum.AutoSize = true;
            this.ProgInsertCheckSum.CheckedChanged += new System.EventHandler(this.ProgInsertCheckSum_CheckedChanged);
            this.PROG.Controls.Add(this.ProgInsertCheckSum);
            // verifyCheckbox
            this.verifyCheckbox.Location = new System.Drawing.Point(495, 165);
            this.verifyCheckbox.Name = "verifyCheckbox";
            this.verifyCheckbox.Text = "Verify image";
            this.verifyCheckbox.AutoSize = true;
            this.verifyCheckbox.CheckedChanged += new System.EventHandler(this.verifyCheckbox_CheckedChanged);
            this.PROG.Controls.Add(this.verifyCheckbox);
            // ProgHoldOnResetCheckbox
            this.ProgHoldOnResetCheckbox.Location = new System.Drawing.Point(495, 190);
            this.ProgHoldOnResetCheckbox.Name = "ProgHoldOnResetCheckbox";
            this.ProgHoldOnResetCheckbox.Text = "Hold on reset";
            this.ProgHoldOnResetCheckbox.AutoSize = true;
            this.ProgHoldOnResetCheckbox.CheckedChanged += new System.EventHandler(this.ProgHoldOnResetCheckbox_CheckedChanged);
            this.PROG.Controls.Add(this.ProgHoldOnResetCheckbox);
            // ProgAutoStart
            this.ProgAutoStart.Location = new System.Drawing.Point(495, 215);
            this.ProgAutoStart.Name = "ProgAutoStart";
            this.ProgAutoStart.Text = "Auto start when a board is found";
            this.ProgAutoStart.AutoSize = true;
            this.ProgAutoStart.CheckedChanged += new System.EventHandler(this.ProgAutoStart_CheckedChanged);
            this.PROG.Controls.Add(this.ProgAutoStart);
            // EraseTimeoutLabel
            this.EraseTimeoutLabel.Location = new System.Drawing.Point(10, 252);
            this.EraseTimeoutLabel.Name = "EraseTimeoutLabel";
            this.EraseTimeoutLabel.Text = "Erase timeout (s)";
            this.EraseTimeoutLabel.AutoSize = true;
            this.PROG.Controls.Add(this.EraseTimeoutLabel);
            // to_erase_all
            this.to_erase_all.Location = new System.Drawing.Point(130, 250);
            this.to_erase_all.Name = "to_erase_all";
            this.to_erase_all.Size = new System.Drawing.Size(60, 20);
            this.to_erase_all.Maximum = new decimal(new int[] { 3600, 0, 0, 0 });
            this.to_erase_all.Value = new decimal(new int[] { 30, 0, 0, 0 });
            this.to_erase_all.ValueChanged += new System.EventHandler(this.to_erase_all_ValueChanged);
            this.PROG.Controls.Add(this.to_erase_all);
            // ProgTimeoutLabel
            this.ProgTimeoutLabel.Location = new System.Drawing.Point(220, 252);
            this.ProgTimeoutLabel.Name = "ProgTimeoutLabel";
            this.ProgTimeoutLabel.Text = "Program timeout (s)";
            this.ProgTimeoutLabel.AutoSize = true;
            this.PROG.Controls.Add(this.ProgTimeoutLabel);
            // to_prog_all
            this.to_prog_all.Location = new System.Drawing.Point(350, 250);
            this.to_prog_all.Name = "to_prog_all";
            this.to_prog_all.Size = new System.Drawing.Size(60, 20);
            this.to_prog_all.Maximum = new decimal(new int[] { 3600, 0, 0, 0 });
            this.to_prog_all.Value = new decimal(new int[] { 30, 0, 0, 0 });
            this.to_prog_all.ValueChanged += new System.EventHandler(this.to_prog_all_ValueChanged);
            this.PROG.Controls.Add(this.to_prog_all);
            // ReadTimeoutLabel
            this.ReadTimeoutLabel.Location = new System.Drawing.Point(10, 282);
            this.ReadTimeoutLabel.Name = "ReadTimeoutLabel";
            this.ReadTimeoutLabel.Text = "Read timeout (s)";
            this.ReadTimeoutLabel.AutoSize = true;
            this.PROG.Controls.Add(this.ReadTimeoutLabel);
            // to_read_all
            this.to_read_all.Location = new System.Drawing.Point(130, 280);
            this.to_read_all.Name = "to_read_all";
            this.to_read_all.Size = new System.Drawing.Size(60, 20);
            this.to_read_all.Maximum = new decimal(new int[] { 3600, 0, 0, 0 });
            this.to_read_all.Value = new decimal(new int[] { 30, 0, 0, 0 });
            this.to_read_all.ValueChanged += new System.EventHandler(this.to_read_all_ValueChanged);
            this.PROG.Controls.Add(this.to_read_all);
            // Stage2TimeoutLabel
            this.Stage2TimeoutLabel.Location = new System.Drawing.Point(220, 282);
            this.Stage2TimeoutLabel.Name = "Stage2TimeoutLabel";
            this.Stage2TimeoutLabel.Text = "Stage 2 timeout (s)";
            this.Stage2TimeoutLabel.AutoSize = true;
            this.PROG.Controls.Add(this.Stage2TimeoutLabel);
            // to_stage2num
            this.to_stage2num.Location = new System.Drawing.Point(350, 280);
            this.to_stage2num.Name = "to_stage2num";
            this.to_stage2num.Size = new System.Drawing.Size(60, 20);
            this.to_stage2num.Maximum = new decimal(new int[] { 3600, 0, 0, 0 });
            this.to_stage2num.Value = new decimal(new int[] { 5, 0, 0, 0 });
            this.to_stage2num.ValueChanged += new System.EventHandler(this.to_stage2num_ValueChanged);
            this.PROG.Controls.Add(this.to_stage2num);
            // otpFeatureEnableCheckbox
            this.otpFeatureEnableCheckbox.Location = new System.Drawing.Point(10, 10);
            this.otpFeatureEnableCheckbox.Name = "otpFeatureEnableCheckbox";
            this.otpFeatureEnableCheckbox.Text = "Enable OTP programming";
            this.otpFeatureEnableCheckbox.AutoSize = true;
            this.otpFeatureEnableCheckbox.CheckedChanged += new System.EventHandler(this.otpFeatureEnableCheckbox_CheckedChanged);
            this.SETTINGS.Controls.Add(this.otpFeatureEnableCheckbox);
            // simOTPCheckbox
            this.simOTPCheckbox.Location = new System.Drawing.Point(250, 10);
            this.simOTPCheckbox.Name = "simOTPCheckbox";
            this.simOTPCheckbox.Text = "Simulate OTP programming";
            this.simOTPCheckbox.AutoSize = true;
            this.simOTPCheckbox.CheckedChanged += new System.EventHandler(this.simOTPCheckbox_CheckedChanged);
            this.SETTINGS.Controls.Add(this.simOTPCheckbox);
            // progOTP1EnableCheckbox
            this.progOTP1EnableCheckbox.Location = new System.Drawing.Point(10, 40);
            this.progOTP1EnableCheckbox.Name = "progOTP1EnableCheckbox";
            this.progOTP1EnableCheckbox.Text = "Program OTP1";
            this.progOTP1EnableCheckbox.AutoSize = true;
            this.progOTP1EnableCheckbox.CheckedChanged += new System.EventHandler(this.progOTP1Checkbox_CheckedChanged);
            this.SETTINGS.Controls.Add(this.progOTP1EnableCheckbox);
            // otp1label
            this.otp1label.Location = new System.Drawing.Point(30, 67);
            this.otp1label.Name = "otp1label";
            this.otp1label.Text = "OTP1 file";
            this.otp1label.AutoSize = true;
            this.SETTINGS.Controls.Add(this.otp1label);
            // otp1FileTextBox
            this.otp1FileTextBox.Location = new System.Drawing.Point(100, 64);
            this.otp1FileTextBox.Name = "otp1FileTextBox";
            this.otp1FileTextBox.Size = new System.Drawing.Size(380, 20);
            this.SETTINGS.Controls.Add(this.otp1FileTextBox);
            // otp1FileButton
            this.otp1FileButton.Location = new System.Drawing.Point(490, 62);
            this.otp1FileButton.Name = "otp1FileButton";
            this.otp1FileButton.Size = new System.Drawing.Size(40, 24);
            this.otp1FileButton.Text = "...";
            this.otp1FileButton.Tag = this.otp1FileTextBox;
            this.otp1FileButton.Click += new System.EventHandler(this.otpFileButton_Click);
            this.SETTINGS.Controls.Add(this.otp1FileButton);
            // OTP1LockcheckBox
            this.OTP1LockcheckBox.Location = new System.Drawing.Point(545, 65);
            this.OTP1LockcheckBox.Name = "OTP1LockcheckBox";
            this.OTP1LockcheckBox.Text = "Lock OTP1";
            this.OTP1LockcheckBox.AutoSize = true;
            this.OTP1LockcheckBox.CheckedChanged += new System.EventHandler(this.OTP1LockcheckBox_CheckedChanged);
            this.SETTINGS.Controls.Add(this.OTP1LockcheckBox);
            // progOTP2EnableCheckbox
            this.progOTP2EnableCheckbox.Location = new System.Drawing.Point(10, 95);
            this.progOTP2EnableCheckbox.Name = "progOTP2EnableCheckbox";
            this.progOTP2EnableCheckbox.Text = "Program OTP2";
            this.progOTP2EnableCheckbox.AutoSize = true;
            this.progOTP2EnableCheckbox.CheckedChanged += new System.EventHandler(this.progOTP2Checkbox_CheckedChanged);
            this.SETTINGS.Controls.Add(this.progOTP2EnableCheckbox);
            // otp2label
            this.otp2label.Location = new System.Drawing.Point(30, 122);
            this.otp2label.Name = "otp2label";
            this.otp2label.Text = "OTP2 file";
            this.otp2label.AutoSize = true;
            this.SETTINGS.Controls.Add(this.otp2label);
            // otp2FileTextBox
            this.otp2FileTextBox.Location = new System.Drawing.Point(100, 119);
            this.otp2FileTextBox.Name = "otp2FileTextBox";
            this.otp2FileTextBox.Size = new System.Drawing.Size(380, 20);
            this.SETTINGS.Controls.Add(this.otp2FileTextBox);
            // otp2FileButton
            this.otp2FileButton.Location = new System.Drawing.Point(490, 117);
            this.otp2FileButton.Name = "otp2FileButton";
            this.otp2FileButton.Size = new System.Drawing.Size(40, 24);
            this.otp2FileButton.Text = "...";
            this.otp2FileButton.Tag = this.otp2FileTextBox;
            this.otp2FileButton.Click += new System.EventHandler(this.otpFileButton_Click);
            this.SETTINGS.Controls.Add(this.otp2FileButton);
            // OTP2LockcheckBox
            this.OTP2LockcheckBox.Location = new System.Drawing.Point(545, 120);
            this.OTP2LockcheckBox.Name = "OTP2LockcheckBox";
            this.OTP2LockcheckBox.Text = "Lock OTP2";
            this.OTP2LockcheckBox.AutoSize = true;
            this.OTP2LockcheckBox.CheckedChanged += new System.EventHandler(this.OTP2LockcheckBox_CheckedChanged);
            this.SETTINGS.Controls.Add(this.OTP2LockcheckBox);
            // vendorUsbIdEnableCheckbox
            this.vendorUsbIdEnableCheckbox.Location = new System.Drawing.Point(10, 150);
            this.vendorUsbIdEnableCheckbox.Name = "vendorUsbIdEnableCheckbox";
            this.vendorUsbIdEnableCheckbox.Text = "Program USB IDs";
            this.vendorUsbIdEnableCheckbox.AutoSize = true;
            this.vendorUsbIdEnableCheckbox.CheckedChanged += new System.EventHandler(this.vendorUsbIdEnableCheckbox_CheckedChanged);
            this.SETTINGS.Controls.Add(this.vendorUsbIdEnableCheckbox);
            // USBVIDPIDGroupBox
            this.USBVIDPIDGroupBox.Location = new System.Drawing.Point(10, 170);
            this.USBVIDPIDGroupBox.Name = "USBVIDPIDGroupBox";
            this.USBVIDPIDGroupBox.Size = new System.Drawing.Size(300, 55);
            this.USBVIDPIDGroupBox.Text = "USB IDs";
            this.SETTINGS.Controls.Add(this.USBVIDPIDGroupBox);
            // vendorIdText
            this.vendorIdText.Location = new System.Drawing.Point(8, 24);
            this.vendorIdText.Name = "vendorIdText";
            this.vendorIdText.Text = "Vendor";
            this.vendorIdText.AutoSize = true;
            this.USBVIDPIDGroupBox.Controls.Add(this.vendorIdText);
            // userVendorIdTextbox
            this.userVendorIdTextbox.Location = new System.Drawing.Point(60, 21);
            this.userVendorIdTextbox.Name = "userVendorIdTextbox";
            this.userVendorIdTextbox.Size = new System.Drawing.Size(80, 20);
            this.USBVIDPIDGroupBox.Controls.Add(this.userVendorIdTextbox);
            // productIdText
            this.productIdText.Location = new System.Drawing.Point(150, 24);
            this.productIdText.Name = "productIdText";
            this.productIdText.Text = "Product";
            this.productIdText.AutoSize = true;
            this.USBVIDPIDGroupBox.Controls.Add(this.productIdText);
            // userProductIdTextbox
            this.userProductIdTextbox.Location = new System.Drawing.Point(205, 21);
            this.userProductIdTextbox.Name = "userProductIdTextbox";
            this.userProductIdTextbox.Size = new System.Drawing.Size(80, 20);
            this.USBVIDPIDGroupBox.Controls.Add(this.userProductIdTextbox);
            // bootSourceEnableCheckbox
            this.bootSourceEnableCheckbox.Location = new System.Drawing.Point(330, 150);
            this.bootSourceEnableCheckbox.Name = "bootSourceEnableCheckbox";
            this.bootSourceEnableCheckbox.Text = "Program boot source";
            this.bootSourceEnableCheckbox.AutoSize = true;
            this.bootSourceEnableCheckbox.CheckedChanged += new System.EventHandler(this.bootSourceEnableCheckbox_CheckedChanged);
            this.SETTINGS.Controls.Add(this.bootSourceEnableCheckbox);
            // bootSourceGroup
            this.bootSourceGroup.Location = new System.Drawing.Point(330, 170);
            this.bootSourceGroup.Name = "bootSourceGroup";
            this.bootSourceGroup.Size = new System.Drawing.Size(250, 55);
            this.bootSourceGroup.Text = "Boot source";
            this.SETTINGS.Controls.Add(this.bootSourceGroup);
            // SelBootSourceText
            this.SelBootSourceText.Location = new System.Drawing.Point(8, 24);
            this.SelBootSourceText.Name = "SelBootSourceText";
            this.SelBootSourceText.Text = "Boot from";
            this.SelBootSourceText.AutoSize = true;
            this.bootSourceGroup.Controls.Add(this.SelBootSourceText);
            // bootSourceCombobox
            this.bootSourceCombobox.Location = new System.Drawing.Point(80, 21);
            this.bootSourceCombobox.Name = "bootSourceCombobox";
            this.bootSourceCombobox.Size = new System.Drawing.Size(160, 21);
            this.bootSourceCombobox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.bootSourceCombobox.Items.AddRange(new object[] { "Pins", "USART0", "SPIFI", "EMC 8-bit", "EMC 16-bit", "EMC 32-bit", "USB0", "USB1", "SPI (SSP0)", "USART3" });
            this.bootSourceGroup.Controls.Add(this.bootSourceCombobox);
            // jtagDisableCheckbox
            this.jtagDisableCheckbox.Location = new System.Drawing.Point(600, 150);
            this.jtagDisableCheckbox.Name = "jtagDisableCheckbox";
            this.jtagDisableCheckbox.Text = "Disable JTAG";
            this.jtagDisableCheckbox.AutoSize = true;
            this.jtagDisableCheckbox.CheckedChanged += new System.EventHandler(this.jtagDisableCheckbox_CheckedChanged);
            this.SETTINGS.Controls.Add(this.jtagDisableCheckbox);
            // gp21ProgEnableCheckbox
            this.gp21ProgEnableCheckbox.Location = new System.Drawing.Point(10, 235);
            this.gp21ProgEnableCheckbox.Name = "gp21ProgEnableCheckbox";
            this.gp21ProgEnableCheckbox.Text = "Program GP21";
            this.gp21ProgEnableCheckbox.AutoSize = true;
            this.gp21ProgEnableCheckbox.CheckedChanged += new System.EventHandler(this.gp21ProgEnableCheckbox_CheckedChanged);
            this.SETTINGS.Controls.Add(this.gp21ProgEnableCheckbox);
            // gp21ProgEnableText
            this.gp21ProgEnableText.Location = new System.Drawing.Point(130, 236);
            this.gp21ProgEnableText.Name = "gp21ProgEnableText";
            this.gp21ProgEnableText.Text = "GP21 file";
            this.gp21ProgEnableText.AutoSize = true;
            this.SETTINGS.Controls.Add(this.gp21ProgEnableText);
            // gp21ProgEnableTextFileBox
            this.gp21ProgEnableTextFileBox.Location = new System.Drawing.Point(200, 233);
            this.gp21ProgEnableTextFileBox.Name = "gp21ProgEnableTextFileBox";
            this.gp21ProgEnableTextFileBox.Size = new System.Drawing.Size(280, 20);
            this.SETTINGS.Controls.Add(this.gp21ProgEnableTextFileBox);
            // gp21ProgEnableTextFileButton
            this.gp21ProgEnableTextFileButton.Location = new System.Drawing.Point(490, 231);
            this.gp21ProgEnableTextFileButton.Name = "gp21ProgEnableTextFileButton";
            this.gp21ProgEnableTextFileButton.Size = new System.Drawing.Size(40, 24);
            this.gp21ProgEnableTextFileButton.Text = "...";
            this.gp21ProgEnableTextFileButton.Tag = this.gp21ProgEnableTextFileBox;
            this.gp21ProgEnableTextFileButton.Click += new System.EventHandler(this.otpFileButton_Click);
            this.SETTINGS.Controls.Add(this.gp21ProgEnableTextFileButton);
            // gp22ProgEnableCheckbox
            this.gp22ProgEnableCheckbox.Location = new System.Drawing.Point(10, 260);
            this.gp22ProgEnableCheckbox.Name = "gp22ProgEnableCheckbox";
            this.gp22ProgEnableCheckbox.Text = "Program GP22";
            this.gp22ProgEnableCheckbox.AutoSize = true;
            this.gp22ProgEnableCheckbox.CheckedChanged += new System.EventHandler(this.gp22ProgEnableCheckbox_CheckedChanged);
            this.SETTINGS.Controls.Add(this.gp22ProgEnableCheckbox);
            // gp22ProgEnableText
            this.gp22ProgEnableText.Location = new System.Drawing.Point(130, 261);
            this.gp22ProgEnableText.Name = "gp22ProgEnableText";
            this.gp22ProgEnableText.Text = "GP22 file";
            this.gp22ProgEnableText.AutoSize = true;
            this.SETTINGS.Controls.Add(this.gp22ProgEnableText);
            // gp22ProgEnableTextFileBox
            this.gp22ProgEnableTextFileBox.Location = new System.Drawing.Point(200, 258);
            this.gp22ProgEnableTextFileBox.Name = "gp22ProgEnableTextFileBox";
            this.gp22ProgEnableTextFileBox.Size = new System.Drawing.Size(280, 20);
            this.SETTINGS.Controls.Add(this.gp22ProgEnableTextFileBox);
            // gp22ProgEnableTextFileButton
            this.gp22ProgEnableTextFileButton.Location = new System.Drawing.Point(490, 256);
            this.gp22ProgEnableTextFileButton.Name = "gp22ProgEnableTextFileButton";
            this.gp22ProgEnableTextFileButton.Size = new System.Drawing.Size(40, 24);
            this.gp22ProgEnableTextFileButton.Text = "...";
            this.gp22ProgEnableTextFileButton.Tag = this.gp22ProgEnableTextFileBox;
            this.gp22ProgEnableTextFileButton.Click += new System.EventHandler(this.otpFileButton_Click);
            this.SETTINGS.Controls.Add(this.gp22ProgEnableTextFileButton);
            // OTPEnableAreYouSureCheckbox
            this.OTPEnableAreYouSureCheckbox.Location = new System.Drawing.Point(10, 290);
            this.OTPEnableAreYouSureCheckbox.Name = "OTPEnableAreYouSureCheckbox";
            this.OTPEnableAreYouSureCheckbox.Text = "I understand that OTP programming cannot be undone";
            this.OTPEnableAreYouSureCheckbox.AutoSize = true;
            this.OTPEnableAreYouSureCheckbox.CheckedChanged += new System.EventHandler(this.OTPEnableAreYouSureCheckbox_CheckedChanged);
            this.SETTINGS.Controls.Add(this.OTPEnableAreYouSureCheckbox);
            // progFuseChainCheckbox
            this.progFuseChainCheckbox.Location = new System.Drawing.Point(400, 290);
            this.progFuseChainCheckbox.Name = "progFuseChainCheckbox";
            this.progFuseChainCheckbox.Text = "Program fuse chain";
            this.progFuseChainCheckbox.AutoSize = true;
            this.SETTINGS.Controls.Add(this.progFuseChainCheckbox);
            // DownloadButton
            this.DownloadButton.Location = new System.Drawing.Point(748, 40);
            this.DownloadButton.Name = "DownloadButton";
            this.DownloadButton.Size = new System.Drawing.Size(100, 40);
            this.DownloadButton.Text = "Start";
            this.DownloadButton.Enabled = false;
            this.DownloadButton.Click += new System.EventHandler(this.DownloadButton_Click);
            // ClearTextButton
            this.ClearTextButton.Location = new System.Drawing.Point(748, 90);
            this.ClearTextButton.Name = "ClearTextButton";
            this.ClearTextButton.Size = new System.Drawing.Size(100, 30);
            this.ClearTextButton.Text = "Clear logs";
            this.ClearTextButton.Click += new System.EventHandler(this.ClearTextButton_Click);
            // CloseButton
            this.CloseButton.Location = new System.Drawing.Point(748, 130);
            this.CloseButton.Name = "CloseButton";
            this.CloseButton.Size = new System.Drawing.Size(100, 30);
            this.CloseButton.Text = "Close";
            this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
            // ProgramProgressBar
            this.ProgramProgressBar.Location = new System.Drawing.Point(748, 170);
            this.ProgramProgressBar.Name = "ProgramProgressBar";
            this.ProgramProgressBar.Size = new System.Drawing.Size(100, 20);
            this.ProgramProgressBar.Click += new System.EventHandler(this.ProgramProgressBar_Click);
            // LogTabControl
            this.LogTabControl.Location = new System.Drawing.Point(8, 378);
            this.LogTabControl.Name = "LogTabControl";
            this.LogTabControl.Size = new System.Drawing.Size(840, 150);
            // OutputTabPage
            this.OutputTabPage.Name = "OutputTabPage";
            this.OutputTabPage.Text = "Output";
            this.OutputTabPage.UseVisualStyleBackColor = true;
            this.LogTabControl.Controls.Add(this.OutputTabPage);
            // lstResults
            this.lstResults.Name = "lstResults";
            this.lstResults.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstResults.HorizontalScrollbar = true;
            this.OutputTabPage.Controls.Add(this.lstResults);
            // progStatusText
            this.progStatusText.Location = new System.Drawing.Point(8, 532);
            this.progStatusText.Name = "progStatusText";
            this.progStatusText.Size = new System.Drawing.Size(840, 100);
            this.progStatusText.HorizontalScrollbar = true;
            // LinkStep1Panel
            this.LinkStep1Panel.Location = new System.Drawing.Point(8, 32);
            this.LinkStep1Panel.Name = "LinkStep1Panel";
            this.LinkStep1Panel.Size = new System.Drawing.Size(730, 60);
            this.LinkStep1Panel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            // Step1Lamp
            this.Step1Lamp.Location = new System.Drawing.Point(8, 8);
            this.Step1Lamp.Name = "Step1Lamp";
            this.Step1Lamp.Size = new System.Drawing.Size(210, 42);
            this.Step1Lamp.Text = "1. Connect the board in DFU mode";
            this.Step1Lamp.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.LinkStep1Panel.Controls.Add(this.Step1Lamp);
            // Link2AutoProgCheckBox
            this.Link2AutoProgCheckBox.Location = new System.Drawing.Point(230, 8);
            this.Link2AutoProgCheckBox.Name = "Link2AutoProgCheckBox";
            this.Link2AutoProgCheckBox.Text = "Program automatically";
            this.Link2AutoProgCheckBox.AutoSize = true;
            this.Link2AutoProgCheckBox.CheckedChanged += new System.EventHandler(this.Link2AutoProgCheckBox_CheckedChanged);
            this.LinkStep1Panel.Controls.Add(this.Link2AutoProgCheckBox);
            // checkBoxSkipStage1
            this.checkBoxSkipStage1.Location = new System.Drawing.Point(230, 32);
            this.checkBoxSkipStage1.Name = "checkBoxSkipStage1";
            this.checkBoxSkipStage1.Text = "Skip stage 1 (algorithm already running)";
            this.checkBoxSkipStage1.AutoSize = true;
            this.LinkStep1Panel.Controls.Add(this.checkBoxSkipStage1);
            // Link2DebugEnable
            this.Link2DebugEnable.Location = new System.Drawing.Point(420, 8);
            this.Link2DebugEnable.Name = "Link2DebugEnable";
            this.Link2DebugEnable.Text = "Debug";
            this.Link2DebugEnable.AutoSize = true;
            this.Link2DebugEnable.CheckedChanged += new System.EventHandler(this.Link2DebugEnable_CheckedChanged);
            this.LinkStep1Panel.Controls.Add(this.Link2DebugEnable);
            // LinkStep2Panel
            this.LinkStep2Panel.Location = new System.Drawing.Point(8, 96);
            this.LinkStep2Panel.Name = "LinkStep2Panel";
            this.LinkStep2Panel.Size = new System.Drawing.Size(730, 278);
            this.LinkStep2Panel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            // Step2Lamp
            this.Step2Lamp.Location = new System.Drawing.Point(8, 8);
            this.Step2Lamp.Name = "Step2Lamp";
            this.Step2Lamp.Size = new System.Drawing.Size(210, 42);
            this.Step2Lamp.Text = "2. Select the image and start";
            this.Step2Lamp.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.LinkStep2Panel.Controls.Add(this.Step2Lamp);
            // Link2ProgSelBox
            this.Link2ProgSelBox.Location = new System.Drawing.Point(230, 16);
            this.Link2ProgSelBox.Name = "Link2ProgSelBox";
            this.Link2ProgSelBox.Size = new System.Drawing.Size(300, 21);
            this.Link2ProgSelBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Link2ProgSelBox.SelectedIndexChanged += new System.EventHandler(this.Link2ProgSelBox_SelectedIndexChanged);
            this.LinkStep2Panel.Controls.Add(this.Link2ProgSelBox);
            // Link2ProgStartButton
            this.Link2ProgStartButton.Location = new System.Drawing.Point(550, 12);
            this.Link2ProgStartButton.Name = "Link2ProgStartButton";
            this.Link2ProgStartButton.Size = new System.Drawing.Size(100, 30);
            this.Link2ProgStartButton.Text = "Start";
            this.Link2ProgStartButton.Enabled = false;
            this.Link2ProgStartButton.Click += new System.EventHandler(this.Link2ProgStartButton_Click);
            this.LinkStep2Panel.Controls.Add(this.Link2ProgStartButton);
            // Link2ProgSelDesc
            this.Link2ProgSelDesc.Location = new System.Drawing.Point(8, 58);
            this.Link2ProgSelDesc.Name = "Link2ProgSelDesc";
            this.Link2ProgSelDesc.Size = new System.Drawing.Size(450, 210);
            this.Link2ProgSelDesc.ReadOnly = true;
            this.LinkStep2Panel.Controls.Add(this.Link2ProgSelDesc);
            // Link2PictureBox
            this.Link2PictureBox.Location = new System.Drawing.Point(468, 58);
            this.Link2PictureBox.Name = "Link2PictureBox";
            this.Link2PictureBox.Size = new System.Drawing.Size(250, 210);
            this.Link2PictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.LinkStep2Panel.Controls.Add(this.Link2PictureBox);
            // LinkStep3Panel
            this.LinkStep3Panel.Location = new System.Drawing.Point(8, 378);
            this.LinkStep3Panel.Name = "LinkStep3Panel";
            this.LinkStep3Panel.Size = new System.Drawing.Size(730, 150);
            this.LinkStep3Panel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            // Step3Lamp
            this.Step3Lamp.Location = new System.Drawing.Point(8, 8);
            this.Step3Lamp.Name = "Step3Lamp";
            this.Step3Lamp.Size = new System.Drawing.Size(300, 42);
            this.Step3Lamp.Text = "Verify Program Operation";
            this.Step3Lamp.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.LinkStep3Panel.Controls.Add(this.Step3Lamp);
            // LPCDfuFrm
            this.ClientSize = new System.Drawing.Size(860, 660);
            this.Controls.Add(this.ModeTabControl);
            this.Controls.Add(this.DownloadButton);
            this.Controls.Add(this.ClearTextButton);
            this.Controls.Add(this.CloseButton);
            this.Controls.Add(this.ProgramProgressBar);
            this.Controls.Add(this.LogTabControl);
            this.Controls.Add(this.progStatusText);
            this.Controls.Add(this.LinkStep1Panel);
            this.Controls.Add(this.LinkStep2Panel);
            this.Controls.Add(this.LinkStep3Panel);
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.statusStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "LPCDfuFrm";
            this.Text = "DFU programming utility";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.LPCDfuFrm_FormClosing);
            this.Resize += new System.EventHandler(this.LPCDfuFrm_Resize);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel ModeStatusLabel;
        private System.Windows.Forms.ToolStripStatusLabel SpeedStatusLabel;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.NotifyIcon notifyIcon1;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem loadToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem locateINIFileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveLogsToFilesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem optionsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem operatingModeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem normalToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem link2ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem lockUnlockDFUUtilityToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpPagesOnLpcwarecomToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem dFUUtilityDownloadPageToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem link2ProgrammingUtilityToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemRestore;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemLPCware;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemShutdown;
        private System.Windows.Forms.TabControl ModeTabControl;
        private System.Windows.Forms.TabPage HDR;
        private System.Windows.Forms.TabPage PROG;
        private System.Windows.Forms.TabPage SETTINGS;
        private System.Windows.Forms.Label RAWfileLabel;
        private System.Windows.Forms.TextBox RAWfileTextBox;
        private System.Windows.Forms.Button RAWfileBrowseButton;
        private System.Windows.Forms.CheckBox RAWAutoGenHeaderCheckBox;
        private System.Windows.Forms.CheckBox RAWAutoVerifyCheckBox;
        private System.Windows.Forms.CheckBox RAWAutoDFUBootCheckBox;
        private System.Windows.Forms.Button GenBinFileHeaderbutton;
        private System.Windows.Forms.Label ProgStepLabel;
        private System.Windows.Forms.NumericUpDown ProgStepUpDown;
        private System.Windows.Forms.Button ProgAddStepButton;
        private System.Windows.Forms.Button ProgClearSteps;
        private System.Windows.Forms.CheckBox checkBoxReadState;
        private System.Windows.Forms.Label ProgAlgoLabel;
        private System.Windows.Forms.TextBox ProgAlgoTextBox;
        private System.Windows.Forms.Button ProgAlgoBrowseButton;
        private System.Windows.Forms.Label ProgFileLabel;
        private System.Windows.Forms.TextBox ProgFileTextBox;
        private System.Windows.Forms.Button ProgFileBrowseButton;
        private System.Windows.Forms.Label ProgOffsetLabel;
        private System.Windows.Forms.TextBox ProgOffsetTextBox;
        private System.Windows.Forms.Label ProgSizeLabel;
        private System.Windows.Forms.TextBox ProgSizeTextBox;
        private System.Windows.Forms.Label ParamSizeLabel;
        private System.Windows.Forms.TextBox ParamSizeTextBox;
        private System.Windows.Forms.GroupBox ProgEraseGroupBox;
        private System.Windows.Forms.RadioButton progNoEraseRadio;
        private System.Windows.Forms.RadioButton progRegionEraseRadio;
        private System.Windows.Forms.RadioButton ProgEraseDeviceRadio;
        private System.Windows.Forms.GroupBox ProgActionGroupBox;
        private System.Windows.Forms.RadioButton progNothingRadio;
        private System.Windows.Forms.RadioButton progResetRadio;
        private System.Windows.Forms.RadioButton ProgExecRadio;
        private System.Windows.Forms.TextBox ExecAddrTextBox;
        private System.Windows.Forms.CheckBox ProgInsertCheckSum;
        private System.Windows.Forms.CheckBox verifyCheckbox;
        private System.Windows.Forms.CheckBox ProgHoldOnResetCheckbox;
        private System.Windows.Forms.CheckBox ProgAutoStart;
        private System.Windows.Forms.Label EraseTimeoutLabel;
        private System.Windows.Forms.NumericUpDown to_erase_all;
        private System.Windows.Forms.Label ProgTimeoutLabel;
        private System.Windows.Forms.NumericUpDown to_prog_all;
        private System.Windows.Forms.Label ReadTimeoutLabel;
        private System.Windows.Forms.NumericUpDown to_read_all;
        private System.Windows.Forms.Label Stage2TimeoutLabel;
        private System.Windows.Forms.NumericUpDown to_stage2num;
        private System.Windows.Forms.CheckBox otpFeatureEnableCheckbox;
        private System.Windows.Forms.CheckBox simOTPCheckbox;
        private System.Windows.Forms.CheckBox progOTP1EnableCheckbox;
        private System.Windows.Forms.Label otp1label;
        private System.Windows.Forms.TextBox otp1FileTextBox;
        private System.Windows.Forms.Button otp1FileButton;
        private System.Windows.Forms.CheckBox OTP1LockcheckBox;
        private System.Windows.Forms.CheckBox progOTP2EnableCheckbox;
        private System.Windows.Forms.Label otp2label;
        private System.Windows.Forms.TextBox otp2FileTextBox;
        private System.Windows.Forms.Button otp2FileButton;
        private System.Windows.Forms.CheckBox OTP2LockcheckBox;
        private System.Windows.Forms.CheckBox vendorUsbIdEnableCheckbox;
        private System.Windows.Forms.GroupBox USBVIDPIDGroupBox;
        private System.Windows.Forms.Label vendorIdText;
        private System.Windows.Forms.TextBox userVendorIdTextbox;
        private System.Windows.Forms.Label productIdText;
        private System.Windows.Forms.TextBox userProductIdTextbox;
        private System.Windows.Forms.CheckBox bootSourceEnableCheckbox;
        private System.Windows.Forms.GroupBox bootSourceGroup;
        private System.Windows.Forms.Label SelBootSourceText;
        private System.Windows.Forms.ComboBox bootSourceCombobox;
        private System.Windows.Forms.CheckBox jtagDisableCheckbox;
        private System.Windows.Forms.CheckBox gp21ProgEnableCheckbox;
        private System.Windows.Forms.Label gp21ProgEnableText;
        private System.Windows.Forms.TextBox gp21ProgEnableTextFileBox;
        private System.Windows.Forms.Button gp21ProgEnableTextFileButton;
        private System.Windows.Forms.CheckBox gp22ProgEnableCheckbox;
        private System.Windows.Forms.Label gp22ProgEnableText;
        private System.Windows.Forms.TextBox gp22ProgEnableTextFileBox;
        private System.Windows.Forms.Button gp22ProgEnableTextFileButton;
        private System.Windows.Forms.CheckBox OTPEnableAreYouSureCheckbox;
        private System.Windows.Forms.CheckBox progFuseChainCheckbox;
        private System.Windows.Forms.Button DownloadButton;
        private System.Windows.Forms.Button ClearTextButton;
        private System.Windows.Forms.Button CloseButton;
        private System.Windows.Forms.ProgressBar ProgramProgressBar;
        private System.Windows.Forms.TabControl LogTabControl;
        private System.Windows.Forms.TabPage OutputTabPage;
        private System.Windows.Forms.ListBox lstResults;
        private System.Windows.Forms.ListBox progStatusText;
        private System.Windows.Forms.Panel LinkStep1Panel;
        private System.Windows.Forms.Label Step1Lamp;
        private System.Windows.Forms.CheckBox Link2AutoProgCheckBox;
        private System.Windows.Forms.CheckBox checkBoxSkipStage1;
        private System.Windows.Forms.CheckBox Link2DebugEnable;
        private System.Windows.Forms.Panel LinkStep2Panel;
        private System.Windows.Forms.Label Step2Lamp;
        private System.Windows.Forms.ComboBox Link2ProgSelBox;
        private System.Windows.Forms.Button Link2ProgStartButton;
        private System.Windows.Forms.RichTextBox Link2ProgSelDesc;
        private System.Windows.Forms.PictureBox Link2PictureBox;
        private System.Windows.Forms.Panel LinkStep3Panel;
        private System.Windows.Forms.Label Step3Lamp;
    }
}
