using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Net.Sockets;
using ZedGraph;
//-----------------------------
using UsbLibrary;
using System.Media;

namespace WMR100WxStation
{
	public partial class WMR100WxStation : System.Windows.Forms.Form
	{	
		/// <summary>
		/// Designer-generated layout; edits here are overwritten when the form is reopened in the
		/// designer.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WMR100WxStation));
			this.lb_messages = new System.Windows.Forms.Label();
			this.gbGraphColorLegend = new System.Windows.Forms.GroupBox();
			this.lblDataOld = new System.Windows.Forms.Label();
			this.lblDataAging = new System.Windows.Forms.Label();
			this.lblDataOk = new System.Windows.Forms.Label();
			this.lbMsgCntHdr = new System.Windows.Forms.Label();
			this.lb_message = new System.Windows.Forms.ListBox();
			this.gbMainWindow = new System.Windows.Forms.GroupBox();
			this.gbForecasts = new System.Windows.Forms.GroupBox();
			this.lbStationForecast = new System.Windows.Forms.Label();
			this.gbGraphMisc = new System.Windows.Forms.GroupBox();
			this.pnlGraph = new System.Windows.Forms.Panel();
			this.gbGraphType = new System.Windows.Forms.GroupBox();
			this.gbStationClock = new System.Windows.Forms.GroupBox();
			this.lbClock = new System.Windows.Forms.Label();
			this.lbClockSync = new System.Windows.Forms.Label();
			this.gbBatteryStatus = new System.Windows.Forms.GroupBox();
			this.lblStationPwr = new System.Windows.Forms.Label();
			this.lbPower = new System.Windows.Forms.Label();
			this.lbExtraSensors = new System.Windows.Forms.Label();
			this.lbWirelessBatteries = new System.Windows.Forms.Label();
			this.lblStationBattery = new System.Windows.Forms.Label();
			this.lblWindBattery = new System.Windows.Forms.Label();
			this.lblRainBattery = new System.Windows.Forms.Label();
			this.lbStationBattery = new System.Windows.Forms.Label();
			this.lbWindBattery = new System.Windows.Forms.Label();
			this.lbRainBattery = new System.Windows.Forms.Label();
			this.gbCounters = new System.Windows.Forms.GroupBox();
			this.lbSvrCntHeader = new System.Windows.Forms.Label();
			this.lbSvrCnt = new System.Windows.Forms.Label();
			this.lbPwsTimer = new System.Windows.Forms.Label();
			this.lbPwsCntHeader = new System.Windows.Forms.Label();
			this.lbPwsCnt = new System.Windows.Forms.Label();
			this.lbFtpTimer = new System.Windows.Forms.Label();
			this.lbCwopTimer = new System.Windows.Forms.Label();
			this.lbWebTimer = new System.Windows.Forms.Label();
			this.lbFtpCntHeader = new System.Windows.Forms.Label();
			this.lbFtpCnt = new System.Windows.Forms.Label();
			this.lbWebCntHeader = new System.Windows.Forms.Label();
			this.lbWxUgndCnt = new System.Windows.Forms.Label();
			this.lbCwopCntHeader = new System.Windows.Forms.Label();
			this.lbMsgCnt = new System.Windows.Forms.Label();
			this.lbCwopCnt = new System.Windows.Forms.Label();
			this.gbUV = new System.Windows.Forms.GroupBox();
			this.lbUvIndex = new System.Windows.Forms.Label();
			this.lbUvCategory = new System.Windows.Forms.Label();
			this.gbRain = new System.Windows.Forms.GroupBox();
			this.lbRainMaintenance = new System.Windows.Forms.Label();
			this.lbRainRate = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.lbRainRateHdr = new System.Windows.Forms.Label();
			this.lbRainThisHourHdr = new System.Windows.Forms.Label();
			this.lbRain24Today = new System.Windows.Forms.Label();
			this.lbRainSince = new System.Windows.Forms.Label();
			this.lbRainThisHour = new System.Windows.Forms.Label();
			this.lbRainThisDay = new System.Windows.Forms.Label();
			this.lbTotalRain = new System.Windows.Forms.Label();
			this.gbWind = new System.Windows.Forms.GroupBox();
			this.lbWind = new System.Windows.Forms.Label();
			this.lbMetar = new System.Windows.Forms.Label();
			this.lbMetarWind = new System.Windows.Forms.Label();
			this.label15 = new System.Windows.Forms.Label();
			this.lbPeakGust = new System.Windows.Forms.Label();
			this.gbBaro = new System.Windows.Forms.GroupBox();
			this.lbBaroType = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.lbBaroAlt = new System.Windows.Forms.Label();
			this.lbBaroQNH = new System.Windows.Forms.Label();
			this.lbQnhRate = new System.Windows.Forms.Label();
			this.label14 = new System.Windows.Forms.Label();
			this.gbTempRates = new System.Windows.Forms.GroupBox();
			this.lbTempRateB = new System.Windows.Forms.Label();
			this.lbTempRateA = new System.Windows.Forms.Label();
			this.lbRateUnits = new System.Windows.Forms.Label();
			this.lbIndoorDpRate = new System.Windows.Forms.Label();
			this.lbIndoorTempRate = new System.Windows.Forms.Label();
			this.lbOutdoorTempRate = new System.Windows.Forms.Label();
			this.lbOutdoorDpRate = new System.Windows.Forms.Label();
			this.gbTemperatures = new System.Windows.Forms.GroupBox();
			this.lbTempB = new System.Windows.Forms.Label();
			this.lbTempA = new System.Windows.Forms.Label();
			this.lbOutdoorTemp = new System.Windows.Forms.Label();
			this.lbIndoorTemp = new System.Windows.Forms.Label();
			this.lbIndoorDewPt = new System.Windows.Forms.Label();
			this.lbOutdoorDewPt = new System.Windows.Forms.Label();
			this.lbIndoorRH = new System.Windows.Forms.Label();
			this.lbOutdoorRH = new System.Windows.Forms.Label();
			this.msWindowMenu = new System.Windows.Forms.MenuStrip();
			this.tsmiFile = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiWriteDailyExtremes = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.tsmiKickStart = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.tsmiExit = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiView = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiViewSensors = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiLeftTemp = new System.Windows.Forms.ToolStripMenuItem();
			this.indoorToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
			this.outdoorToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiRightTemp = new System.Windows.Forms.ToolStripMenuItem();
			this.indoorToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
			this.outdoorToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiViewBarometer = new System.Windows.Forms.ToolStripMenuItem();
			this.sLPToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.qNHToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiViewCompassPoints = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiSeparator4 = new System.Windows.Forms.ToolStripSeparator();
			this.tsmiSeparator5 = new System.Windows.Forms.ToolStripSeparator();
			this.tsmiViewBatteryDetails = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiSeparator6 = new System.Windows.Forms.ToolStripSeparator();
			this.tsmiMessagePanel = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiMessageWindow = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.tsmiDataMessages = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiEnableDataMessages = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiEnableRawMessages = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiEnableUsbMessages = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiEnableAllMessages = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiDisableAllMessages = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiGraph = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiTools = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiOptions = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiInternetOptions = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiWriteProcessedLog = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiNormalTempCalc = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiArduinoSensorMgr = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiClearArduinoSensors = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiManualRain = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiCopyOptionsFromServer = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiMultiPointCalTool = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiRainGaugeMaintenance = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiArduino = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiArduinoRfAtten = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiRfAtten0dB = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiRfAtten8dB = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiRfAtten16dB = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiRfAtten30dB = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiSkins = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiSaveSkin = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiLoadSkin = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiDeleteSkin = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiCopySkinToClipboard = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiRestoreDefaultSkins = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiSkinsHelp1 = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiGauges = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiOpenGauges = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiNewGauge = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiCopyGauge = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiDeleteGauge = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiHelp = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiUserManual = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiSkinsHelp2 = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiGaugesHelp = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiAboutWSDL = new System.Windows.Forms.ToolStripMenuItem();
			this.niWsdl = new System.Windows.Forms.NotifyIcon(this.components);
			this.cmsWsdlNotifyIcon = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.cmsNotifyRestore = new System.Windows.Forms.ToolStripMenuItem();
			this.cmsNotifyViewMessages = new System.Windows.Forms.ToolStripMenuItem();
			this.cmsNotifyExit = new System.Windows.Forms.ToolStripMenuItem();
			this.usb = new UsbLibrary.UsbHidPort(this.components);
			this.gbGraphColorLegend.SuspendLayout();
			this.gbMainWindow.SuspendLayout();
			this.gbForecasts.SuspendLayout();
			this.gbStationClock.SuspendLayout();
			this.gbBatteryStatus.SuspendLayout();
			this.gbCounters.SuspendLayout();
			this.gbUV.SuspendLayout();
			this.gbRain.SuspendLayout();
			this.gbWind.SuspendLayout();
			this.gbBaro.SuspendLayout();
			this.gbTempRates.SuspendLayout();
			this.gbTemperatures.SuspendLayout();
			this.msWindowMenu.SuspendLayout();
			this.cmsWsdlNotifyIcon.SuspendLayout();
			this.SuspendLayout();
			// 
			// lb_messages
			// 
			this.lb_messages.AutoSize = true;	
			this.lb_messages.Location = new System.Drawing.Point(11, 542);
			this.lb_messages.Name = "lb_messages";
			this.lb_messages.Size = new System.Drawing.Size(58, 13);
			this.lb_messages.TabIndex = 7;
			this.lb_messages.Text = "Messages:";
			// 
			// gbGraphColorLegend
			// 
			this.gbGraphColorLegend.Controls.Add(this.lblDataOld);
			this.gbGraphColorLegend.Controls.Add(this.lblDataAging);
			this.gbGraphColorLegend.Controls.Add(this.lblDataOk);
			this.gbGraphColorLegend.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.gbGraphColorLegend.Location = new System.Drawing.Point(733, 566);
			this.gbGraphColorLegend.Name = "gbGraphColorLegend";
			this.gbGraphColorLegend.Size = new System.Drawing.Size(125, 41);
			this.gbGraphColorLegend.TabIndex = 5;
			this.gbGraphColorLegend.TabStop = false;
			this.gbGraphColorLegend.Text = "Data Color Legend";
			// 
			// lblDataOld
			// 
			this.lblDataOld.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblDataOld.ForeColor = System.Drawing.Color.Firebrick;
			this.lblDataOld.Location = new System.Drawing.Point(86, 17);
			this.lblDataOld.Name = "lblDataOld";
			this.lblDataOld.Size = new System.Drawing.Size(33, 18);
			this.lblDataOld.TabIndex = 59;
			this.lblDataOld.Text = "Old";
			this.lblDataOld.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblDataAging
			// 
			this.lblDataAging.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblDataAging.ForeColor = System.Drawing.Color.Gold;
			this.lblDataAging.Location = new System.Drawing.Point(38, 17);
			this.lblDataAging.Name = "lblDataAging";
			this.lblDataAging.Size = new System.Drawing.Size(46, 18);
			this.lblDataAging.TabIndex = 58;
			this.lblDataAging.Text = "Aging";
			this.lblDataAging.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblDataOk
			// 
			this.lblDataOk.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblDataOk.ForeColor = System.Drawing.Color.Lime;
			this.lblDataOk.Location = new System.Drawing.Point(6, 17);
			this.lblDataOk.Name = "lblDataOk";
			this.lblDataOk.Size = new System.Drawing.Size(29, 18);
			this.lblDataOk.TabIndex = 57;
			this.lblDataOk.Text = "OK";
			this.lblDataOk.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lbMsgCntHdr
			// 
			this.lbMsgCntHdr.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lbMsgCntHdr.Location = new System.Drawing.Point(4, 17);
			this.lbMsgCntHdr.Name = "lbMsgCntHdr";
			this.lbMsgCntHdr.Size = new System.Drawing.Size(53, 15);
			this.lbMsgCntHdr.TabIndex = 23;
			this.lbMsgCntHdr.Text = "Arduino";
			this.lbMsgCntHdr.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lb_message
			// 
			this.lb_message.FormattingEnabled = true;
			this.lb_message.HorizontalScrollbar = true;
			this.lb_message.Location = new System.Drawing.Point(12, 559);
			this.lb_message.Name = "lb_message";
			this.lb_message.Size = new System.Drawing.Size(711, 69);
			this.lb_message.TabIndex = 6;
			// 
			// gbMainWindow
			// 
			this.gbMainWindow.Controls.Add(this.gbForecasts);
			this.gbMainWindow.Controls.Add(this.gbGraphMisc);
			this.gbMainWindow.Controls.Add(this.gbGraphColorLegend);
			this.gbMainWindow.Controls.Add(this.pnlGraph);
			this.gbMainWindow.Controls.Add(this.gbGraphType);
			this.gbMainWindow.Controls.Add(this.gbStationClock);
			this.gbMainWindow.Controls.Add(this.gbBatteryStatus);
			this.gbMainWindow.Controls.Add(this.gbCounters);
			this.gbMainWindow.Controls.Add(this.gbUV);
			this.gbMainWindow.Controls.Add(this.gbRain);
			this.gbMainWindow.Controls.Add(this.gbWind);
			this.gbMainWindow.Controls.Add(this.gbBaro);
			this.gbMainWindow.Controls.Add(this.gbTempRates);
			this.gbMainWindow.Controls.Add(this.gbTemperatures);
			this.gbMainWindow.Controls.Add(this.lb_messages);
			this.gbMainWindow.Controls.Add(this.lb_message);
			this.gbMainWindow.Location = new System.Drawing.Point(12, 27);
			this.gbMainWindow.Name = "gbMainWindow";
			this.gbMainWindow.Size = new System.Drawing.Size(870, 629);
			this.gbMainWindow.TabIndex = 6;
			this.gbMainWindow.TabStop = false;
			// 
			// gbForecasts
			// 
			this.gbForecasts.Controls.Add(this.lbStationForecast);
			this.gbForecasts.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.gbForecasts.Location = new System.Drawing.Point(734, 420);
			this.gbForecasts.Name = "gbForecasts";
			this.gbForecasts.Size = new System.Drawing.Size(125, 48);
			this.gbForecasts.TabIndex = 33;
			this.gbForecasts.TabStop = false;
			this.gbForecasts.Text = "Forecast";
			// 
			// lbStationForecast
			// 
			this.lbStationForecast.Font = new System.Drawing.Font("Trebuchet MS", 8.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lbStationForecast.Location = new System.Drawing.Point(8, 21);
			this.lbStationForecast.Name = "lbStationForecast";
			this.lbStationForecast.Size = new System.Drawing.Size(113, 18);
			this.lbStationForecast.TabIndex = 17;
			this.lbStationForecast.Text = "PartlyCloudy";
			this.lbStationForecast.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// gbGraphMisc
			// 
			this.gbGraphMisc.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.gbGraphMisc.Location = new System.Drawing.Point(734, 484);
			this.gbGraphMisc.Name = "gbGraphMisc";
			this.gbGraphMisc.Size = new System.Drawing.Size(124, 38);
			this.gbGraphMisc.TabIndex = 68;
			this.gbGraphMisc.TabStop = false;
			this.gbGraphMisc.Text = "Graph Length";
			// 
			// pnlGraph
			// 
			this.pnlGraph.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.pnlGraph.Location = new System.Drawing.Point(12, 135);
			this.pnlGraph.Name = "pnlGraph";
			this.pnlGraph.Size = new System.Drawing.Size(711, 486);
			this.pnlGraph.TabIndex = 65;
			// 
			// gbGraphType
			// 
			this.gbGraphType.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.gbGraphType.Location = new System.Drawing.Point(733, 372);
			this.gbGraphType.Name = "gbGraphType";
			this.gbGraphType.Size = new System.Drawing.Size(124, 38);
			this.gbGraphType.TabIndex = 67;
			this.gbGraphType.TabStop = false;
			this.gbGraphType.Text = "Graph Type";
			// 
			// gbStationClock
			// 
			this.gbStationClock.Controls.Add(this.lbClock);
			this.gbStationClock.Controls.Add(this.lbClockSync);
			this.gbStationClock.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.gbStationClock.Location = new System.Drawing.Point(733, 135);
			this.gbStationClock.Name = "gbStationClock";
			this.gbStationClock.Size = new System.Drawing.Size(124, 77);
			this.gbStationClock.TabIndex = 65;
			this.gbStationClock.TabStop = false;
			this.gbStationClock.Text = "Station Clock";
			// 
			// lbClock
			// 
			this.lbClock.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lbClock.ForeColor = System.Drawing.Color.LightCyan;
			this.lbClock.Location = new System.Drawing.Point(3, 16);
			this.lbClock.Name = "lbClock";
			this.lbClock.Size = new System.Drawing.Size(118, 40);
			this.lbClock.TabIndex = 22;
			this.lbClock.Text = "23:23:59  12/38/2999";
			this.lbClock.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lbClockSync
			// 
			this.lbClockSync.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lbClockSync.ForeColor = System.Drawing.Color.LightCyan;
			this.lbClockSync.Location = new System.Drawing.Point(6, 54);
			this.lbClockSync.Name = "lbClockSync";
			this.lbClockSync.Size = new System.Drawing.Size(112, 18);
			this.lbClockSync.TabIndex = 59;
			this.lbClockSync.Text = "No Sync";
			this.lbClockSync.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// gbBatteryStatus
			// 
			this.gbBatteryStatus.Controls.Add(this.lblStationPwr);
			this.gbBatteryStatus.Controls.Add(this.lbPower);
			this.gbBatteryStatus.Controls.Add(this.lbExtraSensors);
			this.gbBatteryStatus.Controls.Add(this.lbWirelessBatteries);
			this.gbBatteryStatus.Controls.Add(this.lblStationBattery);
			this.gbBatteryStatus.Controls.Add(this.lblWindBattery);
			this.gbBatteryStatus.Controls.Add(this.lblRainBattery);
			this.gbBatteryStatus.Controls.Add(this.lbStationBattery);
			this.gbBatteryStatus.Controls.Add(this.lbWindBattery);
			this.gbBatteryStatus.Controls.Add(this.lbRainBattery);
			this.gbBatteryStatus.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.gbBatteryStatus.Location = new System.Drawing.Point(733, 221);
			this.gbBatteryStatus.Name = "gbBatteryStatus";
			this.gbBatteryStatus.Size = new System.Drawing.Size(124, 137);
			this.gbBatteryStatus.TabIndex = 66;
			this.gbBatteryStatus.TabStop = false;
			this.gbBatteryStatus.Text = "Battery Status";
			// 
			// lblStationPwr
			// 
			this.lblStationPwr.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblStationPwr.Location = new System.Drawing.Point(7, 17);
			this.lblStationPwr.Name = "lblStationPwr";
			this.lblStationPwr.Size = new System.Drawing.Size(92, 23);
			this.lblStationPwr.TabIndex = 33;
			this.lblStationPwr.Text = "Station Power";
			this.lblStationPwr.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lbPower
			// 
			this.lbPower.BackColor = System.Drawing.Color.LightCyan;
			this.lbPower.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lbPower.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lbPower.Location = new System.Drawing.Point(104, 21);
			this.lbPower.Name = "lbPower";
			this.lbPower.Size = new System.Drawing.Size(15, 15);
			this.lbPower.TabIndex = 37;
			this.lbPower.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lbExtraSensors
			// 
			this.lbExtraSensors.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lbExtraSensors.Location = new System.Drawing.Point(7, 109);
			this.lbExtraSensors.Name = "lbExtraSensors";
			this.lbExtraSensors.Size = new System.Drawing.Size(92, 23);
			this.lbExtraSensors.TabIndex = 44;
			this.lbExtraSensors.Text = "Extra Sensors";
			this.lbExtraSensors.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lbWirelessBatteries
			// 
			this.lbWirelessBatteries.BackColor = System.Drawing.Color.LightCyan;
			this.lbWirelessBatteries.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lbWirelessBatteries.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lbWirelessBatteries.Location = new System.Drawing.Point(104, 113);
			this.lbWirelessBatteries.Name = "lbWirelessBatteries";
			this.lbWirelessBatteries.Size = new System.Drawing.Size(15, 15);
			this.lbWirelessBatteries.TabIndex = 45;
			this.lbWirelessBatteries.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblStationBattery
			// 
			this.lblStationBattery.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblStationBattery.Location = new System.Drawing.Point(7, 40);
			this.lblStationBattery.Name = "lblStationBattery";
			this.lblStationBattery.Size = new System.Drawing.Size(92, 23);
			this.lblStationBattery.TabIndex = 35;
			this.lblStationBattery.Text = "Station";
			this.lblStationBattery.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblWindBattery
			// 
			this.lblWindBattery.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblWindBattery.Location = new System.Drawing.Point(7, 63);
			this.lblWindBattery.Name = "lblWindBattery";
			this.lblWindBattery.Size = new System.Drawing.Size(92, 23);
			this.lblWindBattery.TabIndex = 38;
			this.lblWindBattery.Text = "Anemometer";
			this.lblWindBattery.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblRainBattery
			// 
			this.lblRainBattery.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblRainBattery.Location = new System.Drawing.Point(7, 86);
			this.lblRainBattery.Name = "lblRainBattery";
			this.lblRainBattery.Size = new System.Drawing.Size(92, 23);
			this.lblRainBattery.TabIndex = 39;
			this.lblRainBattery.Text = "Rain Bucket";
			this.lblRainBattery.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lbStationBattery
			// 
			this.lbStationBattery.BackColor = System.Drawing.Color.LightCyan;
			this.lbStationBattery.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lbStationBattery.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lbStationBattery.Location = new System.Drawing.Point(104, 44);
			this.lbStationBattery.Name = "lbStationBattery";
			this.lbStationBattery.Size = new System.Drawing.Size(15, 15);
			this.lbStationBattery.TabIndex = 41;
			this.lbStationBattery.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lbWindBattery
			// 
			this.lbWindBattery.BackColor = System.Drawing.Color.LightCyan;
			this.lbWindBattery.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lbWindBattery.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lbWindBattery.Location = new System.Drawing.Point(104, 67);
			this.lbWindBattery.Name = "lbWindBattery";
			this.lbWindBattery.Size = new System.Drawing.Size(15, 15);
			this.lbWindBattery.TabIndex = 42;
			this.lbWindBattery.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lbRainBattery
			// 
			this.lbRainBattery.BackColor = System.Drawing.Color.LightCyan;
			this.lbRainBattery.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lbRainBattery.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lbRainBattery.Location = new System.Drawing.Point(104, 90);
			this.lbRainBattery.Name = "lbRainBattery";
			this.lbRainBattery.Size = new System.Drawing.Size(15, 15);
			this.lbRainBattery.TabIndex = 43;
			this.lbRainBattery.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// gbCounters
			// 
			this.gbCounters.Controls.Add(this.lbSvrCntHeader);
			this.gbCounters.Controls.Add(this.lbSvrCnt);
			this.gbCounters.Controls.Add(this.lbPwsTimer);
			this.gbCounters.Controls.Add(this.lbPwsCntHeader);
			this.gbCounters.Controls.Add(this.lbPwsCnt);
			this.gbCounters.Controls.Add(this.lbFtpTimer);
			this.gbCounters.Controls.Add(this.lbCwopTimer);
			this.gbCounters.Controls.Add(this.lbWebTimer);
			this.gbCounters.Controls.Add(this.lbFtpCntHeader);
			this.gbCounters.Controls.Add(this.lbMsgCntHdr);
			this.gbCounters.Controls.Add(this.lbFtpCnt);
			this.gbCounters.Controls.Add(this.lbWebCntHeader);
			this.gbCounters.Controls.Add(this.lbWxUgndCnt);
			this.gbCounters.Controls.Add(this.lbCwopCntHeader);
			this.gbCounters.Controls.Add(this.lbMsgCnt);
			this.gbCounters.Controls.Add(this.lbCwopCnt);
			this.gbCounters.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.gbCounters.Location = new System.Drawing.Point(715, 8);
			this.gbCounters.Name = "gbCounters";
			this.gbCounters.Size = new System.Drawing.Size(149, 120);
			this.gbCounters.TabIndex = 33;
			this.gbCounters.TabStop = false;
			this.gbCounters.Text = "Counters / Timers";
			// 
			// lbSvrCntHeader
			// 
			this.lbSvrCntHeader.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lbSvrCntHeader.Location = new System.Drawing.Point(4, 102);
			this.lbSvrCntHeader.Name = "lbSvrCntHeader";
			this.lbSvrCntHeader.Size = new System.Drawing.Size(53, 15);
			this.lbSvrCntHeader.TabIndex = 80;
			this.lbSvrCntHeader.Text = "Server";
			this.lbSvrCntHeader.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lbSvrCnt
			// 
			this.lbSvrCnt.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lbSvrCnt.ForeColor = System.Drawing.Color.LightCyan;
			this.lbSvrCnt.Location = new System.Drawing.Point(48, 102);
			this.lbSvrCnt.Name = "lbSvrCnt";
			this.lbSvrCnt.Size = new System.Drawing.Size(45, 15);
			this.lbSvrCnt.TabIndex = 81;
			this.lbSvrCnt.Text = "999999";
			this.lbSvrCnt.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lbPwsTimer
			// 
			this.lbPwsTimer.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lbPwsTimer.ForeColor = System.Drawing.Color.LightCyan;
			this.lbPwsTimer.Location = new System.Drawing.Point(104, 85);
			this.lbPwsTimer.Name = "lbPwsTimer";
			this.lbPwsTimer.Size = new System.Drawing.Size(38, 15);
			this.lbPwsTimer.TabIndex = 79;
			this.lbPwsTimer.Text = "99:59";
			this.lbPwsTimer.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lbPwsCntHeader
			// 
			this.lbPwsCntHeader.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lbPwsCntHeader.Location = new System.Drawing.Point(4, 85);
			this.lbPwsCntHeader.Name = "lbPwsCntHeader";
			this.lbPwsCntHeader.Size = new System.Drawing.Size(41, 15);
			this.lbPwsCntHeader.TabIndex = 78;
			this.lbPwsCntHeader.Text = "PWS";
			this.lbPwsCntHeader.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lbPwsCnt
			// 
			this.lbPwsCnt.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lbPwsCnt.ForeColor = System.Drawing.Color.LightCyan;
			this.lbPwsCnt.Location = new System.Drawing.Point(48, 85);
			this.lbPwsCnt.Name = "lbPwsCnt";
			this.lbPwsCnt.Size = new System.Drawing.Size(45, 15);
			this.lbPwsCnt.TabIndex = 77;
			this.lbPwsCnt.Text = "123456";
			this.lbPwsCnt.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lbFtpTimer
			// 
			this.lbFtpTimer.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lbFtpTimer.ForeColor = System.Drawing.Color.LightCyan;
			this.lbFtpTimer.Location = new System.Drawing.Point(104, 68);
			this.lbFtpTimer.Name = "lbFtpTimer";
			this.lbFtpTimer.Size = new System.Drawing.Size(38, 15);
			this.lbFtpTimer.TabIndex = 76;
			this.lbFtpTimer.Text = "99:59";
			this.lbFtpTimer.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lbCwopTimer
			// 
			this.lbCwopTimer.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lbCwopTimer.ForeColor = System.Drawing.Color.LightCyan;
			this.lbCwopTimer.Location = new System.Drawing.Point(104, 51);
			this.lbCwopTimer.Name = "lbCwopTimer";
			this.lbCwopTimer.Size = new System.Drawing.Size(38, 15);
			this.lbCwopTimer.TabIndex = 75;
			this.lbCwopTimer.Text = "99:59";
			this.lbCwopTimer.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lbWebTimer
			// 
			this.lbWebTimer.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lbWebTimer.ForeColor = System.Drawing.Color.LightCyan;
			this.lbWebTimer.Location = new System.Drawing.Point(104, 34);
			this.lbWebTimer.Name = "lbWebTimer";
			this.lbWebTimer.Size = new System.Drawing.Size(38, 15);
			this.lbWebTimer.TabIndex = 74;
			this.lbWebTimer.Text = "99:59";
			this.lbWebTimer.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lbFtpCntHeader
			// 
			this.lbFtpCntHeader.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lbFtpCntHeader.Location = new System.Drawing.Point(4, 68);
			this.lbFtpCntHeader.Name = "lbFtpCntHeader";
			this.lbFtpCntHeader.Size = new System.Drawing.Size(41, 15);
			this.lbFtpCntHeader.TabIndex = 73;
			this.lbFtpCntHeader.Text = "FTP";
			this.lbFtpCntHeader.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lbFtpCnt
			// 
			this.lbFtpCnt.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lbFtpCnt.ForeColor = System.Drawing.Color.LightCyan;
			this.lbFtpCnt.Location = new System.Drawing.Point(48, 68);
			this.lbFtpCnt.Name = "lbFtpCnt";
			this.lbFtpCnt.Size = new System.Drawing.Size(45, 15);
			this.lbFtpCnt.TabIndex = 72;
			this.lbFtpCnt.Text = "123456";
			this.lbFtpCnt.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lbWebCntHeader
			// 
			this.lbWebCntHeader.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lbWebCntHeader.Location = new System.Drawing.Point(4, 34);
			this.lbWebCntHeader.Name = "lbWebCntHeader";
			this.lbWebCntHeader.Size = new System.Drawing.Size(41, 15);
			this.lbWebCntHeader.TabIndex = 67;
			this.lbWebCntHeader.Text = "WU";
			this.lbWebCntHeader.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lbWxUgndCnt
			// 
			this.lbWxUgndCnt.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lbWxUgndCnt.ForeColor = System.Drawing.Color.LightCyan;
			this.lbWxUgndCnt.Location = new System.Drawing.Point(48, 34);
			this.lbWxUgndCnt.Name = "lbWxUgndCnt";
			this.lbWxUgndCnt.Size = new System.Drawing.Size(45, 15);
			this.lbWxUgndCnt.TabIndex = 68;
			this.lbWxUgndCnt.Text = "999999";
			this.lbWxUgndCnt.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lbCwopCntHeader
			// 
			this.lbCwopCntHeader.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lbCwopCntHeader.Location = new System.Drawing.Point(4, 51);
			this.lbCwopCntHeader.Name = "lbCwopCntHeader";
			this.lbCwopCntHeader.Size = new System.Drawing.Size(41, 15);
			this.lbCwopCntHeader.TabIndex = 71;
			this.lbCwopCntHeader.Text = "CWOP";
			this.lbCwopCntHeader.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lbMsgCnt
			// 
			this.lbMsgCnt.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lbMsgCnt.ForeColor = System.Drawing.Color.LightCyan;
			this.lbMsgCnt.Location = new System.Drawing.Point(48, 17);
			this.lbMsgCnt.Name = "lbMsgCnt";
			this.lbMsgCnt.Size = new System.Drawing.Size(45, 15);
			this.lbMsgCnt.TabIndex = 69;
			this.lbMsgCnt.Text = "999999";
			this.lbMsgCnt.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lbCwopCnt
			// 
			this.lbCwopCnt.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lbCwopCnt.ForeColor = System.Drawing.Color.LightCyan;
			this.lbCwopCnt.Location = new System.Drawing.Point(48, 51);
			this.lbCwopCnt.Name = "lbCwopCnt";
			this.lbCwopCnt.Size = new System.Drawing.Size(45, 15);
			this.lbCwopCnt.TabIndex = 70;
			this.lbCwopCnt.Text = "123456";
			this.lbCwopCnt.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// gbUV
			// 
			this.gbUV.Controls.Add(this.lbUvIndex);
			this.gbUV.Controls.Add(this.lbUvCategory);
			this.gbUV.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.gbUV.Location = new System.Drawing.Point(448, 75);
			this.gbUV.Name = "gbUV";
			this.gbUV.Size = new System.Drawing.Size(124, 53);
			this.gbUV.TabIndex = 63;
			this.gbUV.TabStop = false;
			this.gbUV.Text = "UV Index";
			// 
			// lbUvIndex
			// 
			this.lbUvIndex.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lbUvIndex.ForeColor = System.Drawing.Color.LightCyan;
			this.lbUvIndex.Location = new System.Drawing.Point(9, 21);
			this.lbUvIndex.Name = "lbUvIndex";
			this.lbUvIndex.Size = new System.Drawing.Size(22, 16);
			this.lbUvIndex.TabIndex = 18;
			this.lbUvIndex.Text = "12";
			this.lbUvIndex.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lbUvCategory
			// 
			this.lbUvCategory.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(80)))), ((int)(((byte)(160)))));
			this.lbUvCategory.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lbUvCategory.Font = new System.Drawing.Font("Trebuchet MS", 8F);
			this.lbUvCategory.ForeColor = System.Drawing.Color.Black;
			this.lbUvCategory.Location = new System.Drawing.Point(44, 23);
			this.lbUvCategory.Name = "lbUvCategory";
			this.lbUvCategory.Size = new System.Drawing.Size(71, 18);
			this.lbUvCategory.TabIndex = 17;
			this.lbUvCategory.Text = "DANGEROUS";
			this.lbUvCategory.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// gbRain
			// 
			this.gbRain.Controls.Add(this.lbRainMaintenance);
			this.gbRain.Controls.Add(this.lbRainRate);
			this.gbRain.Controls.Add(this.label3);
			this.gbRain.Controls.Add(this.lbRainRateHdr);
			this.gbRain.Controls.Add(this.lbRainThisHourHdr);
			this.gbRain.Controls.Add(this.lbRain24Today);
			this.gbRain.Controls.Add(this.lbRainSince);
			this.gbRain.Controls.Add(this.lbRainThisHour);
			this.gbRain.Controls.Add(this.lbRainThisDay);
			this.gbRain.Controls.Add(this.lbTotalRain);
			this.gbRain.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.gbRain.Location = new System.Drawing.Point(577, 8);
			this.gbRain.Name = "gbRain";
			this.gbRain.Size = new System.Drawing.Size(132, 120);
			this.gbRain.TabIndex = 64;
			this.gbRain.TabStop = false;
			this.gbRain.Text = "Precipitation";
			// 
			// lbRainMaintenance
			// 
			this.lbRainMaintenance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(85)))), ((int)(((byte)(96)))));
			this.lbRainMaintenance.Font = new System.Drawing.Font("Trebuchet MS", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lbRainMaintenance.Location = new System.Drawing.Point(6, 23);
			this.lbRainMaintenance.Name = "lbRainMaintenance";
			this.lbRainMaintenance.Size = new System.Drawing.Size(121, 93);
			this.lbRainMaintenance.TabIndex = 62;
			this.lbRainMaintenance.Text = "Down\r\nfor\r\nMaintenance";
			this.lbRainMaintenance.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lbRainRate
			// 
			this.lbRainRate.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lbRainRate.ForeColor = System.Drawing.Color.LightCyan;
			this.lbRainRate.Location = new System.Drawing.Point(65, 20);
			this.lbRainRate.Name = "lbRainRate";
			this.lbRainRate.Size = new System.Drawing.Size(61, 16);
			this.lbRainRate.TabIndex = 61;
			this.lbRainRate.Text = "-999.9F";
			this.lbRainRate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label3
			// 
			this.label3.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label3.Location = new System.Drawing.Point(6, 80);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(55, 16);
			this.label3.TabIndex = 59;
			this.label3.Text = "Since";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lbRainRateHdr
			// 
			this.lbRainRateHdr.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lbRainRateHdr.Location = new System.Drawing.Point(6, 20);
			this.lbRainRateHdr.Name = "lbRainRateHdr";
			this.lbRainRateHdr.Size = new System.Drawing.Size(55, 16);
			this.lbRainRateHdr.TabIndex = 60;
			this.lbRainRateHdr.Text = "Rate/hr";
			this.lbRainRateHdr.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lbRainThisHourHdr
			// 
			this.lbRainThisHourHdr.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lbRainThisHourHdr.Location = new System.Drawing.Point(6, 40);
			this.lbRainThisHourHdr.Name = "lbRainThisHourHdr";
			this.lbRainThisHourHdr.Size = new System.Drawing.Size(55, 16);
			this.lbRainThisHourHdr.TabIndex = 24;
			this.lbRainThisHourHdr.Text = "This Hr";
			this.lbRainThisHourHdr.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lbRain24Today
			// 
			this.lbRain24Today.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lbRain24Today.Location = new System.Drawing.Point(6, 60);
			this.lbRain24Today.Name = "lbRain24Today";
			this.lbRain24Today.Size = new System.Drawing.Size(55, 16);
			this.lbRain24Today.TabIndex = 25;
			this.lbRain24Today.Text = "24 Hrs";
			this.lbRain24Today.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lbRainSince
			// 
			this.lbRainSince.Font = new System.Drawing.Font("Trebuchet MS", 8F);
			this.lbRainSince.ForeColor = System.Drawing.Color.LightCyan;
			this.lbRainSince.Location = new System.Drawing.Point(4, 100);
			this.lbRainSince.Name = "lbRainSince";
			this.lbRainSince.Size = new System.Drawing.Size(123, 16);
			this.lbRainSince.TabIndex = 26;
			this.lbRainSince.Text = "12:00 AM  99/99/9999";
			this.lbRainSince.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lbRainThisHour
			// 
			this.lbRainThisHour.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lbRainThisHour.ForeColor = System.Drawing.Color.LightCyan;
			this.lbRainThisHour.Location = new System.Drawing.Point(65, 40);
			this.lbRainThisHour.Name = "lbRainThisHour";
			this.lbRainThisHour.Size = new System.Drawing.Size(61, 16);
			this.lbRainThisHour.TabIndex = 27;
			this.lbRainThisHour.Text = "-999.9F";
			this.lbRainThisHour.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lbRainThisDay
			// 
			this.lbRainThisDay.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lbRainThisDay.ForeColor = System.Drawing.Color.LightCyan;
			this.lbRainThisDay.Location = new System.Drawing.Point(65, 60);
			this.lbRainThisDay.Name = "lbRainThisDay";
			this.lbRainThisDay.Size = new System.Drawing.Size(61, 16);
			this.lbRainThisDay.TabIndex = 28;
			this.lbRainThisDay.Text = "-999.9F";
			this.lbRainThisDay.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lbTotalRain
			// 
			this.lbTotalRain.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lbTotalRain.ForeColor = System.Drawing.Color.LightCyan;
			this.lbTotalRain.Location = new System.Drawing.Point(65, 80);
			this.lbTotalRain.Name = "lbTotalRain";
			this.lbTotalRain.Size = new System.Drawing.Size(61, 16);
			this.lbTotalRain.TabIndex = 29;
			this.lbTotalRain.Text = "-999.9F";
			this.lbTotalRain.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// gbWind
			// 
			this.gbWind.Controls.Add(this.lbWind);
			this.gbWind.Controls.Add(this.lbMetar);
			this.gbWind.Controls.Add(this.lbMetarWind);
			this.gbWind.Controls.Add(this.label15);
			this.gbWind.Controls.Add(this.lbPeakGust);
			this.gbWind.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.gbWind.Location = new System.Drawing.Point(272, 8);
			this.gbWind.Name = "gbWind";
			this.gbWind.Size = new System.Drawing.Size(170, 120);
			this.gbWind.TabIndex = 63;
			this.gbWind.TabStop = false;
			this.gbWind.Text = "Anemometer";
			// 
			// lbWind
			// 
			this.lbWind.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lbWind.ForeColor = System.Drawing.Color.LightCyan;
			this.lbWind.Location = new System.Drawing.Point(3, 17);
			this.lbWind.Name = "lbWind";
			this.lbWind.Size = new System.Drawing.Size(163, 18);
			this.lbWind.TabIndex = 20;
			this.lbWind.Text = "322 12G34KT";
			this.lbWind.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lbMetar
			// 
			this.lbMetar.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lbMetar.Location = new System.Drawing.Point(6, 39);
			this.lbMetar.Name = "lbMetar";
			this.lbMetar.Size = new System.Drawing.Size(158, 18);
			this.lbMetar.TabIndex = 58;
			this.lbMetar.Text = "not quite a METAR...";
			this.lbMetar.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lbMetarWind
			// 
			this.lbMetarWind.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lbMetarWind.ForeColor = System.Drawing.Color.LightCyan;
			this.lbMetarWind.Location = new System.Drawing.Point(6, 58);
			this.lbMetarWind.Name = "lbMetarWind";
			this.lbMetarWind.Size = new System.Drawing.Size(158, 18);
			this.lbMetarWind.TabIndex = 57;
			this.lbMetarWind.Text = "32025G34KT 220V330";
			this.lbMetarWind.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label15
			// 
			this.label15.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label15.Location = new System.Drawing.Point(6, 77);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(160, 18);
			this.label15.TabIndex = 52;
			this.label15.Text = "1Hr Peak Gust";
			this.label15.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lbPeakGust
			// 
			this.lbPeakGust.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lbPeakGust.ForeColor = System.Drawing.Color.LightCyan;
			this.lbPeakGust.Location = new System.Drawing.Point(6, 95);
			this.lbPeakGust.Name = "lbPeakGust";
			this.lbPeakGust.Size = new System.Drawing.Size(158, 18);
			this.lbPeakGust.TabIndex = 30;
			this.lbPeakGust.Text = "180 35KT";
			this.lbPeakGust.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// gbBaro
			// 
			this.gbBaro.Controls.Add(this.lbBaroType);
			this.gbBaro.Controls.Add(this.label2);
			this.gbBaro.Controls.Add(this.lbBaroAlt);
			this.gbBaro.Controls.Add(this.lbBaroQNH);
			this.gbBaro.Controls.Add(this.lbQnhRate);
			this.gbBaro.Controls.Add(this.label14);
			this.gbBaro.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.gbBaro.Location = new System.Drawing.Point(447, 8);
			this.gbBaro.Name = "gbBaro";
			this.gbBaro.Size = new System.Drawing.Size(125, 67);
			this.gbBaro.TabIndex = 62;
			this.gbBaro.TabStop = false;
			this.gbBaro.Text = "Barometer";
			// 
			// lbBaroType
			// 
			this.lbBaroType.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lbBaroType.Location = new System.Drawing.Point(65, 15);
			this.lbBaroType.Name = "lbBaroType";
			this.lbBaroType.Size = new System.Drawing.Size(54, 16);
			this.lbBaroType.TabIndex = 51;
			this.lbBaroType.Text = "SLP";
			this.lbBaroType.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label2
			// 
			this.label2.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label2.Location = new System.Drawing.Point(8, 15);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(54, 16);
			this.label2.TabIndex = 16;
			this.label2.Text = "QFE";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lbBaroAlt
			// 
			this.lbBaroAlt.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lbBaroAlt.ForeColor = System.Drawing.Color.LightCyan;
			this.lbBaroAlt.Location = new System.Drawing.Point(8, 30);
			this.lbBaroAlt.Name = "lbBaroAlt";
			this.lbBaroAlt.Size = new System.Drawing.Size(54, 16);
			this.lbBaroAlt.TabIndex = 18;
			this.lbBaroAlt.Text = "99.999";
			this.lbBaroAlt.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lbBaroQNH
			// 
			this.lbBaroQNH.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lbBaroQNH.ForeColor = System.Drawing.Color.LightCyan;
			this.lbBaroQNH.Location = new System.Drawing.Point(65, 30);
			this.lbBaroQNH.Name = "lbBaroQNH";
			this.lbBaroQNH.Size = new System.Drawing.Size(54, 16);
			this.lbBaroQNH.TabIndex = 17;
			this.lbBaroQNH.Text = "99.999";
			this.lbBaroQNH.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lbQnhRate
			// 
			this.lbQnhRate.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lbQnhRate.ForeColor = System.Drawing.Color.LightCyan;
			this.lbQnhRate.Location = new System.Drawing.Point(65, 48);
			this.lbQnhRate.Name = "lbQnhRate";
			this.lbQnhRate.Size = new System.Drawing.Size(54, 16);
			this.lbQnhRate.TabIndex = 49;
			this.lbQnhRate.Text = "99.999";
			this.lbQnhRate.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lbQnhRate.Visible = false;
			// 
			// label14
			// 
			this.label14.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label14.Location = new System.Drawing.Point(6, 48);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(56, 16);
			this.label14.TabIndex = 50;
			this.label14.Text = "3Hr Rate";
			this.label14.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// gbTempRates
			// 
			this.gbTempRates.Controls.Add(this.lbTempRateB);
			this.gbTempRates.Controls.Add(this.lbTempRateA);
			this.gbTempRates.Controls.Add(this.lbRateUnits);
			this.gbTempRates.Controls.Add(this.lbIndoorDpRate);
			this.gbTempRates.Controls.Add(this.lbIndoorTempRate);
			this.gbTempRates.Controls.Add(this.lbOutdoorTempRate);
			this.gbTempRates.Controls.Add(this.lbOutdoorDpRate);
			this.gbTempRates.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.gbTempRates.Location = new System.Drawing.Point(142, 8);
			this.gbTempRates.Name = "gbTempRates";
			this.gbTempRates.Size = new System.Drawing.Size(125, 120);
			this.gbTempRates.TabIndex = 61;
			this.gbTempRates.TabStop = false;
			this.gbTempRates.Text = "15-min Rates";
			// 
			// lbTempRateB
			// 
			this.lbTempRateB.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lbTempRateB.Location = new System.Drawing.Point(62, 18);
			this.lbTempRateB.Name = "lbTempRateB";
			this.lbTempRateB.Size = new System.Drawing.Size(60, 26);
			this.lbTempRateB.TabIndex = 56;
			this.lbTempRateB.Text = "Outdoor";
			this.lbTempRateB.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lbTempRateA
			// 
			this.lbTempRateA.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lbTempRateA.Location = new System.Drawing.Point(3, 18);
			this.lbTempRateA.Name = "lbTempRateA";
			this.lbTempRateA.Size = new System.Drawing.Size(60, 26);
			this.lbTempRateA.TabIndex = 17;
			this.lbTempRateA.Text = "Indoor";
			this.lbTempRateA.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lbRateUnits
			// 
			this.lbRateUnits.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lbRateUnits.Location = new System.Drawing.Point(9, 94);
			this.lbRateUnits.Name = "lbRateUnits";
			this.lbRateUnits.Size = new System.Drawing.Size(110, 18);
			this.lbRateUnits.TabIndex = 55;
			this.lbRateUnits.Text = "degF/hr";
			this.lbRateUnits.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lbIndoorDpRate
			// 
			this.lbIndoorDpRate.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lbIndoorDpRate.ForeColor = System.Drawing.Color.LightCyan;
			this.lbIndoorDpRate.Location = new System.Drawing.Point(6, 67);
			this.lbIndoorDpRate.Name = "lbIndoorDpRate";
			this.lbIndoorDpRate.Size = new System.Drawing.Size(54, 24);
			this.lbIndoorDpRate.TabIndex = 47;
			this.lbIndoorDpRate.Text = "-999.9F";
			this.lbIndoorDpRate.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lbIndoorDpRate.Visible = false;
			// 
			// lbIndoorTempRate
			// 
			this.lbIndoorTempRate.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lbIndoorTempRate.ForeColor = System.Drawing.Color.LightCyan;
			this.lbIndoorTempRate.Location = new System.Drawing.Point(6, 43);
			this.lbIndoorTempRate.Name = "lbIndoorTempRate";
			this.lbIndoorTempRate.Size = new System.Drawing.Size(54, 24);
			this.lbIndoorTempRate.TabIndex = 45;
			this.lbIndoorTempRate.Text = "-999.9F";
			this.lbIndoorTempRate.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lbIndoorTempRate.Visible = false;
			// 
			// lbOutdoorTempRate
			// 
			this.lbOutdoorTempRate.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lbOutdoorTempRate.ForeColor = System.Drawing.Color.LightCyan;
			this.lbOutdoorTempRate.Location = new System.Drawing.Point(66, 43);
			this.lbOutdoorTempRate.Name = "lbOutdoorTempRate";
			this.lbOutdoorTempRate.Size = new System.Drawing.Size(54, 24);
			this.lbOutdoorTempRate.TabIndex = 46;
			this.lbOutdoorTempRate.Text = "-999.9F";
			this.lbOutdoorTempRate.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lbOutdoorTempRate.Visible = false;
			// 
			// lbOutdoorDpRate
			// 
			this.lbOutdoorDpRate.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lbOutdoorDpRate.ForeColor = System.Drawing.Color.LightCyan;
			this.lbOutdoorDpRate.Location = new System.Drawing.Point(66, 67);
			this.lbOutdoorDpRate.Name = "lbOutdoorDpRate";
			this.lbOutdoorDpRate.Size = new System.Drawing.Size(54, 24);
			this.lbOutdoorDpRate.TabIndex = 48;
			this.lbOutdoorDpRate.Text = "-999.9F";
			this.lbOutdoorDpRate.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lbOutdoorDpRate.Visible = false;
			// 
			// gbTemperatures
			// 
			this.gbTemperatures.Controls.Add(this.lbTempB);
			this.gbTemperatures.Controls.Add(this.lbTempA);
			this.gbTemperatures.Controls.Add(this.lbOutdoorTemp);
			this.gbTemperatures.Controls.Add(this.lbIndoorTemp);
			this.gbTemperatures.Controls.Add(this.lbIndoorDewPt);
			this.gbTemperatures.Controls.Add(this.lbOutdoorDewPt);
			this.gbTemperatures.Controls.Add(this.lbIndoorRH);
			this.gbTemperatures.Controls.Add(this.lbOutdoorRH);
			this.gbTemperatures.Font = new System.Drawing.Font("Trebuchet MS", 9.75F);
			this.gbTemperatures.Location = new System.Drawing.Point(12, 8);
			this.gbTemperatures.Name = "gbTemperatures";
			this.gbTemperatures.Size = new System.Drawing.Size(125, 120);
			this.gbTemperatures.TabIndex = 60;
			this.gbTemperatures.TabStop = false;
			this.gbTemperatures.Text = "Temperatures";
			// 
			// lbTempB
			// 
			this.lbTempB.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lbTempB.Location = new System.Drawing.Point(62, 18);
			this.lbTempB.Name = "lbTempB";
			this.lbTempB.Size = new System.Drawing.Size(60, 26);
			this.lbTempB.TabIndex = 16;
			this.lbTempB.Text = "Outdoor";
			this.lbTempB.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lbTempA
			// 
			this.lbTempA.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lbTempA.Location = new System.Drawing.Point(3, 18);
			this.lbTempA.Name = "lbTempA";
			this.lbTempA.Size = new System.Drawing.Size(60, 26);
			this.lbTempA.TabIndex = 10;
			this.lbTempA.Text = "Indoor";
			this.lbTempA.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lbOutdoorTemp
			// 
			this.lbOutdoorTemp.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lbOutdoorTemp.ForeColor = System.Drawing.Color.LightCyan;
			this.lbOutdoorTemp.Location = new System.Drawing.Point(65, 42);
			this.lbOutdoorTemp.Name = "lbOutdoorTemp";
			this.lbOutdoorTemp.Size = new System.Drawing.Size(54, 24);
			this.lbOutdoorTemp.TabIndex = 11;
			this.lbOutdoorTemp.Text = "-999.9F";
			this.lbOutdoorTemp.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lbIndoorTemp
			// 
			this.lbIndoorTemp.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lbIndoorTemp.ForeColor = System.Drawing.Color.LightCyan;
			this.lbIndoorTemp.Location = new System.Drawing.Point(5, 42);
			this.lbIndoorTemp.Name = "lbIndoorTemp";
			this.lbIndoorTemp.Size = new System.Drawing.Size(54, 24);
			this.lbIndoorTemp.TabIndex = 10;
			this.lbIndoorTemp.Text = "-999.9F";
			this.lbIndoorTemp.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lbIndoorDewPt
			// 
			this.lbIndoorDewPt.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lbIndoorDewPt.ForeColor = System.Drawing.Color.LightCyan;
			this.lbIndoorDewPt.Location = new System.Drawing.Point(5, 66);
			this.lbIndoorDewPt.Name = "lbIndoorDewPt";
			this.lbIndoorDewPt.Size = new System.Drawing.Size(54, 24);
			this.lbIndoorDewPt.TabIndex = 12;
			this.lbIndoorDewPt.Text = "-999.9F";
			this.lbIndoorDewPt.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lbOutdoorDewPt
			// 
			this.lbOutdoorDewPt.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lbOutdoorDewPt.ForeColor = System.Drawing.Color.LightCyan;
			this.lbOutdoorDewPt.Location = new System.Drawing.Point(65, 66);
			this.lbOutdoorDewPt.Name = "lbOutdoorDewPt";
			this.lbOutdoorDewPt.Size = new System.Drawing.Size(54, 24);
			this.lbOutdoorDewPt.TabIndex = 13;
			this.lbOutdoorDewPt.Text = "-999.9F";
			this.lbOutdoorDewPt.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lbIndoorRH
			// 
			this.lbIndoorRH.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lbIndoorRH.ForeColor = System.Drawing.Color.LightCyan;
			this.lbIndoorRH.Location = new System.Drawing.Point(5, 90);
			this.lbIndoorRH.Name = "lbIndoorRH";
			this.lbIndoorRH.Size = new System.Drawing.Size(54, 24);
			this.lbIndoorRH.TabIndex = 14;
			this.lbIndoorRH.Text = "99%";
			this.lbIndoorRH.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lbOutdoorRH
			// 
			this.lbOutdoorRH.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lbOutdoorRH.ForeColor = System.Drawing.Color.LightCyan;
			this.lbOutdoorRH.Location = new System.Drawing.Point(65, 90);
			this.lbOutdoorRH.Name = "lbOutdoorRH";
			this.lbOutdoorRH.Size = new System.Drawing.Size(54, 24);
			this.lbOutdoorRH.TabIndex = 15;
			this.lbOutdoorRH.Text = "99%";
			this.lbOutdoorRH.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// msWindowMenu
			// 
			this.msWindowMenu.AutoSize = false;
			this.msWindowMenu.BackColor = System.Drawing.Color.DimGray;
			this.msWindowMenu.Font = new System.Drawing.Font("Trebuchet MS", 9F);
			this.msWindowMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiFile,
            this.tsmiView,
            this.tsmiGraph,
            this.tsmiTools,
            this.tsmiArduino,
            this.tsmiSkins,
            this.tsmiGauges,
            this.tsmiHelp});
			this.msWindowMenu.Location = new System.Drawing.Point(0, 0);
			this.msWindowMenu.Name = "msWindowMenu";
			this.msWindowMenu.Size = new System.Drawing.Size(894, 24);
			this.msWindowMenu.TabIndex = 7;
			this.msWindowMenu.Text = "menuStrip1";
			// 
			// tsmiFile
			// 
			this.tsmiFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiWriteDailyExtremes,
            this.tsmiSeparator2,
            this.tsmiKickStart,
            this.tsmiSeparator3,
            this.tsmiExit});
			this.tsmiFile.Name = "tsmiFile";
			this.tsmiFile.Size = new System.Drawing.Size(39, 20);
			this.tsmiFile.Text = "File";
			// 
			// tsmiWriteDailyExtremes
			// 
			this.tsmiWriteDailyExtremes.Name = "tsmiWriteDailyExtremes";
			this.tsmiWriteDailyExtremes.Size = new System.Drawing.Size(189, 22);
			this.tsmiWriteDailyExtremes.Text = "Write Daily Extremes";
			this.tsmiWriteDailyExtremes.Click += new System.EventHandler(this.writeDailyExtremesToolStripMenuItem_Click);
			// 
			// tsmiSeparator2
			// 
			this.tsmiSeparator2.Name = "tsmiSeparator2";
			this.tsmiSeparator2.Size = new System.Drawing.Size(186, 6);
			// 
			// tsmiKickStart
			// 
			this.tsmiKickStart.Name = "tsmiKickStart";
			this.tsmiKickStart.Size = new System.Drawing.Size(189, 22);
			this.tsmiKickStart.Text = "Kick Start";
			this.tsmiKickStart.Click += new System.EventHandler(this.kickStartToolStripMenuItem_Click);
			// 
			// tsmiSeparator3
			// 
			this.tsmiSeparator3.Name = "tsmiSeparator3";
			this.tsmiSeparator3.Size = new System.Drawing.Size(186, 6);
			// 
			// tsmiExit
			// 
			this.tsmiExit.Name = "tsmiExit";
			this.tsmiExit.Size = new System.Drawing.Size(189, 22);
			this.tsmiExit.Text = "Exit";
			this.tsmiExit.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
			// 
			// tsmiView
			// 
			this.tsmiView.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiViewSensors,
            this.tsmiViewBarometer,
            this.tsmiViewCompassPoints,
            this.tsmiSeparator4,
            this.tsmiSeparator5,
            this.tsmiViewBatteryDetails,
            this.tsmiSeparator6,
            this.tsmiMessagePanel,
            this.tsmiMessageWindow,
            this.tsmiSeparator1,
            this.tsmiDataMessages,
            this.tsmiEnableAllMessages,
            this.tsmiDisableAllMessages});
			this.tsmiView.Name = "tsmiView";
			this.tsmiView.Size = new System.Drawing.Size(46, 20);
			this.tsmiView.Text = "View";
			// 
			// tsmiViewSensors
			// 
			this.tsmiViewSensors.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiLeftTemp,
            this.tsmiRightTemp});
			this.tsmiViewSensors.Name = "tsmiViewSensors";
			this.tsmiViewSensors.Size = new System.Drawing.Size(169, 22);
			this.tsmiViewSensors.Text = "Temperatures";
			this.tsmiViewSensors.DropDownOpening += new System.EventHandler(this.TempSensorMenuOpening);
			// 
			// tsmiLeftTemp
			// 
			this.tsmiLeftTemp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.indoorToolStripMenuItem1,
            this.outdoorToolStripMenuItem1});
			this.tsmiLeftTemp.Name = "tsmiLeftTemp";
			this.tsmiLeftTemp.Size = new System.Drawing.Size(104, 22);
			this.tsmiLeftTemp.Text = "Left";
			// 
			// indoorToolStripMenuItem1
			// 
			this.indoorToolStripMenuItem1.Name = "indoorToolStripMenuItem1";
			this.indoorToolStripMenuItem1.Size = new System.Drawing.Size(123, 22);
			this.indoorToolStripMenuItem1.Text = "Indoor";
			// 
			// outdoorToolStripMenuItem1
			// 
			this.outdoorToolStripMenuItem1.Name = "outdoorToolStripMenuItem1";
			this.outdoorToolStripMenuItem1.Size = new System.Drawing.Size(123, 22);
			this.outdoorToolStripMenuItem1.Text = "Outdoor";
			// 
			// tsmiRightTemp
			// 
			this.tsmiRightTemp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.indoorToolStripMenuItem2,
            this.outdoorToolStripMenuItem2});
			this.tsmiRightTemp.Name = "tsmiRightTemp";
			this.tsmiRightTemp.Size = new System.Drawing.Size(104, 22);
			this.tsmiRightTemp.Text = "Right";
			// 
			// indoorToolStripMenuItem2
			// 
			this.indoorToolStripMenuItem2.Name = "indoorToolStripMenuItem2";
			this.indoorToolStripMenuItem2.Size = new System.Drawing.Size(123, 22);
			this.indoorToolStripMenuItem2.Text = "Indoor";
			// 
			// outdoorToolStripMenuItem2
			// 
			this.outdoorToolStripMenuItem2.Name = "outdoorToolStripMenuItem2";
			this.outdoorToolStripMenuItem2.Size = new System.Drawing.Size(123, 22);
			this.outdoorToolStripMenuItem2.Text = "Outdoor";
			// 
			// tsmiViewBarometer
			// 
			this.tsmiViewBarometer.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.sLPToolStripMenuItem,
            this.qNHToolStripMenuItem});
			this.tsmiViewBarometer.Name = "tsmiViewBarometer";
			this.tsmiViewBarometer.Size = new System.Drawing.Size(169, 22);
			this.tsmiViewBarometer.Text = "Barometer";
			// 
			// sLPToolStripMenuItem
			// 
			this.sLPToolStripMenuItem.Name = "sLPToolStripMenuItem";
			this.sLPToolStripMenuItem.Size = new System.Drawing.Size(101, 22);
			this.sLPToolStripMenuItem.Text = "SLP";
			this.sLPToolStripMenuItem.Click += new System.EventHandler(this.sLPToolStripMenuItem_Click);
			// 
			// qNHToolStripMenuItem
			// 
			this.qNHToolStripMenuItem.Name = "qNHToolStripMenuItem";
			this.qNHToolStripMenuItem.Size = new System.Drawing.Size(101, 22);
			this.qNHToolStripMenuItem.Text = "QNH";
			this.qNHToolStripMenuItem.Click += new System.EventHandler(this.qNHToolStripMenuItem_Click);
			// 
			// tsmiViewCompassPoints
			// 
			this.tsmiViewCompassPoints.Name = "tsmiViewCompassPoints";
			this.tsmiViewCompassPoints.Size = new System.Drawing.Size(169, 22);
			this.tsmiViewCompassPoints.Text = "Compass Points";
			this.tsmiViewCompassPoints.Click += new System.EventHandler(this.menuCompassPoints_Click);
			// 
			// tsmiSeparator4
			// 
			this.tsmiSeparator4.Name = "tsmiSeparator4";
			this.tsmiSeparator4.Size = new System.Drawing.Size(166, 6);
			// 
			// tsmiSeparator5
			// 
			this.tsmiSeparator5.Name = "tsmiSeparator5";
			this.tsmiSeparator5.Size = new System.Drawing.Size(166, 6);
			// 
			// tsmiViewBatteryDetails
			// 
			this.tsmiViewBatteryDetails.Name = "tsmiViewBatteryDetails";
			this.tsmiViewBatteryDetails.Size = new System.Drawing.Size(169, 22);
			this.tsmiViewBatteryDetails.Text = "Battery Details...";
			this.tsmiViewBatteryDetails.Click += new System.EventHandler(this.btnBatteryDetail_Click);
			// 
			// tsmiSeparator6
			// 
			this.tsmiSeparator6.Name = "tsmiSeparator6";
			this.tsmiSeparator6.Size = new System.Drawing.Size(166, 6);
			// 
			// tsmiMessagePanel
			// 
			this.tsmiMessagePanel.Name = "tsmiMessagePanel";
			this.tsmiMessagePanel.Size = new System.Drawing.Size(169, 22);
			this.tsmiMessagePanel.Text = "Message Panel";
			this.tsmiMessagePanel.Click += new System.EventHandler(this.menuMessagePanelEnable_Click);
			// 
			// tsmiMessageWindow
			// 
			this.tsmiMessageWindow.CheckOnClick = true;
			this.tsmiMessageWindow.Name = "tsmiMessageWindow";
			this.tsmiMessageWindow.Size = new System.Drawing.Size(169, 22);
			this.tsmiMessageWindow.Text = "Message Window";
			this.tsmiMessageWindow.CheckedChanged += new System.EventHandler(this.menuMessageWindowEnable_CheckedChanged);
			// 
			// tsmiSeparator1
			// 
			this.tsmiSeparator1.Name = "tsmiSeparator1";
			this.tsmiSeparator1.Size = new System.Drawing.Size(166, 6);
			// 
			// tsmiDataMessages
			// 
			this.tsmiDataMessages.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiEnableDataMessages,
            this.tsmiEnableRawMessages,
            this.tsmiEnableUsbMessages});
			this.tsmiDataMessages.Name = "tsmiDataMessages";
			this.tsmiDataMessages.Size = new System.Drawing.Size(169, 22);
			this.tsmiDataMessages.Text = "Enable";
			// 
			// tsmiEnableDataMessages
			// 
			this.tsmiEnableDataMessages.CheckOnClick = true;
			this.tsmiEnableDataMessages.Name = "tsmiEnableDataMessages";
			this.tsmiEnableDataMessages.Size = new System.Drawing.Size(195, 22);
			this.tsmiEnableDataMessages.Text = "Decoded Messages";
			this.tsmiEnableDataMessages.CheckedChanged += new System.EventHandler(this.menuDataMsgEnable_CheckedChanged);
			// 
			// tsmiEnableRawMessages
			// 
			this.tsmiEnableRawMessages.CheckOnClick = true;
			this.tsmiEnableRawMessages.Name = "tsmiEnableRawMessages";
			this.tsmiEnableRawMessages.Size = new System.Drawing.Size(195, 22);
			this.tsmiEnableRawMessages.Text = "Undecoded Messages";
			this.tsmiEnableRawMessages.CheckedChanged += new System.EventHandler(this.menuRawMsgEnable_CheckedChanged);
			// 
			// tsmiEnableUsbMessages
			// 
			this.tsmiEnableUsbMessages.CheckOnClick = true;
			this.tsmiEnableUsbMessages.Name = "tsmiEnableUsbMessages";
			this.tsmiEnableUsbMessages.Size = new System.Drawing.Size(195, 22);
			this.tsmiEnableUsbMessages.Text = "Raw USB Data";
			this.tsmiEnableUsbMessages.CheckedChanged += new System.EventHandler(this.menuUsbDataEnable_CheckedChanged);
			// 
			// tsmiEnableAllMessages
			// 
			this.tsmiEnableAllMessages.Name = "tsmiEnableAllMessages";
			this.tsmiEnableAllMessages.Size = new System.Drawing.Size(169, 22);
			this.tsmiEnableAllMessages.Text = "Enable All";
			this.tsmiEnableAllMessages.Click += new System.EventHandler(this.menuEnableAll_Click);
			// 
			// tsmiDisableAllMessages
			// 
			this.tsmiDisableAllMessages.Name = "tsmiDisableAllMessages";
			this.tsmiDisableAllMessages.Size = new System.Drawing.Size(169, 22);
			this.tsmiDisableAllMessages.Text = "Disable All";
			this.tsmiDisableAllMessages.Click += new System.EventHandler(this.menuDisableAll_Click);
			// 
			// tsmiGraph
			// 
			this.tsmiGraph.Name = "tsmiGraph";
			this.tsmiGraph.Size = new System.Drawing.Size(53, 20);
			this.tsmiGraph.Text = "Graph";
			// 
			// tsmiTools
			// 
			this.tsmiTools.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiOptions,
            this.tsmiInternetOptions,
            this.tsmiWriteProcessedLog,
            this.tsmiNormalTempCalc,
            this.tsmiArduinoSensorMgr,
            this.tsmiClearArduinoSensors,
            this.tsmiManualRain,
            this.tsmiCopyOptionsFromServer,
            this.tsmiMultiPointCalTool,
            this.tsmiRainGaugeMaintenance});
			this.tsmiTools.Name = "tsmiTools";
			this.tsmiTools.Size = new System.Drawing.Size(49, 20);
			this.tsmiTools.Text = "Tools";
			// 
			// tsmiOptions
			// 
			this.tsmiOptions.Name = "tsmiOptions";
			this.tsmiOptions.Size = new System.Drawing.Size(262, 22);
			this.tsmiOptions.Text = "Options...";
			this.tsmiOptions.Click += new System.EventHandler(this.optionsToolStripMenuItem_Click);
			// 
			// tsmiInternetOptions
			// 
			this.tsmiInternetOptions.Name = "tsmiInternetOptions";
			this.tsmiInternetOptions.Size = new System.Drawing.Size(262, 22);
			this.tsmiInternetOptions.Text = "Internet Options...";
			this.tsmiInternetOptions.Click += new System.EventHandler(this.internetOptionsToolStripMenuItem_Click);
			// 
			// tsmiWriteProcessedLog
			// 
			this.tsmiWriteProcessedLog.Name = "tsmiWriteProcessedLog";
			this.tsmiWriteProcessedLog.Size = new System.Drawing.Size(262, 22);
			this.tsmiWriteProcessedLog.Text = "Write Processed Log...";
			this.tsmiWriteProcessedLog.Click += new System.EventHandler(this.writeProcessedLogToolStripMenuItem_Click);
			// 
			// tsmiNormalTempCalc
			// 
			this.tsmiNormalTempCalc.Name = "tsmiNormalTempCalc";
			this.tsmiNormalTempCalc.Size = new System.Drawing.Size(262, 22);
			this.tsmiNormalTempCalc.Text = "Normal Temperature Calculator...";
			this.tsmiNormalTempCalc.Click += new System.EventHandler(this.normalTemperatureCalculatorToolStripMenuItem_Click);
			// 
			// tsmiArduinoSensorMgr
			// 
			this.tsmiArduinoSensorMgr.Name = "tsmiArduinoSensorMgr";
			this.tsmiArduinoSensorMgr.Size = new System.Drawing.Size(262, 22);
			this.tsmiArduinoSensorMgr.Text = "Arduino Sensor Manager...";
			this.tsmiArduinoSensorMgr.Click += new System.EventHandler(this.wirelessSensorManagerArduinoToolStripMenuItem_Click);
			// 
			// tsmiClearArduinoSensors
			// 
			this.tsmiClearArduinoSensors.Name = "tsmiClearArduinoSensors";
			this.tsmiClearArduinoSensors.Size = new System.Drawing.Size(262, 22);
			this.tsmiClearArduinoSensors.Text = "Clear All Arduino Sensors...";
			this.tsmiClearArduinoSensors.Click += new System.EventHandler(this.clearAllArduinoSensorsToolStripMenuItem_Click);
			// 
			// tsmiManualRain
			// 
			this.tsmiManualRain.Name = "tsmiManualRain";
			this.tsmiManualRain.Size = new System.Drawing.Size(262, 22);
			this.tsmiManualRain.Text = "Manual Rain Input...";
			this.tsmiManualRain.Click += new System.EventHandler(this.manualRainInputToolStripMenuItem_Click);
			// 
			// tsmiCopyOptionsFromServer
			// 
			this.tsmiCopyOptionsFromServer.Name = "tsmiCopyOptionsFromServer";
			this.tsmiCopyOptionsFromServer.Size = new System.Drawing.Size(262, 22);
			this.tsmiCopyOptionsFromServer.Text = "Update Options from Server...";
			this.tsmiCopyOptionsFromServer.Click += new System.EventHandler(this.updateOptionsFromServerToolStripMenuItem_Click);
			// 
			// tsmiMultiPointCalTool
			// 
			this.tsmiMultiPointCalTool.Name = "tsmiMultiPointCalTool";
			this.tsmiMultiPointCalTool.Size = new System.Drawing.Size(262, 22);
			this.tsmiMultiPointCalTool.Text = "Multi-Point Calibration Data...";
			this.tsmiMultiPointCalTool.Click += new System.EventHandler(this.editMultiPointCalibrationDataToolStripMenuItem_Click);
			// 
			// tsmiRainGaugeMaintenance
			// 
			this.tsmiRainGaugeMaintenance.CheckOnClick = true;
			this.tsmiRainGaugeMaintenance.Name = "tsmiRainGaugeMaintenance";
			this.tsmiRainGaugeMaintenance.Size = new System.Drawing.Size(262, 22);
			this.tsmiRainGaugeMaintenance.Text = "Rain Gauge Maintenance";
			this.tsmiRainGaugeMaintenance.Click += new System.EventHandler(this.rainGaugeMaintenanceToolStripMenuItem_Click);
			// 
			// tsmiArduino
			// 
			this.tsmiArduino.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiArduinoRfAtten});
			this.tsmiArduino.Name = "tsmiArduino";
			this.tsmiArduino.Size = new System.Drawing.Size(63, 20);
			this.tsmiArduino.Text = "Arduino";
			// 
			// tsmiArduinoRfAtten
			// 
			this.tsmiArduinoRfAtten.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiRfAtten0dB,
            this.tsmiRfAtten8dB,
            this.tsmiRfAtten16dB,
            this.tsmiRfAtten30dB});
			this.tsmiArduinoRfAtten.Name = "tsmiArduinoRfAtten";
			this.tsmiArduinoRfAtten.Size = new System.Drawing.Size(159, 22);
			this.tsmiArduinoRfAtten.Text = "RF Attenuation";
			// 
			// tsmiRfAtten0dB
			// 
			this.tsmiRfAtten0dB.Checked = true;
			this.tsmiRfAtten0dB.CheckOnClick = true;
			this.tsmiRfAtten0dB.CheckState = System.Windows.Forms.CheckState.Checked;
			this.tsmiRfAtten0dB.Name = "tsmiRfAtten0dB";
			this.tsmiRfAtten0dB.Size = new System.Drawing.Size(106, 22);
			this.tsmiRfAtten0dB.Text = "0 dB";
			this.tsmiRfAtten0dB.Click += new System.EventHandler(this.tsmiRfAtten0dB_Click);
			// 
			// tsmiRfAtten8dB
			// 
			this.tsmiRfAtten8dB.CheckOnClick = true;
			this.tsmiRfAtten8dB.Name = "tsmiRfAtten8dB";
			this.tsmiRfAtten8dB.Size = new System.Drawing.Size(106, 22);
			this.tsmiRfAtten8dB.Text = "8 dB";
			this.tsmiRfAtten8dB.Click += new System.EventHandler(this.tsmiRfAtten8dB_Click);
			// 
			// tsmiRfAtten16dB
			// 
			this.tsmiRfAtten16dB.CheckOnClick = true;
			this.tsmiRfAtten16dB.Name = "tsmiRfAtten16dB";
			this.tsmiRfAtten16dB.Size = new System.Drawing.Size(106, 22);
			this.tsmiRfAtten16dB.Text = "16 dB";
			this.tsmiRfAtten16dB.Click += new System.EventHandler(this.tsmiRfAtten16dB_Click);
			// 
			// tsmiRfAtten30dB
			// 
			this.tsmiRfAtten30dB.CheckOnClick = true;
			this.tsmiRfAtten30dB.Name = "tsmiRfAtten30dB";
			this.tsmiRfAtten30dB.Size = new System.Drawing.Size(106, 22);
			this.tsmiRfAtten30dB.Text = "30 dB";
			this.tsmiRfAtten30dB.Click += new System.EventHandler(this.tsmiRfAtten30dB_Click);
			// 
			// tsmiSkins
			// 
			this.tsmiSkins.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiSaveSkin,
            this.tsmiLoadSkin,
            this.tsmiDeleteSkin,
            this.tsmiCopySkinToClipboard,
            this.tsmiRestoreDefaultSkins,
            this.tsmiSkinsHelp1});
			this.tsmiSkins.Name = "tsmiSkins";
			this.tsmiSkins.Size = new System.Drawing.Size(47, 20);
			this.tsmiSkins.Text = "Skins";
			this.tsmiSkins.DropDownOpening += new System.EventHandler(this.SkinsMenuOpening);
			// 
			// tsmiSaveSkin
			// 
			this.tsmiSaveSkin.Name = "tsmiSaveSkin";
			this.tsmiSaveSkin.Size = new System.Drawing.Size(259, 22);
			this.tsmiSaveSkin.Text = "Save";
			// 
			// tsmiLoadSkin
			// 
			this.tsmiLoadSkin.Name = "tsmiLoadSkin";
			this.tsmiLoadSkin.Size = new System.Drawing.Size(259, 22);
			this.tsmiLoadSkin.Text = "Load";
			// 
			// tsmiDeleteSkin
			// 
			this.tsmiDeleteSkin.Name = "tsmiDeleteSkin";
			this.tsmiDeleteSkin.Size = new System.Drawing.Size(259, 22);
			this.tsmiDeleteSkin.Text = "Delete";
			// 
			// tsmiCopySkinToClipboard
			// 
			this.tsmiCopySkinToClipboard.Name = "tsmiCopySkinToClipboard";
			this.tsmiCopySkinToClipboard.Size = new System.Drawing.Size(259, 22);
			this.tsmiCopySkinToClipboard.Text = "Copy current skin to clipboard...";
			this.tsmiCopySkinToClipboard.Click += new System.EventHandler(this.CopySkinToClipboard);
			// 
			// tsmiRestoreDefaultSkins
			// 
			this.tsmiRestoreDefaultSkins.Name = "tsmiRestoreDefaultSkins";
			this.tsmiRestoreDefaultSkins.Size = new System.Drawing.Size(259, 22);
			this.tsmiRestoreDefaultSkins.Text = "Restore default skins...";
			this.tsmiRestoreDefaultSkins.Click += new System.EventHandler(this.RestoreDefaultSkins);
			// 
			// tsmiSkinsHelp1
			// 
			this.tsmiSkinsHelp1.Name = "tsmiSkinsHelp1";
			this.tsmiSkinsHelp1.Size = new System.Drawing.Size(259, 22);
			this.tsmiSkinsHelp1.Text = "Help";
			this.tsmiSkinsHelp1.Click += new System.EventHandler(this.SkinsHelpClick);
			// 
			// tsmiGauges
			// 
			this.tsmiGauges.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiOpenGauges,
            this.tsmiNewGauge,
            this.tsmiCopyGauge,
            this.tsmiDeleteGauge});
			this.tsmiGauges.Name = "tsmiGauges";
			this.tsmiGauges.Size = new System.Drawing.Size(59, 20);
			this.tsmiGauges.Text = "Gauges";
			this.tsmiGauges.DropDownOpening += new System.EventHandler(this.GaugesMenuOpening);
			// 
			// tsmiOpenGauges
			// 
			this.tsmiOpenGauges.Name = "tsmiOpenGauges";
			this.tsmiOpenGauges.Size = new System.Drawing.Size(153, 22);
			this.tsmiOpenGauges.Text = "Open";
			// 
			// tsmiNewGauge
			// 
			this.tsmiNewGauge.Name = "tsmiNewGauge";
			this.tsmiNewGauge.Size = new System.Drawing.Size(153, 22);
			this.tsmiNewGauge.Text = "Create New...";
			this.tsmiNewGauge.Click += new System.EventHandler(this.tsmiCreateGauge_Click);
			// 
			// tsmiCopyGauge
			// 
			this.tsmiCopyGauge.Name = "tsmiCopyGauge";
			this.tsmiCopyGauge.Size = new System.Drawing.Size(153, 22);
			this.tsmiCopyGauge.Text = "Make a Copy";
			// 
			// tsmiDeleteGauge
			// 
			this.tsmiDeleteGauge.Name = "tsmiDeleteGauge";
			this.tsmiDeleteGauge.Size = new System.Drawing.Size(153, 22);
			this.tsmiDeleteGauge.Text = "Delete";
			// 
			// tsmiHelp
			// 
			this.tsmiHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiUserManual,
            this.tsmiSkinsHelp2,
            this.tsmiGaugesHelp,
            this.tsmiAboutWSDL});
			this.tsmiHelp.Name = "tsmiHelp";
			this.tsmiHelp.Size = new System.Drawing.Size(45, 20);
			this.tsmiHelp.Text = "Help";
			// 
			// tsmiUserManual
			// 
			this.tsmiUserManual.Name = "tsmiUserManual";
			this.tsmiUserManual.Size = new System.Drawing.Size(164, 22);
			this.tsmiUserManual.Text = "User Manual...";
			this.tsmiUserManual.Click += new System.EventHandler(this.userManualToolStripMenuItem_Click);
			// 
			// tsmiSkinsHelp2
			// 
			this.tsmiSkinsHelp2.Name = "tsmiSkinsHelp2";
			this.tsmiSkinsHelp2.Size = new System.Drawing.Size(164, 22);
			this.tsmiSkinsHelp2.Text = "Skins...";
			this.tsmiSkinsHelp2.Click += new System.EventHandler(this.SkinsHelpClick);
			// 
			// tsmiGaugesHelp
			// 
			this.tsmiGaugesHelp.Name = "tsmiGaugesHelp";
			this.tsmiGaugesHelp.Size = new System.Drawing.Size(164, 22);
			this.tsmiGaugesHelp.Text = "Steam Gauges...";
			this.tsmiGaugesHelp.Click += new System.EventHandler(this.GaugesHelpClick);
			// 
			// tsmiAboutWSDL
			// 
			this.tsmiAboutWSDL.Name = "tsmiAboutWSDL";
			this.tsmiAboutWSDL.Size = new System.Drawing.Size(164, 22);
			this.tsmiAboutWSDL.Text = "About WSDL...";
			this.tsmiAboutWSDL.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
			// 
			// niWsdl
			// 
			this.niWsdl.ContextMenuStrip = this.cmsWsdlNotifyIcon;
			this.niWsdl.Icon = ((System.Drawing.Icon)(resources.GetObject("niWsdl.Icon")));
			this.niWsdl.Text = "WSDL";
			this.niWsdl.DoubleClick += new System.EventHandler(this.niWsdl_DoubleClick);
			// 
			// cmsWsdlNotifyIcon
			// 
			this.cmsWsdlNotifyIcon.BackColor = System.Drawing.Color.SlateGray;
			this.cmsWsdlNotifyIcon.Font = new System.Drawing.Font("Trebuchet MS", 9.75F);
			this.cmsWsdlNotifyIcon.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmsNotifyRestore,
            this.cmsNotifyViewMessages,
            this.cmsNotifyExit});
			this.cmsWsdlNotifyIcon.Name = "cmsWsdlNotifyIcon";
			this.cmsWsdlNotifyIcon.Size = new System.Drawing.Size(164, 70);
			// 
			// cmsNotifyRestore
			// 
			this.cmsNotifyRestore.Name = "cmsNotifyRestore";
			this.cmsNotifyRestore.Size = new System.Drawing.Size(163, 22);
			this.cmsNotifyRestore.Text = "Restore";
			this.cmsNotifyRestore.Click += new System.EventHandler(this.cmsNotifyRestore_Click);
			// 
			// cmsNotifyViewMessages
			// 
			this.cmsNotifyViewMessages.Name = "cmsNotifyViewMessages";
			this.cmsNotifyViewMessages.Size = new System.Drawing.Size(163, 22);
			this.cmsNotifyViewMessages.Text = "View Messages";
			this.cmsNotifyViewMessages.Click += new System.EventHandler(this.cmsNotifyViewMessages_Click);
			// 
			// cmsNotifyExit
			// 
			this.cmsNotifyExit.Name = "cmsNotifyExit";
			this.cmsNotifyExit.Size = new System.Drawing.Size(163, 22);
			this.cmsNotifyExit.Text = "Exit";
			this.cmsNotifyExit.Click += new System.EventHandler(this.cmsNotifyExit_Click);
			// 
			// usb
			// 
			this.usb.ProductId = 0;
			this.usb.Shared = false;
			this.usb.VendorId = 0;
			// 
			// WMR100WxStation
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.SlateGray;
			this.ClientSize = new System.Drawing.Size(894, 682);
			this.Controls.Add(this.gbMainWindow);
			this.Controls.Add(this.msWindowMenu);
			this.ForeColor = System.Drawing.Color.White;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MainMenuStrip = this.msWindowMenu;
			this.MaximumSize = new System.Drawing.Size(3000, 2000);
			this.MinimumSize = new System.Drawing.Size(910, 720);
			this.Name = "WMR100WxStation";
			this.Text = "Weather Station Data Logger";
			this.Deactivate += new System.EventHandler(this.WMR100WxStation_Deactivate);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.WMR100WxStation_FormClosing);
			this.Load += new System.EventHandler(this.WMR100WxStation_Load);
			this.SizeChanged += new System.EventHandler(this.WMR100WxStation_SizeChanged);
			this.Resize += new System.EventHandler(this.WMR100WxStation_Resize);
			this.gbGraphColorLegend.ResumeLayout(false);
			this.gbMainWindow.ResumeLayout(false);
			this.gbMainWindow.PerformLayout();
			this.gbForecasts.ResumeLayout(false);
			this.gbStationClock.ResumeLayout(false);
			this.gbBatteryStatus.ResumeLayout(false);
			this.gbCounters.ResumeLayout(false);
			this.gbUV.ResumeLayout(false);
			this.gbRain.ResumeLayout(false);
			this.gbWind.ResumeLayout(false);
			this.gbBaro.ResumeLayout(false);
			this.gbTempRates.ResumeLayout(false);
			this.gbTemperatures.ResumeLayout(false);
			this.msWindowMenu.ResumeLayout(false);
			this.msWindowMenu.PerformLayout();
			this.cmsWsdlNotifyIcon.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label lb_messages;
		private System.Windows.Forms.GroupBox gbGraphColorLegend;
		private System.Windows.Forms.Label lblDataOld;
		private System.Windows.Forms.Label lblDataAging;
		private System.Windows.Forms.Label lblDataOk;
		private System.Windows.Forms.Label lbMsgCntHdr;
		private System.Windows.Forms.ListBox lb_message;
		private System.Windows.Forms.GroupBox gbMainWindow;
		private System.Windows.Forms.GroupBox gbForecasts;
		private System.Windows.Forms.Label lbStationForecast;
		private System.Windows.Forms.GroupBox gbGraphMisc;
		private System.Windows.Forms.Panel pnlGraph;
		private System.Windows.Forms.GroupBox gbGraphType;
		private System.Windows.Forms.GroupBox gbStationClock;
		private System.Windows.Forms.Label lbClock;
		private System.Windows.Forms.Label lbClockSync;
		private System.Windows.Forms.GroupBox gbBatteryStatus;
		private System.Windows.Forms.Label lblStationPwr;
		private System.Windows.Forms.Label lbPower;
		private System.Windows.Forms.Label lbExtraSensors;
		private System.Windows.Forms.Label lbWirelessBatteries;
		private System.Windows.Forms.Label lblStationBattery;
		private System.Windows.Forms.Label lblWindBattery;
		private System.Windows.Forms.Label lblRainBattery;
		private System.Windows.Forms.Label lbStationBattery;
		private System.Windows.Forms.Label lbWindBattery;
		private System.Windows.Forms.Label lbRainBattery;
		private System.Windows.Forms.GroupBox gbCounters;
		private System.Windows.Forms.Label lbSvrCntHeader;
		private System.Windows.Forms.Label lbSvrCnt;
		private System.Windows.Forms.Label lbPwsTimer;
		private System.Windows.Forms.Label lbPwsCntHeader;
		private System.Windows.Forms.Label lbPwsCnt;
		private System.Windows.Forms.Label lbFtpTimer;
		private System.Windows.Forms.Label lbCwopTimer;
		private System.Windows.Forms.Label lbWebTimer;
		private System.Windows.Forms.Label lbFtpCntHeader;
		private System.Windows.Forms.Label lbFtpCnt;
		private System.Windows.Forms.Label lbWebCntHeader;
		private System.Windows.Forms.Label lbWxUgndCnt;
		private System.Windows.Forms.Label lbCwopCntHeader;
		private System.Windows.Forms.Label lbMsgCnt;
		private System.Windows.Forms.Label lbCwopCnt;
		private System.Windows.Forms.GroupBox gbUV;
		private System.Windows.Forms.Label lbUvIndex;
		private System.Windows.Forms.Label lbUvCategory;
		private System.Windows.Forms.GroupBox gbRain;
		private System.Windows.Forms.Label lbRainMaintenance;
		private System.Windows.Forms.Label lbRainRate;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label lbRainRateHdr;
		private System.Windows.Forms.Label lbRainThisHourHdr;
		private System.Windows.Forms.Label lbRain24Today;
		private System.Windows.Forms.Label lbRainSince;
		private System.Windows.Forms.Label lbRainThisHour;
		private System.Windows.Forms.Label lbRainThisDay;
		private System.Windows.Forms.Label lbTotalRain;
		private System.Windows.Forms.GroupBox gbWind;
		private System.Windows.Forms.Label lbWind;
		private System.Windows.Forms.Label lbMetar;
		private System.Windows.Forms.Label lbMetarWind;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.Label lbPeakGust;
		private System.Windows.Forms.GroupBox gbBaro;
		private System.Windows.Forms.Label lbBaroType;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label lbBaroAlt;
		private System.Windows.Forms.Label lbBaroQNH;
		private System.Windows.Forms.Label lbQnhRate;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.GroupBox gbTempRates;
		private System.Windows.Forms.Label lbTempRateB;
		private System.Windows.Forms.Label lbTempRateA;
		private System.Windows.Forms.Label lbRateUnits;
		private System.Windows.Forms.Label lbIndoorDpRate;
		private System.Windows.Forms.Label lbIndoorTempRate;
		private System.Windows.Forms.Label lbOutdoorTempRate;
		private System.Windows.Forms.Label lbOutdoorDpRate;
		private System.Windows.Forms.GroupBox gbTemperatures;
		private System.Windows.Forms.Label lbTempB;
		private System.Windows.Forms.Label lbTempA;
		private System.Windows.Forms.Label lbOutdoorTemp;
		private System.Windows.Forms.Label lbIndoorTemp;
		private System.Windows.Forms.Label lbIndoorDewPt;
		private System.Windows.Forms.Label lbOutdoorDewPt;
		private System.Windows.Forms.Label lbIndoorRH;
		private System.Windows.Forms.Label lbOutdoorRH;
		private System.Windows.Forms.MenuStrip msWindowMenu;
		private System.Windows.Forms.ToolStripMenuItem tsmiFile;
		private System.Windows.Forms.ToolStripMenuItem tsmiWriteDailyExtremes;
		private System.Windows.Forms.ToolStripSeparator tsmiSeparator2;
		private System.Windows.Forms.ToolStripMenuItem tsmiKickStart;
		private System.Windows.Forms.ToolStripSeparator tsmiSeparator3;
		private System.Windows.Forms.ToolStripMenuItem tsmiExit;
		private System.Windows.Forms.ToolStripMenuItem tsmiView;
		private System.Windows.Forms.ToolStripMenuItem tsmiViewSensors;
		private System.Windows.Forms.ToolStripMenuItem tsmiLeftTemp;
		private System.Windows.Forms.ToolStripMenuItem indoorToolStripMenuItem1;
		private System.Windows.Forms.ToolStripMenuItem outdoorToolStripMenuItem1;
		private System.Windows.Forms.ToolStripMenuItem tsmiRightTemp;
		private System.Windows.Forms.ToolStripMenuItem indoorToolStripMenuItem2;
		private System.Windows.Forms.ToolStripMenuItem outdoorToolStripMenuItem2;
		private System.Windows.Forms.ToolStripMenuItem tsmiViewBarometer;
		private System.Windows.Forms.ToolStripMenuItem sLPToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem qNHToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem tsmiViewCompassPoints;
		private System.Windows.Forms.ToolStripSeparator tsmiSeparator4;
		private System.Windows.Forms.ToolStripSeparator tsmiSeparator5;
		private System.Windows.Forms.ToolStripMenuItem tsmiViewBatteryDetails;
		private System.Windows.Forms.ToolStripSeparator tsmiSeparator6;
		private System.Windows.Forms.ToolStripMenuItem tsmiMessagePanel;
		private System.Windows.Forms.ToolStripMenuItem tsmiMessageWindow;
		private System.Windows.Forms.ToolStripSeparator tsmiSeparator1;
		private System.Windows.Forms.ToolStripMenuItem tsmiDataMessages;
		private System.Windows.Forms.ToolStripMenuItem tsmiEnableDataMessages;
		private System.Windows.Forms.ToolStripMenuItem tsmiEnableRawMessages;
		private System.Windows.Forms.ToolStripMenuItem tsmiEnableUsbMessages;
		private System.Windows.Forms.ToolStripMenuItem tsmiEnableAllMessages;
		private System.Windows.Forms.ToolStripMenuItem tsmiDisableAllMessages;
		private System.Windows.Forms.ToolStripMenuItem tsmiGraph;
		private System.Windows.Forms.ToolStripMenuItem tsmiTools;
		private System.Windows.Forms.ToolStripMenuItem tsmiOptions;
		private System.Windows.Forms.ToolStripMenuItem tsmiInternetOptions;
		private System.Windows.Forms.ToolStripMenuItem tsmiWriteProcessedLog;
		private System.Windows.Forms.ToolStripMenuItem tsmiNormalTempCalc;
		private System.Windows.Forms.ToolStripMenuItem tsmiArduinoSensorMgr;
		private System.Windows.Forms.ToolStripMenuItem tsmiClearArduinoSensors;
		private System.Windows.Forms.ToolStripMenuItem tsmiManualRain;
		private System.Windows.Forms.ToolStripMenuItem tsmiCopyOptionsFromServer;
		private System.Windows.Forms.ToolStripMenuItem tsmiMultiPointCalTool;
		private System.Windows.Forms.ToolStripMenuItem tsmiRainGaugeMaintenance;
		private System.Windows.Forms.ToolStripMenuItem tsmiArduino;
		private System.Windows.Forms.ToolStripMenuItem tsmiArduinoRfAtten;
		private System.Windows.Forms.ToolStripMenuItem tsmiRfAtten0dB;
		private System.Windows.Forms.ToolStripMenuItem tsmiRfAtten8dB;
		private System.Windows.Forms.ToolStripMenuItem tsmiRfAtten16dB;
		private System.Windows.Forms.ToolStripMenuItem tsmiRfAtten30dB;
		private System.Windows.Forms.ToolStripMenuItem tsmiSkins;
		private System.Windows.Forms.ToolStripMenuItem tsmiSaveSkin;
		private System.Windows.Forms.ToolStripMenuItem tsmiLoadSkin;
		private System.Windows.Forms.ToolStripMenuItem tsmiDeleteSkin;
		private System.Windows.Forms.ToolStripMenuItem tsmiCopySkinToClipboard;
		private System.Windows.Forms.ToolStripMenuItem tsmiRestoreDefaultSkins;
		private System.Windows.Forms.ToolStripMenuItem tsmiSkinsHelp1;
		private System.Windows.Forms.ToolStripMenuItem tsmiGauges;
		private System.Windows.Forms.ToolStripMenuItem tsmiOpenGauges;
		private System.Windows.Forms.ToolStripMenuItem tsmiNewGauge;
		private System.Windows.Forms.ToolStripMenuItem tsmiCopyGauge;
		private System.Windows.Forms.ToolStripMenuItem tsmiDeleteGauge;
		private System.Windows.Forms.ToolStripMenuItem tsmiHelp;
		private System.Windows.Forms.ToolStripMenuItem tsmiUserManual;
		private System.Windows.Forms.ToolStripMenuItem tsmiSkinsHelp2;
		private System.Windows.Forms.ToolStripMenuItem tsmiGaugesHelp;
		private System.Windows.Forms.ToolStripMenuItem tsmiAboutWSDL;
		private System.Windows.Forms.NotifyIcon niWsdl;
		private System.Windows.Forms.ContextMenuStrip cmsWsdlNotifyIcon;
		private System.Windows.Forms.ToolStripMenuItem cmsNotifyRestore;
		private System.Windows.Forms.ToolStripMenuItem cmsNotifyViewMessages;
		private System.Windows.Forms.ToolStripMenuItem cmsNotifyExit;
		private UsbLibrary.UsbHidPort usb;
	}
}
