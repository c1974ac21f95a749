using System.Windows.Forms;

namespace WMR100WxStation 
{
    partial class InternetOptionsForm
    {
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InternetOptionsForm));
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.tcOptions = new System.Windows.Forms.TabControl();
            this.tbGeneral = new System.Windows.Forms.TabPage();
            this.gbServerPorts = new System.Windows.Forms.GroupBox();
            this.label31 = new System.Windows.Forms.Label();
            this.nudServerTcpPort = new System.Windows.Forms.NumericUpDown();
            this.label63 = new System.Windows.Forms.Label();
            this.nudServerUdpPort = new System.Windows.Forms.NumericUpDown();
            this.label62 = new System.Windows.Forms.Label();
            this.gbDialUp = new System.Windows.Forms.GroupBox();
            this.tbAutoDial = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.lbAutoDial = new System.Windows.Forms.Label();
            this.cbAutoDial = new System.Windows.Forms.CheckBox();
            this.gbPwsGeneral = new System.Windows.Forms.GroupBox();
            this.cbTempRqd4Upload = new System.Windows.Forms.CheckBox();
            this.cbFatalErrors = new System.Windows.Forms.CheckBox();
            this.cbAllValid4Upload = new System.Windows.Forms.CheckBox();
            this.tpWu = new System.Windows.Forms.TabPage();
            this.gbWxUgnd = new System.Windows.Forms.GroupBox();
            this.label12 = new System.Windows.Forms.Label();
            this.lbWuCamFile = new System.Windows.Forms.Label();
            this.btnWuCamFile = new System.Windows.Forms.Button();
            this.lbTest = new System.Windows.Forms.Label();
            this.cbWuWebCam = new System.Windows.Forms.CheckBox();
            this.tbWebCam = new System.Windows.Forms.TextBox();
            this.lblWebCam = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.btnDefaultWuUrl = new System.Windows.Forms.Button();
            this.btnWuTest = new System.Windows.Forms.Button();
            this.lbWuIntervalUnits = new System.Windows.Forms.Label();
            this.LbWuInterval = new System.Windows.Forms.Label();
            this.nudWuInterval = new System.Windows.Forms.NumericUpDown();
            this.cbWuEnable = new System.Windows.Forms.CheckBox();
            this.tbWuUrl = new System.Windows.Forms.TextBox();
            this.tbWuPwd = new System.Windows.Forms.TextBox();
            this.tbWuId = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.lbWuPwd = new System.Windows.Forms.Label();
            this.tpPws = new System.Windows.Forms.TabPage();
            this.gbPwsWx = new System.Windows.Forms.GroupBox();
            this.label8 = new System.Windows.Forms.Label();
            this.btnDefaultPwsUrl = new System.Windows.Forms.Button();
            this.btnPwsTest = new System.Windows.Forms.Button();
            this.label30 = new System.Windows.Forms.Label();
            this.lbPwsInterval = new System.Windows.Forms.Label();
            this.nudPwsInterval = new System.Windows.Forms.NumericUpDown();
            this.cbPwsEnable = new System.Windows.Forms.CheckBox();
            this.tbPwsUrl = new System.Windows.Forms.TextBox();
            this.tbPwsPwd = new System.Windows.Forms.TextBox();
            this.tbPwsId = new System.Windows.Forms.TextBox();
            this.label32 = new System.Windows.Forms.Label();
            this.label33 = new System.Windows.Forms.Label();
            this.label61 = new System.Windows.Forms.Label();
            this.tpCwop = new System.Windows.Forms.TabPage();
            this.gbCwop = new System.Windows.Forms.GroupBox();
            this.label9 = new System.Windows.Forms.Label();
            this.gbCwopSensorDisables = new System.Windows.Forms.GroupBox();
            this.cbCwopDisableWind = new System.Windows.Forms.CheckBox();
            this.cbCwopDisableTemp = new System.Windows.Forms.CheckBox();
            this.cbCwopDisableRain = new System.Windows.Forms.CheckBox();
            this.nudCwopPort = new System.Windows.Forms.NumericUpDown();
            this.label14 = new System.Windows.Forms.Label();
            this.btnDefaultCwopUrl = new System.Windows.Forms.Button();
            this.btnCwopTest = new System.Windows.Forms.Button();
            this.label16 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.nudCwopInterval = new System.Windows.Forms.NumericUpDown();
            this.cbCwopEnable = new System.Windows.Forms.CheckBox();
            this.tbCwopUrl = new System.Windows.Forms.TextBox();
            this.tbCwopId = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.tpAwekas = new System.Windows.Forms.TabPage();
            this.label26 = new System.Windows.Forms.Label();
            this.gbAwekas = new System.Windows.Forms.GroupBox();
            this.lbAwekasUpload2 = new System.Windows.Forms.Label();
            this.tbAwekasTgtDir = new System.Windows.Forms.TextBox();
            this.lbAwekasUpload4 = new System.Windows.Forms.Label();
            this.tbAwekasFtpSite = new System.Windows.Forms.TextBox();
            this.lbAwekasUpload1 = new System.Windows.Forms.Label();
            this.cbAwekasEnable = new System.Windows.Forms.CheckBox();
            this.label22 = new System.Windows.Forms.Label();
            this.btnAwekasFolder = new System.Windows.Forms.Button();
            this.lbAwekasOutputFolder = new System.Windows.Forms.Label();
            this.tpFtpSites = new System.Windows.Forms.TabPage();
            this.btnFtpSiteDelete = new System.Windows.Forms.Button();
            this.label7 = new System.Windows.Forms.Label();
            this.gbFtpSites = new System.Windows.Forms.GroupBox();
            this.dgvFtpSites = new System.Windows.Forms.DataGridView();
            this.tpFtpTagProc = new System.Windows.Forms.TabPage();
            this.btnFtpItemDelete = new System.Windows.Forms.Button();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.gbFtpFiles = new System.Windows.Forms.GroupBox();
            this.dgvFtpItems = new System.Windows.Forms.DataGridView();
            this.tpFtpMore = new System.Windows.Forms.TabPage();
            this.btnFtpUploadDelete = new System.Windows.Forms.Button();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.dgvFtpUploads = new System.Windows.Forms.DataGridView();
            this.tpFtpGraphics = new System.Windows.Forms.TabPage();
            this.tbFtpGraphicsHelp = new System.Windows.Forms.TextBox();
            this.cbEnableFtpGraphics = new System.Windows.Forms.CheckBox();
            this.gbGraphicsConfig = new System.Windows.Forms.GroupBox();
            this.label21 = new System.Windows.Forms.Label();
            this.lbPngSize = new System.Windows.Forms.Label();
            this.btnFtpGraphicsFolder = new System.Windows.Forms.Button();
            this.lbFtpGraphicsFolder = new System.Windows.Forms.Label();
            this.cbFtpGraphicsCoupled = new System.Windows.Forms.CheckBox();
            this.lbPngHeight = new System.Windows.Forms.Label();
            this.nudFtpGraphWidth = new System.Windows.Forms.NumericUpDown();
            this.nudFtpGraphHeight = new System.Windows.Forms.NumericUpDown();
            this.lbPngWidth = new System.Windows.Forms.Label();
            this.gbGraphicsUpload = new System.Windows.Forms.GroupBox();
            this.lbGraphUpload2 = new System.Windows.Forms.Label();
            this.tbFtpGraphicsTgtDir = new System.Windows.Forms.TextBox();
            this.lbGraphUpload4 = new System.Windows.Forms.Label();
            this.tbFtpGraphicsSite = new System.Windows.Forms.TextBox();
            this.lbGraphUpload1 = new System.Windows.Forms.Label();
            this.cbUploadGraphics = new System.Windows.Forms.CheckBox();
            this.tpFtp1 = new System.Windows.Forms.TabPage();
            this.gbFtpPreProcess = new System.Windows.Forms.GroupBox();
            this.btnClearFtpPreproc = new System.Windows.Forms.Button();
            this.textBox6 = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.btnFtpPreprocFile = new System.Windows.Forms.Button();
            this.lbFtpPreprocFile = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.nudFtpPreprocTime = new System.Windows.Forms.NumericUpDown();
            this.gbFtpMisc = new System.Windows.Forms.GroupBox();
            this.lblEclipseRadiusUnits = new System.Windows.Forms.Label();
            this.nudEclipseSearchRadius = new System.Windows.Forms.NumericUpDown();
            this.label49 = new System.Windows.Forms.Label();
            this.label80 = new System.Windows.Forms.Label();
            this.tbFtpDescription = new System.Windows.Forms.TextBox();
            this.gbFtpControl = new System.Windows.Forms.GroupBox();
            this.label23 = new System.Windows.Forms.Label();
            this.btnFtpTest = new System.Windows.Forms.Button();
            this.btnValidateFtpConfig = new System.Windows.Forms.Button();
            this.nudFtpIntervalMinutes = new System.Windows.Forms.NumericUpDown();
            this.label20 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.cbFtpEnable = new System.Windows.Forms.CheckBox();
            this.btnResetOptions = new System.Windows.Forms.Button();
            this.label39 = new System.Windows.Forms.Label();
            this.label35 = new System.Windows.Forms.Label();
            this.label37 = new System.Windows.Forms.Label();
            this.label36 = new System.Windows.Forms.Label();
            this.label41 = new System.Windows.Forms.Label();
            this.label40 = new System.Windows.Forms.Label();
            this.label38 = new System.Windows.Forms.Label();
            this.cbPassiveFtp = new System.Windows.Forms.CheckBox();
            this.cbFtpUnsafeSsl = new System.Windows.Forms.CheckBox();
            this.cbFtpUseSsl = new System.Windows.Forms.CheckBox();
            this.tbFtpUrl = new System.Windows.Forms.TextBox();
            this.tbFtpPassword = new System.Windows.Forms.TextBox();
            this.tbFtpUserId = new System.Windows.Forms.TextBox();
            this.lblFtpUrl = new System.Windows.Forms.Label();
            this.label52 = new System.Windows.Forms.Label();
            this.label53 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.numericUpDown1 = new System.Windows.Forms.NumericUpDown();
            this.button1 = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.cbFtpEnabled = new System.Windows.Forms.CheckBox();
            this.label54 = new System.Windows.Forms.Label();
            this.label55 = new System.Windows.Forms.Label();
            this.cbWuRapidFire = new System.Windows.Forms.CheckBox();
            this.tcOptions.SuspendLayout();
            this.tbGeneral.SuspendLayout();
            this.gbServerPorts.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudServerTcpPort)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudServerUdpPort)).BeginInit();
            this.gbDialUp.SuspendLayout();
            this.gbPwsGeneral.SuspendLayout();
            this.tpWu.SuspendLayout();
            this.gbWxUgnd.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudWuInterval)).BeginInit();
            this.tpPws.SuspendLayout();
            this.gbPwsWx.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudPwsInterval)).BeginInit();
            this.tpCwop.SuspendLayout();
            this.gbCwop.SuspendLayout();
            this.gbCwopSensorDisables.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudCwopPort)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCwopInterval)).BeginInit();
            this.tpAwekas.SuspendLayout();
            this.gbAwekas.SuspendLayout();
            this.tpFtpSites.SuspendLayout();
            this.gbFtpSites.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvFtpSites)).BeginInit();
            this.tpFtpTagProc.SuspendLayout();
            this.gbFtpFiles.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvFtpItems)).BeginInit();
            this.tpFtpMore.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvFtpUploads)).BeginInit();
            this.tpFtpGraphics.SuspendLayout();
            this.gbGraphicsConfig.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudFtpGraphWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudFtpGraphHeight)).BeginInit();
            this.gbGraphicsUpload.SuspendLayout();
            this.tpFtp1.SuspendLayout();
            this.gbFtpPreProcess.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudFtpPreprocTime)).BeginInit();
            this.gbFtpMisc.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudEclipseSearchRadius)).BeginInit();
            this.gbFtpControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudFtpIntervalMinutes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).BeginInit();
            this.SuspendLayout();
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(489, 411);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(58, 23);
            this.btnSave.TabIndex = 98;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(555, 411);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(58, 23);
            this.btnCancel.TabIndex = 99;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // tcOptions
            // 
            this.tcOptions.Controls.Add(this.tbGeneral);
            this.tcOptions.Controls.Add(this.tpWu);
            this.tcOptions.Controls.Add(this.tpPws);
            this.tcOptions.Controls.Add(this.tpCwop);
            this.tcOptions.Controls.Add(this.tpAwekas);
            this.tcOptions.Controls.Add(this.tpFtpSites);
            this.tcOptions.Controls.Add(this.tpFtpTagProc);
            this.tcOptions.Controls.Add(this.tpFtpMore);
            this.tcOptions.Controls.Add(this.tpFtpGraphics);
            this.tcOptions.Controls.Add(this.tpFtp1);
            this.tcOptions.Location = new System.Drawing.Point(7, 9);
            this.tcOptions.Multiline = true;
            this.tcOptions.Name = "tcOptions";
            this.tcOptions.SelectedIndex = 0;
            this.tcOptions.Size = new System.Drawing.Size(613, 393);
            this.tcOptions.TabIndex = 1;
            this.tcOptions.SelectedIndexChanged += new System.EventHandler(this.tcOptions_SelectedIndexChanged);
            // 
            // tbGeneral
            // 
            this.tbGeneral.BackColor = System.Drawing.Color.SlateGray;
            this.tbGeneral.Controls.Add(this.gbServerPorts);
            this.tbGeneral.Controls.Add(this.gbDialUp);
            this.tbGeneral.Controls.Add(this.gbPwsGeneral);
            this.tbGeneral.Location = new System.Drawing.Point(4, 27);
            this.tbGeneral.Name = "tbGeneral";
            this.tbGeneral.Padding = new System.Windows.Forms.Padding(3);
            this.tbGeneral.Size = new System.Drawing.Size(605, 362);
            this.tbGeneral.TabIndex = 14;
            this.tbGeneral.Text = "Misc";
            this.tbGeneral.UseVisualStyleBackColor = true;
            // 
            // gbServerPorts
            // 
            this.gbServerPorts.Controls.Add(this.label31);
            this.gbServerPorts.Controls.Add(this.nudServerTcpPort);
            this.gbServerPorts.Controls.Add(this.label63);
            this.gbServerPorts.Controls.Add(this.nudServerUdpPort);
            this.gbServerPorts.Controls.Add(this.label62);
            this.gbServerPorts.Location = new System.Drawing.Point(3, 266);
            this.gbServerPorts.Name = "gbServerPorts";
            this.gbServerPorts.Size = new System.Drawing.Size(596, 78);
            this.gbServerPorts.TabIndex = 33;
            this.gbServerPorts.TabStop = false;
            this.gbServerPorts.Text = "Client/Server Port Assignments";
            // 
            // label31
            // 
            this.label31.Location = new System.Drawing.Point(182, 44);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(73, 26);
            this.label31.TabIndex = 33;
            this.label31.Text = "TCP Port";
            this.label31.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // nudServerTcpPort
            // 
            this.nudServerTcpPort.BackColor = System.Drawing.Color.LightSlateGray;
            this.nudServerTcpPort.Location = new System.Drawing.Point(261, 46);
            this.nudServerTcpPort.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.nudServerTcpPort.Minimum = new decimal(new int[] {
            1024,
            0,
            0,
            0});
            this.nudServerTcpPort.Name = "nudServerTcpPort";
            this.nudServerTcpPort.Size = new System.Drawing.Size(60, 21);
            this.nudServerTcpPort.TabIndex = 32;
            this.nudServerTcpPort.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.nudServerTcpPort.Value = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.nudServerTcpPort.ValueChanged += new System.EventHandler(this.nudServerTcpPort_ValueChanged);
            // 
            // label63
            // 
            this.label63.Location = new System.Drawing.Point(9, 44);
            this.label63.Name = "label63";
            this.label63.Size = new System.Drawing.Size(70, 26);
            this.label63.TabIndex = 30;
            this.label63.Text = "UDP Port";
            this.label63.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // nudServerUdpPort
            // 
            this.nudServerUdpPort.BackColor = System.Drawing.Color.LightSlateGray;
            this.nudServerUdpPort.Location = new System.Drawing.Point(85, 46);
            this.nudServerUdpPort.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.nudServerUdpPort.Minimum = new decimal(new int[] {
            1024,
            0,
            0,
            0});
            this.nudServerUdpPort.Name = "nudServerUdpPort";
            this.nudServerUdpPort.Size = new System.Drawing.Size(60, 21);
            this.nudServerUdpPort.TabIndex = 31;
            this.nudServerUdpPort.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.nudServerUdpPort.Value = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.nudServerUdpPort.ValueChanged += new System.EventHandler(this.nudServerUdpPort_ValueChanged);
            // 
            // label62
            // 
            this.label62.Location = new System.Drawing.Point(6, 19);
            this.label62.Name = "label62";
            this.label62.Size = new System.Drawing.Size(451, 21);
            this.label62.TabIndex = 26;
            this.label62.Text = "These settings are only used when running WSDL as a client, server or service.";
            this.label62.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // gbDialUp
            // 
            this.gbDialUp.Controls.Add(this.tbAutoDial);
            this.gbDialUp.Controls.Add(this.label15);
            this.gbDialUp.Controls.Add(this.lbAutoDial);
            this.gbDialUp.Controls.Add(this.cbAutoDial);
            this.gbDialUp.Location = new System.Drawing.Point(3, 127);
            this.gbDialUp.Name = "gbDialUp";
            this.gbDialUp.Size = new System.Drawing.Size(596, 115);
            this.gbDialUp.TabIndex = 32;
            this.gbDialUp.TabStop = false;
            this.gbDialUp.Text = "For Dial-Up Internet Connections Only";
            // 
            // tbAutoDial
            // 
            this.tbAutoDial.BackColor = System.Drawing.Color.LightSlateGray;
            this.tbAutoDial.Location = new System.Drawing.Point(321, 64);
            this.tbAutoDial.Name = "tbAutoDial";
            this.tbAutoDial.Size = new System.Drawing.Size(201, 21);
            this.tbAutoDial.TabIndex = 2;
            this.tbAutoDial.Text = "Connection-Name";
            this.tbAutoDial.TextChanged += new System.EventHandler(this.tbAutoDial_TextChanged);
            // 
            // label15
            // 
            this.label15.Location = new System.Drawing.Point(318, 19);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(272, 42);
            this.label15.TabIndex = 28;
            this.label15.Text = "Enter the name of the dialup internet connection to be used below. This is the na" +
                "me shown in the Network Connections dialog in the control panel.";
            this.label15.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbAutoDial
            // 
            this.lbAutoDial.Location = new System.Drawing.Point(6, 19);
            this.lbAutoDial.Name = "lbAutoDial";
            this.lbAutoDial.Size = new System.Drawing.Size(291, 61);
            this.lbAutoDial.TabIndex = 26;
            this.lbAutoDial.Text = "When this box is checked, the modem connection will be dialed for each data upload" +
                ". After each data upload, the modem connection will hang-up.";
            this.lbAutoDial.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cbAutoDial
            // 
            this.cbAutoDial.Location = new System.Drawing.Point(9, 83);
            this.cbAutoDial.Name = "cbAutoDial";
            this.cbAutoDial.Size = new System.Drawing.Size(124, 21);
            this.cbAutoDial.TabIndex = 1;
            this.cbAutoDial.Text = "Enable Auto-Dial";
            this.cbAutoDial.UseVisualStyleBackColor = true;
            this.cbAutoDial.CheckedChanged += new System.EventHandler(this.cbAutoDial_CheckedChanged);
            // 
            // gbPwsGeneral
            // 
            this.gbPwsGeneral.Controls.Add(this.cbTempRqd4Upload);
            this.gbPwsGeneral.Controls.Add(this.cbFatalErrors);
            this.gbPwsGeneral.Controls.Add(this.cbAllValid4Upload);
            this.gbPwsGeneral.Location = new System.Drawing.Point(6, 6);
            this.gbPwsGeneral.Name = "gbPwsGeneral";
            this.gbPwsGeneral.Size = new System.Drawing.Size(592, 100);
            this.gbPwsGeneral.TabIndex = 31;
            this.gbPwsGeneral.TabStop = false;
            this.gbPwsGeneral.Text = "General Upload Options";
            // 
            // cbTempRqd4Upload
            // 
            this.cbTempRqd4Upload.Font = new System.Drawing.Font("Trebuchet MS", 8F);
            this.cbTempRqd4Upload.Location = new System.Drawing.Point(36, 20);
            this.cbTempRqd4Upload.Name = "cbTempRqd4Upload";
            this.cbTempRqd4Upload.Size = new System.Drawing.Size(222, 28);
            this.cbTempRqd4Upload.TabIndex = 26;
            this.cbTempRqd4Upload.Text = "Require valid temperature for uploads";
            this.cbTempRqd4Upload.UseVisualStyleBackColor = true;
            this.cbTempRqd4Upload.CheckedChanged += new System.EventHandler(this.cbTempRqd4Upload_CheckedChanged);
            // 
            // cbFatalErrors
            // 
            this.cbFatalErrors.Font = new System.Drawing.Font("Trebuchet MS", 8F);
            this.cbFatalErrors.Location = new System.Drawing.Point(365, 36);
            this.cbFatalErrors.Name = "cbFatalErrors";
            this.cbFatalErrors.Size = new System.Drawing.Size(165, 28);
            this.cbFatalErrors.TabIndex = 29;
            this.cbFatalErrors.Text = "Enable fatal upload errors";
            this.cbFatalErrors.UseVisualStyleBackColor = true;
            this.cbFatalErrors.CheckedChanged += new System.EventHandler(this.cbFatalErrors_CheckedChanged);
            // 
            // cbAllValid4Upload
            // 
            this.cbAllValid4Upload.Font = new System.Drawing.Font("Trebuchet MS", 8F);
            this.cbAllValid4Upload.Location = new System.Drawing.Point(36, 54);
            this.cbAllValid4Upload.Name = "cbAllValid4Upload";
            this.cbAllValid4Upload.Size = new System.Drawing.Size(221, 28);
            this.cbAllValid4Upload.TabIndex = 28;
            this.cbAllValid4Upload.Text = "Require all data to be valid for uploads";
            this.cbAllValid4Upload.UseVisualStyleBackColor = true;
            this.cbAllValid4Upload.CheckedChanged += new System.EventHandler(this.cbAllValid4Upload_CheckedChanged);
            // 
            // tpWu
            // 
            this.tpWu.BackColor = System.Drawing.Color.SlateGray;
            this.tpWu.Controls.Add(this.gbWxUgnd);
            this.tpWu.Location = new System.Drawing.Point(4, 27);
            this.tpWu.Name = "tpWu";
            this.tpWu.Padding = new System.Windows.Forms.Padding(3);
            this.tpWu.Size = new System.Drawing.Size(605, 362);
            this.tpWu.TabIndex = 11;
            this.tpWu.Text = "WU";
            this.tpWu.UseVisualStyleBackColor = true;
            // 
            // gbWxUgnd
            // 
            this.gbWxUgnd.Controls.Add(this.cbWuRapidFire);
            this.gbWxUgnd.Controls.Add(this.label12);
            this.gbWxUgnd.Controls.Add(this.lbWuCamFile);
            this.gbWxUgnd.Controls.Add(this.btnWuCamFile);
            this.gbWxUgnd.Controls.Add(this.lbTest);
            this.gbWxUgnd.Controls.Add(this.cbWuWebCam);
            this.gbWxUgnd.Controls.Add(this.tbWebCam);
            this.gbWxUgnd.Controls.Add(this.lblWebCam);
            this.gbWxUgnd.Controls.Add(this.label5);
            this.gbWxUgnd.Controls.Add(this.btnDefaultWuUrl);
            this.gbWxUgnd.Controls.Add(this.btnWuTest);
            this.gbWxUgnd.Controls.Add(this.lbWuIntervalUnits);
            this.gbWxUgnd.Controls.Add(this.LbWuInterval);
            this.gbWxUgnd.Controls.Add(this.nudWuInterval);
            this.gbWxUgnd.Controls.Add(this.cbWuEnable);
            this.gbWxUgnd.Controls.Add(this.tbWuUrl);
            this.gbWxUgnd.Controls.Add(this.tbWuPwd);
            this.gbWxUgnd.Controls.Add(this.tbWuId);
            this.gbWxUgnd.Controls.Add(this.label4);
            this.gbWxUgnd.Controls.Add(this.label3);
            this.gbWxUgnd.Controls.Add(this.lbWuPwd);
            this.gbWxUgnd.Location = new System.Drawing.Point(6, 6);
            this.gbWxUgnd.Name = "gbWxUgnd";
            this.gbWxUgnd.Size = new System.Drawing.Size(593, 350);
            this.gbWxUgnd.TabIndex = 1;
            this.gbWxUgnd.TabStop = false;
            this.gbWxUgnd.Text = "Weather Underground Setup";
            // 
            // label12
            // 
            this.label12.Location = new System.Drawing.Point(10, 259);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(237, 76);
            this.label12.TabIndex = 34;
            this.label12.Text = "Note: FTP uploads must also be enabled before Web Cam uploads will work. Web Cam " +
                "uploads occur on the FTP time schedule, NOT on the WU schedule.";
            this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbWuCamFile
            // 
            this.lbWuCamFile.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbWuCamFile.Location = new System.Drawing.Point(97, 72);
            this.lbWuCamFile.Name = "lbWuCamFile";
            this.lbWuCamFile.Size = new System.Drawing.Size(487, 22);
            this.lbWuCamFile.TabIndex = 33;
            this.lbWuCamFile.Text = "Web Camera File";
            this.lbWuCamFile.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnWuCamFile
            // 
            this.btnWuCamFile.Location = new System.Drawing.Point(6, 70);
            this.btnWuCamFile.Name = "btnWuCamFile";
            this.btnWuCamFile.Size = new System.Drawing.Size(85, 23);
            this.btnWuCamFile.TabIndex = 32;
            this.btnWuCamFile.Text = "Camera File";
            this.btnWuCamFile.UseVisualStyleBackColor = true;
            this.btnWuCamFile.Click += new System.EventHandler(this.btnWuCamFile_Click);
            // 
            // lbTest
            // 
            this.lbTest.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lbTest.Location = new System.Drawing.Point(341, 242);
            this.lbTest.Name = "lbTest";
            this.lbTest.Size = new System.Drawing.Size(246, 105);
            this.lbTest.TabIndex = 31;
            this.lbTest.Text = "The \"Test\" button sends demonstration weather data, NOT current, live data!\r\nThi" +
                "s does not perform a Web Cam upload. Use the FTP test button for that.";
            this.lbTest.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cbWuWebCam
            // 
            this.cbWuWebCam.Location = new System.Drawing.Point(13, 233);
            this.cbWuWebCam.Name = "cbWuWebCam";
            this.cbWuWebCam.Size = new System.Drawing.Size(176, 23);
            this.cbWuWebCam.TabIndex = 28;
            this.cbWuWebCam.Text = "Enable Web Cam Uploads";
            this.cbWuWebCam.UseVisualStyleBackColor = true;
            this.cbWuWebCam.CheckedChanged += new System.EventHandler(this.cbWuWebCam_CheckedChanged);
            // 
            // tbWebCam
            // 
            this.tbWebCam.BackColor = System.Drawing.Color.LightSlateGray;
            this.tbWebCam.Location = new System.Drawing.Point(98, 45);
            this.tbWebCam.Name = "tbWebCam";
            this.tbWebCam.Size = new System.Drawing.Size(162, 21);
            this.tbWebCam.TabIndex = 27;
            this.tbWebCam.Text = "MyWebCamID";
            this.tbWebCam.TextChanged += new System.EventHandler(this.tbWebCam_TextChanged);
            // 
            // lblWebCam
            // 
            this.lblWebCam.Location = new System.Drawing.Point(6, 44);
            this.lblWebCam.Name = "lblWebCam";
            this.lblWebCam.Size = new System.Drawing.Size(75, 26);
            this.lblWebCam.TabIndex = 26;
            this.lblWebCam.Text = "Web Cam ID";
            this.lblWebCam.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(281, 10);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(286, 58);
            this.label5.TabIndex = 25;
            this.label5.Text = "This is NOT your Weather Underground User ID. Use the Station and WebCam IDs that" +
                " Weather Underground assigned to your weather staion.";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnDefaultWuUrl
            // 
            this.btnDefaultWuUrl.Location = new System.Drawing.Point(511, 100);
            this.btnDefaultWuUrl.Name = "btnDefaultWuUrl";
            this.btnDefaultWuUrl.Size = new System.Drawing.Size(75, 23);
            this.btnDefaultWuUrl.TabIndex = 2;
            this.btnDefaultWuUrl.Text = "Reset URL";
            this.btnDefaultWuUrl.UseVisualStyleBackColor = true;
            this.btnDefaultWuUrl.Click += new System.EventHandler(this.btnDefaultWuUrl_Click);
            // 
            // btnWuTest
            // 
            this.btnWuTest.Location = new System.Drawing.Point(434, 216);
            this.btnWuTest.Name = "btnWuTest";
            this.btnWuTest.Size = new System.Drawing.Size(46, 23);
            this.btnWuTest.TabIndex = 6;
            this.btnWuTest.Text = "Test";
            this.btnWuTest.UseVisualStyleBackColor = true;
            this.btnWuTest.Click += new System.EventHandler(this.btnWuTest_Click);
            // 
            // lbWuIntervalUnits
            // 
            this.lbWuIntervalUnits.Location = new System.Drawing.Point(190, 162);
            this.lbWuIntervalUnits.Name = "lbWuIntervalUnits";
            this.lbWuIntervalUnits.Size = new System.Drawing.Size(161, 26);
            this.lbWuIntervalUnits.TabIndex = 21;
            this.lbWuIntervalUnits.Text = "Minutes   ... or ...   Enable";
            this.lbWuIntervalUnits.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // LbWuInterval
            // 
            this.LbWuInterval.Location = new System.Drawing.Point(6, 166);
            this.LbWuInterval.Name = "LbWuInterval";
            this.LbWuInterval.Size = new System.Drawing.Size(119, 19);
            this.LbWuInterval.TabIndex = 20;
            this.LbWuInterval.Text = "Upload Data Every";
            this.LbWuInterval.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // nudWuInterval
            // 
            this.nudWuInterval.BackColor = System.Drawing.Color.LightSlateGray;
            this.nudWuInterval.Location = new System.Drawing.Point(128, 164);
            this.nudWuInterval.Maximum = new decimal(new int[] {
            1440,
            0,
            0,
            0});
            this.nudWuInterval.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudWuInterval.Name = "nudWuInterval";
            this.nudWuInterval.Size = new System.Drawing.Size(56, 21);
            this.nudWuInterval.TabIndex = 5;
            this.nudWuInterval.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.nudWuInterval.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.nudWuInterval.ValueChanged += new System.EventHandler(this.nudWuInterval_ValueChanged);
            // 
            // cbWuEnable
            // 
            this.cbWuEnable.Location = new System.Drawing.Point(13, 204);
            this.cbWuEnable.Name = "cbWuEnable";
            this.cbWuEnable.Size = new System.Drawing.Size(155, 23);
            this.cbWuEnable.TabIndex = 4;
            this.cbWuEnable.Text = "Enable Data Uploads";
            this.cbWuEnable.UseVisualStyleBackColor = true;
            this.cbWuEnable.CheckedChanged += new System.EventHandler(this.cbWuEnable_CheckedChanged);
            // 
            // tbWuUrl
            // 
            this.tbWuUrl.BackColor = System.Drawing.Color.LightSlateGray;
            this.tbWuUrl.Location = new System.Drawing.Point(46, 127);
            this.tbWuUrl.Name = "tbWuUrl";
            this.tbWuUrl.Size = new System.Drawing.Size(540, 21);
            this.tbWuUrl.TabIndex = 3;
            this.tbWuUrl.Text = global::WMR100WxStation.InternetOptionsForm.mDefaultWuUrl;
            this.tbWuUrl.TextChanged += new System.EventHandler(this.tbWuUrl_TextChanged);
            // 
            // tbWuPwd
            // 
            this.tbWuPwd.BackColor = System.Drawing.Color.LightSlateGray;
            this.tbWuPwd.Location = new System.Drawing.Point(97, 99);
            this.tbWuPwd.Name = "tbWuPwd";
            this.tbWuPwd.Size = new System.Drawing.Size(162, 21);
            this.tbWuPwd.TabIndex = 1;
            this.tbWuPwd.Text = "It\'s a Secret!";
            this.tbWuPwd.Click += new System.EventHandler(this.tbWuPwd_Click);
            this.tbWuPwd.TextChanged += new System.EventHandler(this.tbWuPwd_TextChanged);
            // 
            // tbWuId
            // 
            this.tbWuId.BackColor = System.Drawing.Color.LightSlateGray;
            this.tbWuId.Location = new System.Drawing.Point(99, 18);
            this.tbWuId.Name = "tbWuId";
            this.tbWuId.Size = new System.Drawing.Size(162, 21);
            this.tbWuId.TabIndex = 0;
            this.tbWuId.Text = "WhoAmI";
            this.tbWuId.TextChanged += new System.EventHandler(this.tbWuId_TextChanged);
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(6, 126);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(34, 26);
            this.label4.TabIndex = 14;
            this.label4.Text = "URL";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(6, 17);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(61, 26);
            this.label3.TabIndex = 13;
            this.label3.Text = "Station ID";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbWuPwd
            // 
            this.lbWuPwd.Location = new System.Drawing.Point(6, 98);
            this.lbWuPwd.Name = "lbWuPwd";
            this.lbWuPwd.Size = new System.Drawing.Size(61, 26);
            this.lbWuPwd.TabIndex = 12;
            this.lbWuPwd.Text = "Password";
            this.lbWuPwd.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tpPws
            // 
            this.tpPws.BackColor = System.Drawing.Color.SlateGray;
            this.tpPws.Controls.Add(this.gbPwsWx);
            this.tpPws.Location = new System.Drawing.Point(4, 22);
            this.tpPws.Name = "tpPws";
            this.tpPws.Padding = new System.Windows.Forms.Padding(3);
            this.tpPws.Size = new System.Drawing.Size(605, 367);
            this.tpPws.TabIndex = 5;
            this.tpPws.Text = "PWS";
            this.tpPws.UseVisualStyleBackColor = true;
            // 
            // gbPwsWx
            // 
            this.gbPwsWx.Controls.Add(this.label8);
            this.gbPwsWx.Controls.Add(this.btnDefaultPwsUrl);
            this.gbPwsWx.Controls.Add(this.btnPwsTest);
            this.gbPwsWx.Controls.Add(this.label30);
            this.gbPwsWx.Controls.Add(this.lbPwsInterval);
            this.gbPwsWx.Controls.Add(this.nudPwsInterval);
            this.gbPwsWx.Controls.Add(this.cbPwsEnable);
            this.gbPwsWx.Controls.Add(this.tbPwsUrl);
            this.gbPwsWx.Controls.Add(this.tbPwsPwd);
            this.gbPwsWx.Controls.Add(this.tbPwsId);
            this.gbPwsWx.Controls.Add(this.label32);
            this.gbPwsWx.Controls.Add(this.label33);
            this.gbPwsWx.Controls.Add(this.label61);
            this.gbPwsWx.Location = new System.Drawing.Point(6, 6);
            this.gbPwsWx.Name = "gbPwsWx";
            this.gbPwsWx.Size = new System.Drawing.Size(593, 192);
            this.gbPwsWx.TabIndex = 27;
            this.gbPwsWx.TabStop = false;
            this.gbPwsWx.Text = "PWS Weather Setup";
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(406, 115);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(181, 62);
            this.label8.TabIndex = 32;
            this.label8.Text = "The \"Test\" button sends demonstration weather data, NOT current, live data!";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnDefaultPwsUrl
            // 
            this.btnDefaultPwsUrl.Location = new System.Drawing.Point(512, 19);
            this.btnDefaultPwsUrl.Name = "btnDefaultPwsUrl";
            this.btnDefaultPwsUrl.Size = new System.Drawing.Size(75, 23);
            this.btnDefaultPwsUrl.TabIndex = 2;
            this.btnDefaultPwsUrl.Text = "Reset URL";
            this.btnDefaultPwsUrl.UseVisualStyleBackColor = true;
            this.btnDefaultPwsUrl.Click += new System.EventHandler(this.btnDefaultPwsUrl_Click);
            // 
            // btnPwsTest
            // 
            this.btnPwsTest.Location = new System.Drawing.Point(512, 89);
            this.btnPwsTest.Name = "btnPwsTest";
            this.btnPwsTest.Size = new System.Drawing.Size(46, 23);
            this.btnPwsTest.TabIndex = 6;
            this.btnPwsTest.Text = "Test";
            this.btnPwsTest.UseVisualStyleBackColor = true;
            this.btnPwsTest.Click += new System.EventHandler(this.btnPwsTest_Click);
            // 
            // label30
            // 
            this.label30.Location = new System.Drawing.Point(319, 86);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(56, 26);
            this.label30.TabIndex = 21;
            this.label30.Text = "Minutes";
            this.label30.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbPwsInterval
            // 
            this.lbPwsInterval.Location = new System.Drawing.Point(142, 90);
            this.lbPwsInterval.Name = "lbPwsInterval";
            this.lbPwsInterval.Size = new System.Drawing.Size(109, 19);
            this.lbPwsInterval.TabIndex = 20;
            this.lbPwsInterval.Text = "Upload Data Every";
            this.lbPwsInterval.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // nudPwsInterval
            // 
            this.nudPwsInterval.BackColor = System.Drawing.Color.LightSlateGray;
            this.nudPwsInterval.Location = new System.Drawing.Point(257, 88);
            this.nudPwsInterval.Maximum = new decimal(new int[] {
            1440,
            0,
            0,
            0});
            this.nudPwsInterval.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudPwsInterval.Name = "nudPwsInterval";
            this.nudPwsInterval.Size = new System.Drawing.Size(56, 21);
            this.nudPwsInterval.TabIndex = 5;
            this.nudPwsInterval.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.nudPwsInterval.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.nudPwsInterval.ValueChanged += new System.EventHandler(this.nudPwsInterval_ValueChanged);
            // 
            // cbPwsEnable
            // 
            this.cbPwsEnable.Location = new System.Drawing.Point(11, 90);
            this.cbPwsEnable.Name = "cbPwsEnable";
            this.cbPwsEnable.Size = new System.Drawing.Size(114, 23);
            this.cbPwsEnable.TabIndex = 4;
            this.cbPwsEnable.Text = "Enable Uploads";
            this.cbPwsEnable.UseVisualStyleBackColor = true;
            this.cbPwsEnable.CheckedChanged += new System.EventHandler(this.cbPwsEnable_CheckedChanged);
            // 
            // tbPwsUrl
            // 
            this.tbPwsUrl.BackColor = System.Drawing.Color.LightSlateGray;
            this.tbPwsUrl.Location = new System.Drawing.Point(73, 49);
            this.tbPwsUrl.Name = "tbPwsUrl";
            this.tbPwsUrl.Size = new System.Drawing.Size(514, 21);
            this.tbPwsUrl.TabIndex = 3;
            this.tbPwsUrl.Text = mDefaultPwsUrl;
            this.tbPwsUrl.TextChanged += new System.EventHandler(this.tbPwsUrl_TextChanged);
            // 
            // tbPwsPwd
            // 
            this.tbPwsPwd.BackColor = System.Drawing.Color.LightSlateGray;
            this.tbPwsPwd.Location = new System.Drawing.Point(330, 18);
            this.tbPwsPwd.Name = "tbPwsPwd";
            this.tbPwsPwd.Size = new System.Drawing.Size(162, 21);
            this.tbPwsPwd.TabIndex = 1;
            this.tbPwsPwd.Text = "It\'s a Secret!";
            this.tbPwsPwd.Click += new System.EventHandler(this.tbPwsPwd_Click);
            this.tbPwsPwd.TextChanged += new System.EventHandler(this.tbPwsPwd_TextChanged);
            // 
            // tbPwsId
            // 
            this.tbPwsId.BackColor = System.Drawing.Color.LightSlateGray;
            this.tbPwsId.Location = new System.Drawing.Point(73, 18);
            this.tbPwsId.Name = "tbPwsId";
            this.tbPwsId.Size = new System.Drawing.Size(162, 21);
            this.tbPwsId.TabIndex = 0;
            this.tbPwsId.Text = "WhoAmI";
            this.tbPwsId.TextChanged += new System.EventHandler(this.tbPwsId_TextChanged);
            // 
            // label32
            // 
            this.label32.Location = new System.Drawing.Point(6, 48);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(61, 26);
            this.label32.TabIndex = 14;
            this.label32.Text = "URL";
            this.label32.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label33
            // 
            this.label33.Location = new System.Drawing.Point(6, 17);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(61, 26);
            this.label33.TabIndex = 13;
            this.label33.Text = "Station ID";
            this.label33.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label61
            // 
            this.label61.Location = new System.Drawing.Point(263, 17);
            this.label61.Name = "label61";
            this.label61.Size = new System.Drawing.Size(61, 26);
            this.label61.TabIndex = 12;
            this.label61.Text = "Password";
            this.label61.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tpCwop
            // 
            this.tpCwop.BackColor = System.Drawing.Color.SlateGray;
            this.tpCwop.Controls.Add(this.gbCwop);
            this.tpCwop.Location = new System.Drawing.Point(4, 22);
            this.tpCwop.Name = "tpCwop";
            this.tpCwop.Padding = new System.Windows.Forms.Padding(3);
            this.tpCwop.Size = new System.Drawing.Size(605, 367);
            this.tpCwop.TabIndex = 12;
            this.tpCwop.Text = "CWOP";
            this.tpCwop.UseVisualStyleBackColor = true;
            // 
            // gbCwop
            // 
            this.gbCwop.Controls.Add(this.label9);
            this.gbCwop.Controls.Add(this.gbCwopSensorDisables);
            this.gbCwop.Controls.Add(this.nudCwopPort);
            this.gbCwop.Controls.Add(this.label14);
            this.gbCwop.Controls.Add(this.btnDefaultCwopUrl);
            this.gbCwop.Controls.Add(this.btnCwopTest);
            this.gbCwop.Controls.Add(this.label16);
            this.gbCwop.Controls.Add(this.label17);
            this.gbCwop.Controls.Add(this.nudCwopInterval);
            this.gbCwop.Controls.Add(this.cbCwopEnable);
            this.gbCwop.Controls.Add(this.tbCwopUrl);
            this.gbCwop.Controls.Add(this.tbCwopId);
            this.gbCwop.Controls.Add(this.label18);
            this.gbCwop.Controls.Add(this.label19);
            this.gbCwop.Location = new System.Drawing.Point(6, 6);
            this.gbCwop.Name = "gbCwop";
            this.gbCwop.Size = new System.Drawing.Size(593, 196);
            this.gbCwop.TabIndex = 2;
            this.gbCwop.TabStop = false;
            this.gbCwop.Text = "CWOP Setup";
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(409, 100);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(178, 57);
            this.label9.TabIndex = 32;
            this.label9.Text = "The \"Test\" button sends demonstration weather data, NOT current, live data!";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // gbCwopSensorDisables
            // 
            this.gbCwopSensorDisables.Controls.Add(this.cbCwopDisableWind);
            this.gbCwopSensorDisables.Controls.Add(this.cbCwopDisableTemp);
            this.gbCwopSensorDisables.Controls.Add(this.cbCwopDisableRain);
            this.gbCwopSensorDisables.Location = new System.Drawing.Point(472, 8);
            this.gbCwopSensorDisables.Name = "gbCwopSensorDisables";
            this.gbCwopSensorDisables.Size = new System.Drawing.Size(114, 78);
            this.gbCwopSensorDisables.TabIndex = 12;
            this.gbCwopSensorDisables.TabStop = false;
            this.gbCwopSensorDisables.Text = "Upload Disables";
            // 
            // cbCwopDisableWind
            // 
            this.cbCwopDisableWind.AutoSize = true;
            this.cbCwopDisableWind.Location = new System.Drawing.Point(6, 15);
            this.cbCwopDisableWind.Name = "cbCwopDisableWind";
            this.cbCwopDisableWind.Size = new System.Drawing.Size(97, 22);
            this.cbCwopDisableWind.TabIndex = 12;
            this.cbCwopDisableWind.Text = "Anemometer";
            this.cbCwopDisableWind.UseVisualStyleBackColor = true;
            this.cbCwopDisableWind.CheckedChanged += new System.EventHandler(this.cbCwopDisableWind_CheckedChanged);
            // 
            // cbCwopDisableTemp
            // 
            this.cbCwopDisableTemp.AutoSize = true;
            this.cbCwopDisableTemp.Location = new System.Drawing.Point(6, 52);
            this.cbCwopDisableTemp.Name = "cbCwopDisableTemp";
            this.cbCwopDisableTemp.Size = new System.Drawing.Size(99, 22);
            this.cbCwopDisableTemp.TabIndex = 14;
            this.cbCwopDisableTemp.Text = "Temperature";
            this.cbCwopDisableTemp.UseVisualStyleBackColor = true;
            this.cbCwopDisableTemp.CheckedChanged += new System.EventHandler(this.cbCwopDisableTemp_CheckedChanged);
            // 
            // cbCwopDisableRain
            // 
            this.cbCwopDisableRain.AutoSize = true;
            this.cbCwopDisableRain.Location = new System.Drawing.Point(6, 33);
            this.cbCwopDisableRain.Name = "cbCwopDisableRain";
            this.cbCwopDisableRain.Size = new System.Drawing.Size(93, 22);
            this.cbCwopDisableRain.TabIndex = 13;
            this.cbCwopDisableRain.Text = "Rain Bucket";
            this.cbCwopDisableRain.UseVisualStyleBackColor = true;
            this.cbCwopDisableRain.CheckedChanged += new System.EventHandler(this.cbCwopDisableRain_CheckedChanged);
            // 
            // nudCwopPort
            // 
            this.nudCwopPort.BackColor = System.Drawing.Color.LightSlateGray;
            this.nudCwopPort.Location = new System.Drawing.Point(73, 81);
            this.nudCwopPort.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.nudCwopPort.Minimum = new decimal(new int[] {
            1025,
            0,
            0,
            0});
            this.nudCwopPort.Name = "nudCwopPort";
            this.nudCwopPort.Size = new System.Drawing.Size(60, 21);
            this.nudCwopPort.TabIndex = 10;
            this.nudCwopPort.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.nudCwopPort.Value = new decimal(new int[] {
            global::WMR100WxStation.InternetOptionsForm.mDefaultCwopPort,
            0,
            0,
            0});
            this.nudCwopPort.ValueChanged += new System.EventHandler(this.nudCwopPort_ValueChanged);
            // 
            // label14
            // 
            this.label14.Location = new System.Drawing.Point(7, 79);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(36, 26);
            this.label14.TabIndex = 23;
            this.label14.Text = "Port";
            this.label14.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnDefaultCwopUrl
            // 
            this.btnDefaultCwopUrl.Location = new System.Drawing.Point(308, 48);
            this.btnDefaultCwopUrl.Name = "btnDefaultCwopUrl";
            this.btnDefaultCwopUrl.Size = new System.Drawing.Size(111, 23);
            this.btnDefaultCwopUrl.TabIndex = 9;
            this.btnDefaultCwopUrl.Text = "Reset URL/Port";
            this.btnDefaultCwopUrl.UseVisualStyleBackColor = true;
            this.btnDefaultCwopUrl.Click += new System.EventHandler(this.btnDefaultCwopUrl_Click);
            // 
            // btnCwopTest
            // 
            this.btnCwopTest.Location = new System.Drawing.Point(478, 160);
            this.btnCwopTest.Name = "btnCwopTest";
            this.btnCwopTest.Size = new System.Drawing.Size(46, 23);
            this.btnCwopTest.TabIndex = 27;
            this.btnCwopTest.Text = "Test";
            this.btnCwopTest.UseVisualStyleBackColor = true;
            this.btnCwopTest.Click += new System.EventHandler(this.btnCwopTest_Click);
            // 
            // label16
            // 
            this.label16.Location = new System.Drawing.Point(184, 118);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(56, 20);
            this.label16.TabIndex = 21;
            this.label16.Text = "Minutes";
            this.label16.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label17
            // 
            this.label17.Location = new System.Drawing.Point(7, 117);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(109, 22);
            this.label17.TabIndex = 20;
            this.label17.Text = "Upload Data Every";
            this.label17.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // nudCwopInterval
            // 
            this.nudCwopInterval.BackColor = System.Drawing.Color.LightSlateGray;
            this.nudCwopInterval.Location = new System.Drawing.Point(122, 117);
            this.nudCwopInterval.Maximum = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.nudCwopInterval.Minimum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.nudCwopInterval.Name = "nudCwopInterval";
            this.nudCwopInterval.Size = new System.Drawing.Size(56, 21);
            this.nudCwopInterval.TabIndex = 26;
            this.nudCwopInterval.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.nudCwopInterval.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.nudCwopInterval.ValueChanged += new System.EventHandler(this.nudCwopInterval_ValueChanged);
            // 
            // cbCwopEnable
            // 
            this.cbCwopEnable.Location = new System.Drawing.Point(257, 118);
            this.cbCwopEnable.Name = "cbCwopEnable";
            this.cbCwopEnable.Size = new System.Drawing.Size(118, 22);
            this.cbCwopEnable.TabIndex = 25;
            this.cbCwopEnable.Text = "Enable Uploads";
            this.cbCwopEnable.UseVisualStyleBackColor = true;
            this.cbCwopEnable.CheckedChanged += new System.EventHandler(this.cbCwopEnable_CheckedChanged);
            // 
            // tbCwopUrl
            // 
            this.tbCwopUrl.BackColor = System.Drawing.Color.LightSlateGray;
            this.tbCwopUrl.Location = new System.Drawing.Point(73, 50);
            this.tbCwopUrl.Name = "tbCwopUrl";
            this.tbCwopUrl.Size = new System.Drawing.Size(183, 21);
            this.tbCwopUrl.TabIndex = 8;
            this.tbCwopUrl.Text =  mDefaultCwopUrl;
            this.tbCwopUrl.TextChanged += new System.EventHandler(this.tbCwopUrl_TextChanged);
            // 
            // tbCwopId
            // 
            this.tbCwopId.BackColor = System.Drawing.Color.LightSlateGray;
            this.tbCwopId.Location = new System.Drawing.Point(73, 20);
            this.tbCwopId.Name = "tbCwopId";
            this.tbCwopId.Size = new System.Drawing.Size(70, 21);
            this.tbCwopId.TabIndex = 7;
            this.tbCwopId.Text = "XXnnnn";
            this.tbCwopId.TextChanged += new System.EventHandler(this.tbCwopId_TextChanged);
            // 
            // label18
            // 
            this.label18.Location = new System.Drawing.Point(7, 49);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(44, 26);
            this.label18.TabIndex = 14;
            this.label18.Text = "URL";
            this.label18.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label19
            // 
            this.label19.Location = new System.Drawing.Point(6, 19);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(61, 26);
            this.label19.TabIndex = 13;
            this.label19.Text = "Station ID";
            this.label19.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tpAwekas
            // 
            this.tpAwekas.BackColor = System.Drawing.Color.SlateGray;
            this.tpAwekas.Controls.Add(this.label26);
            this.tpAwekas.Controls.Add(this.gbAwekas);
            this.tpAwekas.Location = new System.Drawing.Point(4, 22);
            this.tpAwekas.Name = "tpAwekas";
            this.tpAwekas.Padding = new System.Windows.Forms.Padding(3);
            this.tpAwekas.Size = new System.Drawing.Size(605, 367);
            this.tpAwekas.TabIndex = 18;
            this.tpAwekas.Text = "AWEKAS";
            this.tpAwekas.UseVisualStyleBackColor = true;
            this.tpAwekas.Enter += new System.EventHandler(this.tpAwekas_Enter);
            // 
            // label26
            // 
            this.label26.Location = new System.Drawing.Point(7, 3);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(591, 215);
            this.label26.TabIndex = 34;
            this.label26.Text = resources.GetString("label26.Text");
            // 
            // gbAwekas
            // 
            this.gbAwekas.Controls.Add(this.lbAwekasUpload2);
            this.gbAwekas.Controls.Add(this.tbAwekasTgtDir);
            this.gbAwekas.Controls.Add(this.lbAwekasUpload4);
            this.gbAwekas.Controls.Add(this.tbAwekasFtpSite);
            this.gbAwekas.Controls.Add(this.lbAwekasUpload1);
            this.gbAwekas.Controls.Add(this.cbAwekasEnable);
            this.gbAwekas.Controls.Add(this.label22);
            this.gbAwekas.Controls.Add(this.btnAwekasFolder);
            this.gbAwekas.Controls.Add(this.lbAwekasOutputFolder);
            this.gbAwekas.Location = new System.Drawing.Point(6, 221);
            this.gbAwekas.Name = "gbAwekas";
            this.gbAwekas.Size = new System.Drawing.Size(592, 138);
            this.gbAwekas.TabIndex = 0;
            this.gbAwekas.TabStop = false;
            this.gbAwekas.Text = "AWEKAS Upload Setup";
            // 
            // lbAwekasUpload2
            // 
            this.lbAwekasUpload2.Location = new System.Drawing.Point(470, 81);
            this.lbAwekasUpload2.Name = "lbAwekasUpload2";
            this.lbAwekasUpload2.Size = new System.Drawing.Size(116, 19);
            this.lbAwekasUpload2.TabIndex = 46;
            this.lbAwekasUpload2.Text = "(right-click for list)";
            this.lbAwekasUpload2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tbAwekasTgtDir
            // 
            this.tbAwekasTgtDir.BackColor = System.Drawing.Color.LightSlateGray;
            this.tbAwekasTgtDir.Location = new System.Drawing.Point(144, 107);
            this.tbAwekasTgtDir.Name = "tbAwekasTgtDir";
            this.tbAwekasTgtDir.Size = new System.Drawing.Size(446, 21);
            this.tbAwekasTgtDir.TabIndex = 44;
            this.tbAwekasTgtDir.Text = "WhoAmI";
            this.tbAwekasTgtDir.TextChanged += new System.EventHandler(this.tbAwekasTgtDir_TextChanged);
            // 
            // lbAwekasUpload4
            // 
            this.lbAwekasUpload4.Location = new System.Drawing.Point(30, 106);
            this.lbAwekasUpload4.Name = "lbAwekasUpload4";
            this.lbAwekasUpload4.Size = new System.Drawing.Size(108, 26);
            this.lbAwekasUpload4.TabIndex = 45;
            this.lbAwekasUpload4.Text = "Target Directory:";
            this.lbAwekasUpload4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tbAwekasFtpSite
            // 
            this.tbAwekasFtpSite.BackColor = System.Drawing.Color.LightSlateGray;
            this.tbAwekasFtpSite.Location = new System.Drawing.Point(144, 80);
            this.tbAwekasFtpSite.Name = "tbAwekasFtpSite";
            this.tbAwekasFtpSite.Size = new System.Drawing.Size(324, 21);
            this.tbAwekasFtpSite.TabIndex = 42;
            this.tbAwekasFtpSite.Text = "Where Should I Go?";
            this.tbAwekasFtpSite.TextChanged += new System.EventHandler(this.tbAwekasFtpSite_TextChanged);
            // 
            // lbAwekasUpload1
            // 
            this.lbAwekasUpload1.Location = new System.Drawing.Point(65, 79);
            this.lbAwekasUpload1.Name = "lbAwekasUpload1";
            this.lbAwekasUpload1.Size = new System.Drawing.Size(73, 26);
            this.lbAwekasUpload1.TabIndex = 43;
            this.lbAwekasUpload1.Text = "to FTP site:";
            this.lbAwekasUpload1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cbAwekasEnable
            // 
            this.cbAwekasEnable.Location = new System.Drawing.Point(6, 82);
            this.cbAwekasEnable.Name = "cbAwekasEnable";
            this.cbAwekasEnable.Size = new System.Drawing.Size(67, 23);
            this.cbAwekasEnable.TabIndex = 41;
            this.cbAwekasEnable.Text = "Upload";
            this.cbAwekasEnable.UseVisualStyleBackColor = true;
            this.cbAwekasEnable.CheckedChanged += new System.EventHandler(this.cbAwekasEnable_CheckedChanged);
            // 
            // label22
            // 
            this.label22.Location = new System.Drawing.Point(8, 19);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(478, 23);
            this.label22.TabIndex = 40;
            this.label22.Text = "Folder for the AWEKAS output file (graphics output files are also stored here).";
            this.label22.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnAwekasFolder
            // 
            this.btnAwekasFolder.Location = new System.Drawing.Point(6, 41);
            this.btnAwekasFolder.Name = "btnAwekasFolder";
            this.btnAwekasFolder.Size = new System.Drawing.Size(62, 25);
            this.btnAwekasFolder.TabIndex = 38;
            this.btnAwekasFolder.Text = "Change";
            this.btnAwekasFolder.UseVisualStyleBackColor = true;
            this.btnAwekasFolder.Click += new System.EventHandler(this.btnAwekasAndGraphicsFolder_Click);
            // 
            // lbAwekasOutputFolder
            // 
            this.lbAwekasOutputFolder.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbAwekasOutputFolder.Location = new System.Drawing.Point(74, 45);
            this.lbAwekasOutputFolder.Name = "lbAwekasOutputFolder";
            this.lbAwekasOutputFolder.Size = new System.Drawing.Size(512, 19);
            this.lbAwekasOutputFolder.TabIndex = 39;
            this.lbAwekasOutputFolder.Text = "AWEKAS Output Folder";
            this.lbAwekasOutputFolder.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tpFtpSites
            // 
            this.tpFtpSites.BackColor = System.Drawing.Color.SlateGray;
            this.tpFtpSites.Controls.Add(this.btnFtpSiteDelete);
            this.tpFtpSites.Controls.Add(this.label7);
            this.tpFtpSites.Controls.Add(this.gbFtpSites);
            this.tpFtpSites.Location = new System.Drawing.Point(4, 22);
            this.tpFtpSites.Name = "tpFtpSites";
            this.tpFtpSites.Padding = new System.Windows.Forms.Padding(3);
            this.tpFtpSites.Size = new System.Drawing.Size(605, 367);
            this.tpFtpSites.TabIndex = 15;
            this.tpFtpSites.Text = "FTP Sites";
            this.tpFtpSites.UseVisualStyleBackColor = true;
            // 
            // btnFtpSiteDelete
            // 
            this.btnFtpSiteDelete.Location = new System.Drawing.Point(6, 336);
            this.btnFtpSiteDelete.Name = "btnFtpSiteDelete";
            this.btnFtpSiteDelete.Size = new System.Drawing.Size(144, 23);
            this.btnFtpSiteDelete.TabIndex = 99;
            this.btnFtpSiteDelete.Text = "Delete Selected Rows";
            this.btnFtpSiteDelete.UseVisualStyleBackColor = true;
            this.btnFtpSiteDelete.Click += new System.EventHandler(this.btnFtpSiteDelete_Click);
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(6, 3);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(593, 133);
            this.label7.TabIndex = 33;
            this.label7.Text = resources.GetString("label7.Text");
            // 
            // gbFtpSites
            // 
            this.gbFtpSites.Controls.Add(this.dgvFtpSites);
            this.gbFtpSites.Location = new System.Drawing.Point(6, 139);
            this.gbFtpSites.Name = "gbFtpSites";
            this.gbFtpSites.Size = new System.Drawing.Size(592, 191);
            this.gbFtpSites.TabIndex = 32;
            this.gbFtpSites.TabStop = false;
            this.gbFtpSites.Text = "FTP Sites";
            // 
            // dgvFtpSites
            // 
            this.dgvFtpSites.BackgroundColor = System.Drawing.Color.SlateGray;
            this.dgvFtpSites.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvFtpSites.GridColor = System.Drawing.Color.Black;
            this.dgvFtpSites.Location = new System.Drawing.Point(7, 20);
            this.dgvFtpSites.Name = "dgvFtpSites";
            this.dgvFtpSites.Size = new System.Drawing.Size(579, 165);
            this.dgvFtpSites.TabIndex = 0;
            this.dgvFtpSites.DefaultValuesNeeded += new System.Windows.Forms.DataGridViewRowEventHandler(this.dgvFtpSites_DefaultValuesNeeded);
            this.dgvFtpSites.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dgvEditingControlShowing);
            // 
            // tpFtpTagProc
            // 
            this.tpFtpTagProc.BackColor = System.Drawing.Color.SlateGray;
            this.tpFtpTagProc.Controls.Add(this.btnFtpItemDelete);
            this.tpFtpTagProc.Controls.Add(this.textBox1);
            this.tpFtpTagProc.Controls.Add(this.gbFtpFiles);
            this.tpFtpTagProc.Location = new System.Drawing.Point(4, 22);
            this.tpFtpTagProc.Name = "tpFtpTagProc";
            this.tpFtpTagProc.Padding = new System.Windows.Forms.Padding(3);
            this.tpFtpTagProc.Size = new System.Drawing.Size(605, 367);
            this.tpFtpTagProc.TabIndex = 16;
            this.tpFtpTagProc.Text = "FTP Tags";
            this.tpFtpTagProc.UseVisualStyleBackColor = true;
            // 
            // btnFtpItemDelete
            // 
            this.btnFtpItemDelete.Location = new System.Drawing.Point(7, 336);
            this.btnFtpItemDelete.Name = "btnFtpItemDelete";
            this.btnFtpItemDelete.Size = new System.Drawing.Size(144, 23);
            this.btnFtpItemDelete.TabIndex = 100;
            this.btnFtpItemDelete.Text = "Delete Selected Rows";
            this.btnFtpItemDelete.UseVisualStyleBackColor = true;
            this.btnFtpItemDelete.Click += new System.EventHandler(this.btnFtpItemDelete_Click);
            // 
            // textBox1
            // 
            this.textBox1.BackColor = System.Drawing.Color.SlateGray;
            this.textBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBox1.Location = new System.Drawing.Point(6, 6);
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            this.textBox1.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBox1.Size = new System.Drawing.Size(593, 130);
            this.textBox1.TabIndex = 35;
            this.textBox1.Text = resources.GetString("textBox1.Text");
            // 
            // gbFtpFiles
            // 
            this.gbFtpFiles.Controls.Add(this.dgvFtpItems);
            this.gbFtpFiles.Location = new System.Drawing.Point(6, 142);
            this.gbFtpFiles.Name = "gbFtpFiles";
            this.gbFtpFiles.Size = new System.Drawing.Size(592, 188);
            this.gbFtpFiles.TabIndex = 1;
            this.gbFtpFiles.TabStop = false;
            this.gbFtpFiles.Text = "Select Files for Tag Processing";
            // 
            // dgvFtpItems
            // 
            this.dgvFtpItems.BackgroundColor = System.Drawing.Color.SlateGray;
            this.dgvFtpItems.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvFtpItems.GridColor = System.Drawing.Color.Black;
            this.dgvFtpItems.Location = new System.Drawing.Point(7, 20);
            this.dgvFtpItems.Name = "dgvFtpItems";
            this.dgvFtpItems.Size = new System.Drawing.Size(579, 162);
            this.dgvFtpItems.TabIndex = 1;
            this.dgvFtpItems.CellContentDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvFtpItems_CellDoubleClick);
            this.dgvFtpItems.CellContextMenuStripNeeded += new System.Windows.Forms.DataGridViewCellContextMenuStripNeededEventHandler(this.dgvFtpItems_CellContextMenuStripNeeded);
            this.dgvFtpItems.DefaultValuesNeeded += new System.Windows.Forms.DataGridViewRowEventHandler(this.dgvFtpItems_DefaultValuesNeeded);
            this.dgvFtpItems.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dgvEditingControlShowing);
            // 
            // tpFtpMore
            // 
            this.tpFtpMore.BackColor = System.Drawing.Color.SlateGray;
            this.tpFtpMore.Controls.Add(this.btnFtpUploadDelete);
            this.tpFtpMore.Controls.Add(this.textBox2);
            this.tpFtpMore.Controls.Add(this.groupBox1);
            this.tpFtpMore.Location = new System.Drawing.Point(4, 22);
            this.tpFtpMore.Name = "tpFtpMore";
            this.tpFtpMore.Padding = new System.Windows.Forms.Padding(3);
            this.tpFtpMore.Size = new System.Drawing.Size(605, 367);
            this.tpFtpMore.TabIndex = 17;
            this.tpFtpMore.Text = "FTP Files";
            this.tpFtpMore.UseVisualStyleBackColor = true;
            // 
            // btnFtpUploadDelete
            // 
            this.btnFtpUploadDelete.Location = new System.Drawing.Point(7, 336);
            this.btnFtpUploadDelete.Name = "btnFtpUploadDelete";
            this.btnFtpUploadDelete.Size = new System.Drawing.Size(144, 23);
            this.btnFtpUploadDelete.TabIndex = 101;
            this.btnFtpUploadDelete.Text = "Delete Selected Rows";
            this.btnFtpUploadDelete.UseVisualStyleBackColor = true;
            this.btnFtpUploadDelete.Click += new System.EventHandler(this.btnFtpUploadDelete_Click);
            // 
            // textBox2
            // 
            this.textBox2.BackColor = System.Drawing.Color.SlateGray;
            this.textBox2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBox2.Location = new System.Drawing.Point(6, 6);
            this.textBox2.Multiline = true;
            this.textBox2.Name = "textBox2";
            this.textBox2.ReadOnly = true;
            this.textBox2.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBox2.Size = new System.Drawing.Size(593, 130);
            this.textBox2.TabIndex = 36;
            this.textBox2.Text = resources.GetString("textBox2.Text");
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.dgvFtpUploads);
            this.groupBox1.Location = new System.Drawing.Point(6, 142);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(592, 188);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Select Additional Files for FTP Upload";
            // 
            // dgvFtpUploads
            // 
            this.dgvFtpUploads.BackgroundColor = System.Drawing.Color.SlateGray;
            this.dgvFtpUploads.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvFtpUploads.GridColor = System.Drawing.Color.Black;
            this.dgvFtpUploads.Location = new System.Drawing.Point(7, 20);
            this.dgvFtpUploads.Name = "dgvFtpUploads";
            this.dgvFtpUploads.Size = new System.Drawing.Size(579, 162);
            this.dgvFtpUploads.TabIndex = 1;
            this.dgvFtpUploads.CellContentDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvFtpItems_CellDoubleClick);
            this.dgvFtpUploads.CellContextMenuStripNeeded += new System.Windows.Forms.DataGridViewCellContextMenuStripNeededEventHandler(this.dgvFtpItems_CellContextMenuStripNeeded);
            this.dgvFtpUploads.DefaultValuesNeeded += new System.Windows.Forms.DataGridViewRowEventHandler(this.dgvFtpUploads_DefaultValuesNeeded);
            this.dgvFtpUploads.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dgvEditingControlShowing);
            // 
            // tpFtpGraphics
            // 
            this.tpFtpGraphics.BackColor = System.Drawing.Color.SlateGray;
            this.tpFtpGraphics.Controls.Add(this.tbFtpGraphicsHelp);
            this.tpFtpGraphics.Controls.Add(this.cbEnableFtpGraphics);
            this.tpFtpGraphics.Controls.Add(this.gbGraphicsConfig);
            this.tpFtpGraphics.Controls.Add(this.gbGraphicsUpload);
            this.tpFtpGraphics.Location = new System.Drawing.Point(4, 22);
            this.tpFtpGraphics.Name = "tpFtpGraphics";
            this.tpFtpGraphics.Padding = new System.Windows.Forms.Padding(3);
            this.tpFtpGraphics.Size = new System.Drawing.Size(605, 367);
            this.tpFtpGraphics.TabIndex = 13;
            this.tpFtpGraphics.Text = "Graphics";
            this.tpFtpGraphics.UseVisualStyleBackColor = true;
            this.tpFtpGraphics.Enter += new System.EventHandler(this.tpFtpGraphics_Enter);
            // 
            // tbFtpGraphicsHelp
            // 
            this.tbFtpGraphicsHelp.BackColor = System.Drawing.Color.SlateGray;
            this.tbFtpGraphicsHelp.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbFtpGraphicsHelp.Location = new System.Drawing.Point(4, 30);
            this.tbFtpGraphicsHelp.Multiline = true;
            this.tbFtpGraphicsHelp.Name = "tbFtpGraphicsHelp";
            this.tbFtpGraphicsHelp.ReadOnly = true;
            this.tbFtpGraphicsHelp.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbFtpGraphicsHelp.Size = new System.Drawing.Size(593, 117);
            this.tbFtpGraphicsHelp.TabIndex = 37;
            this.tbFtpGraphicsHelp.Text = resources.GetString("tbFtpGraphicsHelp.Text");
            // 
            // cbEnableFtpGraphics
            // 
            this.cbEnableFtpGraphics.Location = new System.Drawing.Point(207, 3);
            this.cbEnableFtpGraphics.Name = "cbEnableFtpGraphics";
            this.cbEnableFtpGraphics.Size = new System.Drawing.Size(165, 21);
            this.cbEnableFtpGraphics.TabIndex = 31;
            this.cbEnableFtpGraphics.Text = "Generate FTP Graphics";
            this.cbEnableFtpGraphics.UseVisualStyleBackColor = true;
            this.cbEnableFtpGraphics.CheckedChanged += new System.EventHandler(this.cbEnableFtpGraphics_CheckedChanged);
            // 
            // gbGraphicsConfig
            // 
            this.gbGraphicsConfig.Controls.Add(this.label21);
            this.gbGraphicsConfig.Controls.Add(this.lbPngSize);
            this.gbGraphicsConfig.Controls.Add(this.btnFtpGraphicsFolder);
            this.gbGraphicsConfig.Controls.Add(this.lbFtpGraphicsFolder);
            this.gbGraphicsConfig.Controls.Add(this.cbFtpGraphicsCoupled);
            this.gbGraphicsConfig.Controls.Add(this.lbPngHeight);
            this.gbGraphicsConfig.Controls.Add(this.nudFtpGraphWidth);
            this.gbGraphicsConfig.Controls.Add(this.nudFtpGraphHeight);
            this.gbGraphicsConfig.Controls.Add(this.lbPngWidth);
            this.gbGraphicsConfig.Location = new System.Drawing.Point(4, 153);
            this.gbGraphicsConfig.Name = "gbGraphicsConfig";
            this.gbGraphicsConfig.Size = new System.Drawing.Size(596, 118);
            this.gbGraphicsConfig.TabIndex = 27;
            this.gbGraphicsConfig.TabStop = false;
            this.gbGraphicsConfig.Text = "Graphics Generation Options";
            // 
            // label21
            // 
            this.label21.Location = new System.Drawing.Point(12, 17);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(478, 23);
            this.label21.TabIndex = 37;
            this.label21.Text = "Folder for graphics output files (the AWEKAS output file will also be stored here" +
                ").";
            this.label21.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbPngSize
            // 
            this.lbPngSize.Location = new System.Drawing.Point(187, 82);
            this.lbPngSize.Name = "lbPngSize";
            this.lbPngSize.Size = new System.Drawing.Size(126, 23);
            this.lbPngSize.TabIndex = 36;
            this.lbPngSize.Text = "PNG File Size (pixels)";
            this.lbPngSize.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnFtpGraphicsFolder
            // 
            this.btnFtpGraphicsFolder.Location = new System.Drawing.Point(10, 39);
            this.btnFtpGraphicsFolder.Name = "btnFtpGraphicsFolder";
            this.btnFtpGraphicsFolder.Size = new System.Drawing.Size(62, 25);
            this.btnFtpGraphicsFolder.TabIndex = 32;
            this.btnFtpGraphicsFolder.Tag = ((object)(""));
            this.btnFtpGraphicsFolder.Text = "Change";
            this.btnFtpGraphicsFolder.UseVisualStyleBackColor = true;
            this.btnFtpGraphicsFolder.Click += new System.EventHandler(this.btnAwekasAndGraphicsFolder_Click);
            // 
            // lbFtpGraphicsFolder
            // 
            this.lbFtpGraphicsFolder.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbFtpGraphicsFolder.Location = new System.Drawing.Point(78, 43);
            this.lbFtpGraphicsFolder.Name = "lbFtpGraphicsFolder";
            this.lbFtpGraphicsFolder.Size = new System.Drawing.Size(512, 19);
            this.lbFtpGraphicsFolder.TabIndex = 34;
            this.lbFtpGraphicsFolder.Text = "Graphics Output Folder";
            this.lbFtpGraphicsFolder.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cbFtpGraphicsCoupled
            // 
            this.cbFtpGraphicsCoupled.Location = new System.Drawing.Point(15, 74);
            this.cbFtpGraphicsCoupled.Name = "cbFtpGraphicsCoupled";
            this.cbFtpGraphicsCoupled.Size = new System.Drawing.Size(123, 40);
            this.cbFtpGraphicsCoupled.TabIndex = 31;
            this.cbFtpGraphicsCoupled.Text = "Couple graphics\r\nto main window";
            this.cbFtpGraphicsCoupled.UseVisualStyleBackColor = true;
            this.cbFtpGraphicsCoupled.CheckedChanged += new System.EventHandler(this.cbFtpGraphicsCoupled_CheckedChanged_1);
            // 
            // lbPngHeight
            // 
            this.lbPngHeight.Location = new System.Drawing.Point(535, 80);
            this.lbPngHeight.Name = "lbPngHeight";
            this.lbPngHeight.Size = new System.Drawing.Size(56, 26);
            this.lbPngHeight.TabIndex = 29;
            this.lbPngHeight.Text = "Height";
            this.lbPngHeight.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // nudFtpGraphWidth
            // 
            this.nudFtpGraphWidth.BackColor = System.Drawing.Color.LightSlateGray;
            this.nudFtpGraphWidth.Location = new System.Drawing.Point(338, 82);
            this.nudFtpGraphWidth.Maximum = new decimal(new int[] {
            4096,
            0,
            0,
            0});
            this.nudFtpGraphWidth.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.nudFtpGraphWidth.Name = "nudFtpGraphWidth";
            this.nudFtpGraphWidth.Size = new System.Drawing.Size(56, 21);
            this.nudFtpGraphWidth.TabIndex = 27;
            this.nudFtpGraphWidth.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.nudFtpGraphWidth.Value = new decimal(new int[] {
            400,
            0,
            0,
            0});
            this.nudFtpGraphWidth.ValueChanged += new System.EventHandler(this.nudFtpGraphWidth_ValueChanged);
            this.nudFtpGraphWidth.Enter += new System.EventHandler(this.nud_Enter);
            this.nudFtpGraphWidth.Leave += new System.EventHandler(this.nud_Leave);
            // 
            // nudFtpGraphHeight
            // 
            this.nudFtpGraphHeight.BackColor = System.Drawing.Color.LightSlateGray;
            this.nudFtpGraphHeight.Location = new System.Drawing.Point(476, 82);
            this.nudFtpGraphHeight.Maximum = new decimal(new int[] {
            3076,
            0,
            0,
            0});
            this.nudFtpGraphHeight.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.nudFtpGraphHeight.Name = "nudFtpGraphHeight";
            this.nudFtpGraphHeight.Size = new System.Drawing.Size(56, 21);
            this.nudFtpGraphHeight.TabIndex = 28;
            this.nudFtpGraphHeight.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.nudFtpGraphHeight.Value = new decimal(new int[] {
            300,
            0,
            0,
            0});
            this.nudFtpGraphHeight.ValueChanged += new System.EventHandler(this.nudFtpGraphHeight_ValueChanged);
            this.nudFtpGraphHeight.Enter += new System.EventHandler(this.nud_Enter);
            this.nudFtpGraphHeight.Leave += new System.EventHandler(this.nud_Leave);
            // 
            // lbPngWidth
            // 
            this.lbPngWidth.Location = new System.Drawing.Point(397, 80);
            this.lbPngWidth.Name = "lbPngWidth";
            this.lbPngWidth.Size = new System.Drawing.Size(56, 26);
            this.lbPngWidth.TabIndex = 27;
            this.lbPngWidth.Text = "Width";
            this.lbPngWidth.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // gbGraphicsUpload
            // 
            this.gbGraphicsUpload.Controls.Add(this.lbGraphUpload2);
            this.gbGraphicsUpload.Controls.Add(this.tbFtpGraphicsTgtDir);
            this.gbGraphicsUpload.Controls.Add(this.lbGraphUpload4);
            this.gbGraphicsUpload.Controls.Add(this.tbFtpGraphicsSite);
            this.gbGraphicsUpload.Controls.Add(this.lbGraphUpload1);
            this.gbGraphicsUpload.Controls.Add(this.cbUploadGraphics);
            this.gbGraphicsUpload.Location = new System.Drawing.Point(4, 277);
            this.gbGraphicsUpload.Name = "gbGraphicsUpload";
            this.gbGraphicsUpload.Size = new System.Drawing.Size(596, 82);
            this.gbGraphicsUpload.TabIndex = 7;
            this.gbGraphicsUpload.TabStop = false;
            this.gbGraphicsUpload.Text = "FTP Graphics Upload Control";
            // 
            // lbGraphUpload2
            // 
            this.lbGraphUpload2.Location = new System.Drawing.Point(474, 26);
            this.lbGraphUpload2.Name = "lbGraphUpload2";
            this.lbGraphUpload2.Size = new System.Drawing.Size(116, 19);
            this.lbGraphUpload2.TabIndex = 40;
            this.lbGraphUpload2.Text = "(right-click for list)";
            this.lbGraphUpload2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tbFtpGraphicsTgtDir
            // 
            this.tbFtpGraphicsTgtDir.BackColor = System.Drawing.Color.LightSlateGray;
            this.tbFtpGraphicsTgtDir.Location = new System.Drawing.Point(144, 53);
            this.tbFtpGraphicsTgtDir.Name = "tbFtpGraphicsTgtDir";
            this.tbFtpGraphicsTgtDir.Size = new System.Drawing.Size(446, 21);
            this.tbFtpGraphicsTgtDir.TabIndex = 38;
            this.tbFtpGraphicsTgtDir.Text = "WhoAmI";
            this.tbFtpGraphicsTgtDir.TextChanged += new System.EventHandler(this.tbFtpGraphicsTgtDir_TextChanged);
            // 
            // lbGraphUpload4
            // 
            this.lbGraphUpload4.Location = new System.Drawing.Point(30, 52);
            this.lbGraphUpload4.Name = "lbGraphUpload4";
            this.lbGraphUpload4.Size = new System.Drawing.Size(108, 26);
            this.lbGraphUpload4.TabIndex = 39;
            this.lbGraphUpload4.Text = "Target Directory:";
            this.lbGraphUpload4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tbFtpGraphicsSite
            // 
            this.tbFtpGraphicsSite.BackColor = System.Drawing.Color.LightSlateGray;
            this.tbFtpGraphicsSite.Location = new System.Drawing.Point(144, 26);
            this.tbFtpGraphicsSite.Name = "tbFtpGraphicsSite";
            this.tbFtpGraphicsSite.Size = new System.Drawing.Size(324, 21);
            this.tbFtpGraphicsSite.TabIndex = 36;
            this.tbFtpGraphicsSite.Text = "Where Should I Go?";
            this.tbFtpGraphicsSite.TextChanged += new System.EventHandler(this.tbFtpGraphicsSite_TextChanged);
            // 
            // lbGraphUpload1
            // 
            this.lbGraphUpload1.Location = new System.Drawing.Point(65, 25);
            this.lbGraphUpload1.Name = "lbGraphUpload1";
            this.lbGraphUpload1.Size = new System.Drawing.Size(73, 26);
            this.lbGraphUpload1.TabIndex = 37;
            this.lbGraphUpload1.Text = "to FTP site:";
            this.lbGraphUpload1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cbUploadGraphics
            // 
            this.cbUploadGraphics.Location = new System.Drawing.Point(6, 28);
            this.cbUploadGraphics.Name = "cbUploadGraphics";
            this.cbUploadGraphics.Size = new System.Drawing.Size(67, 23);
            this.cbUploadGraphics.TabIndex = 35;
            this.cbUploadGraphics.Text = "Upload";
            this.cbUploadGraphics.UseVisualStyleBackColor = true;
            this.cbUploadGraphics.CheckedChanged += new System.EventHandler(this.cbUploadGraphics_CheckedChanged);
            // 
            // tpFtp1
            // 
            this.tpFtp1.BackColor = System.Drawing.Color.SlateGray;
            this.tpFtp1.Controls.Add(this.gbFtpPreProcess);
            this.tpFtp1.Controls.Add(this.gbFtpMisc);
            this.tpFtp1.Controls.Add(this.gbFtpControl);
            this.tpFtp1.Location = new System.Drawing.Point(4, 22);
            this.tpFtp1.Name = "tpFtp1";
            this.tpFtp1.Padding = new System.Windows.Forms.Padding(3);
            this.tpFtp1.Size = new System.Drawing.Size(605, 367);
            this.tpFtp1.TabIndex = 9;
            this.tpFtp1.Text = "FTP";
            this.tpFtp1.UseVisualStyleBackColor = true;
            // 
            // gbFtpPreProcess
            // 
            this.gbFtpPreProcess.Controls.Add(this.btnClearFtpPreproc);
            this.gbFtpPreProcess.Controls.Add(this.textBox6);
            this.gbFtpPreProcess.Controls.Add(this.label10);
            this.gbFtpPreProcess.Controls.Add(this.btnFtpPreprocFile);
            this.gbFtpPreProcess.Controls.Add(this.lbFtpPreprocFile);
            this.gbFtpPreProcess.Controls.Add(this.label11);
            this.gbFtpPreProcess.Controls.Add(this.nudFtpPreprocTime);
            this.gbFtpPreProcess.Location = new System.Drawing.Point(4, 110);
            this.gbFtpPreProcess.Name = "gbFtpPreProcess";
            this.gbFtpPreProcess.Size = new System.Drawing.Size(598, 166);
            this.gbFtpPreProcess.TabIndex = 32;
            this.gbFtpPreProcess.TabStop = false;
            this.gbFtpPreProcess.Text = "FTP Pre-processing";
            // 
            // btnClearFtpPreproc
            // 
            this.btnClearFtpPreproc.Location = new System.Drawing.Point(12, 133);
            this.btnClearFtpPreproc.Name = "btnClearFtpPreproc";
            this.btnClearFtpPreproc.Size = new System.Drawing.Size(49, 25);
            this.btnClearFtpPreproc.TabIndex = 43;
            this.btnClearFtpPreproc.Text = "Clear";
            this.btnClearFtpPreproc.UseVisualStyleBackColor = true;
            this.btnClearFtpPreproc.Click += new System.EventHandler(this.btnClearFtpPreproc_Click);
            // 
            // textBox6
            // 
            this.textBox6.BackColor = System.Drawing.Color.SlateGray;
            this.textBox6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBox6.Location = new System.Drawing.Point(7, 20);
            this.textBox6.Multiline = true;
            this.textBox6.Name = "textBox6";
            this.textBox6.ReadOnly = true;
            this.textBox6.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBox6.Size = new System.Drawing.Size(585, 76);
            this.textBox6.TabIndex = 42;
            this.textBox6.Text = resources.GetString("textBox6.Text");
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(416, 138);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(172, 19);
            this.label10.TabIndex = 38;
            this.label10.Text = "seconds prior to FTP upload";
            this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnFtpPreprocFile
            // 
            this.btnFtpPreprocFile.Location = new System.Drawing.Point(6, 102);
            this.btnFtpPreprocFile.Name = "btnFtpPreprocFile";
            this.btnFtpPreprocFile.Size = new System.Drawing.Size(62, 25);
            this.btnFtpPreprocFile.TabIndex = 35;
            this.btnFtpPreprocFile.Text = "Select";
            this.btnFtpPreprocFile.UseVisualStyleBackColor = true;
            this.btnFtpPreprocFile.Click += new System.EventHandler(this.btnFtpPreprocFile_Click);
            // 
            // lbFtpPreprocFile
            // 
            this.lbFtpPreprocFile.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbFtpPreprocFile.Location = new System.Drawing.Point(74, 106);
            this.lbFtpPreprocFile.Name = "lbFtpPreprocFile";
            this.lbFtpPreprocFile.Size = new System.Drawing.Size(512, 19);
            this.lbFtpPreprocFile.TabIndex = 35;
            this.lbFtpPreprocFile.Text = "FTP Pre-Processing Program";
            this.lbFtpPreprocFile.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label11
            // 
            this.label11.Location = new System.Drawing.Point(254, 138);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(94, 19);
            this.label11.TabIndex = 37;
            this.label11.Text = "Run program";
            this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // nudFtpPreprocTime
            // 
            this.nudFtpPreprocTime.BackColor = System.Drawing.Color.LightSlateGray;
            this.nudFtpPreprocTime.Location = new System.Drawing.Point(354, 136);
            this.nudFtpPreprocTime.Maximum = new decimal(new int[] {
            1440,
            0,
            0,
            0});
            this.nudFtpPreprocTime.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudFtpPreprocTime.Name = "nudFtpPreprocTime";
            this.nudFtpPreprocTime.Size = new System.Drawing.Size(56, 21);
            this.nudFtpPreprocTime.TabIndex = 36;
            this.nudFtpPreprocTime.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.nudFtpPreprocTime.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.nudFtpPreprocTime.ValueChanged += new System.EventHandler(this.nudFtpPreprocTime_ValueChanged);
            // 
            // gbFtpMisc
            // 
            this.gbFtpMisc.Controls.Add(this.lblEclipseRadiusUnits);
            this.gbFtpMisc.Controls.Add(this.nudEclipseSearchRadius);
            this.gbFtpMisc.Controls.Add(this.label49);
            this.gbFtpMisc.Controls.Add(this.label80);
            this.gbFtpMisc.Controls.Add(this.tbFtpDescription);
            this.gbFtpMisc.Location = new System.Drawing.Point(4, 6);
            this.gbFtpMisc.Name = "gbFtpMisc";
            this.gbFtpMisc.Size = new System.Drawing.Size(598, 95);
            this.gbFtpMisc.TabIndex = 31;
            this.gbFtpMisc.TabStop = false;
            this.gbFtpMisc.Text = "Miscellaneous FTP Settings";
            // 
            // lblEclipseRadiusUnits
            // 
            this.lblEclipseRadiusUnits.AutoSize = true;
            this.lblEclipseRadiusUnits.Location = new System.Drawing.Point(546, 63);
            this.lblEclipseRadiusUnits.Name = "lblEclipseRadiusUnits";
            this.lblEclipseRadiusUnits.Size = new System.Drawing.Size(35, 18);
            this.lblEclipseRadiusUnits.TabIndex = 19;
            this.lblEclipseRadiusUnits.Text = "miles";
            // 
            // nudEclipseSearchRadius
            // 
            this.nudEclipseSearchRadius.BackColor = System.Drawing.Color.SlateGray;
            this.nudEclipseSearchRadius.Increment = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.nudEclipseSearchRadius.Location = new System.Drawing.Point(483, 61);
            this.nudEclipseSearchRadius.Maximum = new decimal(new int[] {
            6000,
            0,
            0,
            0});
            this.nudEclipseSearchRadius.Name = "nudEclipseSearchRadius";
            this.nudEclipseSearchRadius.Size = new System.Drawing.Size(57, 21);
            this.nudEclipseSearchRadius.TabIndex = 2;
            this.nudEclipseSearchRadius.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.nudEclipseSearchRadius.Value = new decimal(new int[] {
            5555,
            0,
            0,
            0});
            this.nudEclipseSearchRadius.ValueChanged += new System.EventHandler(this.nudEclipseSearchRadius_ValueChanged);
            // 
            // label49
            // 
            this.label49.Location = new System.Drawing.Point(12, 18);
            this.label49.Name = "label49";
            this.label49.Size = new System.Drawing.Size(74, 38);
            this.label49.TabIndex = 25;
            this.label49.Text = "Station Description";
            this.label49.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label80
            // 
            this.label80.Location = new System.Drawing.Point(51, 63);
            this.label80.Name = "label80";
            this.label80.Size = new System.Drawing.Size(426, 20);
            this.label80.TabIndex = 1;
            this.label80.Text = "Search radius (around the station location) for locally total solar eclipses:";
            // 
            // tbFtpDescription
            // 
            this.tbFtpDescription.BackColor = System.Drawing.Color.LightSlateGray;
            this.tbFtpDescription.Location = new System.Drawing.Point(92, 28);
            this.tbFtpDescription.Name = "tbFtpDescription";
            this.tbFtpDescription.Size = new System.Drawing.Size(494, 21);
            this.tbFtpDescription.TabIndex = 24;
            this.tbFtpDescription.Text = "Weather Station Description";
            this.tbFtpDescription.TextChanged += new System.EventHandler(this.tbFtpDescription_TextChanged);
            // 
            // gbFtpControl
            // 
            this.gbFtpControl.Controls.Add(this.label23);
            this.gbFtpControl.Controls.Add(this.btnFtpTest);
            this.gbFtpControl.Controls.Add(this.btnValidateFtpConfig);
            this.gbFtpControl.Controls.Add(this.nudFtpIntervalMinutes);
            this.gbFtpControl.Controls.Add(this.label20);
            this.gbFtpControl.Controls.Add(this.label13);
            this.gbFtpControl.Controls.Add(this.cbFtpEnable);
            this.gbFtpControl.Location = new System.Drawing.Point(4, 282);
            this.gbFtpControl.Name = "gbFtpControl";
            this.gbFtpControl.Size = new System.Drawing.Size(598, 74);
            this.gbFtpControl.TabIndex = 30;
            this.gbFtpControl.TabStop = false;
            this.gbFtpControl.Text = "FTP Upload Control";
            // 
            // label23
            // 
            this.label23.Location = new System.Drawing.Point(358, 14);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(223, 56);
            this.label23.TabIndex = 44;
            this.label23.Text = "The \"Test\" button does not generate\r\ngraphics or execute pre-processing.";
            this.label23.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnFtpTest
            // 
            this.btnFtpTest.Location = new System.Drawing.Point(247, 45);
            this.btnFtpTest.Name = "btnFtpTest";
            this.btnFtpTest.Size = new System.Drawing.Size(52, 25);
            this.btnFtpTest.TabIndex = 31;
            this.btnFtpTest.Text = "Test";
            this.btnFtpTest.UseVisualStyleBackColor = true;
            this.btnFtpTest.Click += new System.EventHandler(this.btnFtpTest_Click);
            // 
            // btnValidateFtpConfig
            // 
            this.btnValidateFtpConfig.Font = new System.Drawing.Font("Trebuchet MS", 8F);
            this.btnValidateFtpConfig.Location = new System.Drawing.Point(238, 14);
            this.btnValidateFtpConfig.Name = "btnValidateFtpConfig";
            this.btnValidateFtpConfig.Size = new System.Drawing.Size(73, 25);
            this.btnValidateFtpConfig.TabIndex = 30;
            this.btnValidateFtpConfig.Text = "Validate";
            this.btnValidateFtpConfig.UseVisualStyleBackColor = true;
            this.btnValidateFtpConfig.Click += new System.EventHandler(this.btnValidateFtpConfig_Click);
            // 
            // nudFtpIntervalMinutes
            // 
            this.nudFtpIntervalMinutes.BackColor = System.Drawing.Color.LightSlateGray;
            this.nudFtpIntervalMinutes.Location = new System.Drawing.Point(96, 22);
            this.nudFtpIntervalMinutes.Maximum = new decimal(new int[] {
            1440,
            0,
            0,
            0});
            this.nudFtpIntervalMinutes.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudFtpIntervalMinutes.Name = "nudFtpIntervalMinutes";
            this.nudFtpIntervalMinutes.Size = new System.Drawing.Size(56, 21);
            this.nudFtpIntervalMinutes.TabIndex = 22;
            this.nudFtpIntervalMinutes.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.nudFtpIntervalMinutes.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.nudFtpIntervalMinutes.ValueChanged += new System.EventHandler(this.nudFtpIntervalMinutes_ValueChanged);
            // 
            // label20
            // 
            this.label20.Location = new System.Drawing.Point(10, 24);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(80, 19);
            this.label20.TabIndex = 24;
            this.label20.Text = "Upload Every";
            this.label20.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label13
            // 
            this.label13.Location = new System.Drawing.Point(158, 25);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(56, 16);
            this.label13.TabIndex = 25;
            this.label13.Text = "Minutes";
            this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cbFtpEnable
            // 
            this.cbFtpEnable.Location = new System.Drawing.Point(54, 50);
            this.cbFtpEnable.Name = "cbFtpEnable";
            this.cbFtpEnable.Size = new System.Drawing.Size(66, 17);
            this.cbFtpEnable.TabIndex = 26;
            this.cbFtpEnable.Text = "Enable";
            this.cbFtpEnable.UseVisualStyleBackColor = true;
            this.cbFtpEnable.CheckedChanged += new System.EventHandler(this.cbFtpEnabled_CheckedChanged);
            // 
            // btnResetOptions
            // 
            this.btnResetOptions.Location = new System.Drawing.Point(18, 411);
            this.btnResetOptions.Name = "btnResetOptions";
            this.btnResetOptions.Size = new System.Drawing.Size(124, 23);
            this.btnResetOptions.TabIndex = 0;
            this.btnResetOptions.TabStop = false;
            this.btnResetOptions.Text = "Reset All Options";
            this.btnResetOptions.UseVisualStyleBackColor = true;
            this.btnResetOptions.Click += new System.EventHandler(this.btnResetOptions_Click);
            // 
            // label39
            // 
            this.label39.Font = new System.Drawing.Font("Trebuchet MS", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label39.Location = new System.Drawing.Point(6, 71);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(249, 85);
            this.label39.TabIndex = 41;
            this.label39.Text = "If enabled, station elevation (in the Upload tab) must be valid.\r\nIf elevation is" +
                " 1000 feet or more, then normal temperature (in the Calibration tab) must also " +
                "be specified.";
            // 
            // label35
            // 
            this.label35.Font = new System.Drawing.Font("Trebuchet MS", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label35.Location = new System.Drawing.Point(9, 18);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(107, 21);
            this.label35.TabIndex = 39;
            this.label35.Text = "COM Port Selection";
            // 
            // label37
            // 
            this.label37.Location = new System.Drawing.Point(114, 53);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(62, 18);
            this.label37.TabIndex = 19;
            this.label37.Text = "inHg";
            this.label37.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label36
            // 
            this.label36.Location = new System.Drawing.Point(114, 24);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(62, 18);
            this.label36.TabIndex = 18;
            this.label36.Text = "Millibars";
            this.label36.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label41
            // 
            this.label41.Location = new System.Drawing.Point(173, 87);
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(38, 18);
            this.label41.TabIndex = 36;
            this.label41.Text = "degC";
            this.label41.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label40
            // 
            this.label40.Location = new System.Drawing.Point(68, 87);
            this.label40.Name = "label40";
            this.label40.Size = new System.Drawing.Size(34, 18);
            this.label40.TabIndex = 35;
            this.label40.Text = "degF";
            this.label40.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label38
            // 
            this.label38.Font = new System.Drawing.Font("Trebuchet MS", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label38.Location = new System.Drawing.Point(6, 17);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(203, 65);
            this.label38.TabIndex = 32;
            this.label38.Text = "If station elevation (in the Upload tab) is 1000 feet or more, enter normal tempe" +
                "rature below (see user\'s manual for details)";
            this.label38.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cbPassiveFtp
            // 
            this.cbPassiveFtp.Location = new System.Drawing.Point(292, 53);
            this.cbPassiveFtp.Name = "cbPassiveFtp";
            this.cbPassiveFtp.Size = new System.Drawing.Size(91, 22);
            this.cbPassiveFtp.TabIndex = 23;
            this.cbPassiveFtp.Text = "Passive FTP";
            this.cbPassiveFtp.UseVisualStyleBackColor = true;
            // 
            // cbFtpUnsafeSsl
            // 
            this.cbFtpUnsafeSsl.Location = new System.Drawing.Point(388, 13);
            this.cbFtpUnsafeSsl.Name = "cbFtpUnsafeSsl";
            this.cbFtpUnsafeSsl.Size = new System.Drawing.Size(93, 61);
            this.cbFtpUnsafeSsl.TabIndex = 22;
            this.cbFtpUnsafeSsl.Text = "Accept unsafe SSL certificates";
            this.cbFtpUnsafeSsl.UseVisualStyleBackColor = true;
            // 
            // cbFtpUseSsl
            // 
            this.cbFtpUseSsl.Location = new System.Drawing.Point(292, 24);
            this.cbFtpUseSsl.Name = "cbFtpUseSsl";
            this.cbFtpUseSsl.Size = new System.Drawing.Size(91, 23);
            this.cbFtpUseSsl.TabIndex = 21;
            this.cbFtpUseSsl.Text = "Use SSL";
            this.cbFtpUseSsl.UseVisualStyleBackColor = true;
            // 
            // tbFtpUrl
            // 
            this.tbFtpUrl.BackColor = System.Drawing.Color.LightSlateGray;
            this.tbFtpUrl.Location = new System.Drawing.Point(68, 81);
            this.tbFtpUrl.Name = "tbFtpUrl";
            this.tbFtpUrl.Size = new System.Drawing.Size(398, 20);
            this.tbFtpUrl.TabIndex = 17;
            this.tbFtpUrl.Text = "ftp://ftp.web.server/directory/target.html";
            // 
            // tbFtpPassword
            // 
            this.tbFtpPassword.BackColor = System.Drawing.Color.LightSlateGray;
            this.tbFtpPassword.Location = new System.Drawing.Point(68, 51);
            this.tbFtpPassword.Name = "tbFtpPassword";
            this.tbFtpPassword.Size = new System.Drawing.Size(212, 20);
            this.tbFtpPassword.TabIndex = 16;
            this.tbFtpPassword.Text = "It\'s a Secret!";
            // 
            // tbFtpUserId
            // 
            this.tbFtpUserId.BackColor = System.Drawing.Color.LightSlateGray;
            this.tbFtpUserId.Location = new System.Drawing.Point(68, 22);
            this.tbFtpUserId.Name = "tbFtpUserId";
            this.tbFtpUserId.Size = new System.Drawing.Size(212, 20);
            this.tbFtpUserId.TabIndex = 15;
            this.tbFtpUserId.Text = "WhoAmI";
            // 
            // lblFtpUrl
            // 
            this.lblFtpUrl.Location = new System.Drawing.Point(6, 80);
            this.lblFtpUrl.Name = "lblFtpUrl";
            this.lblFtpUrl.Size = new System.Drawing.Size(460, 26);
            this.lblFtpUrl.TabIndex = 20;
            this.lblFtpUrl.Text = "URL";
            this.lblFtpUrl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label52
            // 
            this.label52.Location = new System.Drawing.Point(6, 21);
            this.label52.Name = "label52";
            this.label52.Size = new System.Drawing.Size(61, 26);
            this.label52.TabIndex = 19;
            this.label52.Text = "User ID";
            this.label52.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label53
            // 
            this.label53.Location = new System.Drawing.Point(6, 50);
            this.label53.Name = "label53";
            this.label53.Size = new System.Drawing.Size(61, 26);
            this.label53.TabIndex = 18;
            this.label53.Text = "Password";
            this.label53.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(409, 17);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(172, 19);
            this.label2.TabIndex = 38;
            this.label2.Text = "seconds prior to FTP upload";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(67, 17);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(274, 19);
            this.label6.TabIndex = 37;
            this.label6.Text = "Custom FTP Pre-processing          Run program";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // numericUpDown1
            // 
            this.numericUpDown1.BackColor = System.Drawing.Color.LightSlateGray;
            this.numericUpDown1.Location = new System.Drawing.Point(347, 15);
            this.numericUpDown1.Maximum = new decimal(new int[] {
            1440,
            0,
            0,
            0});
            this.numericUpDown1.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDown1.Name = "numericUpDown1";
            this.numericUpDown1.Size = new System.Drawing.Size(56, 20);
            this.numericUpDown1.TabIndex = 36;
            this.numericUpDown1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numericUpDown1.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(6, 41);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(62, 25);
            this.button1.TabIndex = 35;
            this.button1.Text = "Select";
            this.button1.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label1.Location = new System.Drawing.Point(74, 44);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(512, 19);
            this.label1.TabIndex = 35;
            this.label1.Text = "FTP Pre-Processing Program";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cbFtpEnabled
            // 
            this.cbFtpEnabled.Location = new System.Drawing.Point(521, 85);
            this.cbFtpEnabled.Name = "cbFtpEnabled";
            this.cbFtpEnabled.Size = new System.Drawing.Size(66, 17);
            this.cbFtpEnabled.TabIndex = 26;
            this.cbFtpEnabled.Text = "Enable";
            this.cbFtpEnabled.UseVisualStyleBackColor = true;
            // 
            // label54
            // 
            this.label54.Location = new System.Drawing.Point(459, 85);
            this.label54.Name = "label54";
            this.label54.Size = new System.Drawing.Size(56, 16);
            this.label54.TabIndex = 25;
            this.label54.Text = "Minutes";
            this.label54.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label55
            // 
            this.label55.Location = new System.Drawing.Point(311, 84);
            this.label55.Name = "label55";
            this.label55.Size = new System.Drawing.Size(80, 19);
            this.label55.TabIndex = 24;
            this.label55.Text = "Upload Every";
            this.label55.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cbWuRapidFire
            // 
            this.cbWuRapidFire.Location = new System.Drawing.Point(351, 165);
            this.cbWuRapidFire.Name = "cbWuRapidFire";
            this.cbWuRapidFire.Size = new System.Drawing.Size(101, 23);
            this.cbWuRapidFire.TabIndex = 35;
            this.cbWuRapidFire.Text = "Rapid Fire";
            this.cbWuRapidFire.UseVisualStyleBackColor = true;
            this.cbWuRapidFire.CheckedChanged += new System.EventHandler(this.cbWuRapidFireEnable_CheckedChanged);
            // 
            // InternetOptionsForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.SlateGray;
            this.ClientSize = new System.Drawing.Size(632, 446);
            this.Controls.Add(this.btnResetOptions);
            this.Controls.Add(this.tcOptions);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSave);
            this.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.MaximizeBox = false;
            this.Name = "InternetOptionsForm";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Weather Station Data Logger Options";
            this.Load += new System.EventHandler(this.InternetOptionsForm_Load);
            this.tcOptions.ResumeLayout(false);
            this.tbGeneral.ResumeLayout(false);
            this.gbServerPorts.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.nudServerTcpPort)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudServerUdpPort)).EndInit();
            this.gbDialUp.ResumeLayout(false);
            this.gbDialUp.PerformLayout();
            this.gbPwsGeneral.ResumeLayout(false);
            this.tpWu.ResumeLayout(false);
            this.gbWxUgnd.ResumeLayout(false);
            this.gbWxUgnd.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudWuInterval)).EndInit();
            this.tpPws.ResumeLayout(false);
            this.gbPwsWx.ResumeLayout(false);
            this.gbPwsWx.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudPwsInterval)).EndInit();
            this.tpCwop.ResumeLayout(false);
            this.gbCwop.ResumeLayout(false);
            this.gbCwop.PerformLayout();
            this.gbCwopSensorDisables.ResumeLayout(false);
            this.gbCwopSensorDisables.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudCwopPort)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCwopInterval)).EndInit();
            this.tpAwekas.ResumeLayout(false);
            this.gbAwekas.ResumeLayout(false);
            this.gbAwekas.PerformLayout();
            this.tpFtpSites.ResumeLayout(false);
            this.gbFtpSites.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvFtpSites)).EndInit();
            this.tpFtpTagProc.ResumeLayout(false);
            this.tpFtpTagProc.PerformLayout();
            this.gbFtpFiles.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvFtpItems)).EndInit();
            this.tpFtpMore.ResumeLayout(false);
            this.tpFtpMore.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvFtpUploads)).EndInit();
            this.tpFtpGraphics.ResumeLayout(false);
            this.tpFtpGraphics.PerformLayout();
            this.gbGraphicsConfig.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.nudFtpGraphWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudFtpGraphHeight)).EndInit();
            this.gbGraphicsUpload.ResumeLayout(false);
            this.gbGraphicsUpload.PerformLayout();
            this.tpFtp1.ResumeLayout(false);
            this.gbFtpPreProcess.ResumeLayout(false);
            this.gbFtpPreProcess.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudFtpPreprocTime)).EndInit();
            this.gbFtpMisc.ResumeLayout(false);
            this.gbFtpMisc.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudEclipseSearchRadius)).EndInit();
            this.gbFtpControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.nudFtpIntervalMinutes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
