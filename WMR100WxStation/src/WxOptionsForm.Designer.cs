namespace WMR100WxStation
{
    public partial class WxOptionsForm
    {
        #region Windows Form Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WxOptionsForm));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            this.label1 = new System.Windows.Forms.Label();
            this.btnDspEng = new System.Windows.Forms.Button();
            this.btnDspMet = new System.Windows.Forms.Button();
            this.lbLogDir = new System.Windows.Forms.Label();
            this.lbBackupDir = new System.Windows.Forms.Label();
            this.btnLogDir = new System.Windows.Forms.Button();
            this.btnBackupDir = new System.Windows.Forms.Button();
            this.cbBackup = new System.Windows.Forms.CheckBox();
            this.nudBackupIntvl = new System.Windows.Forms.NumericUpDown();
            this.lbBackupIntvl = new System.Windows.Forms.Label();
            this.nudBackupHour = new System.Windows.Forms.NumericUpDown();
            this.lbBackupHour = new System.Windows.Forms.Label();
            this.cbTrim = new System.Windows.Forms.CheckBox();
            this.lbTrimSize = new System.Windows.Forms.Label();
            this.nudTrimSize = new System.Windows.Forms.NumericUpDown();
            this.nudMsgTrim = new System.Windows.Forms.NumericUpDown();
            this.lbMsgTrim = new System.Windows.Forms.Label();
            this.cbMsgTrim = new System.Windows.Forms.CheckBox();
            this.gbBackup = new System.Windows.Forms.GroupBox();
            this.cbCompressBackups = new System.Windows.Forms.CheckBox();
            this.nudTrimIntvl = new System.Windows.Forms.NumericUpDown();
            this.lbTrimIntvl = new System.Windows.Forms.Label();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.cbStrictMetar = new System.Windows.Forms.CheckBox();
            this.cbShareUsb = new System.Windows.Forms.CheckBox();
            this.nudExtremeReset = new System.Windows.Forms.NumericUpDown();
            this.lbResetHour = new System.Windows.Forms.Label();
            this.tcOptions = new System.Windows.Forms.TabControl();
            this.tpUnits = new System.Windows.Forms.TabPage();
            this.gbDewFrost = new System.Windows.Forms.GroupBox();
            this.rbFrostPoint = new System.Windows.Forms.RadioButton();
            this.rbDewPoint = new System.Windows.Forms.RadioButton();
            this.lbDewFrost = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lbUseLogRain = new System.Windows.Forms.Label();
            this.rbTipRain = new System.Windows.Forms.RadioButton();
            this.label59 = new System.Windows.Forms.Label();
            this.rbAdjustedRain = new System.Windows.Forms.RadioButton();
            this.rbStationRain = new System.Windows.Forms.RadioButton();
            this.gbUnitsMisc = new System.Windows.Forms.GroupBox();
            this.usDisplay = new WMR100WxStationUserControls.UnitSelector();
            this.tpLog = new System.Windows.Forms.TabPage();
            this.gbAnnualRain = new System.Windows.Forms.GroupBox();
            this.label67 = new System.Windows.Forms.Label();
            this.nudRainResetUtcOffset = new System.Windows.Forms.NumericUpDown();
            this.cbRainResetIsLocalTime = new System.Windows.Forms.CheckBox();
            this.label66 = new System.Windows.Forms.Label();
            this.nudRainResetHour = new System.Windows.Forms.NumericUpDown();
            this.label65 = new System.Windows.Forms.Label();
            this.nudRainResetDay = new System.Windows.Forms.NumericUpDown();
            this.label64 = new System.Windows.Forms.Label();
            this.nudRainResetMonth = new System.Windows.Forms.NumericUpDown();
            this.usLog = new WMR100WxStationUserControls.UnitSelector();
            this.btnLogEng = new System.Windows.Forms.Button();
            this.btnLogMet = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.gbLogRain = new System.Windows.Forms.GroupBox();
            this.label60 = new System.Windows.Forms.Label();
            this.cbCountBucketTips = new System.Windows.Forms.CheckBox();
            this.gbLogDir = new System.Windows.Forms.GroupBox();
            this.tpBackup = new System.Windows.Forms.TabPage();
            this.lbl7zip = new System.Windows.Forms.Label();
            this.gbBackupDir = new System.Windows.Forms.GroupBox();
            this.tpHdwr = new System.Windows.Forms.TabPage();
            this.label56 = new System.Windows.Forms.Label();
            this.gbManualRain = new System.Windows.Forms.GroupBox();
            this.label79 = new System.Windows.Forms.Label();
            this.cbManualRain = new System.Windows.Forms.CheckBox();
            this.gbArduino = new System.Windows.Forms.GroupBox();
            this.cbDetectBattChg = new System.Windows.Forms.CheckBox();
            this.cbUseBmpTemp = new System.Windows.Forms.CheckBox();
            this.cbArduinoComPort = new System.Windows.Forms.ComboBox();
            this.cbSensorUseAnyChannel = new System.Windows.Forms.CheckBox();
            this.cbSensorAutoConfig = new System.Windows.Forms.CheckBox();
            this.label29 = new System.Windows.Forms.Label();
            this.gbWirelessTimeout = new System.Windows.Forms.GroupBox();
            this.label50 = new System.Windows.Forms.Label();
            this.nudWirelessAgeLimit = new System.Windows.Forms.NumericUpDown();
            this.gbUvSensor = new System.Windows.Forms.GroupBox();
            this.cbUvSensor = new System.Windows.Forms.CheckBox();
            this.gbSensors = new System.Windows.Forms.GroupBox();
            this.label4 = new System.Windows.Forms.Label();
            this.nudUploadRhSensor = new System.Windows.Forms.NumericUpDown();
            this.dgvSensorNames = new System.Windows.Forms.DataGridView();
            this.lblCopyArduinoNames = new System.Windows.Forms.Label();
            this.btnCopyArduinoNames = new System.Windows.Forms.Button();
            this.label34 = new System.Windows.Forms.Label();
            this.nudUploadTempSensor = new System.Windows.Forms.NumericUpDown();
            this.nudSensorCount = new System.Windows.Forms.NumericUpDown();
            this.label8 = new System.Windows.Forms.Label();
            this.gbUsbOptions = new System.Windows.Forms.GroupBox();
            this.cbWmr200History = new System.Windows.Forms.CheckBox();
            this.cbWMR200Master = new System.Windows.Forms.CheckBox();
            this.pnlWxStationType = new System.Windows.Forms.Panel();
            this.rbStationWMR88 = new System.Windows.Forms.RadioButton();
            this.rbStationArduino = new System.Windows.Forms.RadioButton();
            this.rbStationWMR200 = new System.Windows.Forms.RadioButton();
            this.rbStationWMR100 = new System.Windows.Forms.RadioButton();
            this.tpColors = new System.Windows.Forms.TabPage();
            this.label18 = new System.Windows.Forms.Label();
            this.btnDefaultColors = new System.Windows.Forms.Button();
            this.lbColorNames = new System.Windows.Forms.Label();
            this.gbDynamicGraphColors = new System.Windows.Forms.GroupBox();
            this.lbDynamicGraphColors = new System.Windows.Forms.Label();
            this.cbDynamicGraphColors = new System.Windows.Forms.CheckBox();
            this.gbRhColors = new System.Windows.Forms.GroupBox();
            this.tbRhColors = new System.Windows.Forms.TextBox();
            this.gbDewPtColors = new System.Windows.Forms.GroupBox();
            this.tbDewPtColors = new System.Windows.Forms.TextBox();
            this.gpTempColors = new System.Windows.Forms.GroupBox();
            this.tbTempColors = new System.Windows.Forms.TextBox();
            this.tpColors2 = new System.Windows.Forms.TabPage();
            this.label12 = new System.Windows.Forms.Label();
            this.gbMainWindowColors = new System.Windows.Forms.GroupBox();
            this.tbDataOld = new System.Windows.Forms.TextBox();
            this.label19 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.tbDataAging = new System.Windows.Forms.TextBox();
            this.tbForeColor = new System.Windows.Forms.TextBox();
            this.label25 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.tbDataOk = new System.Windows.Forms.TextBox();
            this.tbBackColor = new System.Windows.Forms.TextBox();
            this.label26 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.tbAxisTextColor = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.tbGraphPanelBkgndColor = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.tbGraphGridColor = new System.Windows.Forms.TextBox();
            this.label78 = new System.Windows.Forms.Label();
            this.tbGraphBkgndColor = new System.Windows.Forms.TextBox();
            this.label76 = new System.Windows.Forms.Label();
            this.tbUvColor = new System.Windows.Forms.TextBox();
            this.label77 = new System.Windows.Forms.Label();
            this.tbRawBarometerColor = new System.Windows.Forms.TextBox();
            this.label75 = new System.Windows.Forms.Label();
            this.tbBarometerColor = new System.Windows.Forms.TextBox();
            this.label74 = new System.Windows.Forms.Label();
            this.tbWindDirectionColor = new System.Windows.Forms.TextBox();
            this.label73 = new System.Windows.Forms.Label();
            this.tbGustSpeedColor = new System.Windows.Forms.TextBox();
            this.label72 = new System.Windows.Forms.Label();
            this.tbWindSpeedColor = new System.Windows.Forms.TextBox();
            this.label71 = new System.Windows.Forms.Label();
            this.tbRainRateColor = new System.Windows.Forms.TextBox();
            this.label70 = new System.Windows.Forms.Label();
            this.tbRainColor = new System.Windows.Forms.TextBox();
            this.label69 = new System.Windows.Forms.Label();
            this.btnDefaultColors2 = new System.Windows.Forms.Button();
            this.label68 = new System.Windows.Forms.Label();
            this.tpStation = new System.Windows.Forms.TabPage();
            this.label23 = new System.Windows.Forms.Label();
            this.gbCwopPosition = new System.Windows.Forms.GroupBox();
            this.aeLongitude = new WMR100WxStationUserControls.AngleEntry();
            this.aeLatitude = new WMR100WxStationUserControls.AngleEntry();
            this.gbElevation = new System.Windows.Forms.GroupBox();
            this.dunudElevation = new WMR100WxStationUserControls.DualUnitNumericUpDown();
            this.gbAngleFormat = new System.Windows.Forms.GroupBox();
            this.rbSeconds = new System.Windows.Forms.RadioButton();
            this.rbDecimalMinutes = new System.Windows.Forms.RadioButton();
            this.rbDecimalDegrees = new System.Windows.Forms.RadioButton();
            this.gbSlp = new System.Windows.Forms.GroupBox();
            this.dunudNormalTemp = new WMR100WxStationUserControls.DualUnitNumericUpDown();
            this.label22 = new System.Windows.Forms.Label();
            this.cbOverrideWmr100Slp = new System.Windows.Forms.CheckBox();
            this.tpCal = new System.Windows.Forms.TabPage();
            this.gbBaroOffset = new System.Windows.Forms.GroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this.nudBaroOffsetInHg = new System.Windows.Forms.NumericUpDown();
            this.lbPressureUnits = new System.Windows.Forms.Label();
            this.lbBaroOffsetUnits = new System.Windows.Forms.Label();
            this.nudBaroOffsetMb = new System.Windows.Forms.NumericUpDown();
            this.gbWindCal = new System.Windows.Forms.GroupBox();
            this.label28 = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.nudWindDirectionOffset = new System.Windows.Forms.NumericUpDown();
            this.gbRhCal = new System.Windows.Forms.GroupBox();
            this.lbCalTempUnits = new System.Windows.Forms.Label();
            this.btnTrhCalCheck = new System.Windows.Forms.Button();
            this.btnTrhCalReset = new System.Windows.Forms.Button();
            this.lblCalHelp = new System.Windows.Forms.Label();
            this.dgTempCal = new System.Windows.Forms.DataGridView();
            this.Temp = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.RH = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.RhMax = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lblCalChannel = new System.Windows.Forms.Label();
            this.gbRainCal = new System.Windows.Forms.GroupBox();
            this.label11 = new System.Windows.Forms.Label();
            this.nudBucketSize_mm = new System.Windows.Forms.NumericUpDown();
            this.label9 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.nudBucketSize_in = new System.Windows.Forms.NumericUpDown();
            this.label6 = new System.Windows.Forms.Label();
            this.nudRainCal = new System.Windows.Forms.NumericUpDown();
            this.lbRainCal = new System.Windows.Forms.Label();
            this.tpMisc = new System.Windows.Forms.TabPage();
            this.gbSkins = new System.Windows.Forms.GroupBox();
            this.label30 = new System.Windows.Forms.Label();
            this.cbSkins = new System.Windows.Forms.CheckBox();
            this.gbCulture = new System.Windows.Forms.GroupBox();
            this.tbCulture = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.gbGraphGaps = new System.Windows.Forms.GroupBox();
            this.label21 = new System.Windows.Forms.Label();
            this.nudGraphLineWidth = new System.Windows.Forms.NumericUpDown();
            this.label20 = new System.Windows.Forms.Label();
            this.nudLegendFontSize = new System.Windows.Forms.NumericUpDown();
            this.cbBoldLegendFont = new System.Windows.Forms.CheckBox();
            this.label58 = new System.Windows.Forms.Label();
            this.nudGraphGap = new System.Windows.Forms.NumericUpDown();
            this.label51 = new System.Windows.Forms.Label();
            this.gbUI = new System.Windows.Forms.GroupBox();
            this.label57 = new System.Windows.Forms.Label();
            this.cbMinimizeToNotificationArea = new System.Windows.Forms.CheckBox();
            this.tpWeatherJack = new System.Windows.Forms.TabPage();
            this.gbWeatherJackTempCorr = new System.Windows.Forms.GroupBox();
            this.nudWeatherJackTc = new System.Windows.Forms.NumericUpDown();
            this.label48 = new System.Windows.Forms.Label();
            this.gbWeatherJackOffset = new System.Windows.Forms.GroupBox();
            this.nudWeatherJackOffsetInHg = new System.Windows.Forms.NumericUpDown();
            this.nudWeatherJackOffsetMb = new System.Windows.Forms.NumericUpDown();
            this.label45 = new System.Windows.Forms.Label();
            this.label46 = new System.Windows.Forms.Label();
            this.gbWeatherJack = new System.Windows.Forms.GroupBox();
            this.cbWjFallback = new System.Windows.Forms.CheckBox();
            this.cbComPort = new System.Windows.Forms.ComboBox();
            this.label43 = new System.Windows.Forms.Label();
            this.label44 = new System.Windows.Forms.Label();
            this.cbWeatherJackEnabled = new System.Windows.Forms.CheckBox();
            this.btnResetOptions = new System.Windows.Forms.Button();
            this.label39 = new System.Windows.Forms.Label();
            this.label35 = new System.Windows.Forms.Label();
            this.label37 = new System.Windows.Forms.Label();
            this.label36 = new System.Windows.Forms.Label();
            this.label41 = new System.Windows.Forms.Label();
            this.label40 = new System.Windows.Forms.Label();
            this.label38 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.nudBackupIntvl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudBackupHour)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudTrimSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMsgTrim)).BeginInit();
            this.gbBackup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudTrimIntvl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudExtremeReset)).BeginInit();
            this.tcOptions.SuspendLayout();
            this.tpUnits.SuspendLayout();
            this.gbDewFrost.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.gbUnitsMisc.SuspendLayout();
            this.tpLog.SuspendLayout();
            this.gbAnnualRain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudRainResetUtcOffset)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudRainResetHour)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudRainResetDay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudRainResetMonth)).BeginInit();
            this.gbLogRain.SuspendLayout();
            this.gbLogDir.SuspendLayout();
            this.tpBackup.SuspendLayout();
            this.gbBackupDir.SuspendLayout();
            this.tpHdwr.SuspendLayout();
            this.gbManualRain.SuspendLayout();
            this.gbArduino.SuspendLayout();
            this.gbWirelessTimeout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudWirelessAgeLimit)).BeginInit();
            this.gbUvSensor.SuspendLayout();
            this.gbSensors.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudUploadRhSensor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSensorNames)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudUploadTempSensor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudSensorCount)).BeginInit();
            this.gbUsbOptions.SuspendLayout();
            this.pnlWxStationType.SuspendLayout();
            this.tpColors.SuspendLayout();
            this.gbDynamicGraphColors.SuspendLayout();
            this.gbRhColors.SuspendLayout();
            this.gbDewPtColors.SuspendLayout();
            this.gpTempColors.SuspendLayout();
            this.tpColors2.SuspendLayout();
            this.gbMainWindowColors.SuspendLayout();
            this.tpStation.SuspendLayout();
            this.gbCwopPosition.SuspendLayout();
            this.gbElevation.SuspendLayout();
            this.gbAngleFormat.SuspendLayout();
            this.gbSlp.SuspendLayout();
            this.tpCal.SuspendLayout();
            this.gbBaroOffset.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudBaroOffsetInHg)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudBaroOffsetMb)).BeginInit();
            this.gbWindCal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudWindDirectionOffset)).BeginInit();
            this.gbRhCal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgTempCal)).BeginInit();
            this.gbRainCal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudBucketSize_mm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudBucketSize_in)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudRainCal)).BeginInit();
            this.tpMisc.SuspendLayout();
            this.gbSkins.SuspendLayout();
            this.gbCulture.SuspendLayout();
            this.gbGraphGaps.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudGraphLineWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudLegendFontSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudGraphGap)).BeginInit();
            this.gbUI.SuspendLayout();
            this.tpWeatherJack.SuspendLayout();
            this.gbWeatherJackTempCorr.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudWeatherJackTc)).BeginInit();
            this.gbWeatherJackOffset.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudWeatherJackOffsetInHg)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudWeatherJackOffsetMb)).BeginInit();
            this.gbWeatherJack.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Trebuchet MS", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(74, 251);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(55, 18);
            this.label1.TabIndex = 2;
            this.label1.Text = "Presets";
            // 
            // btnDspEng
            // 
            this.btnDspEng.Location = new System.Drawing.Point(11, 248);
            this.btnDspEng.Name = "btnDspEng";
            this.btnDspEng.Size = new System.Drawing.Size(58, 23);
            this.btnDspEng.TabIndex = 1;
            this.btnDspEng.Text = "English";
            this.btnDspEng.UseVisualStyleBackColor = true;
            this.btnDspEng.Click += new System.EventHandler(this.btnDspEng_Click);
            // 
            // btnDspMet
            // 
            this.btnDspMet.Location = new System.Drawing.Point(133, 248);
            this.btnDspMet.Name = "btnDspMet";
            this.btnDspMet.Size = new System.Drawing.Size(58, 23);
            this.btnDspMet.TabIndex = 2;
            this.btnDspMet.Text = "Metric";
            this.btnDspMet.UseVisualStyleBackColor = true;
            this.btnDspMet.Click += new System.EventHandler(this.btnDspMet_Click);
            // 
            // lbLogDir
            // 
            this.lbLogDir.Location = new System.Drawing.Point(70, 24);
            this.lbLogDir.Name = "lbLogDir";
            this.lbLogDir.Size = new System.Drawing.Size(510, 40);
            this.lbLogDir.TabIndex = 11;
            this.lbLogDir.Text = "Log Dir:";
            this.lbLogDir.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbBackupDir
            // 
            this.lbBackupDir.Location = new System.Drawing.Point(72, 17);
            this.lbBackupDir.Name = "lbBackupDir";
            this.lbBackupDir.Size = new System.Drawing.Size(510, 42);
            this.lbBackupDir.TabIndex = 12;
            this.lbBackupDir.Text = "Backup Dir:";
            this.lbBackupDir.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnLogDir
            // 
            this.btnLogDir.Location = new System.Drawing.Point(6, 31);
            this.btnLogDir.Name = "btnLogDir";
            this.btnLogDir.Size = new System.Drawing.Size(58, 23);
            this.btnLogDir.TabIndex = 0;
            this.btnLogDir.Text = "Change";
            this.btnLogDir.UseVisualStyleBackColor = true;
            this.btnLogDir.Click += new System.EventHandler(this.btnLogDir_Click);
            // 
            // btnBackupDir
            // 
            this.btnBackupDir.Location = new System.Drawing.Point(6, 25);
            this.btnBackupDir.Name = "btnBackupDir";
            this.btnBackupDir.Size = new System.Drawing.Size(58, 23);
            this.btnBackupDir.TabIndex = 8;
            this.btnBackupDir.Text = "Change";
            this.btnBackupDir.UseVisualStyleBackColor = true;
            this.btnBackupDir.Click += new System.EventHandler(this.btnBackupDir_Click);
            // 
            // cbBackup
            // 
            this.cbBackup.AutoSize = true;
            this.cbBackup.Location = new System.Drawing.Point(14, 22);
            this.cbBackup.Name = "cbBackup";
            this.cbBackup.Size = new System.Drawing.Size(112, 22);
            this.cbBackup.TabIndex = 0;
            this.cbBackup.Text = "Enable Backups";
            this.cbBackup.UseVisualStyleBackColor = true;
            this.cbBackup.CheckedChanged += new System.EventHandler(this.cbBackup_CheckedChanged);
            // 
            // nudBackupIntvl
            // 
            this.nudBackupIntvl.BackColor = System.Drawing.Color.SlateGray;
            this.nudBackupIntvl.Location = new System.Drawing.Point(132, 44);
            this.nudBackupIntvl.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.nudBackupIntvl.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudBackupIntvl.Name = "nudBackupIntvl";
            this.nudBackupIntvl.Size = new System.Drawing.Size(60, 21);
            this.nudBackupIntvl.TabIndex = 1;
            this.nudBackupIntvl.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.nudBackupIntvl.Value = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.nudBackupIntvl.ValueChanged += new System.EventHandler(this.nudBackupIntvl_ValueChanged);
            this.nudBackupIntvl.Enter += new System.EventHandler(this.nud_Enter);
            this.nudBackupIntvl.Leave += new System.EventHandler(this.nud_Leave);
            // 
            // lbBackupIntvl
            // 
            this.lbBackupIntvl.AutoSize = true;
            this.lbBackupIntvl.Location = new System.Drawing.Point(11, 47);
            this.lbBackupIntvl.Name = "lbBackupIntvl";
            this.lbBackupIntvl.Size = new System.Drawing.Size(85, 18);
            this.lbBackupIntvl.TabIndex = 17;
            this.lbBackupIntvl.Text = "Interval (Days)";
            // 
            // nudBackupHour
            // 
            this.nudBackupHour.BackColor = System.Drawing.Color.SlateGray;
            this.nudBackupHour.Location = new System.Drawing.Point(133, 71);
            this.nudBackupHour.Maximum = new decimal(new int[] {
            23,
            0,
            0,
            0});
            this.nudBackupHour.Name = "nudBackupHour";
            this.nudBackupHour.Size = new System.Drawing.Size(60, 21);
            this.nudBackupHour.TabIndex = 2;
            this.nudBackupHour.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.nudBackupHour.ValueChanged += new System.EventHandler(this.nudBackupHour_ValueChanged);
            this.nudBackupHour.Enter += new System.EventHandler(this.nud_Enter);
            this.nudBackupHour.Leave += new System.EventHandler(this.nud_Leave);
            // 
            // lbBackupHour
            // 
            this.lbBackupHour.AutoSize = true;
            this.lbBackupHour.Location = new System.Drawing.Point(11, 74);
            this.lbBackupHour.Name = "lbBackupHour";
            this.lbBackupHour.Size = new System.Drawing.Size(79, 18);
            this.lbBackupHour.TabIndex = 19;
            this.lbBackupHour.Text = "Backup Hour";
            // 
            // cbTrim
            // 
            this.cbTrim.AutoSize = true;
            this.cbTrim.Location = new System.Drawing.Point(14, 129);
            this.cbTrim.Name = "cbTrim";
            this.cbTrim.Size = new System.Drawing.Size(170, 22);
            this.cbTrim.TabIndex = 3;
            this.cbTrim.Text = "Trim Wx Log After Backup";
            this.cbTrim.UseVisualStyleBackColor = true;
            this.cbTrim.CheckedChanged += new System.EventHandler(this.cbTrim_CheckedChanged);
            // 
            // lbTrimSize
            // 
            this.lbTrimSize.AutoSize = true;
            this.lbTrimSize.Location = new System.Drawing.Point(11, 183);
            this.lbTrimSize.Name = "lbTrimSize";
            this.lbTrimSize.Size = new System.Drawing.Size(116, 18);
            this.lbTrimSize.TabIndex = 21;
            this.lbTrimSize.Text = "Trimmed Size (Days)";
            // 
            // nudTrimSize
            // 
            this.nudTrimSize.BackColor = System.Drawing.Color.SlateGray;
            this.nudTrimSize.Location = new System.Drawing.Point(133, 181);
            this.nudTrimSize.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.nudTrimSize.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudTrimSize.Name = "nudTrimSize";
            this.nudTrimSize.Size = new System.Drawing.Size(60, 21);
            this.nudTrimSize.TabIndex = 5;
            this.nudTrimSize.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.nudTrimSize.Value = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.nudTrimSize.ValueChanged += new System.EventHandler(this.nudTrimSize_ValueChanged);
            this.nudTrimSize.Enter += new System.EventHandler(this.nud_Enter);
            this.nudTrimSize.Leave += new System.EventHandler(this.nud_Leave);
            // 
            // nudMsgTrim
            // 
            this.nudMsgTrim.BackColor = System.Drawing.Color.SlateGray;
            this.nudMsgTrim.Location = new System.Drawing.Point(133, 231);
            this.nudMsgTrim.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.nudMsgTrim.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudMsgTrim.Name = "nudMsgTrim";
            this.nudMsgTrim.Size = new System.Drawing.Size(60, 21);
            this.nudMsgTrim.TabIndex = 7;
            this.nudMsgTrim.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.nudMsgTrim.Value = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.nudMsgTrim.ValueChanged += new System.EventHandler(this.nudMsgTrim_ValueChanged);
            this.nudMsgTrim.Enter += new System.EventHandler(this.nud_Enter);
            this.nudMsgTrim.Leave += new System.EventHandler(this.nud_Leave);
            // 
            // lbMsgTrim
            // 
            this.lbMsgTrim.AutoSize = true;
            this.lbMsgTrim.Location = new System.Drawing.Point(11, 233);
            this.lbMsgTrim.Name = "lbMsgTrim";
            this.lbMsgTrim.Size = new System.Drawing.Size(109, 18);
            this.lbMsgTrim.TabIndex = 24;
            this.lbMsgTrim.Text = "Trimmed Size (MB)";
            // 
            // cbMsgTrim
            // 
            this.cbMsgTrim.AutoSize = true;
            this.cbMsgTrim.Location = new System.Drawing.Point(14, 208);
            this.cbMsgTrim.Name = "cbMsgTrim";
            this.cbMsgTrim.Size = new System.Drawing.Size(175, 22);
            this.cbMsgTrim.TabIndex = 6;
            this.cbMsgTrim.Text = "Trim Msg Log After Backup";
            this.cbMsgTrim.UseVisualStyleBackColor = true;
            this.cbMsgTrim.CheckedChanged += new System.EventHandler(this.cbMsgTrim_CheckedChanged);
            // 
            // gbBackup
            // 
            this.gbBackup.Controls.Add(this.cbCompressBackups);
            this.gbBackup.Controls.Add(this.nudTrimIntvl);
            this.gbBackup.Controls.Add(this.lbTrimIntvl);
            this.gbBackup.Controls.Add(this.cbBackup);
            this.gbBackup.Controls.Add(this.nudMsgTrim);
            this.gbBackup.Controls.Add(this.nudBackupIntvl);
            this.gbBackup.Controls.Add(this.lbMsgTrim);
            this.gbBackup.Controls.Add(this.lbBackupIntvl);
            this.gbBackup.Controls.Add(this.cbMsgTrim);
            this.gbBackup.Controls.Add(this.nudBackupHour);
            this.gbBackup.Controls.Add(this.nudTrimSize);
            this.gbBackup.Controls.Add(this.lbBackupHour);
            this.gbBackup.Controls.Add(this.lbTrimSize);
            this.gbBackup.Controls.Add(this.cbTrim);
            this.gbBackup.Location = new System.Drawing.Point(6, 8);
            this.gbBackup.Name = "gbBackup";
            this.gbBackup.Size = new System.Drawing.Size(216, 264);
            this.gbBackup.TabIndex = 26;
            this.gbBackup.TabStop = false;
            this.gbBackup.Text = "Weather Log Backup Options";
            // 
            // cbCompressBackups
            // 
            this.cbCompressBackups.AutoSize = true;
            this.cbCompressBackups.Location = new System.Drawing.Point(14, 101);
            this.cbCompressBackups.Name = "cbCompressBackups";
            this.cbCompressBackups.Size = new System.Drawing.Size(187, 22);
            this.cbCompressBackups.TabIndex = 28;
            this.cbCompressBackups.Text = "Compress backups with 7-Zip";
            this.cbCompressBackups.UseVisualStyleBackColor = true;
            this.cbCompressBackups.CheckedChanged += new System.EventHandler(this.cbCompressBackups_CheckedChanged);
            // 
            // nudTrimIntvl
            // 
            this.nudTrimIntvl.BackColor = System.Drawing.Color.SlateGray;
            this.nudTrimIntvl.Location = new System.Drawing.Point(132, 151);
            this.nudTrimIntvl.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.nudTrimIntvl.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudTrimIntvl.Name = "nudTrimIntvl";
            this.nudTrimIntvl.Size = new System.Drawing.Size(60, 21);
            this.nudTrimIntvl.TabIndex = 4;
            this.nudTrimIntvl.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.nudTrimIntvl.Value = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.nudTrimIntvl.ValueChanged += new System.EventHandler(this.nudTrimIntvl_ValueChanged);
            this.nudTrimIntvl.Enter += new System.EventHandler(this.nud_Enter);
            this.nudTrimIntvl.Leave += new System.EventHandler(this.nud_Leave);
            // 
            // lbTrimIntvl
            // 
            this.lbTrimIntvl.AutoSize = true;
            this.lbTrimIntvl.Location = new System.Drawing.Point(11, 158);
            this.lbTrimIntvl.Name = "lbTrimIntvl";
            this.lbTrimIntvl.Size = new System.Drawing.Size(85, 18);
            this.lbTrimIntvl.TabIndex = 27;
            this.lbTrimIntvl.Text = "Interval (Days)";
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
            // cbStrictMetar
            // 
            this.cbStrictMetar.Font = new System.Drawing.Font("Trebuchet MS", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbStrictMetar.Location = new System.Drawing.Point(6, 20);
            this.cbStrictMetar.Name = "cbStrictMetar";
            this.cbStrictMetar.Size = new System.Drawing.Size(100, 36);
            this.cbStrictMetar.TabIndex = 6;
            this.cbStrictMetar.Text = "Strict METAR Wind Format";
            this.cbStrictMetar.UseVisualStyleBackColor = true;
            this.cbStrictMetar.CheckedChanged += new System.EventHandler(this.cbStrictMetar_CheckedChanged);
            // 
            // cbShareUsb
            // 
            this.cbShareUsb.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbShareUsb.Location = new System.Drawing.Point(168, 24);
            this.cbShareUsb.Name = "cbShareUsb";
            this.cbShareUsb.Size = new System.Drawing.Size(85, 22);
            this.cbShareUsb.TabIndex = 30;
            this.cbShareUsb.TabStop = false;
            this.cbShareUsb.Text = "Share USB";
            this.cbShareUsb.UseVisualStyleBackColor = true;
            this.cbShareUsb.CheckedChanged += new System.EventHandler(this.cbShareUsb_CheckedChanged);
            // 
            // nudExtremeReset
            // 
            this.nudExtremeReset.BackColor = System.Drawing.Color.SlateGray;
            this.nudExtremeReset.Location = new System.Drawing.Point(6, 65);
            this.nudExtremeReset.Maximum = new decimal(new int[] {
            23,
            0,
            0,
            0});
            this.nudExtremeReset.Name = "nudExtremeReset";
            this.nudExtremeReset.Size = new System.Drawing.Size(48, 21);
            this.nudExtremeReset.TabIndex = 7;
            this.nudExtremeReset.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.nudExtremeReset.ValueChanged += new System.EventHandler(this.nudExtremeReset_ValueChanged);
            this.nudExtremeReset.Enter += new System.EventHandler(this.nud_Enter);
            this.nudExtremeReset.Leave += new System.EventHandler(this.nud_Leave);
            // 
            // lbResetHour
            // 
            this.lbResetHour.Font = new System.Drawing.Font("Trebuchet MS", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbResetHour.Location = new System.Drawing.Point(60, 60);
            this.lbResetHour.Name = "lbResetHour";
            this.lbResetHour.Size = new System.Drawing.Size(120, 35);
            this.lbResetHour.TabIndex = 99;
            this.lbResetHour.Text = "Extreme Reset Hour (Display Time-Zone)";
            // 
            // tcOptions
            // 
            this.tcOptions.Controls.Add(this.tpUnits);
            this.tcOptions.Controls.Add(this.tpLog);
            this.tcOptions.Controls.Add(this.tpBackup);
            this.tcOptions.Controls.Add(this.tpHdwr);
            this.tcOptions.Controls.Add(this.tpColors);
            this.tcOptions.Controls.Add(this.tpColors2);
            this.tcOptions.Controls.Add(this.tpStation);
            this.tcOptions.Controls.Add(this.tpCal);
            this.tcOptions.Controls.Add(this.tpMisc);
            this.tcOptions.Controls.Add(this.tpWeatherJack);
            this.tcOptions.Location = new System.Drawing.Point(7, 9);
            this.tcOptions.Multiline = true;
            this.tcOptions.Name = "tcOptions";
            this.tcOptions.SelectedIndex = 0;
            this.tcOptions.Size = new System.Drawing.Size(613, 393);
            this.tcOptions.TabIndex = 1;
            this.tcOptions.SelectedIndexChanged += new System.EventHandler(this.tcOptions_SelectedIndexChanged);
            // 
            // tpUnits
            // 
            this.tpUnits.BackColor = System.Drawing.Color.SlateGray;
            this.tpUnits.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tpUnits.Controls.Add(this.gbDewFrost);
            this.tpUnits.Controls.Add(this.groupBox1);
            this.tpUnits.Controls.Add(this.gbUnitsMisc);
            this.tpUnits.Controls.Add(this.usDisplay);
            this.tpUnits.Controls.Add(this.label1);
            this.tpUnits.Controls.Add(this.btnDspEng);
            this.tpUnits.Controls.Add(this.btnDspMet);
            this.tpUnits.Location = new System.Drawing.Point(4, 27);
            this.tpUnits.Name = "tpUnits";
            this.tpUnits.Padding = new System.Windows.Forms.Padding(3);
            this.tpUnits.Size = new System.Drawing.Size(605, 362);
            this.tpUnits.TabIndex = 0;
            this.tpUnits.Text = "Units";
            this.tpUnits.UseVisualStyleBackColor = true;
            // 
            // gbDewFrost
            // 
            this.gbDewFrost.Controls.Add(this.rbFrostPoint);
            this.gbDewFrost.Controls.Add(this.rbDewPoint);
            this.gbDewFrost.Controls.Add(this.lbDewFrost);
            this.gbDewFrost.Location = new System.Drawing.Point(423, 155);
            this.gbDewFrost.Name = "gbDewFrost";
            this.gbDewFrost.Size = new System.Drawing.Size(174, 152);
            this.gbDewFrost.TabIndex = 100;
            this.gbDewFrost.TabStop = false;
            this.gbDewFrost.Text = "Dew Point / Frost Point";
            // 
            // rbFrostPoint
            // 
            this.rbFrostPoint.AutoSize = true;
            this.rbFrostPoint.Font = new System.Drawing.Font("Trebuchet MS", 8F);
            this.rbFrostPoint.Location = new System.Drawing.Point(22, 109);
            this.rbFrostPoint.Name = "rbFrostPoint";
            this.rbFrostPoint.Size = new System.Drawing.Size(82, 20);
            this.rbFrostPoint.TabIndex = 101;
            this.rbFrostPoint.TabStop = true;
            this.rbFrostPoint.Text = "Frost Point";
            this.rbFrostPoint.UseVisualStyleBackColor = true;
            this.rbFrostPoint.CheckedChanged += new System.EventHandler(this.rbFrostPoint_CheckedChanged);
            // 
            // rbDewPoint
            // 
            this.rbDewPoint.AutoSize = true;
            this.rbDewPoint.Font = new System.Drawing.Font("Trebuchet MS", 8F);
            this.rbDewPoint.Location = new System.Drawing.Point(22, 83);
            this.rbDewPoint.Name = "rbDewPoint";
            this.rbDewPoint.Size = new System.Drawing.Size(76, 20);
            this.rbDewPoint.TabIndex = 100;
            this.rbDewPoint.TabStop = true;
            this.rbDewPoint.Text = "Dew Point";
            this.rbDewPoint.UseVisualStyleBackColor = true;
            // 
            // lbDewFrost
            // 
            this.lbDewFrost.Font = new System.Drawing.Font("Trebuchet MS", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbDewFrost.Location = new System.Drawing.Point(6, 23);
            this.lbDewFrost.Name = "lbDewFrost";
            this.lbDewFrost.Size = new System.Drawing.Size(162, 55);
            this.lbDewFrost.TabIndex = 99;
            this.lbDewFrost.Text = "When below freezing, should WSDL display dew point or frost point?";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.lbUseLogRain);
            this.groupBox1.Controls.Add(this.rbTipRain);
            this.groupBox1.Controls.Add(this.label59);
            this.groupBox1.Controls.Add(this.rbAdjustedRain);
            this.groupBox1.Controls.Add(this.rbStationRain);
            this.groupBox1.Location = new System.Drawing.Point(205, 7);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(209, 300);
            this.groupBox1.TabIndex = 100;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Rainfall Processing";
            // 
            // lbUseLogRain
            // 
            this.lbUseLogRain.Font = new System.Drawing.Font("Trebuchet MS", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbUseLogRain.Location = new System.Drawing.Point(6, 20);
            this.lbUseLogRain.Name = "lbUseLogRain";
            this.lbUseLogRain.Size = new System.Drawing.Size(199, 52);
            this.lbUseLogRain.TabIndex = 99;
            this.lbUseLogRain.Text = "Select the source of rainfall data used in numeric displays and graphics. See use" +
    "r\'s manual for explanation.";
            // 
            // rbTipRain
            // 
            this.rbTipRain.AutoSize = true;
            this.rbTipRain.Font = new System.Drawing.Font("Trebuchet MS", 8F);
            this.rbTipRain.Location = new System.Drawing.Point(9, 131);
            this.rbTipRain.Name = "rbTipRain";
            this.rbTipRain.Size = new System.Drawing.Size(149, 20);
            this.rbTipRain.TabIndex = 10;
            this.rbTipRain.TabStop = true;
            this.rbTipRain.Text = "Rain bucket tip counting";
            this.rbTipRain.UseVisualStyleBackColor = true;
            // 
            // label59
            // 
            this.label59.Font = new System.Drawing.Font("Trebuchet MS", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label59.Location = new System.Drawing.Point(6, 171);
            this.label59.Name = "label59";
            this.label59.Size = new System.Drawing.Size(197, 124);
            this.label59.TabIndex = 100;
            this.label59.Text = "The tip counting option is only available when rain bucket tip counting is enable" +
    "d (in the \"Log\" tab).\r\n\r\nNone of these options can be changed when manual rainfa" +
    "ll input (in the \"Log\" tab) is enabled.";
            // 
            // rbAdjustedRain
            // 
            this.rbAdjustedRain.AutoSize = true;
            this.rbAdjustedRain.Font = new System.Drawing.Font("Trebuchet MS", 8F);
            this.rbAdjustedRain.Location = new System.Drawing.Point(9, 105);
            this.rbAdjustedRain.Name = "rbAdjustedRain";
            this.rbAdjustedRain.Size = new System.Drawing.Size(123, 20);
            this.rbAdjustedRain.TabIndex = 9;
            this.rbAdjustedRain.TabStop = true;
            this.rbAdjustedRain.Text = "Adjusted for resets";
            this.rbAdjustedRain.UseVisualStyleBackColor = true;
            this.rbAdjustedRain.CheckedChanged += new System.EventHandler(this.rbAdjustedRain_CheckedChanged);
            // 
            // rbStationRain
            // 
            this.rbStationRain.AutoSize = true;
            this.rbStationRain.Font = new System.Drawing.Font("Trebuchet MS", 8F);
            this.rbStationRain.Location = new System.Drawing.Point(9, 79);
            this.rbStationRain.Name = "rbStationRain";
            this.rbStationRain.Size = new System.Drawing.Size(126, 20);
            this.rbStationRain.TabIndex = 8;
            this.rbStationRain.TabStop = true;
            this.rbStationRain.Text = "No reset processing";
            this.rbStationRain.UseVisualStyleBackColor = true;
            this.rbStationRain.CheckedChanged += new System.EventHandler(this.rbStationRain_CheckedChanged);
            // 
            // gbUnitsMisc
            // 
            this.gbUnitsMisc.Controls.Add(this.cbStrictMetar);
            this.gbUnitsMisc.Controls.Add(this.nudExtremeReset);
            this.gbUnitsMisc.Controls.Add(this.lbResetHour);
            this.gbUnitsMisc.Location = new System.Drawing.Point(423, 7);
            this.gbUnitsMisc.Name = "gbUnitsMisc";
            this.gbUnitsMisc.Size = new System.Drawing.Size(174, 125);
            this.gbUnitsMisc.TabIndex = 99;
            this.gbUnitsMisc.TabStop = false;
            this.gbUnitsMisc.Text = "Miscellaneous";
            // 
            // usDisplay
            // 
            this.usDisplay.BackColor = System.Drawing.Color.SlateGray;
            this.usDisplay.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.usDisplay.Location = new System.Drawing.Point(6, 7);
            this.usDisplay.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.usDisplay.Name = "usDisplay";
            this.usDisplay.Size = new System.Drawing.Size(190, 226);
            this.usDisplay.TabIndex = 0;
            this.usDisplay.TitleText = "Display Units";
            // 
            // tpLog
            // 
            this.tpLog.BackColor = System.Drawing.Color.SlateGray;
            this.tpLog.Controls.Add(this.gbAnnualRain);
            this.tpLog.Controls.Add(this.usLog);
            this.tpLog.Controls.Add(this.btnLogEng);
            this.tpLog.Controls.Add(this.btnLogMet);
            this.tpLog.Controls.Add(this.label2);
            this.tpLog.Controls.Add(this.gbLogRain);
            this.tpLog.Controls.Add(this.gbLogDir);
            this.tpLog.Location = new System.Drawing.Point(4, 22);
            this.tpLog.Name = "tpLog";
            this.tpLog.Padding = new System.Windows.Forms.Padding(3);
            this.tpLog.Size = new System.Drawing.Size(192, 74);
            this.tpLog.TabIndex = 2;
            this.tpLog.Text = "Log";
            this.tpLog.UseVisualStyleBackColor = true;
            // 
            // gbAnnualRain
            // 
            this.gbAnnualRain.Controls.Add(this.label67);
            this.gbAnnualRain.Controls.Add(this.nudRainResetUtcOffset);
            this.gbAnnualRain.Controls.Add(this.cbRainResetIsLocalTime);
            this.gbAnnualRain.Controls.Add(this.label66);
            this.gbAnnualRain.Controls.Add(this.nudRainResetHour);
            this.gbAnnualRain.Controls.Add(this.label65);
            this.gbAnnualRain.Controls.Add(this.nudRainResetDay);
            this.gbAnnualRain.Controls.Add(this.label64);
            this.gbAnnualRain.Controls.Add(this.nudRainResetMonth);
            this.gbAnnualRain.Location = new System.Drawing.Point(257, 148);
            this.gbAnnualRain.Name = "gbAnnualRain";
            this.gbAnnualRain.Size = new System.Drawing.Size(329, 110);
            this.gbAnnualRain.TabIndex = 20;
            this.gbAnnualRain.TabStop = false;
            this.gbAnnualRain.Text = "Annual Rain Reset Month/Day";
            // 
            // label67
            // 
            this.label67.Location = new System.Drawing.Point(12, 62);
            this.label67.Name = "label67";
            this.label67.Size = new System.Drawing.Size(75, 38);
            this.label67.TabIndex = 34;
            this.label67.Text = "Reset Hour UTC Offset";
            this.label67.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // nudRainResetUtcOffset
            // 
            this.nudRainResetUtcOffset.BackColor = System.Drawing.Color.LightSlateGray;
            this.nudRainResetUtcOffset.Location = new System.Drawing.Point(97, 70);
            this.nudRainResetUtcOffset.Maximum = new decimal(new int[] {
            12,
            0,
            0,
            0});
            this.nudRainResetUtcOffset.Minimum = new decimal(new int[] {
            12,
            0,
            0,
            -2147483648});
            this.nudRainResetUtcOffset.Name = "nudRainResetUtcOffset";
            this.nudRainResetUtcOffset.Size = new System.Drawing.Size(45, 21);
            this.nudRainResetUtcOffset.TabIndex = 33;
            this.nudRainResetUtcOffset.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.nudRainResetUtcOffset.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.nudRainResetUtcOffset.ValueChanged += new System.EventHandler(this.nudRainResetUtcOffset_ValueChanged);
            // 
            // cbRainResetIsLocalTime
            // 
            this.cbRainResetIsLocalTime.AutoSize = true;
            this.cbRainResetIsLocalTime.Location = new System.Drawing.Point(161, 71);
            this.cbRainResetIsLocalTime.Name = "cbRainResetIsLocalTime";
            this.cbRainResetIsLocalTime.Size = new System.Drawing.Size(158, 22);
            this.cbRainResetIsLocalTime.TabIndex = 32;
            this.cbRainResetIsLocalTime.Text = "Reset hour is local time";
            this.cbRainResetIsLocalTime.UseVisualStyleBackColor = true;
            this.cbRainResetIsLocalTime.CheckedChanged += new System.EventHandler(this.cbRainResetIsLocalTime_CheckedChanged);
            // 
            // label66
            // 
            this.label66.Location = new System.Drawing.Point(229, 22);
            this.label66.Name = "label66";
            this.label66.Size = new System.Drawing.Size(35, 26);
            this.label66.TabIndex = 31;
            this.label66.Text = "Hour";
            this.label66.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // nudRainResetHour
            // 
            this.nudRainResetHour.BackColor = System.Drawing.Color.LightSlateGray;
            this.nudRainResetHour.Location = new System.Drawing.Point(270, 24);
            this.nudRainResetHour.Maximum = new decimal(new int[] {
            23,
            0,
            0,
            0});
            this.nudRainResetHour.Name = "nudRainResetHour";
            this.nudRainResetHour.Size = new System.Drawing.Size(45, 21);
            this.nudRainResetHour.TabIndex = 30;
            this.nudRainResetHour.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.nudRainResetHour.Value = new decimal(new int[] {
            23,
            0,
            0,
            0});
            this.nudRainResetHour.ValueChanged += new System.EventHandler(this.nudRainResetHour_ValueChanged);
            // 
            // label65
            // 
            this.label65.Location = new System.Drawing.Point(122, 22);
            this.label65.Name = "label65";
            this.label65.Size = new System.Drawing.Size(35, 26);
            this.label65.TabIndex = 29;
            this.label65.Text = "Day";
            this.label65.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // nudRainResetDay
            // 
            this.nudRainResetDay.BackColor = System.Drawing.Color.LightSlateGray;
            this.nudRainResetDay.Location = new System.Drawing.Point(163, 24);
            this.nudRainResetDay.Maximum = new decimal(new int[] {
            31,
            0,
            0,
            0});
            this.nudRainResetDay.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudRainResetDay.Name = "nudRainResetDay";
            this.nudRainResetDay.Size = new System.Drawing.Size(45, 21);
            this.nudRainResetDay.TabIndex = 28;
            this.nudRainResetDay.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.nudRainResetDay.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudRainResetDay.ValueChanged += new System.EventHandler(this.nudRainResetDay_ValueChanged);
            // 
            // label64
            // 
            this.label64.Location = new System.Drawing.Point(15, 22);
            this.label64.Name = "label64";
            this.label64.Size = new System.Drawing.Size(46, 26);
            this.label64.TabIndex = 27;
            this.label64.Text = "Month";
            this.label64.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // nudRainResetMonth
            // 
            this.nudRainResetMonth.BackColor = System.Drawing.Color.LightSlateGray;
            this.nudRainResetMonth.Location = new System.Drawing.Point(67, 24);
            this.nudRainResetMonth.Maximum = new decimal(new int[] {
            12,
            0,
            0,
            0});
            this.nudRainResetMonth.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudRainResetMonth.Name = "nudRainResetMonth";
            this.nudRainResetMonth.Size = new System.Drawing.Size(45, 21);
            this.nudRainResetMonth.TabIndex = 26;
            this.nudRainResetMonth.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.nudRainResetMonth.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.nudRainResetMonth.ValueChanged += new System.EventHandler(this.nudRainResetMonth_ValueChanged);
            // 
            // usLog
            // 
            this.usLog.BackColor = System.Drawing.Color.SlateGray;
            this.usLog.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.usLog.Location = new System.Drawing.Point(7, 4);
            this.usLog.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.usLog.Name = "usLog";
            this.usLog.Size = new System.Drawing.Size(190, 226);
            this.usLog.TabIndex = 16;
            this.usLog.TitleText = "Weather Log Units";
            // 
            // btnLogEng
            // 
            this.btnLogEng.Location = new System.Drawing.Point(12, 235);
            this.btnLogEng.Name = "btnLogEng";
            this.btnLogEng.Size = new System.Drawing.Size(58, 23);
            this.btnLogEng.TabIndex = 17;
            this.btnLogEng.Text = "English";
            this.btnLogEng.UseVisualStyleBackColor = true;
            this.btnLogEng.Click += new System.EventHandler(this.btnLogEng_Click);
            // 
            // btnLogMet
            // 
            this.btnLogMet.Location = new System.Drawing.Point(134, 235);
            this.btnLogMet.Name = "btnLogMet";
            this.btnLogMet.Size = new System.Drawing.Size(58, 23);
            this.btnLogMet.TabIndex = 18;
            this.btnLogMet.Text = "Metric";
            this.btnLogMet.UseVisualStyleBackColor = true;
            this.btnLogMet.Click += new System.EventHandler(this.btnLogMet_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Trebuchet MS", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(76, 240);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(55, 18);
            this.label2.TabIndex = 19;
            this.label2.Text = "Presets";
            // 
            // gbLogRain
            // 
            this.gbLogRain.Controls.Add(this.label60);
            this.gbLogRain.Controls.Add(this.cbCountBucketTips);
            this.gbLogRain.Location = new System.Drawing.Point(257, 6);
            this.gbLogRain.Name = "gbLogRain";
            this.gbLogRain.Size = new System.Drawing.Size(249, 124);
            this.gbLogRain.TabIndex = 15;
            this.gbLogRain.TabStop = false;
            this.gbLogRain.Text = "Tipping Bucket Rain Gage";
            // 
            // label60
            // 
            this.label60.Font = new System.Drawing.Font("Trebuchet MS", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label60.Location = new System.Drawing.Point(13, 60);
            this.label60.Name = "label60";
            this.label60.Size = new System.Drawing.Size(150, 52);
            this.label60.TabIndex = 100;
            this.label60.Text = "After enabling this option, exit WSDL and restart to add tip data to the log file" +
    ".";
            // 
            // cbCountBucketTips
            // 
            this.cbCountBucketTips.AutoSize = true;
            this.cbCountBucketTips.Location = new System.Drawing.Point(16, 35);
            this.cbCountBucketTips.Name = "cbCountBucketTips";
            this.cbCountBucketTips.Size = new System.Drawing.Size(214, 22);
            this.cbCountBucketTips.TabIndex = 1;
            this.cbCountBucketTips.Text = "Count bucket tips in new log files";
            this.cbCountBucketTips.UseVisualStyleBackColor = true;
            this.cbCountBucketTips.CheckedChanged += new System.EventHandler(this.cbCountBucketTips_CheckedChanged);
            // 
            // gbLogDir
            // 
            this.gbLogDir.Controls.Add(this.btnLogDir);
            this.gbLogDir.Controls.Add(this.lbLogDir);
            this.gbLogDir.Location = new System.Drawing.Point(6, 276);
            this.gbLogDir.Name = "gbLogDir";
            this.gbLogDir.Size = new System.Drawing.Size(593, 80);
            this.gbLogDir.TabIndex = 14;
            this.gbLogDir.TabStop = false;
            this.gbLogDir.Text = "Log File Directory";
            // 
            // tpBackup
            // 
            this.tpBackup.BackColor = System.Drawing.Color.SlateGray;
            this.tpBackup.Controls.Add(this.lbl7zip);
            this.tpBackup.Controls.Add(this.gbBackupDir);
            this.tpBackup.Controls.Add(this.gbBackup);
            this.tpBackup.Location = new System.Drawing.Point(4, 22);
            this.tpBackup.Name = "tpBackup";
            this.tpBackup.Padding = new System.Windows.Forms.Padding(3);
            this.tpBackup.Size = new System.Drawing.Size(192, 74);
            this.tpBackup.TabIndex = 1;
            this.tpBackup.Text = "Bkup";
            this.tpBackup.UseVisualStyleBackColor = true;
            // 
            // lbl7zip
            // 
            this.lbl7zip.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl7zip.Location = new System.Drawing.Point(239, 77);
            this.lbl7zip.Name = "lbl7zip";
            this.lbl7zip.Size = new System.Drawing.Size(264, 85);
            this.lbl7zip.TabIndex = 28;
            this.lbl7zip.Text = "Note:\r\nThe compress option requires a standard 7-Zip installation, since WSDL use" +
    "s registry entries to locate the 7-Zip executable.\r\n";
            this.lbl7zip.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // gbBackupDir
            // 
            this.gbBackupDir.Controls.Add(this.btnBackupDir);
            this.gbBackupDir.Controls.Add(this.lbBackupDir);
            this.gbBackupDir.Location = new System.Drawing.Point(6, 283);
            this.gbBackupDir.Name = "gbBackupDir";
            this.gbBackupDir.Size = new System.Drawing.Size(595, 66);
            this.gbBackupDir.TabIndex = 27;
            this.gbBackupDir.TabStop = false;
            this.gbBackupDir.Text = "Backup Directory";
            // 
            // tpHdwr
            // 
            this.tpHdwr.BackColor = System.Drawing.Color.SlateGray;
            this.tpHdwr.Controls.Add(this.label56);
            this.tpHdwr.Controls.Add(this.gbManualRain);
            this.tpHdwr.Controls.Add(this.gbArduino);
            this.tpHdwr.Controls.Add(this.gbWirelessTimeout);
            this.tpHdwr.Controls.Add(this.gbUvSensor);
            this.tpHdwr.Controls.Add(this.gbSensors);
            this.tpHdwr.Controls.Add(this.gbUsbOptions);
            this.tpHdwr.Location = new System.Drawing.Point(4, 22);
            this.tpHdwr.Name = "tpHdwr";
            this.tpHdwr.Padding = new System.Windows.Forms.Padding(3);
            this.tpHdwr.Size = new System.Drawing.Size(192, 74);
            this.tpHdwr.TabIndex = 4;
            this.tpHdwr.Text = "Hdwr";
            this.tpHdwr.UseVisualStyleBackColor = true;
            // 
            // label56
            // 
            this.label56.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label56.Font = new System.Drawing.Font("Trebuchet MS", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label56.Location = new System.Drawing.Point(291, 3);
            this.label56.Name = "label56";
            this.label56.Size = new System.Drawing.Size(305, 27);
            this.label56.TabIndex = 44;
            this.label56.Text = "See user\'s manal for an explanation of these settings.";
            this.label56.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // gbManualRain
            // 
            this.gbManualRain.Controls.Add(this.label79);
            this.gbManualRain.Controls.Add(this.cbManualRain);
            this.gbManualRain.Location = new System.Drawing.Point(288, 82);
            this.gbManualRain.Name = "gbManualRain";
            this.gbManualRain.Size = new System.Drawing.Size(308, 48);
            this.gbManualRain.TabIndex = 43;
            this.gbManualRain.TabStop = false;
            this.gbManualRain.Text = "Manual Rain Input";
            // 
            // label79
            // 
            this.label79.Font = new System.Drawing.Font("Trebuchet MS", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label79.Location = new System.Drawing.Point(72, 17);
            this.label79.Name = "label79";
            this.label79.Size = new System.Drawing.Size(161, 24);
            this.label79.TabIndex = 40;
            this.label79.Text = "(Disables wireless rain gage)";
            this.label79.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cbManualRain
            // 
            this.cbManualRain.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbManualRain.Location = new System.Drawing.Point(6, 16);
            this.cbManualRain.Name = "cbManualRain";
            this.cbManualRain.Size = new System.Drawing.Size(67, 28);
            this.cbManualRain.TabIndex = 30;
            this.cbManualRain.TabStop = false;
            this.cbManualRain.Text = "Enable";
            this.cbManualRain.UseVisualStyleBackColor = true;
            this.cbManualRain.CheckedChanged += new System.EventHandler(this.cbManualRain_CheckedChanged);
            // 
            // gbArduino
            // 
            this.gbArduino.Controls.Add(this.cbDetectBattChg);
            this.gbArduino.Controls.Add(this.cbUseBmpTemp);
            this.gbArduino.Controls.Add(this.cbArduinoComPort);
            this.gbArduino.Controls.Add(this.cbSensorUseAnyChannel);
            this.gbArduino.Controls.Add(this.cbSensorAutoConfig);
            this.gbArduino.Controls.Add(this.label29);
            this.gbArduino.Location = new System.Drawing.Point(286, 248);
            this.gbArduino.Name = "gbArduino";
            this.gbArduino.Size = new System.Drawing.Size(316, 108);
            this.gbArduino.TabIndex = 42;
            this.gbArduino.TabStop = false;
            this.gbArduino.Text = "Arduino Weather Console";
            // 
            // cbDetectBattChg
            // 
            this.cbDetectBattChg.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbDetectBattChg.Location = new System.Drawing.Point(143, 54);
            this.cbDetectBattChg.Name = "cbDetectBattChg";
            this.cbDetectBattChg.Size = new System.Drawing.Size(152, 20);
            this.cbDetectBattChg.TabIndex = 49;
            this.cbDetectBattChg.TabStop = false;
            this.cbDetectBattChg.Text = "Detect battery changes";
            this.cbDetectBattChg.UseVisualStyleBackColor = true;
            this.cbDetectBattChg.CheckedChanged += new System.EventHandler(this.cbDetectBattChg_CheckedChanged);
            // 
            // cbUseBmpTemp
            // 
            this.cbUseBmpTemp.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbUseBmpTemp.Location = new System.Drawing.Point(6, 66);
            this.cbUseBmpTemp.Name = "cbUseBmpTemp";
            this.cbUseBmpTemp.Size = new System.Drawing.Size(133, 37);
            this.cbUseBmpTemp.TabIndex = 48;
            this.cbUseBmpTemp.TabStop = false;
            this.cbUseBmpTemp.Text = "Use BMP085 for \r\nstation temperature";
            this.cbUseBmpTemp.UseVisualStyleBackColor = true;
            this.cbUseBmpTemp.CheckedChanged += new System.EventHandler(this.cbUseBmpTemp_CheckedChanged);
            // 
            // cbArduinoComPort
            // 
            this.cbArduinoComPort.BackColor = System.Drawing.Color.SlateGray;
            this.cbArduinoComPort.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cbArduinoComPort.Font = new System.Drawing.Font("Trebuchet MS", 8F);
            this.cbArduinoComPort.FormattingEnabled = true;
            this.cbArduinoComPort.Location = new System.Drawing.Point(9, 36);
            this.cbArduinoComPort.Name = "cbArduinoComPort";
            this.cbArduinoComPort.Size = new System.Drawing.Size(93, 24);
            this.cbArduinoComPort.TabIndex = 47;
            this.cbArduinoComPort.SelectedIndexChanged += new System.EventHandler(this.cbArduinoComPort_SelectedIndexChanged);
            // 
            // cbSensorUseAnyChannel
            // 
            this.cbSensorUseAnyChannel.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbSensorUseAnyChannel.Location = new System.Drawing.Point(143, 79);
            this.cbSensorUseAnyChannel.Name = "cbSensorUseAnyChannel";
            this.cbSensorUseAnyChannel.Size = new System.Drawing.Size(156, 25);
            this.cbSensorUseAnyChannel.TabIndex = 46;
            this.cbSensorUseAnyChannel.TabStop = false;
            this.cbSensorUseAnyChannel.Text = "Use any available channel";
            this.cbSensorUseAnyChannel.UseVisualStyleBackColor = true;
            this.cbSensorUseAnyChannel.CheckedChanged += new System.EventHandler(this.cbSensorUseAnyChannel_CheckedChanged);
            // 
            // cbSensorAutoConfig
            // 
            this.cbSensorAutoConfig.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbSensorAutoConfig.Location = new System.Drawing.Point(143, 12);
            this.cbSensorAutoConfig.Name = "cbSensorAutoConfig";
            this.cbSensorAutoConfig.Size = new System.Drawing.Size(167, 43);
            this.cbSensorAutoConfig.TabIndex = 45;
            this.cbSensorAutoConfig.TabStop = false;
            this.cbSensorAutoConfig.Text = "Automatically configure\r\nnew sensors";
            this.cbSensorAutoConfig.UseVisualStyleBackColor = true;
            this.cbSensorAutoConfig.CheckedChanged += new System.EventHandler(this.cbSensorAutoConfig_CheckedChanged);
            // 
            // label29
            // 
            this.label29.Font = new System.Drawing.Font("Trebuchet MS", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label29.Location = new System.Drawing.Point(6, 17);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(107, 21);
            this.label29.TabIndex = 43;
            this.label29.Text = "COM Port Selection";
            // 
            // gbWirelessTimeout
            // 
            this.gbWirelessTimeout.Controls.Add(this.label50);
            this.gbWirelessTimeout.Controls.Add(this.nudWirelessAgeLimit);
            this.gbWirelessTimeout.Location = new System.Drawing.Point(288, 32);
            this.gbWirelessTimeout.Name = "gbWirelessTimeout";
            this.gbWirelessTimeout.Size = new System.Drawing.Size(188, 48);
            this.gbWirelessTimeout.TabIndex = 41;
            this.gbWirelessTimeout.TabStop = false;
            this.gbWirelessTimeout.Text = "Wireless Sensor Timeout Limit";
            // 
            // label50
            // 
            this.label50.Font = new System.Drawing.Font("Trebuchet MS", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label50.Location = new System.Drawing.Point(61, 22);
            this.label50.Name = "label50";
            this.label50.Size = new System.Drawing.Size(54, 21);
            this.label50.TabIndex = 39;
            this.label50.Text = "seconds";
            // 
            // nudWirelessAgeLimit
            // 
            this.nudWirelessAgeLimit.BackColor = System.Drawing.Color.SlateGray;
            this.nudWirelessAgeLimit.Location = new System.Drawing.Point(7, 22);
            this.nudWirelessAgeLimit.Maximum = new decimal(new int[] {
            600,
            0,
            0,
            0});
            this.nudWirelessAgeLimit.Minimum = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.nudWirelessAgeLimit.Name = "nudWirelessAgeLimit";
            this.nudWirelessAgeLimit.Size = new System.Drawing.Size(47, 21);
            this.nudWirelessAgeLimit.TabIndex = 38;
            this.nudWirelessAgeLimit.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.nudWirelessAgeLimit.Value = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.nudWirelessAgeLimit.ValueChanged += new System.EventHandler(this.nudWirelessAgeLimit_ValueChanged);
            // 
            // gbUvSensor
            // 
            this.gbUvSensor.Controls.Add(this.cbUvSensor);
            this.gbUvSensor.Location = new System.Drawing.Point(505, 32);
            this.gbUvSensor.Name = "gbUvSensor";
            this.gbUvSensor.Size = new System.Drawing.Size(91, 48);
            this.gbUvSensor.TabIndex = 40;
            this.gbUvSensor.TabStop = false;
            this.gbUvSensor.Text = "UV Sensor";
            // 
            // cbUvSensor
            // 
            this.cbUvSensor.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbUvSensor.Location = new System.Drawing.Point(6, 16);
            this.cbUvSensor.Name = "cbUvSensor";
            this.cbUvSensor.Size = new System.Drawing.Size(67, 28);
            this.cbUvSensor.TabIndex = 30;
            this.cbUvSensor.TabStop = false;
            this.cbUvSensor.Text = "Enable";
            this.cbUvSensor.UseVisualStyleBackColor = true;
            this.cbUvSensor.CheckedChanged += new System.EventHandler(this.cbUvSensor_CheckedChanged);
            // 
            // gbSensors
            // 
            this.gbSensors.Controls.Add(this.label4);
            this.gbSensors.Controls.Add(this.nudUploadRhSensor);
            this.gbSensors.Controls.Add(this.dgvSensorNames);
            this.gbSensors.Controls.Add(this.lblCopyArduinoNames);
            this.gbSensors.Controls.Add(this.btnCopyArduinoNames);
            this.gbSensors.Controls.Add(this.label34);
            this.gbSensors.Controls.Add(this.nudUploadTempSensor);
            this.gbSensors.Controls.Add(this.nudSensorCount);
            this.gbSensors.Controls.Add(this.label8);
            this.gbSensors.Location = new System.Drawing.Point(5, 6);
            this.gbSensors.Name = "gbSensors";
            this.gbSensors.Size = new System.Drawing.Size(277, 350);
            this.gbSensors.TabIndex = 37;
            this.gbSensors.TabStop = false;
            this.gbSensors.Text = "External Temperature Sensors";
            // 
            // label4
            // 
            this.label4.Font = new System.Drawing.Font("Trebuchet MS", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(144, 325);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(119, 15);
            this.label4.TabIndex = 103;
            this.label4.Text = "Temp                 RH";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // nudUploadRhSensor
            // 
            this.nudUploadRhSensor.BackColor = System.Drawing.Color.SlateGray;
            this.nudUploadRhSensor.Location = new System.Drawing.Point(218, 299);
            this.nudUploadRhSensor.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.nudUploadRhSensor.Name = "nudUploadRhSensor";
            this.nudUploadRhSensor.Size = new System.Drawing.Size(48, 21);
            this.nudUploadRhSensor.TabIndex = 102;
            this.nudUploadRhSensor.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.nudUploadRhSensor.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudUploadRhSensor.ValueChanged += new System.EventHandler(this.nudUploadRhSensor_ValueChanged);
            // 
            // dgvSensorNames
            // 
            this.dgvSensorNames.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.dgvSensorNames.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvSensorNames.BackgroundColor = System.Drawing.Color.SlateGray;
            this.dgvSensorNames.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.SlateGray;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvSensorNames.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.dgvSensorNames.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = System.Drawing.Color.SlateGray;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.Color.LightSlateGray;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvSensorNames.DefaultCellStyle = dataGridViewCellStyle5;
            this.dgvSensorNames.GridColor = System.Drawing.Color.Black;
            this.dgvSensorNames.Location = new System.Drawing.Point(8, 62);
            this.dgvSensorNames.Name = "dgvSensorNames";
            this.dgvSensorNames.Size = new System.Drawing.Size(124, 280);
            this.dgvSensorNames.TabIndex = 101;
            this.dgvSensorNames.Leave += new System.EventHandler(this.dgvSensorNames_Leave);
            // 
            // lblCopyArduinoNames
            // 
            this.lblCopyArduinoNames.Font = new System.Drawing.Font("Trebuchet MS", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCopyArduinoNames.Location = new System.Drawing.Point(135, 60);
            this.lblCopyArduinoNames.Name = "lblCopyArduinoNames";
            this.lblCopyArduinoNames.Size = new System.Drawing.Size(136, 80);
            this.lblCopyArduinoNames.TabIndex = 100;
            this.lblCopyArduinoNames.Text = "Copy sensor names from current settings in the Arduino sensor tables.";
            this.lblCopyArduinoNames.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnCopyArduinoNames
            // 
            this.btnCopyArduinoNames.Location = new System.Drawing.Point(178, 137);
            this.btnCopyArduinoNames.Name = "btnCopyArduinoNames";
            this.btnCopyArduinoNames.Size = new System.Drawing.Size(58, 23);
            this.btnCopyArduinoNames.TabIndex = 99;
            this.btnCopyArduinoNames.Text = "Copy";
            this.btnCopyArduinoNames.UseVisualStyleBackColor = true;
            this.btnCopyArduinoNames.Click += new System.EventHandler(this.btnCopyArduinoNames_Click);
            // 
            // label34
            // 
            this.label34.Font = new System.Drawing.Font("Trebuchet MS", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label34.Location = new System.Drawing.Point(138, 181);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(133, 110);
            this.label34.TabIndex = 38;
            this.label34.Text = "Sensor number to use for web data uploads. Choose \"1\" unless you have an external" +
    " sensor installed in a custom radiation shield.";
            // 
            // nudUploadTempSensor
            // 
            this.nudUploadTempSensor.BackColor = System.Drawing.Color.SlateGray;
            this.nudUploadTempSensor.Location = new System.Drawing.Point(150, 299);
            this.nudUploadTempSensor.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.nudUploadTempSensor.Name = "nudUploadTempSensor";
            this.nudUploadTempSensor.Size = new System.Drawing.Size(48, 21);
            this.nudUploadTempSensor.TabIndex = 37;
            this.nudUploadTempSensor.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.nudUploadTempSensor.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudUploadTempSensor.ValueChanged += new System.EventHandler(this.nudUploadTempSensor_ValueChanged);
            this.nudUploadTempSensor.Enter += new System.EventHandler(this.nud_Enter);
            this.nudUploadTempSensor.Leave += new System.EventHandler(this.nud_Leave);
            // 
            // nudSensorCount
            // 
            this.nudSensorCount.BackColor = System.Drawing.Color.SlateGray;
            this.nudSensorCount.Location = new System.Drawing.Point(17, 27);
            this.nudSensorCount.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.nudSensorCount.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudSensorCount.Name = "nudSensorCount";
            this.nudSensorCount.Size = new System.Drawing.Size(48, 21);
            this.nudSensorCount.TabIndex = 0;
            this.nudSensorCount.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.nudSensorCount.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudSensorCount.ValueChanged += new System.EventHandler(this.nudSensorCount_ValueChanged);
            this.nudSensorCount.Enter += new System.EventHandler(this.nud_Enter);
            this.nudSensorCount.Leave += new System.EventHandler(this.nud_Leave);
            // 
            // label8
            // 
            this.label8.Font = new System.Drawing.Font("Trebuchet MS", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.Location = new System.Drawing.Point(71, 21);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(148, 31);
            this.label8.TabIndex = 33;
            this.label8.Text = "Total number of wireless\r\n temperature sensors";
            // 
            // gbUsbOptions
            // 
            this.gbUsbOptions.Controls.Add(this.cbWmr200History);
            this.gbUsbOptions.Controls.Add(this.cbWMR200Master);
            this.gbUsbOptions.Controls.Add(this.pnlWxStationType);
            this.gbUsbOptions.Controls.Add(this.cbShareUsb);
            this.gbUsbOptions.Location = new System.Drawing.Point(288, 132);
            this.gbUsbOptions.Name = "gbUsbOptions";
            this.gbUsbOptions.Size = new System.Drawing.Size(308, 114);
            this.gbUsbOptions.TabIndex = 31;
            this.gbUsbOptions.TabStop = false;
            this.gbUsbOptions.Text = "Weather Station Hardware";
            // 
            // cbWmr200History
            // 
            this.cbWmr200History.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbWmr200History.Location = new System.Drawing.Point(168, 63);
            this.cbWmr200History.Name = "cbWmr200History";
            this.cbWmr200History.Size = new System.Drawing.Size(130, 24);
            this.cbWmr200History.TabIndex = 33;
            this.cbWmr200History.TabStop = false;
            this.cbWmr200History.Text = "Use WMR200 History";
            this.cbWmr200History.UseVisualStyleBackColor = true;
            this.cbWmr200History.CheckedChanged += new System.EventHandler(this.cbWmr200History_CheckedChanged);
            // 
            // cbWMR200Master
            // 
            this.cbWMR200Master.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbWMR200Master.Location = new System.Drawing.Point(168, 43);
            this.cbWMR200Master.Name = "cbWMR200Master";
            this.cbWMR200Master.Size = new System.Drawing.Size(113, 24);
            this.cbWMR200Master.TabIndex = 32;
            this.cbWMR200Master.TabStop = false;
            this.cbWMR200Master.Text = "WMR200 Master";
            this.cbWMR200Master.UseVisualStyleBackColor = true;
            this.cbWMR200Master.CheckedChanged += new System.EventHandler(this.cbWMR200Master_CheckedChanged);
            // 
            // pnlWxStationType
            // 
            this.pnlWxStationType.Controls.Add(this.rbStationWMR88);
            this.pnlWxStationType.Controls.Add(this.rbStationArduino);
            this.pnlWxStationType.Controls.Add(this.rbStationWMR200);
            this.pnlWxStationType.Controls.Add(this.rbStationWMR100);
            this.pnlWxStationType.Location = new System.Drawing.Point(8, 18);
            this.pnlWxStationType.Name = "pnlWxStationType";
            this.pnlWxStationType.Size = new System.Drawing.Size(154, 90);
            this.pnlWxStationType.TabIndex = 31;
            // 
            // rbStationWMR88
            // 
            this.rbStationWMR88.AutoSize = true;
            this.rbStationWMR88.Location = new System.Drawing.Point(6, 4);
            this.rbStationWMR88.Name = "rbStationWMR88";
            this.rbStationWMR88.Size = new System.Drawing.Size(118, 22);
            this.rbStationWMR88.TabIndex = 3;
            this.rbStationWMR88.TabStop = true;
            this.rbStationWMR88.Text = "WMR88, WMR180";
            this.rbStationWMR88.UseVisualStyleBackColor = true;
            this.rbStationWMR88.CheckedChanged += new System.EventHandler(this.rbStationWMR88_CheckedChanged);
            // 
            // rbStationArduino
            // 
            this.rbStationArduino.AutoSize = true;
            this.rbStationArduino.Location = new System.Drawing.Point(5, 64);
            this.rbStationArduino.Name = "rbStationArduino";
            this.rbStationArduino.Size = new System.Drawing.Size(69, 22);
            this.rbStationArduino.TabIndex = 2;
            this.rbStationArduino.TabStop = true;
            this.rbStationArduino.Text = "Arduino";
            this.rbStationArduino.UseVisualStyleBackColor = true;
            this.rbStationArduino.CheckedChanged += new System.EventHandler(this.rbStationArduino_CheckedChanged);
            // 
            // rbStationWMR200
            // 
            this.rbStationWMR200.AutoSize = true;
            this.rbStationWMR200.Location = new System.Drawing.Point(5, 44);
            this.rbStationWMR200.Name = "rbStationWMR200";
            this.rbStationWMR200.Size = new System.Drawing.Size(71, 22);
            this.rbStationWMR200.TabIndex = 1;
            this.rbStationWMR200.TabStop = true;
            this.rbStationWMR200.Text = "WMR200";
            this.rbStationWMR200.UseVisualStyleBackColor = true;
            this.rbStationWMR200.CheckedChanged += new System.EventHandler(this.rbStationWMR200_CheckedChanged);
            // 
            // rbStationWMR100
            // 
            this.rbStationWMR100.AutoSize = true;
            this.rbStationWMR100.Location = new System.Drawing.Point(5, 24);
            this.rbStationWMR100.Name = "rbStationWMR100";
            this.rbStationWMR100.Size = new System.Drawing.Size(71, 22);
            this.rbStationWMR100.TabIndex = 0;
            this.rbStationWMR100.TabStop = true;
            this.rbStationWMR100.Text = "WMR100";
            this.rbStationWMR100.UseVisualStyleBackColor = true;
            // 
            // tpColors
            // 
            this.tpColors.BackColor = System.Drawing.Color.SlateGray;
            this.tpColors.Controls.Add(this.label18);
            this.tpColors.Controls.Add(this.btnDefaultColors);
            this.tpColors.Controls.Add(this.lbColorNames);
            this.tpColors.Controls.Add(this.gbDynamicGraphColors);
            this.tpColors.Controls.Add(this.gbRhColors);
            this.tpColors.Controls.Add(this.gbDewPtColors);
            this.tpColors.Controls.Add(this.gpTempColors);
            this.tpColors.Location = new System.Drawing.Point(4, 40);
            this.tpColors.Name = "tpColors";
            this.tpColors.Padding = new System.Windows.Forms.Padding(3);
            this.tpColors.Size = new System.Drawing.Size(192, 56);
            this.tpColors.TabIndex = 6;
            this.tpColors.Text = "Colors";
            this.tpColors.UseVisualStyleBackColor = true;
            // 
            // label18
            // 
            this.label18.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label18.Font = new System.Drawing.Font("Trebuchet MS", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label18.Location = new System.Drawing.Point(82, 239);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(309, 26);
            this.label18.TabIndex = 53;
            this.label18.Text = "Double-click in the boxes to get a color picker dialog";
            this.label18.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnDefaultColors
            // 
            this.btnDefaultColors.Location = new System.Drawing.Point(487, 10);
            this.btnDefaultColors.Name = "btnDefaultColors";
            this.btnDefaultColors.Size = new System.Drawing.Size(99, 23);
            this.btnDefaultColors.TabIndex = 3;
            this.btnDefaultColors.Text = "Default Colors";
            this.btnDefaultColors.UseVisualStyleBackColor = true;
            this.btnDefaultColors.Click += new System.EventHandler(this.btnDefaultColors_Click);
            // 
            // lbColorNames
            // 
            this.lbColorNames.Font = new System.Drawing.Font("Trebuchet MS", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbColorNames.Location = new System.Drawing.Point(484, 47);
            this.lbColorNames.Name = "lbColorNames";
            this.lbColorNames.Size = new System.Drawing.Size(118, 308);
            this.lbColorNames.TabIndex = 21;
            this.lbColorNames.Text = resources.GetString("lbColorNames.Text");
            // 
            // gbDynamicGraphColors
            // 
            this.gbDynamicGraphColors.Controls.Add(this.lbDynamicGraphColors);
            this.gbDynamicGraphColors.Controls.Add(this.cbDynamicGraphColors);
            this.gbDynamicGraphColors.Location = new System.Drawing.Point(10, 267);
            this.gbDynamicGraphColors.Name = "gbDynamicGraphColors";
            this.gbDynamicGraphColors.Size = new System.Drawing.Size(412, 89);
            this.gbDynamicGraphColors.TabIndex = 20;
            this.gbDynamicGraphColors.TabStop = false;
            this.gbDynamicGraphColors.Text = "Graph Color Assignment Policy";
            // 
            // lbDynamicGraphColors
            // 
            this.lbDynamicGraphColors.Location = new System.Drawing.Point(6, 22);
            this.lbDynamicGraphColors.Name = "lbDynamicGraphColors";
            this.lbDynamicGraphColors.Size = new System.Drawing.Size(400, 38);
            this.lbDynamicGraphColors.TabIndex = 19;
            this.lbDynamicGraphColors.Text = "Disabled: Colors will be constant for each sensor.\r\nEnabled: Colors are assigned" +
    " in order to sensors enabled for graphing.";
            // 
            // cbDynamicGraphColors
            // 
            this.cbDynamicGraphColors.AutoSize = true;
            this.cbDynamicGraphColors.Location = new System.Drawing.Point(15, 61);
            this.cbDynamicGraphColors.Name = "cbDynamicGraphColors";
            this.cbDynamicGraphColors.Size = new System.Drawing.Size(185, 22);
            this.cbDynamicGraphColors.TabIndex = 4;
            this.cbDynamicGraphColors.Text = "Enable dynamic graph colors";
            this.cbDynamicGraphColors.UseVisualStyleBackColor = true;
            this.cbDynamicGraphColors.CheckedChanged += new System.EventHandler(this.cbDynamicGraphColors_CheckedChanged);
            // 
            // gbRhColors
            // 
            this.gbRhColors.Controls.Add(this.tbRhColors);
            this.gbRhColors.Location = new System.Drawing.Point(324, 5);
            this.gbRhColors.Name = "gbRhColors";
            this.gbRhColors.Size = new System.Drawing.Size(151, 231);
            this.gbRhColors.TabIndex = 2;
            this.gbRhColors.TabStop = false;
            this.gbRhColors.Text = "RH Colors";
            // 
            // tbRhColors
            // 
            this.tbRhColors.BackColor = System.Drawing.Color.LightSlateGray;
            this.tbRhColors.Location = new System.Drawing.Point(6, 20);
            this.tbRhColors.Multiline = true;
            this.tbRhColors.Name = "tbRhColors";
            this.tbRhColors.Size = new System.Drawing.Size(139, 205);
            this.tbRhColors.TabIndex = 2;
            this.tbRhColors.Text = "LimeGreen\r\nDarkSeaGreen\r\nDarkGreen\r\nGreenYellow";
            this.tbRhColors.DoubleClick += new System.EventHandler(this.tbColor_DoubleClick);
            this.tbRhColors.Enter += new System.EventHandler(this.tbRhColors_Enter);
            this.tbRhColors.Leave += new System.EventHandler(this.tbRhColors_Leave);
            // 
            // gbDewPtColors
            // 
            this.gbDewPtColors.Controls.Add(this.tbDewPtColors);
            this.gbDewPtColors.Location = new System.Drawing.Point(167, 5);
            this.gbDewPtColors.Name = "gbDewPtColors";
            this.gbDewPtColors.Size = new System.Drawing.Size(151, 231);
            this.gbDewPtColors.TabIndex = 1;
            this.gbDewPtColors.TabStop = false;
            this.gbDewPtColors.Text = "Dew Point Colors";
            // 
            // tbDewPtColors
            // 
            this.tbDewPtColors.BackColor = System.Drawing.Color.LightSlateGray;
            this.tbDewPtColors.Location = new System.Drawing.Point(6, 20);
            this.tbDewPtColors.Multiline = true;
            this.tbDewPtColors.Name = "tbDewPtColors";
            this.tbDewPtColors.Size = new System.Drawing.Size(139, 205);
            this.tbDewPtColors.TabIndex = 1;
            this.tbDewPtColors.Text = "DeepSkyBlue\r\nSkyBlue\r\nTurquoise\r\nDarkBlue";
            this.tbDewPtColors.DoubleClick += new System.EventHandler(this.tbColor_DoubleClick);
            this.tbDewPtColors.Enter += new System.EventHandler(this.tbDewPtColors_Enter);
            this.tbDewPtColors.Leave += new System.EventHandler(this.tbDewPtColors_Leave);
            // 
            // gpTempColors
            // 
            this.gpTempColors.Controls.Add(this.tbTempColors);
            this.gpTempColors.Location = new System.Drawing.Point(10, 5);
            this.gpTempColors.Name = "gpTempColors";
            this.gpTempColors.Size = new System.Drawing.Size(151, 231);
            this.gpTempColors.TabIndex = 0;
            this.gpTempColors.TabStop = false;
            this.gpTempColors.Text = "Temperature Colors";
            // 
            // tbTempColors
            // 
            this.tbTempColors.BackColor = System.Drawing.Color.LightSlateGray;
            this.tbTempColors.Location = new System.Drawing.Point(6, 20);
            this.tbTempColors.Multiline = true;
            this.tbTempColors.Name = "tbTempColors";
            this.tbTempColors.Size = new System.Drawing.Size(139, 205);
            this.tbTempColors.TabIndex = 0;
            this.tbTempColors.Text = "Red\r\nFirebrick\r\nOrange\r\nYellow";
            this.tbTempColors.DoubleClick += new System.EventHandler(this.tbColor_DoubleClick);
            this.tbTempColors.Enter += new System.EventHandler(this.tbTempColors_Enter);
            this.tbTempColors.Leave += new System.EventHandler(this.tbTempColors_Leave);
            // 
            // tpColors2
            // 
            this.tpColors2.BackColor = System.Drawing.Color.SlateGray;
            this.tpColors2.Controls.Add(this.label12);
            this.tpColors2.Controls.Add(this.gbMainWindowColors);
            this.tpColors2.Controls.Add(this.label15);
            this.tpColors2.Controls.Add(this.label14);
            this.tpColors2.Controls.Add(this.tbAxisTextColor);
            this.tpColors2.Controls.Add(this.label13);
            this.tpColors2.Controls.Add(this.tbGraphPanelBkgndColor);
            this.tpColors2.Controls.Add(this.label5);
            this.tpColors2.Controls.Add(this.tbGraphGridColor);
            this.tpColors2.Controls.Add(this.label78);
            this.tpColors2.Controls.Add(this.tbGraphBkgndColor);
            this.tpColors2.Controls.Add(this.label76);
            this.tpColors2.Controls.Add(this.tbUvColor);
            this.tpColors2.Controls.Add(this.label77);
            this.tpColors2.Controls.Add(this.tbRawBarometerColor);
            this.tpColors2.Controls.Add(this.label75);
            this.tpColors2.Controls.Add(this.tbBarometerColor);
            this.tpColors2.Controls.Add(this.label74);
            this.tpColors2.Controls.Add(this.tbWindDirectionColor);
            this.tpColors2.Controls.Add(this.label73);
            this.tpColors2.Controls.Add(this.tbGustSpeedColor);
            this.tpColors2.Controls.Add(this.label72);
            this.tpColors2.Controls.Add(this.tbWindSpeedColor);
            this.tpColors2.Controls.Add(this.label71);
            this.tpColors2.Controls.Add(this.tbRainRateColor);
            this.tpColors2.Controls.Add(this.label70);
            this.tpColors2.Controls.Add(this.tbRainColor);
            this.tpColors2.Controls.Add(this.label69);
            this.tpColors2.Controls.Add(this.btnDefaultColors2);
            this.tpColors2.Controls.Add(this.label68);
            this.tpColors2.Location = new System.Drawing.Point(4, 40);
            this.tpColors2.Name = "tpColors2";
            this.tpColors2.Size = new System.Drawing.Size(192, 56);
            this.tpColors2.TabIndex = 12;
            this.tpColors2.Text = "Colors";
            // 
            // label12
            // 
            this.label12.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label12.Font = new System.Drawing.Font("Trebuchet MS", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label12.Location = new System.Drawing.Point(17, 7);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(281, 23);
            this.label12.TabIndex = 59;
            this.label12.Text = "Double-click a color to open a color-picker dialog";
            this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // gbMainWindowColors
            // 
            this.gbMainWindowColors.Controls.Add(this.tbDataOld);
            this.gbMainWindowColors.Controls.Add(this.label19);
            this.gbMainWindowColors.Controls.Add(this.label17);
            this.gbMainWindowColors.Controls.Add(this.tbDataAging);
            this.gbMainWindowColors.Controls.Add(this.tbForeColor);
            this.gbMainWindowColors.Controls.Add(this.label25);
            this.gbMainWindowColors.Controls.Add(this.label16);
            this.gbMainWindowColors.Controls.Add(this.tbDataOk);
            this.gbMainWindowColors.Controls.Add(this.tbBackColor);
            this.gbMainWindowColors.Controls.Add(this.label26);
            this.gbMainWindowColors.Location = new System.Drawing.Point(324, 42);
            this.gbMainWindowColors.Name = "gbMainWindowColors";
            this.gbMainWindowColors.Size = new System.Drawing.Size(270, 162);
            this.gbMainWindowColors.TabIndex = 58;
            this.gbMainWindowColors.TabStop = false;
            this.gbMainWindowColors.Text = "Main Window Colors";
            // 
            // tbDataOld
            // 
            this.tbDataOld.BackColor = System.Drawing.Color.LightSlateGray;
            this.tbDataOld.Location = new System.Drawing.Point(98, 129);
            this.tbDataOld.Name = "tbDataOld";
            this.tbDataOld.Size = new System.Drawing.Size(162, 21);
            this.tbDataOld.TabIndex = 62;
            this.tbDataOld.Text = "SlateGray";
            this.tbDataOld.DoubleClick += new System.EventHandler(this.tbColor_DoubleClick);
            this.tbDataOld.Leave += new System.EventHandler(this.tbDataOld_Leave);
            // 
            // label19
            // 
            this.label19.Location = new System.Drawing.Point(9, 128);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(83, 26);
            this.label19.TabIndex = 65;
            this.label19.Text = "Data Old";
            this.label19.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label17
            // 
            this.label17.Location = new System.Drawing.Point(6, 20);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(86, 26);
            this.label17.TabIndex = 57;
            this.label17.Text = "Text";
            this.label17.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tbDataAging
            // 
            this.tbDataAging.BackColor = System.Drawing.Color.LightSlateGray;
            this.tbDataAging.Location = new System.Drawing.Point(98, 103);
            this.tbDataAging.Name = "tbDataAging";
            this.tbDataAging.Size = new System.Drawing.Size(162, 21);
            this.tbDataAging.TabIndex = 61;
            this.tbDataAging.Text = "SlateGray";
            this.tbDataAging.DoubleClick += new System.EventHandler(this.tbColor_DoubleClick);
            this.tbDataAging.Leave += new System.EventHandler(this.tbDataAging_Leave);
            // 
            // tbForeColor
            // 
            this.tbForeColor.BackColor = System.Drawing.Color.LightSlateGray;
            this.tbForeColor.Location = new System.Drawing.Point(98, 21);
            this.tbForeColor.Name = "tbForeColor";
            this.tbForeColor.Size = new System.Drawing.Size(162, 21);
            this.tbForeColor.TabIndex = 13;
            this.tbForeColor.Tag = "mForeColor";
            this.tbForeColor.Text = "SlateGray";
            this.tbForeColor.DoubleClick += new System.EventHandler(this.tbColor_DoubleClick);
            this.tbForeColor.Enter += new System.EventHandler(this.tbColor_Enter);
            this.tbForeColor.Leave += new System.EventHandler(this.tbForeColor_Leave);
            // 
            // label25
            // 
            this.label25.Location = new System.Drawing.Point(12, 102);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(80, 26);
            this.label25.TabIndex = 64;
            this.label25.Text = "Data Aging";
            this.label25.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label16
            // 
            this.label16.Location = new System.Drawing.Point(6, 47);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(86, 26);
            this.label16.TabIndex = 55;
            this.label16.Text = "Background";
            this.label16.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tbDataOk
            // 
            this.tbDataOk.BackColor = System.Drawing.Color.LightSlateGray;
            this.tbDataOk.Location = new System.Drawing.Point(98, 76);
            this.tbDataOk.Name = "tbDataOk";
            this.tbDataOk.Size = new System.Drawing.Size(162, 21);
            this.tbDataOk.TabIndex = 60;
            this.tbDataOk.Text = "SlateGray";
            this.tbDataOk.DoubleClick += new System.EventHandler(this.tbColor_DoubleClick);
            this.tbDataOk.Leave += new System.EventHandler(this.tbDataOk_Leave);
            // 
            // tbBackColor
            // 
            this.tbBackColor.BackColor = System.Drawing.Color.LightSlateGray;
            this.tbBackColor.Location = new System.Drawing.Point(98, 48);
            this.tbBackColor.Name = "tbBackColor";
            this.tbBackColor.Size = new System.Drawing.Size(162, 21);
            this.tbBackColor.TabIndex = 14;
            this.tbBackColor.Tag = "mBackColor";
            this.tbBackColor.Text = "SlateGray";
            this.tbBackColor.DoubleClick += new System.EventHandler(this.tbColor_DoubleClick);
            this.tbBackColor.Enter += new System.EventHandler(this.tbColor_Enter);
            this.tbBackColor.Leave += new System.EventHandler(this.tbBackColor_Leave);
            // 
            // label26
            // 
            this.label26.Location = new System.Drawing.Point(9, 75);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(83, 26);
            this.label26.TabIndex = 63;
            this.label26.Text = "Data OK";
            this.label26.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label15
            // 
            this.label15.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label15.Font = new System.Drawing.Font("Trebuchet MS", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label15.Location = new System.Drawing.Point(464, 234);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(130, 120);
            this.label15.TabIndex = 53;
            this.label15.Text = "[A]RGB examples:\r\nRed:             #FF0000\r\nGreen:         #00FF00\r\nBlue:            #0" +
    "000FF\r\n25% Gray:   #404040\r\n50% Transparent Red:\r\n#80FF0000";
            this.label15.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label14
            // 
            this.label14.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label14.Font = new System.Drawing.Font("Trebuchet MS", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label14.Location = new System.Drawing.Point(332, 306);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(98, 52);
            this.label14.TabIndex = 52;
            this.label14.Text = "[A]RGB Formats:\r\n#RRGGBB\r\n#AARRGGBB";
            this.label14.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tbAxisTextColor
            // 
            this.tbAxisTextColor.BackColor = System.Drawing.Color.LightSlateGray;
            this.tbAxisTextColor.Location = new System.Drawing.Point(136, 329);
            this.tbAxisTextColor.Name = "tbAxisTextColor";
            this.tbAxisTextColor.Size = new System.Drawing.Size(162, 21);
            this.tbAxisTextColor.TabIndex = 12;
            this.tbAxisTextColor.Text = "SlateGray";
            this.tbAxisTextColor.DoubleClick += new System.EventHandler(this.tbColor_DoubleClick);
            this.tbAxisTextColor.Enter += new System.EventHandler(this.tbColor_Enter);
            this.tbAxisTextColor.Leave += new System.EventHandler(this.tbAxisTextColor_Leave);
            // 
            // label13
            // 
            this.label13.Location = new System.Drawing.Point(53, 328);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(77, 26);
            this.label13.TabIndex = 51;
            this.label13.Text = "Axis Text";
            this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tbGraphPanelBkgndColor
            // 
            this.tbGraphPanelBkgndColor.BackColor = System.Drawing.Color.LightSlateGray;
            this.tbGraphPanelBkgndColor.Location = new System.Drawing.Point(136, 275);
            this.tbGraphPanelBkgndColor.Name = "tbGraphPanelBkgndColor";
            this.tbGraphPanelBkgndColor.Size = new System.Drawing.Size(162, 21);
            this.tbGraphPanelBkgndColor.TabIndex = 10;
            this.tbGraphPanelBkgndColor.Text = "SlateGray";
            this.tbGraphPanelBkgndColor.DoubleClick += new System.EventHandler(this.tbColor_DoubleClick);
            this.tbGraphPanelBkgndColor.Enter += new System.EventHandler(this.tbColor_Enter);
            this.tbGraphPanelBkgndColor.Leave += new System.EventHandler(this.tbGraphPanelBkgndColor_Leave);
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(14, 274);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(116, 26);
            this.label5.TabIndex = 45;
            this.label5.Text = "Panel Background";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tbGraphGridColor
            // 
            this.tbGraphGridColor.BackColor = System.Drawing.Color.LightSlateGray;
            this.tbGraphGridColor.Location = new System.Drawing.Point(136, 302);
            this.tbGraphGridColor.Name = "tbGraphGridColor";
            this.tbGraphGridColor.Size = new System.Drawing.Size(162, 21);
            this.tbGraphGridColor.TabIndex = 11;
            this.tbGraphGridColor.Text = "SlateGray";
            this.tbGraphGridColor.DoubleClick += new System.EventHandler(this.tbColor_DoubleClick);
            this.tbGraphGridColor.Enter += new System.EventHandler(this.tbColor_Enter);
            this.tbGraphGridColor.Leave += new System.EventHandler(this.tbGraphGridColor_Leave);
            // 
            // label78
            // 
            this.label78.Location = new System.Drawing.Point(11, 301);
            this.label78.Name = "label78";
            this.label78.Size = new System.Drawing.Size(119, 26);
            this.label78.TabIndex = 43;
            this.label78.Text = "Graph Grid";
            this.label78.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tbGraphBkgndColor
            // 
            this.tbGraphBkgndColor.BackColor = System.Drawing.Color.LightSlateGray;
            this.tbGraphBkgndColor.Location = new System.Drawing.Point(136, 248);
            this.tbGraphBkgndColor.Name = "tbGraphBkgndColor";
            this.tbGraphBkgndColor.Size = new System.Drawing.Size(162, 21);
            this.tbGraphBkgndColor.TabIndex = 9;
            this.tbGraphBkgndColor.Text = "SlateGray";
            this.tbGraphBkgndColor.DoubleClick += new System.EventHandler(this.tbColor_DoubleClick);
            this.tbGraphBkgndColor.Enter += new System.EventHandler(this.tbColor_Enter);
            this.tbGraphBkgndColor.Leave += new System.EventHandler(this.tbGraphBackgroundColor_Leave);
            // 
            // label76
            // 
            this.label76.Location = new System.Drawing.Point(11, 247);
            this.label76.Name = "label76";
            this.label76.Size = new System.Drawing.Size(119, 26);
            this.label76.TabIndex = 41;
            this.label76.Text = "Graph Background";
            this.label76.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tbUvColor
            // 
            this.tbUvColor.BackColor = System.Drawing.Color.LightSlateGray;
            this.tbUvColor.Location = new System.Drawing.Point(136, 222);
            this.tbUvColor.Name = "tbUvColor";
            this.tbUvColor.Size = new System.Drawing.Size(162, 21);
            this.tbUvColor.TabIndex = 8;
            this.tbUvColor.Text = "SlateGray";
            this.tbUvColor.DoubleClick += new System.EventHandler(this.tbColor_DoubleClick);
            this.tbUvColor.Enter += new System.EventHandler(this.tbColor_Enter);
            this.tbUvColor.Leave += new System.EventHandler(this.tbUvColor_Leave);
            // 
            // label77
            // 
            this.label77.Location = new System.Drawing.Point(11, 221);
            this.label77.Name = "label77";
            this.label77.Size = new System.Drawing.Size(119, 26);
            this.label77.TabIndex = 39;
            this.label77.Text = "UV";
            this.label77.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tbRawBarometerColor
            // 
            this.tbRawBarometerColor.BackColor = System.Drawing.Color.LightSlateGray;
            this.tbRawBarometerColor.Location = new System.Drawing.Point(136, 195);
            this.tbRawBarometerColor.Name = "tbRawBarometerColor";
            this.tbRawBarometerColor.Size = new System.Drawing.Size(162, 21);
            this.tbRawBarometerColor.TabIndex = 7;
            this.tbRawBarometerColor.Text = "SlateGray";
            this.tbRawBarometerColor.DoubleClick += new System.EventHandler(this.tbColor_DoubleClick);
            this.tbRawBarometerColor.Enter += new System.EventHandler(this.tbColor_Enter);
            this.tbRawBarometerColor.Leave += new System.EventHandler(this.tbRawBarometerColor_Leave);
            // 
            // label75
            // 
            this.label75.Location = new System.Drawing.Point(11, 194);
            this.label75.Name = "label75";
            this.label75.Size = new System.Drawing.Size(119, 26);
            this.label75.TabIndex = 37;
            this.label75.Text = "Raw Barometer";
            this.label75.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tbBarometerColor
            // 
            this.tbBarometerColor.BackColor = System.Drawing.Color.LightSlateGray;
            this.tbBarometerColor.Location = new System.Drawing.Point(136, 169);
            this.tbBarometerColor.Name = "tbBarometerColor";
            this.tbBarometerColor.Size = new System.Drawing.Size(162, 21);
            this.tbBarometerColor.TabIndex = 6;
            this.tbBarometerColor.Text = "SlateGray";
            this.tbBarometerColor.DoubleClick += new System.EventHandler(this.tbColor_DoubleClick);
            this.tbBarometerColor.Enter += new System.EventHandler(this.tbColor_Enter);
            this.tbBarometerColor.Leave += new System.EventHandler(this.tbBarometerColor_Leave);
            // 
            // label74
            // 
            this.label74.Location = new System.Drawing.Point(11, 168);
            this.label74.Name = "label74";
            this.label74.Size = new System.Drawing.Size(119, 26);
            this.label74.TabIndex = 35;
            this.label74.Text = "Barometer";
            this.label74.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tbWindDirectionColor
            // 
            this.tbWindDirectionColor.BackColor = System.Drawing.Color.LightSlateGray;
            this.tbWindDirectionColor.Location = new System.Drawing.Point(136, 143);
            this.tbWindDirectionColor.Name = "tbWindDirectionColor";
            this.tbWindDirectionColor.Size = new System.Drawing.Size(162, 21);
            this.tbWindDirectionColor.TabIndex = 5;
            this.tbWindDirectionColor.Text = "SlateGray";
            this.tbWindDirectionColor.DoubleClick += new System.EventHandler(this.tbColor_DoubleClick);
            this.tbWindDirectionColor.Enter += new System.EventHandler(this.tbColor_Enter);
            this.tbWindDirectionColor.Leave += new System.EventHandler(this.tbWindDirectionColor_Leave);
            // 
            // label73
            // 
            this.label73.Location = new System.Drawing.Point(11, 142);
            this.label73.Name = "label73";
            this.label73.Size = new System.Drawing.Size(119, 26);
            this.label73.TabIndex = 33;
            this.label73.Text = "Wind Direction";
            this.label73.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tbGustSpeedColor
            // 
            this.tbGustSpeedColor.BackColor = System.Drawing.Color.LightSlateGray;
            this.tbGustSpeedColor.Location = new System.Drawing.Point(136, 117);
            this.tbGustSpeedColor.Name = "tbGustSpeedColor";
            this.tbGustSpeedColor.Size = new System.Drawing.Size(162, 21);
            this.tbGustSpeedColor.TabIndex = 4;
            this.tbGustSpeedColor.Text = "SlateGray";
            this.tbGustSpeedColor.DoubleClick += new System.EventHandler(this.tbColor_DoubleClick);
            this.tbGustSpeedColor.Enter += new System.EventHandler(this.tbColor_Enter);
            this.tbGustSpeedColor.Leave += new System.EventHandler(this.tbGustSpeedColor_Leave);
            // 
            // label72
            // 
            this.label72.Location = new System.Drawing.Point(11, 116);
            this.label72.Name = "label72";
            this.label72.Size = new System.Drawing.Size(119, 26);
            this.label72.TabIndex = 31;
            this.label72.Text = "Gust Speed";
            this.label72.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tbWindSpeedColor
            // 
            this.tbWindSpeedColor.BackColor = System.Drawing.Color.LightSlateGray;
            this.tbWindSpeedColor.Location = new System.Drawing.Point(136, 89);
            this.tbWindSpeedColor.Name = "tbWindSpeedColor";
            this.tbWindSpeedColor.Size = new System.Drawing.Size(162, 21);
            this.tbWindSpeedColor.TabIndex = 3;
            this.tbWindSpeedColor.Text = "SlateGray";
            this.tbWindSpeedColor.DoubleClick += new System.EventHandler(this.tbColor_DoubleClick);
            this.tbWindSpeedColor.Enter += new System.EventHandler(this.tbColor_Enter);
            this.tbWindSpeedColor.Leave += new System.EventHandler(this.tbWindSpeedColor_Leave);
            // 
            // label71
            // 
            this.label71.Location = new System.Drawing.Point(11, 88);
            this.label71.Name = "label71";
            this.label71.Size = new System.Drawing.Size(119, 26);
            this.label71.TabIndex = 29;
            this.label71.Text = "Wind Speed";
            this.label71.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tbRainRateColor
            // 
            this.tbRainRateColor.BackColor = System.Drawing.Color.LightSlateGray;
            this.tbRainRateColor.Location = new System.Drawing.Point(136, 63);
            this.tbRainRateColor.Name = "tbRainRateColor";
            this.tbRainRateColor.Size = new System.Drawing.Size(162, 21);
            this.tbRainRateColor.TabIndex = 2;
            this.tbRainRateColor.Text = "SlateGray";
            this.tbRainRateColor.DoubleClick += new System.EventHandler(this.tbColor_DoubleClick);
            this.tbRainRateColor.Enter += new System.EventHandler(this.tbColor_Enter);
            this.tbRainRateColor.Leave += new System.EventHandler(this.tbRainRateColor_Leave);
            // 
            // label70
            // 
            this.label70.Location = new System.Drawing.Point(11, 62);
            this.label70.Name = "label70";
            this.label70.Size = new System.Drawing.Size(119, 26);
            this.label70.TabIndex = 27;
            this.label70.Text = "Rain Rate";
            this.label70.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tbRainColor
            // 
            this.tbRainColor.BackColor = System.Drawing.Color.LightSlateGray;
            this.tbRainColor.Location = new System.Drawing.Point(136, 36);
            this.tbRainColor.Name = "tbRainColor";
            this.tbRainColor.Size = new System.Drawing.Size(162, 21);
            this.tbRainColor.TabIndex = 1;
            this.tbRainColor.Text = "SlateGray";
            this.tbRainColor.DoubleClick += new System.EventHandler(this.tbColor_DoubleClick);
            this.tbRainColor.Enter += new System.EventHandler(this.tbColor_Enter);
            this.tbRainColor.Leave += new System.EventHandler(this.tbRainColor_Leave);
            // 
            // label69
            // 
            this.label69.Location = new System.Drawing.Point(11, 35);
            this.label69.Name = "label69";
            this.label69.Size = new System.Drawing.Size(119, 26);
            this.label69.TabIndex = 25;
            this.label69.Text = "Rain";
            this.label69.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnDefaultColors2
            // 
            this.btnDefaultColors2.Location = new System.Drawing.Point(310, 7);
            this.btnDefaultColors2.Name = "btnDefaultColors2";
            this.btnDefaultColors2.Size = new System.Drawing.Size(99, 23);
            this.btnDefaultColors2.TabIndex = 15;
            this.btnDefaultColors2.Text = "Default Colors";
            this.btnDefaultColors2.UseVisualStyleBackColor = true;
            this.btnDefaultColors2.Click += new System.EventHandler(this.btnDefaultColors2_Click);
            // 
            // label68
            // 
            this.label68.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label68.Font = new System.Drawing.Font("Trebuchet MS", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label68.Location = new System.Drawing.Point(323, 217);
            this.label68.Name = "label68";
            this.label68.Size = new System.Drawing.Size(125, 87);
            this.label68.TabIndex = 23;
            this.label68.Text = "Enter colors by their Windows name or as hexadecimal [A]RGB values. Invalid entri" +
    "es will graph as black.";
            // 
            // tpStation
            // 
            this.tpStation.Controls.Add(this.label23);
            this.tpStation.Controls.Add(this.gbCwopPosition);
            this.tpStation.Controls.Add(this.gbSlp);
            this.tpStation.Location = new System.Drawing.Point(4, 40);
            this.tpStation.Name = "tpStation";
            this.tpStation.Padding = new System.Windows.Forms.Padding(3);
            this.tpStation.Size = new System.Drawing.Size(192, 56);
            this.tpStation.TabIndex = 11;
            this.tpStation.Text = "Station";
            this.tpStation.UseVisualStyleBackColor = true;
            // 
            // label23
            // 
            this.label23.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label23.Location = new System.Drawing.Point(311, 152);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(285, 113);
            this.label23.TabIndex = 17;
            this.label23.Text = "Weather station coordinates are required for the following features to work:\r\n\r\n" +
    "* CWOP uploads\r\n* Web page almanac data (sun and moon)\r\n* Computation of SLP (o" +
    "nly elevation is required)";
            // 
            // gbCwopPosition
            // 
            this.gbCwopPosition.Controls.Add(this.aeLongitude);
            this.gbCwopPosition.Controls.Add(this.aeLatitude);
            this.gbCwopPosition.Controls.Add(this.gbElevation);
            this.gbCwopPosition.Controls.Add(this.gbAngleFormat);
            this.gbCwopPosition.Location = new System.Drawing.Point(18, 6);
            this.gbCwopPosition.Name = "gbCwopPosition";
            this.gbCwopPosition.Size = new System.Drawing.Size(274, 259);
            this.gbCwopPosition.TabIndex = 16;
            this.gbCwopPosition.TabStop = false;
            this.gbCwopPosition.Text = "Weather Station Coordinates";
            // 
            // aeLongitude
            // 
            this.aeLongitude.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.aeLongitude.Format = WMR100WxStationUserControls.AngleFormat.DDdddd;
            this.aeLongitude.Location = new System.Drawing.Point(7, 137);
            this.aeLongitude.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.aeLongitude.Name = "aeLongitude";
            this.aeLongitude.Personality = WMR100WxStationUserControls.AngleKind.Longitude;
            this.aeLongitude.Size = new System.Drawing.Size(230, 50);
            this.aeLongitude.TabIndex = 59;
            this.aeLongitude.Value = 0D;
            this.aeLongitude.ValueChanged += new System.EventHandler(this.aeLongitude_ValueChanged);
            // 
            // aeLatitude
            // 
            this.aeLatitude.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.aeLatitude.Format = WMR100WxStationUserControls.AngleFormat.DDdddd;
            this.aeLatitude.Location = new System.Drawing.Point(7, 79);
            this.aeLatitude.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.aeLatitude.Name = "aeLatitude";
            this.aeLatitude.Personality = WMR100WxStationUserControls.AngleKind.Latitude;
            this.aeLatitude.Size = new System.Drawing.Size(230, 50);
            this.aeLatitude.TabIndex = 58;
            this.aeLatitude.Value = 0D;
            this.aeLatitude.ValueChanged += new System.EventHandler(this.aeLatitude_ValueChanged);
            // 
            // gbElevation
            // 
            this.gbElevation.Controls.Add(this.dunudElevation);
            this.gbElevation.Location = new System.Drawing.Point(6, 194);
            this.gbElevation.Name = "gbElevation";
            this.gbElevation.Size = new System.Drawing.Size(257, 55);
            this.gbElevation.TabIndex = 17;
            this.gbElevation.TabStop = false;
            this.gbElevation.Text = "Elevation";
            // 
            // dunudElevation
            // 
            this.dunudElevation.BackColor = System.Drawing.Color.SlateGray;
            this.dunudElevation.DecimalPlaces = 0;
            this.dunudElevation.Location = new System.Drawing.Point(9, 20);
            this.dunudElevation.MainUnit = "Feet";
            this.dunudElevation.Maximum = new decimal(new int[] {
            18000,
            0,
            0,
            0});
            this.dunudElevation.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.dunudElevation.Name = "dunudElevation";
            this.dunudElevation.NudWidth = 57;
            this.dunudElevation.SecondaryUnit = "Meters";
            this.dunudElevation.SecondaryUnitMultiplier = new decimal(new int[] {
            30480061,
            0,
            0,
            524288});
            this.dunudElevation.SecondaryUnitOffset = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.dunudElevation.SecondaryValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.dunudElevation.Size = new System.Drawing.Size(245, 23);
            this.dunudElevation.TabIndex = 18;
            this.dunudElevation.UnitsLabelWidth = 50;
            this.dunudElevation.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.dunudElevation.ValueChanged += new System.EventHandler(this.dunudElevation_ValueChanged);
            // 
            // gbAngleFormat
            // 
            this.gbAngleFormat.Controls.Add(this.rbSeconds);
            this.gbAngleFormat.Controls.Add(this.rbDecimalMinutes);
            this.gbAngleFormat.Controls.Add(this.rbDecimalDegrees);
            this.gbAngleFormat.Location = new System.Drawing.Point(6, 20);
            this.gbAngleFormat.Name = "gbAngleFormat";
            this.gbAngleFormat.Size = new System.Drawing.Size(262, 52);
            this.gbAngleFormat.TabIndex = 57;
            this.gbAngleFormat.TabStop = false;
            this.gbAngleFormat.Text = "Latitude/Longitude Format";
            // 
            // rbSeconds
            // 
            this.rbSeconds.AutoSize = true;
            this.rbSeconds.Location = new System.Drawing.Point(177, 21);
            this.rbSeconds.Name = "rbSeconds";
            this.rbSeconds.Size = new System.Drawing.Size(80, 22);
            this.rbSeconds.TabIndex = 2;
            this.rbSeconds.TabStop = true;
            this.rbSeconds.Text = "DD:MM:SS";
            this.rbSeconds.UseVisualStyleBackColor = true;
            this.rbSeconds.CheckedChanged += new System.EventHandler(this.rbAngleFormat_CheckedChanged);
            // 
            // rbDecimalMinutes
            // 
            this.rbDecimalMinutes.AutoSize = true;
            this.rbDecimalMinutes.Location = new System.Drawing.Point(85, 21);
            this.rbDecimalMinutes.Name = "rbDecimalMinutes";
            this.rbDecimalMinutes.Size = new System.Drawing.Size(86, 22);
            this.rbDecimalMinutes.TabIndex = 1;
            this.rbDecimalMinutes.TabStop = true;
            this.rbDecimalMinutes.Text = "DD:MM.mm";
            this.rbDecimalMinutes.UseVisualStyleBackColor = true;
            this.rbDecimalMinutes.CheckedChanged += new System.EventHandler(this.rbAngleFormat_CheckedChanged);
            // 
            // rbDecimalDegrees
            // 
            this.rbDecimalDegrees.AutoSize = true;
            this.rbDecimalDegrees.Location = new System.Drawing.Point(7, 21);
            this.rbDecimalDegrees.Name = "rbDecimalDegrees";
            this.rbDecimalDegrees.Size = new System.Drawing.Size(72, 22);
            this.rbDecimalDegrees.TabIndex = 0;
            this.rbDecimalDegrees.TabStop = true;
            this.rbDecimalDegrees.Text = "DD.dddd";
            this.rbDecimalDegrees.UseVisualStyleBackColor = true;
            this.rbDecimalDegrees.CheckedChanged += new System.EventHandler(this.rbAngleFormat_CheckedChanged);
            // 
            // gbSlp
            // 
            this.gbSlp.Controls.Add(this.dunudNormalTemp);
            this.gbSlp.Controls.Add(this.label22);
            this.gbSlp.Controls.Add(this.cbOverrideWmr100Slp);
            this.gbSlp.Location = new System.Drawing.Point(342, 6);
            this.gbSlp.Name = "gbSlp";
            this.gbSlp.Size = new System.Drawing.Size(215, 137);
            this.gbSlp.TabIndex = 4;
            this.gbSlp.TabStop = false;
            this.gbSlp.Text = "Sea Level Pressure";
            // 
            // dunudNormalTemp
            // 
            this.dunudNormalTemp.BackColor = System.Drawing.Color.SlateGray;
            this.dunudNormalTemp.DecimalPlaces = 0;
            this.dunudNormalTemp.Location = new System.Drawing.Point(27, 81);
            this.dunudNormalTemp.MainUnit = "ºF";
            this.dunudNormalTemp.Maximum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.dunudNormalTemp.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.dunudNormalTemp.Name = "dunudNormalTemp";
            this.dunudNormalTemp.NudWidth = 45;
            this.dunudNormalTemp.SecondaryUnit = "ºC";
            this.dunudNormalTemp.SecondaryUnitMultiplier = new decimal(new int[] {
            -1780336413,
            129350357,
            0,
            1179648});
            this.dunudNormalTemp.SecondaryUnitOffset = new decimal(new int[] {
            1174871154,
            413921144,
            0,
            -2146369536});
            this.dunudNormalTemp.SecondaryValue = new decimal(new int[] {
            1174871154,
            413921144,
            0,
            -2146369536});
            this.dunudNormalTemp.Size = new System.Drawing.Size(161, 23);
            this.dunudNormalTemp.TabIndex = 33;
            this.dunudNormalTemp.UnitsLabelWidth = 20;
            this.dunudNormalTemp.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.dunudNormalTemp.ValueChanged += new System.EventHandler(this.dunudNormalTemp_ValueChanged);
            // 
            // label22
            // 
            this.label22.Font = new System.Drawing.Font("Trebuchet MS", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label22.Location = new System.Drawing.Point(6, 17);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(203, 65);
            this.label22.TabIndex = 32;
            this.label22.Text = "If station elevation above is 1000 feet or more, enter normal temperature below (" +
    "see user\'s manual for details)";
            this.label22.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cbOverrideWmr100Slp
            // 
            this.cbOverrideWmr100Slp.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbOverrideWmr100Slp.Location = new System.Drawing.Point(13, 114);
            this.cbOverrideWmr100Slp.Name = "cbOverrideWmr100Slp";
            this.cbOverrideWmr100Slp.Size = new System.Drawing.Size(196, 21);
            this.cbOverrideWmr100Slp.TabIndex = 31;
            this.cbOverrideWmr100Slp.TabStop = false;
            this.cbOverrideWmr100Slp.Text = "Override WMR100 SLP Calculation";
            this.cbOverrideWmr100Slp.UseVisualStyleBackColor = true;
            this.cbOverrideWmr100Slp.CheckedChanged += new System.EventHandler(this.cbOverrideWmr100Slp_CheckedChanged);
            // 
            // tpCal
            // 
            this.tpCal.BackColor = System.Drawing.Color.SlateGray;
            this.tpCal.Controls.Add(this.gbBaroOffset);
            this.tpCal.Controls.Add(this.gbWindCal);
            this.tpCal.Controls.Add(this.gbRhCal);
            this.tpCal.Controls.Add(this.gbRainCal);
            this.tpCal.Location = new System.Drawing.Point(4, 40);
            this.tpCal.Name = "tpCal";
            this.tpCal.Padding = new System.Windows.Forms.Padding(3);
            this.tpCal.Size = new System.Drawing.Size(192, 56);
            this.tpCal.TabIndex = 3;
            this.tpCal.Text = "Cal";
            this.tpCal.UseVisualStyleBackColor = true;
            // 
            // gbBaroOffset
            // 
            this.gbBaroOffset.Controls.Add(this.label3);
            this.gbBaroOffset.Controls.Add(this.nudBaroOffsetInHg);
            this.gbBaroOffset.Controls.Add(this.lbPressureUnits);
            this.gbBaroOffset.Controls.Add(this.lbBaroOffsetUnits);
            this.gbBaroOffset.Controls.Add(this.nudBaroOffsetMb);
            this.gbBaroOffset.Location = new System.Drawing.Point(371, 171);
            this.gbBaroOffset.Name = "gbBaroOffset";
            this.gbBaroOffset.Size = new System.Drawing.Size(228, 95);
            this.gbBaroOffset.TabIndex = 3;
            this.gbBaroOffset.TabStop = false;
            this.gbBaroOffset.Text = "Barometer Offset";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(193, 23);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(33, 18);
            this.label3.TabIndex = 25;
            this.label3.Text = "inHg";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // nudBaroOffsetInHg
            // 
            this.nudBaroOffsetInHg.BackColor = System.Drawing.Color.LightSlateGray;
            this.nudBaroOffsetInHg.DecimalPlaces = 3;
            this.nudBaroOffsetInHg.Increment = new decimal(new int[] {
            5,
            0,
            0,
            196608});
            this.nudBaroOffsetInHg.Location = new System.Drawing.Point(114, 22);
            this.nudBaroOffsetInHg.Maximum = new decimal(new int[] {
            1610781532,
            1,
            0,
            589824});
            this.nudBaroOffsetInHg.Minimum = new decimal(new int[] {
            1610781532,
            1,
            0,
            -2146893824});
            this.nudBaroOffsetInHg.Name = "nudBaroOffsetInHg";
            this.nudBaroOffsetInHg.Size = new System.Drawing.Size(76, 21);
            this.nudBaroOffsetInHg.TabIndex = 24;
            this.nudBaroOffsetInHg.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.nudBaroOffsetInHg.ValueChanged += new System.EventHandler(this.nudBaroOffsetInHg_ValueChanged);
            // 
            // lbPressureUnits
            // 
            this.lbPressureUnits.Location = new System.Drawing.Point(36, 48);
            this.lbPressureUnits.Name = "lbPressureUnits";
            this.lbPressureUnits.Size = new System.Drawing.Size(164, 37);
            this.lbPressureUnits.TabIndex = 23;
            this.lbPressureUnits.Text = "1mb = 1hPa = 0.0295inHg\r\n0.01inHg = 0.0339mb";
            this.lbPressureUnits.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbBaroOffsetUnits
            // 
            this.lbBaroOffsetUnits.Location = new System.Drawing.Point(75, 23);
            this.lbBaroOffsetUnits.Name = "lbBaroOffsetUnits";
            this.lbBaroOffsetUnits.Size = new System.Drawing.Size(33, 18);
            this.lbBaroOffsetUnits.TabIndex = 22;
            this.lbBaroOffsetUnits.Text = "mb";
            this.lbBaroOffsetUnits.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // nudBaroOffsetMb
            // 
            this.nudBaroOffsetMb.BackColor = System.Drawing.Color.LightSlateGray;
            this.nudBaroOffsetMb.DecimalPlaces = 2;
            this.nudBaroOffsetMb.Increment = new decimal(new int[] {
            15,
            0,
            0,
            131072});
            this.nudBaroOffsetMb.Location = new System.Drawing.Point(11, 22);
            this.nudBaroOffsetMb.Maximum = new decimal(new int[] {
            200,
            0,
            0,
            0});
            this.nudBaroOffsetMb.Minimum = new decimal(new int[] {
            200,
            0,
            0,
            -2147483648});
            this.nudBaroOffsetMb.Name = "nudBaroOffsetMb";
            this.nudBaroOffsetMb.Size = new System.Drawing.Size(64, 21);
            this.nudBaroOffsetMb.TabIndex = 1;
            this.nudBaroOffsetMb.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.nudBaroOffsetMb.ValueChanged += new System.EventHandler(this.nudBaroOffsetMb_ValueChanged);
            // 
            // gbWindCal
            // 
            this.gbWindCal.Controls.Add(this.label28);
            this.gbWindCal.Controls.Add(this.label27);
            this.gbWindCal.Controls.Add(this.nudWindDirectionOffset);
            this.gbWindCal.Location = new System.Drawing.Point(371, 112);
            this.gbWindCal.Name = "gbWindCal";
            this.gbWindCal.Size = new System.Drawing.Size(228, 53);
            this.gbWindCal.TabIndex = 2;
            this.gbWindCal.TabStop = false;
            this.gbWindCal.Text = "Anemometer";
            // 
            // label28
            // 
            this.label28.Location = new System.Drawing.Point(189, 22);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(33, 18);
            this.label28.TabIndex = 22;
            this.label28.Text = "deg";
            this.label28.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label27
            // 
            this.label27.Location = new System.Drawing.Point(6, 22);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(114, 19);
            this.label27.TabIndex = 21;
            this.label27.Text = "Direction Offset";
            this.label27.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // nudWindDirectionOffset
            // 
            this.nudWindDirectionOffset.BackColor = System.Drawing.Color.LightSlateGray;
            this.nudWindDirectionOffset.Location = new System.Drawing.Point(126, 19);
            this.nudWindDirectionOffset.Maximum = new decimal(new int[] {
            360,
            0,
            0,
            0});
            this.nudWindDirectionOffset.Minimum = new decimal(new int[] {
            360,
            0,
            0,
            -2147483648});
            this.nudWindDirectionOffset.Name = "nudWindDirectionOffset";
            this.nudWindDirectionOffset.Size = new System.Drawing.Size(57, 21);
            this.nudWindDirectionOffset.TabIndex = 1;
            this.nudWindDirectionOffset.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.nudWindDirectionOffset.ValueChanged += new System.EventHandler(this.nudWindDirectionOffset_ValueChanged);
            // 
            // gbRhCal
            // 
            this.gbRhCal.Controls.Add(this.lbCalTempUnits);
            this.gbRhCal.Controls.Add(this.btnTrhCalCheck);
            this.gbRhCal.Controls.Add(this.btnTrhCalReset);
            this.gbRhCal.Controls.Add(this.lblCalHelp);
            this.gbRhCal.Controls.Add(this.dgTempCal);
            this.gbRhCal.Controls.Add(this.lblCalChannel);
            this.gbRhCal.Location = new System.Drawing.Point(6, 112);
            this.gbRhCal.Name = "gbRhCal";
            this.gbRhCal.Size = new System.Drawing.Size(359, 244);
            this.gbRhCal.TabIndex = 1;
            this.gbRhCal.TabStop = false;
            this.gbRhCal.Text = "Temperature and Humidity";
            // 
            // lbCalTempUnits
            // 
            this.lbCalTempUnits.Font = new System.Drawing.Font("Trebuchet MS", 8F);
            this.lbCalTempUnits.Location = new System.Drawing.Point(190, 8);
            this.lbCalTempUnits.Name = "lbCalTempUnits";
            this.lbCalTempUnits.Size = new System.Drawing.Size(163, 18);
            this.lbCalTempUnits.TabIndex = 23;
            this.lbCalTempUnits.Text = "(Temp offsets are in degF)";
            this.lbCalTempUnits.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnTrhCalCheck
            // 
            this.btnTrhCalCheck.Location = new System.Drawing.Point(88, 207);
            this.btnTrhCalCheck.Name = "btnTrhCalCheck";
            this.btnTrhCalCheck.Size = new System.Drawing.Size(92, 23);
            this.btnTrhCalCheck.TabIndex = 101;
            this.btnTrhCalCheck.TabStop = false;
            this.btnTrhCalCheck.Text = "Check Values";
            this.btnTrhCalCheck.UseVisualStyleBackColor = true;
            this.btnTrhCalCheck.Click += new System.EventHandler(this.btnTrhCalCheck_Click);
            // 
            // btnTrhCalReset
            // 
            this.btnTrhCalReset.Location = new System.Drawing.Point(9, 207);
            this.btnTrhCalReset.Name = "btnTrhCalReset";
            this.btnTrhCalReset.Size = new System.Drawing.Size(50, 23);
            this.btnTrhCalReset.TabIndex = 100;
            this.btnTrhCalReset.TabStop = false;
            this.btnTrhCalReset.Text = "Reset";
            this.btnTrhCalReset.UseVisualStyleBackColor = true;
            this.btnTrhCalReset.Click += new System.EventHandler(this.btnTrhCalReset_Click);
            // 
            // lblCalHelp
            // 
            this.lblCalHelp.Font = new System.Drawing.Font("Trebuchet MS", 8F);
            this.lblCalHelp.Location = new System.Drawing.Point(4, 19);
            this.lblCalHelp.Name = "lblCalHelp";
            this.lblCalHelp.Size = new System.Drawing.Size(180, 185);
            this.lblCalHelp.TabIndex = 10;
            this.lblCalHelp.Text = resources.GetString("lblCalHelp.Text");
            this.lblCalHelp.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dgTempCal
            // 
            this.dgTempCal.AllowDrop = true;
            this.dgTempCal.AllowUserToAddRows = false;
            this.dgTempCal.AllowUserToDeleteRows = false;
            this.dgTempCal.AllowUserToResizeColumns = false;
            this.dgTempCal.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.SlateGray;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.Black;
            this.dgTempCal.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgTempCal.BackgroundColor = System.Drawing.Color.SlateGray;
            this.dgTempCal.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.SlateGray;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgTempCal.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgTempCal.ColumnHeadersHeight = 20;
            this.dgTempCal.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgTempCal.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Temp,
            this.RH,
            this.RhMax});
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle7.BackColor = System.Drawing.Color.SlateGray;
            dataGridViewCellStyle7.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle7.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle7.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle7.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle7.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgTempCal.DefaultCellStyle = dataGridViewCellStyle7;
            this.dgTempCal.EnableHeadersVisualStyles = false;
            this.dgTempCal.GridColor = System.Drawing.Color.Black;
            this.dgTempCal.Location = new System.Drawing.Point(217, 29);
            this.dgTempCal.Name = "dgTempCal";
            this.dgTempCal.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle8.BackColor = System.Drawing.Color.SlateGray;
            dataGridViewCellStyle8.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle8.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle8.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle8.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle8.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgTempCal.RowHeadersDefaultCellStyle = dataGridViewCellStyle8;
            this.dgTempCal.RowHeadersVisible = false;
            this.dgTempCal.RowHeadersWidth = 30;
            this.dgTempCal.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle10.BackColor = System.Drawing.Color.SlateGray;
            dataGridViewCellStyle10.Font = new System.Drawing.Font("Trebuchet MS", 8F);
            this.dgTempCal.RowsDefaultCellStyle = dataGridViewCellStyle10;
            this.dgTempCal.RowTemplate.Height = 17;
            this.dgTempCal.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dgTempCal.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.dgTempCal.Size = new System.Drawing.Size(136, 210);
            this.dgTempCal.TabIndex = 9;
            this.dgTempCal.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.dgTempCal_CellBeginEdit);
            // 
            // Temp
            // 
            this.Temp.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.Temp.HeaderText = "Temp";
            this.Temp.Name = "Temp";
            this.Temp.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Temp.Width = 45;
            // 
            // RH
            // 
            this.RH.HeaderText = "RH";
            this.RH.Name = "RH";
            this.RH.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.RH.Width = 45;
            // 
            // RhMax
            // 
            this.RhMax.HeaderText = "Max";
            this.RhMax.Name = "RhMax";
            this.RhMax.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.RhMax.Width = 45;
            // 
            // lblCalChannel
            // 
            this.lblCalChannel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblCalChannel.Font = new System.Drawing.Font("Tahoma", 9.8F);
            this.lblCalChannel.Location = new System.Drawing.Point(190, 29);
            this.lblCalChannel.Name = "lblCalChannel";
            this.lblCalChannel.Size = new System.Drawing.Size(28, 210);
            this.lblCalChannel.TabIndex = 102;
            this.lblCalChannel.Text = "Ch\r\n0\r\n1\r\n2\r\n3\r\n4\r\n5\r\n6\r\n7\r\n8\r\n9\r\n10";
            this.lblCalChannel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // gbRainCal
            // 
            this.gbRainCal.Controls.Add(this.label11);
            this.gbRainCal.Controls.Add(this.nudBucketSize_mm);
            this.gbRainCal.Controls.Add(this.label9);
            this.gbRainCal.Controls.Add(this.label7);
            this.gbRainCal.Controls.Add(this.nudBucketSize_in);
            this.gbRainCal.Controls.Add(this.label6);
            this.gbRainCal.Controls.Add(this.nudRainCal);
            this.gbRainCal.Controls.Add(this.lbRainCal);
            this.gbRainCal.Location = new System.Drawing.Point(6, 6);
            this.gbRainCal.Name = "gbRainCal";
            this.gbRainCal.Size = new System.Drawing.Size(593, 100);
            this.gbRainCal.TabIndex = 0;
            this.gbRainCal.TabStop = false;
            this.gbRainCal.Text = "Rain Guage";
            // 
            // label11
            // 
            this.label11.Location = new System.Drawing.Point(487, 43);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(84, 18);
            this.label11.TabIndex = 22;
            this.label11.Text = "mm";
            this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // nudBucketSize_mm
            // 
            this.nudBucketSize_mm.BackColor = System.Drawing.Color.LightSlateGray;
            this.nudBucketSize_mm.DecimalPlaces = 5;
            this.nudBucketSize_mm.Increment = new decimal(new int[] {
            1,
            0,
            0,
            196608});
            this.nudBucketSize_mm.Location = new System.Drawing.Point(490, 64);
            this.nudBucketSize_mm.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.nudBucketSize_mm.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.nudBucketSize_mm.Name = "nudBucketSize_mm";
            this.nudBucketSize_mm.Size = new System.Drawing.Size(81, 21);
            this.nudBucketSize_mm.TabIndex = 2;
            this.nudBucketSize_mm.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.nudBucketSize_mm.Value = new decimal(new int[] {
            29790,
            0,
            0,
            327680});
            this.nudBucketSize_mm.ValueChanged += new System.EventHandler(this.nudBucketSize_mm_ValueChanged);
            this.nudBucketSize_mm.Enter += new System.EventHandler(this.nud_Enter);
            this.nudBucketSize_mm.Leave += new System.EventHandler(this.nud_Leave);
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(392, 43);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(84, 18);
            this.label9.TabIndex = 20;
            this.label9.Text = "inches";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(6, 19);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(110, 66);
            this.label7.TabIndex = 19;
            this.label7.Text = "See user\'s manual for an explanation of these settings.";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // nudBucketSize_in
            // 
            this.nudBucketSize_in.BackColor = System.Drawing.Color.LightSlateGray;
            this.nudBucketSize_in.DecimalPlaces = 6;
            this.nudBucketSize_in.Increment = new decimal(new int[] {
            1,
            0,
            0,
            262144});
            this.nudBucketSize_in.Location = new System.Drawing.Point(395, 64);
            this.nudBucketSize_in.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudBucketSize_in.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            196608});
            this.nudBucketSize_in.Name = "nudBucketSize_in";
            this.nudBucketSize_in.Size = new System.Drawing.Size(81, 21);
            this.nudBucketSize_in.TabIndex = 1;
            this.nudBucketSize_in.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.nudBucketSize_in.Value = new decimal(new int[] {
            11728,
            0,
            0,
            393216});
            this.nudBucketSize_in.ValueChanged += new System.EventHandler(this.nudBucketSize_in_ValueChanged);
            this.nudBucketSize_in.Enter += new System.EventHandler(this.nud_Enter);
            this.nudBucketSize_in.Leave += new System.EventHandler(this.nud_Leave);
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(395, 19);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(176, 18);
            this.label6.TabIndex = 17;
            this.label6.Text = "Bucket Tip Amount";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // nudRainCal
            // 
            this.nudRainCal.BackColor = System.Drawing.Color.LightSlateGray;
            this.nudRainCal.DecimalPlaces = 4;
            this.nudRainCal.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.nudRainCal.Location = new System.Drawing.Point(193, 68);
            this.nudRainCal.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.nudRainCal.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            196608});
            this.nudRainCal.Name = "nudRainCal";
            this.nudRainCal.Size = new System.Drawing.Size(115, 21);
            this.nudRainCal.TabIndex = 0;
            this.nudRainCal.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.nudRainCal.Value = new decimal(new int[] {
            10,
            0,
            0,
            65536});
            this.nudRainCal.ValueChanged += new System.EventHandler(this.nudRainCal_ValueChanged);
            this.nudRainCal.Enter += new System.EventHandler(this.nud_Enter);
            this.nudRainCal.Leave += new System.EventHandler(this.nud_Leave);
            // 
            // lbRainCal
            // 
            this.lbRainCal.Location = new System.Drawing.Point(122, 14);
            this.lbRainCal.Name = "lbRainCal";
            this.lbRainCal.Size = new System.Drawing.Size(264, 52);
            this.lbRainCal.TabIndex = 0;
            this.lbRainCal.Text = "Multiply rain guage data by this scale factor (not available with manual rainfall" +
    " input)";
            this.lbRainCal.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tpMisc
            // 
            this.tpMisc.BackColor = System.Drawing.Color.SlateGray;
            this.tpMisc.Controls.Add(this.gbSkins);
            this.tpMisc.Controls.Add(this.gbCulture);
            this.tpMisc.Controls.Add(this.gbGraphGaps);
            this.tpMisc.Controls.Add(this.gbUI);
            this.tpMisc.Location = new System.Drawing.Point(4, 27);
            this.tpMisc.Name = "tpMisc";
            this.tpMisc.Padding = new System.Windows.Forms.Padding(3);
            this.tpMisc.Size = new System.Drawing.Size(605, 362);
            this.tpMisc.TabIndex = 10;
            this.tpMisc.Text = "Misc";
            this.tpMisc.UseVisualStyleBackColor = true;
            // 
            // gbSkins
            // 
            this.gbSkins.Controls.Add(this.label30);
            this.gbSkins.Controls.Add(this.cbSkins);
            this.gbSkins.Location = new System.Drawing.Point(8, 112);
            this.gbSkins.Name = "gbSkins";
            this.gbSkins.Size = new System.Drawing.Size(320, 112);
            this.gbSkins.TabIndex = 4;
            this.gbSkins.TabStop = false;
            this.gbSkins.Text = "Skins";
            // 
            // label30
            // 
            this.label30.Location = new System.Drawing.Point(6, 20);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(308, 60);
            this.label30.TabIndex = 22;
            this.label30.Text = "A \"skin\" contains all window and graph color settings. It can be easily re-loaded" +
    " to completely change the look and feel of the main window.";
            // 
            // cbSkins
            // 
            this.cbSkins.AutoSize = true;
            this.cbSkins.Location = new System.Drawing.Point(103, 80);
            this.cbSkins.Name = "cbSkins";
            this.cbSkins.Size = new System.Drawing.Size(94, 22);
            this.cbSkins.TabIndex = 5;
            this.cbSkins.Text = "Enable Skins";
            this.cbSkins.UseVisualStyleBackColor = true;
            this.cbSkins.CheckedChanged += new System.EventHandler(this.cbSkinsEnabled_CheckedChanged);
            // 
            // gbCulture
            // 
            this.gbCulture.Controls.Add(this.tbCulture);
            this.gbCulture.Controls.Add(this.label10);
            this.gbCulture.Location = new System.Drawing.Point(8, 230);
            this.gbCulture.Name = "gbCulture";
            this.gbCulture.Size = new System.Drawing.Size(320, 116);
            this.gbCulture.TabIndex = 3;
            this.gbCulture.TabStop = false;
            this.gbCulture.Text = "Override Culture Setting";
            // 
            // tbCulture
            // 
            this.tbCulture.BackColor = System.Drawing.Color.LightSlateGray;
            this.tbCulture.Location = new System.Drawing.Point(103, 85);
            this.tbCulture.Name = "tbCulture";
            this.tbCulture.Size = new System.Drawing.Size(85, 21);
            this.tbCulture.TabIndex = 51;
            this.tbCulture.Text = "en-US";
            this.tbCulture.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tbCulture.Enter += new System.EventHandler(this.tbColor_Enter);
            this.tbCulture.Leave += new System.EventHandler(this.tbCulture_Leave);
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(6, 18);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(297, 64);
            this.label10.TabIndex = 22;
            this.label10.Text = "Non-blank values will override the current Windows culture setting. A restart wil" +
    "l be required.\r\nExamples values: en-US, it-IT and fr-FR.";
            // 
            // gbGraphGaps
            // 
            this.gbGraphGaps.Controls.Add(this.label21);
            this.gbGraphGaps.Controls.Add(this.nudGraphLineWidth);
            this.gbGraphGaps.Controls.Add(this.label20);
            this.gbGraphGaps.Controls.Add(this.nudLegendFontSize);
            this.gbGraphGaps.Controls.Add(this.cbBoldLegendFont);
            this.gbGraphGaps.Controls.Add(this.label58);
            this.gbGraphGaps.Controls.Add(this.nudGraphGap);
            this.gbGraphGaps.Controls.Add(this.label51);
            this.gbGraphGaps.Location = new System.Drawing.Point(334, 6);
            this.gbGraphGaps.Name = "gbGraphGaps";
            this.gbGraphGaps.Size = new System.Drawing.Size(265, 340);
            this.gbGraphGaps.TabIndex = 2;
            this.gbGraphGaps.TabStop = false;
            this.gbGraphGaps.Text = "Graph Options";
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(15, 274);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(100, 18);
            this.label21.TabIndex = 27;
            this.label21.Text = "Graph line width";
            // 
            // nudGraphLineWidth
            // 
            this.nudGraphLineWidth.BackColor = System.Drawing.Color.SlateGray;
            this.nudGraphLineWidth.DecimalPlaces = 1;
            this.nudGraphLineWidth.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.nudGraphLineWidth.Location = new System.Drawing.Point(161, 274);
            this.nudGraphLineWidth.Maximum = new decimal(new int[] {
            40,
            0,
            0,
            65536});
            this.nudGraphLineWidth.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            65536});
            this.nudGraphLineWidth.Name = "nudGraphLineWidth";
            this.nudGraphLineWidth.Size = new System.Drawing.Size(54, 21);
            this.nudGraphLineWidth.TabIndex = 26;
            this.nudGraphLineWidth.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.nudGraphLineWidth.Value = new decimal(new int[] {
            10,
            0,
            0,
            65536});
            this.nudGraphLineWidth.ValueChanged += new System.EventHandler(this.nudGraphLineWidth_Changed);
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(15, 215);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(116, 36);
            this.label20.TabIndex = 25;
            this.label20.Text = "Legend font size\r\nrelative to axis font";
            // 
            // nudLegendFontSize
            // 
            this.nudLegendFontSize.BackColor = System.Drawing.Color.SlateGray;
            this.nudLegendFontSize.DecimalPlaces = 2;
            this.nudLegendFontSize.Increment = new decimal(new int[] {
            5,
            0,
            0,
            131072});
            this.nudLegendFontSize.Location = new System.Drawing.Point(161, 220);
            this.nudLegendFontSize.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            65536});
            this.nudLegendFontSize.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            65536});
            this.nudLegendFontSize.Name = "nudLegendFontSize";
            this.nudLegendFontSize.Size = new System.Drawing.Size(54, 21);
            this.nudLegendFontSize.TabIndex = 24;
            this.nudLegendFontSize.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.nudLegendFontSize.Value = new decimal(new int[] {
            10,
            0,
            0,
            65536});
            this.nudLegendFontSize.ValueChanged += new System.EventHandler(this.nudLegendFontSize_Changed);
            // 
            // cbBoldLegendFont
            // 
            this.cbBoldLegendFont.AutoSize = true;
            this.cbBoldLegendFont.Location = new System.Drawing.Point(43, 176);
            this.cbBoldLegendFont.Name = "cbBoldLegendFont";
            this.cbBoldLegendFont.Size = new System.Drawing.Size(146, 22);
            this.cbBoldLegendFont.TabIndex = 23;
            this.cbBoldLegendFont.Text = "Graphs Use Bold Font";
            this.cbBoldLegendFont.UseVisualStyleBackColor = true;
            this.cbBoldLegendFont.CheckedChanged += new System.EventHandler(this.cbBoldLegendFont_Changed);
            // 
            // label58
            // 
            this.label58.AutoSize = true;
            this.label58.Location = new System.Drawing.Point(70, 123);
            this.label58.Name = "label58";
            this.label58.Size = new System.Drawing.Size(155, 18);
            this.label58.TabIndex = 21;
            this.label58.Text = "Graph Gap limit in Minutes";
            // 
            // nudGraphGap
            // 
            this.nudGraphGap.BackColor = System.Drawing.Color.SlateGray;
            this.nudGraphGap.Location = new System.Drawing.Point(9, 121);
            this.nudGraphGap.Maximum = new decimal(new int[] {
            1440,
            0,
            0,
            0});
            this.nudGraphGap.Name = "nudGraphGap";
            this.nudGraphGap.Size = new System.Drawing.Size(54, 21);
            this.nudGraphGap.TabIndex = 2;
            this.nudGraphGap.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.nudGraphGap.Value = new decimal(new int[] {
            11,
            0,
            0,
            0});
            this.nudGraphGap.ValueChanged += new System.EventHandler(this.nudGraphGap_ValueChanged);
            // 
            // label51
            // 
            this.label51.Location = new System.Drawing.Point(6, 22);
            this.label51.Name = "label51";
            this.label51.Size = new System.Drawing.Size(253, 95);
            this.label51.TabIndex = 1;
            this.label51.Text = "When there are gaps in the data longer\r\nthan this limit, gaps will be shown in the" +
    "\r\ndata graphs.\r\n\r\nSet this to zero to disable graph gaps.";
            // 
            // gbUI
            // 
            this.gbUI.Controls.Add(this.label57);
            this.gbUI.Controls.Add(this.cbMinimizeToNotificationArea);
            this.gbUI.Location = new System.Drawing.Point(8, 6);
            this.gbUI.Name = "gbUI";
            this.gbUI.Size = new System.Drawing.Size(320, 100);
            this.gbUI.TabIndex = 0;
            this.gbUI.TabStop = false;
            this.gbUI.Text = "User Interface";
            // 
            // label57
            // 
            this.label57.Location = new System.Drawing.Point(6, 22);
            this.label57.Name = "label57";
            this.label57.Size = new System.Drawing.Size(275, 43);
            this.label57.TabIndex = 1;
            this.label57.Text = "Disabled: Window minimizes to taskbar\r\nEnabled: Window minimizes to notification " +
    "area";
            // 
            // cbMinimizeToNotificationArea
            // 
            this.cbMinimizeToNotificationArea.AutoSize = true;
            this.cbMinimizeToNotificationArea.Location = new System.Drawing.Point(9, 68);
            this.cbMinimizeToNotificationArea.Name = "cbMinimizeToNotificationArea";
            this.cbMinimizeToNotificationArea.Size = new System.Drawing.Size(188, 22);
            this.cbMinimizeToNotificationArea.TabIndex = 0;
            this.cbMinimizeToNotificationArea.Text = "Minimize to Notification Area";
            this.cbMinimizeToNotificationArea.UseVisualStyleBackColor = true;
            this.cbMinimizeToNotificationArea.CheckedChanged += new System.EventHandler(this.cbMinimizeToNotificationArea_CheckedChanged);
            // 
            // tpWeatherJack
            // 
            this.tpWeatherJack.BackColor = System.Drawing.Color.SlateGray;
            this.tpWeatherJack.Controls.Add(this.gbWeatherJackTempCorr);
            this.tpWeatherJack.Controls.Add(this.gbWeatherJackOffset);
            this.tpWeatherJack.Controls.Add(this.gbWeatherJack);
            this.tpWeatherJack.Location = new System.Drawing.Point(4, 58);
            this.tpWeatherJack.Name = "tpWeatherJack";
            this.tpWeatherJack.Padding = new System.Windows.Forms.Padding(3);
            this.tpWeatherJack.Size = new System.Drawing.Size(192, 38);
            this.tpWeatherJack.TabIndex = 8;
            this.tpWeatherJack.Text = "WxJack";
            this.tpWeatherJack.UseVisualStyleBackColor = true;
            // 
            // gbWeatherJackTempCorr
            // 
            this.gbWeatherJackTempCorr.Controls.Add(this.nudWeatherJackTc);
            this.gbWeatherJackTempCorr.Controls.Add(this.label48);
            this.gbWeatherJackTempCorr.Location = new System.Drawing.Point(15, 103);
            this.gbWeatherJackTempCorr.Name = "gbWeatherJackTempCorr";
            this.gbWeatherJackTempCorr.Size = new System.Drawing.Size(217, 70);
            this.gbWeatherJackTempCorr.TabIndex = 43;
            this.gbWeatherJackTempCorr.TabStop = false;
            this.gbWeatherJackTempCorr.Text = "Temperature Correction";
            // 
            // nudWeatherJackTc
            // 
            this.nudWeatherJackTc.BackColor = System.Drawing.Color.LightSlateGray;
            this.nudWeatherJackTc.DecimalPlaces = 4;
            this.nudWeatherJackTc.Increment = new decimal(new int[] {
            1,
            0,
            0,
            196608});
            this.nudWeatherJackTc.Location = new System.Drawing.Point(27, 28);
            this.nudWeatherJackTc.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            65536});
            this.nudWeatherJackTc.Minimum = new decimal(new int[] {
            20,
            0,
            0,
            -2147418112});
            this.nudWeatherJackTc.Name = "nudWeatherJackTc";
            this.nudWeatherJackTc.Size = new System.Drawing.Size(81, 21);
            this.nudWeatherJackTc.TabIndex = 20;
            this.nudWeatherJackTc.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.nudWeatherJackTc.Value = new decimal(new int[] {
            147,
            0,
            0,
            -2147287040});
            this.nudWeatherJackTc.ValueChanged += new System.EventHandler(this.nudWeatherJackTc_ValueChanged);
            // 
            // label48
            // 
            this.label48.Location = new System.Drawing.Point(114, 28);
            this.label48.Name = "label48";
            this.label48.Size = new System.Drawing.Size(62, 18);
            this.label48.TabIndex = 18;
            this.label48.Text = "mb/degC";
            this.label48.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // gbWeatherJackOffset
            // 
            this.gbWeatherJackOffset.Controls.Add(this.nudWeatherJackOffsetInHg);
            this.gbWeatherJackOffset.Controls.Add(this.nudWeatherJackOffsetMb);
            this.gbWeatherJackOffset.Controls.Add(this.label45);
            this.gbWeatherJackOffset.Controls.Add(this.label46);
            this.gbWeatherJackOffset.Location = new System.Drawing.Point(15, 11);
            this.gbWeatherJackOffset.Name = "gbWeatherJackOffset";
            this.gbWeatherJackOffset.Size = new System.Drawing.Size(217, 83);
            this.gbWeatherJackOffset.TabIndex = 42;
            this.gbWeatherJackOffset.TabStop = false;
            this.gbWeatherJackOffset.Text = "Calibration Offset";
            // 
            // nudWeatherJackOffsetInHg
            // 
            this.nudWeatherJackOffsetInHg.BackColor = System.Drawing.Color.LightSlateGray;
            this.nudWeatherJackOffsetInHg.DecimalPlaces = 3;
            this.nudWeatherJackOffsetInHg.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.nudWeatherJackOffsetInHg.Location = new System.Drawing.Point(27, 51);
            this.nudWeatherJackOffsetInHg.Maximum = new decimal(new int[] {
            29,
            0,
            0,
            0});
            this.nudWeatherJackOffsetInHg.Minimum = new decimal(new int[] {
            12,
            0,
            0,
            0});
            this.nudWeatherJackOffsetInHg.Name = "nudWeatherJackOffsetInHg";
            this.nudWeatherJackOffsetInHg.Size = new System.Drawing.Size(81, 21);
            this.nudWeatherJackOffsetInHg.TabIndex = 21;
            this.nudWeatherJackOffsetInHg.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.nudWeatherJackOffsetInHg.Value = new decimal(new int[] {
            19194,
            0,
            0,
            196608});
            this.nudWeatherJackOffsetInHg.ValueChanged += new System.EventHandler(this.nudWeatherJackOffsetInHg_ValueChanged);
            // 
            // nudWeatherJackOffsetMb
            // 
            this.nudWeatherJackOffsetMb.BackColor = System.Drawing.Color.LightSlateGray;
            this.nudWeatherJackOffsetMb.DecimalPlaces = 2;
            this.nudWeatherJackOffsetMb.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.nudWeatherJackOffsetMb.Location = new System.Drawing.Point(27, 24);
            this.nudWeatherJackOffsetMb.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.nudWeatherJackOffsetMb.Minimum = new decimal(new int[] {
            400,
            0,
            0,
            0});
            this.nudWeatherJackOffsetMb.Name = "nudWeatherJackOffsetMb";
            this.nudWeatherJackOffsetMb.Size = new System.Drawing.Size(81, 21);
            this.nudWeatherJackOffsetMb.TabIndex = 20;
            this.nudWeatherJackOffsetMb.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.nudWeatherJackOffsetMb.Value = new decimal(new int[] {
            65000,
            0,
            0,
            131072});
            this.nudWeatherJackOffsetMb.ValueChanged += new System.EventHandler(this.nudWeatherJackOffsetMb_ValueChanged);
            // 
            // label45
            // 
            this.label45.Location = new System.Drawing.Point(114, 53);
            this.label45.Name = "label45";
            this.label45.Size = new System.Drawing.Size(62, 18);
            this.label45.TabIndex = 19;
            this.label45.Text = "inHg";
            this.label45.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label46
            // 
            this.label46.Location = new System.Drawing.Point(114, 24);
            this.label46.Name = "label46";
            this.label46.Size = new System.Drawing.Size(62, 18);
            this.label46.TabIndex = 18;
            this.label46.Text = "Millibars";
            this.label46.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // gbWeatherJack
            // 
            this.gbWeatherJack.Controls.Add(this.cbWjFallback);
            this.gbWeatherJack.Controls.Add(this.cbComPort);
            this.gbWeatherJack.Controls.Add(this.label43);
            this.gbWeatherJack.Controls.Add(this.label44);
            this.gbWeatherJack.Controls.Add(this.cbWeatherJackEnabled);
            this.gbWeatherJack.Location = new System.Drawing.Point(328, 11);
            this.gbWeatherJack.Name = "gbWeatherJack";
            this.gbWeatherJack.Size = new System.Drawing.Size(261, 223);
            this.gbWeatherJack.TabIndex = 41;
            this.gbWeatherJack.TabStop = false;
            this.gbWeatherJack.Text = "Hardware";
            // 
            // cbWjFallback
            // 
            this.cbWjFallback.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.cbWjFallback.FlatAppearance.BorderSize = 3;
            this.cbWjFallback.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbWjFallback.Location = new System.Drawing.Point(24, 164);
            this.cbWjFallback.Name = "cbWjFallback";
            this.cbWjFallback.Size = new System.Drawing.Size(218, 44);
            this.cbWjFallback.TabIndex = 43;
            this.cbWjFallback.TabStop = false;
            this.cbWjFallback.Text = "Fall back to WMR100 barometer on unrecoverable communications failure";
            this.cbWjFallback.UseVisualStyleBackColor = true;
            this.cbWjFallback.CheckedChanged += new System.EventHandler(this.cbWjFallback_CheckedChanged);
            // 
            // cbComPort
            // 
            this.cbComPort.BackColor = System.Drawing.Color.SlateGray;
            this.cbComPort.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cbComPort.Font = new System.Drawing.Font("Trebuchet MS", 8F);
            this.cbComPort.FormattingEnabled = true;
            this.cbComPort.Location = new System.Drawing.Point(23, 37);
            this.cbComPort.Name = "cbComPort";
            this.cbComPort.Size = new System.Drawing.Size(93, 24);
            this.cbComPort.TabIndex = 42;
            this.cbComPort.SelectedIndexChanged += new System.EventHandler(this.cbComPort_SelectedIndexChanged);
            // 
            // label43
            // 
            this.label43.Font = new System.Drawing.Font("Trebuchet MS", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label43.Location = new System.Drawing.Point(6, 71);
            this.label43.Name = "label43";
            this.label43.Size = new System.Drawing.Size(249, 85);
            this.label43.TabIndex = 41;
            this.label43.Text = "If enabled, station elevation (in the Upload tab) must be valid.\r\nIf elevation is" +
    " 1000 feet or more, then normal temperature (in the Calibration tab) must also b" +
    "e specified.";
            // 
            // label44
            // 
            this.label44.Font = new System.Drawing.Font("Trebuchet MS", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label44.Location = new System.Drawing.Point(9, 18);
            this.label44.Name = "label44";
            this.label44.Size = new System.Drawing.Size(107, 21);
            this.label44.TabIndex = 39;
            this.label44.Text = "COM Port Selection";
            // 
            // cbWeatherJackEnabled
            // 
            this.cbWeatherJackEnabled.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbWeatherJackEnabled.Location = new System.Drawing.Point(150, 40);
            this.cbWeatherJackEnabled.Name = "cbWeatherJackEnabled";
            this.cbWeatherJackEnabled.Size = new System.Drawing.Size(66, 21);
            this.cbWeatherJackEnabled.TabIndex = 30;
            this.cbWeatherJackEnabled.TabStop = false;
            this.cbWeatherJackEnabled.Text = "Enable";
            this.cbWeatherJackEnabled.UseVisualStyleBackColor = true;
            this.cbWeatherJackEnabled.CheckedChanged += new System.EventHandler(this.cbWeatherJackEnabled_CheckedChanged);
            // 
            // btnResetOptions
            // 
            this.btnResetOptions.Location = new System.Drawing.Point(18, 411);
            this.btnResetOptions.Name = "btnResetOptions";
            this.btnResetOptions.Size = new System.Drawing.Size(124, 23);
            this.btnResetOptions.TabIndex = 100;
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
    " 1000 feet or more, then normal temperature (in the Calibration tab) must also b" +
    "e specified.";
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
            // WxOptionsForm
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
            this.Name = "WxOptionsForm";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Weather Station Data Logger Options";
            this.Load += new System.EventHandler(this.WxOptionsForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.nudBackupIntvl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudBackupHour)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudTrimSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMsgTrim)).EndInit();
            this.gbBackup.ResumeLayout(false);
            this.gbBackup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudTrimIntvl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudExtremeReset)).EndInit();
            this.tcOptions.ResumeLayout(false);
            this.tpUnits.ResumeLayout(false);
            this.tpUnits.PerformLayout();
            this.gbDewFrost.ResumeLayout(false);
            this.gbDewFrost.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.gbUnitsMisc.ResumeLayout(false);
            this.tpLog.ResumeLayout(false);
            this.tpLog.PerformLayout();
            this.gbAnnualRain.ResumeLayout(false);
            this.gbAnnualRain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudRainResetUtcOffset)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudRainResetHour)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudRainResetDay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudRainResetMonth)).EndInit();
            this.gbLogRain.ResumeLayout(false);
            this.gbLogRain.PerformLayout();
            this.gbLogDir.ResumeLayout(false);
            this.tpBackup.ResumeLayout(false);
            this.gbBackupDir.ResumeLayout(false);
            this.tpHdwr.ResumeLayout(false);
            this.gbManualRain.ResumeLayout(false);
            this.gbArduino.ResumeLayout(false);
            this.gbWirelessTimeout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.nudWirelessAgeLimit)).EndInit();
            this.gbUvSensor.ResumeLayout(false);
            this.gbSensors.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.nudUploadRhSensor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSensorNames)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudUploadTempSensor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudSensorCount)).EndInit();
            this.gbUsbOptions.ResumeLayout(false);
            this.pnlWxStationType.ResumeLayout(false);
            this.pnlWxStationType.PerformLayout();
            this.tpColors.ResumeLayout(false);
            this.gbDynamicGraphColors.ResumeLayout(false);
            this.gbDynamicGraphColors.PerformLayout();
            this.gbRhColors.ResumeLayout(false);
            this.gbRhColors.PerformLayout();
            this.gbDewPtColors.ResumeLayout(false);
            this.gbDewPtColors.PerformLayout();
            this.gpTempColors.ResumeLayout(false);
            this.gpTempColors.PerformLayout();
            this.tpColors2.ResumeLayout(false);
            this.tpColors2.PerformLayout();
            this.gbMainWindowColors.ResumeLayout(false);
            this.gbMainWindowColors.PerformLayout();
            this.tpStation.ResumeLayout(false);
            this.gbCwopPosition.ResumeLayout(false);
            this.gbElevation.ResumeLayout(false);
            this.gbAngleFormat.ResumeLayout(false);
            this.gbAngleFormat.PerformLayout();
            this.gbSlp.ResumeLayout(false);
            this.tpCal.ResumeLayout(false);
            this.gbBaroOffset.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.nudBaroOffsetInHg)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudBaroOffsetMb)).EndInit();
            this.gbWindCal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.nudWindDirectionOffset)).EndInit();
            this.gbRhCal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgTempCal)).EndInit();
            this.gbRainCal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.nudBucketSize_mm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudBucketSize_in)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudRainCal)).EndInit();
            this.tpMisc.ResumeLayout(false);
            this.gbSkins.ResumeLayout(false);
            this.gbSkins.PerformLayout();
            this.gbCulture.ResumeLayout(false);
            this.gbCulture.PerformLayout();
            this.gbGraphGaps.ResumeLayout(false);
            this.gbGraphGaps.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudGraphLineWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudLegendFontSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudGraphGap)).EndInit();
            this.gbUI.ResumeLayout(false);
            this.gbUI.PerformLayout();
            this.tpWeatherJack.ResumeLayout(false);
            this.gbWeatherJackTempCorr.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.nudWeatherJackTc)).EndInit();
            this.gbWeatherJackOffset.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.nudWeatherJackOffsetInHg)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudWeatherJackOffsetMb)).EndInit();
            this.gbWeatherJack.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        #region Member variables
        #endregion
    }
}
