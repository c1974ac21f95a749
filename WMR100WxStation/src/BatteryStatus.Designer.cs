namespace WMR100WxStation
{
    partial class BatteryStatus
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BatteryStatus));
            this.lblPwr = new System.Windows.Forms.Label();
            this.lbPower = new System.Windows.Forms.Label();
            this.lblStationBattery = new System.Windows.Forms.Label();
            this.lbStationBattery = new System.Windows.Forms.Label();
            this.lbBatteryStatus = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.lbLegendNoRecentData = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label14 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.lbSignalStrength = new System.Windows.Forms.Label();
            this.lbRfPower = new System.Windows.Forms.Label();
            this.label34 = new System.Windows.Forms.Label();
            this.pnlLabels = new System.Windows.Forms.Panel();
            this.pnlBatteryStatus = new System.Windows.Forms.Panel();
            this.pnlSignalStrength = new System.Windows.Forms.Panel();
            this.groupBox1.SuspendLayout();
            this.pnlLabels.SuspendLayout();
            this.pnlBatteryStatus.SuspendLayout();
            this.pnlSignalStrength.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblPwr
            // 
            this.lblPwr.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPwr.Location = new System.Drawing.Point(20, 24);
            this.lblPwr.Name = "lblPwr";
            this.lblPwr.Size = new System.Drawing.Size(89, 23);
            this.lblPwr.TabIndex = 38;
            this.lblPwr.Text = "Station Power";
            this.lblPwr.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbPower
            // 
            this.lbPower.BackColor = System.Drawing.Color.LightCyan;
            this.lbPower.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lbPower.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbPower.Location = new System.Drawing.Point(114, 28);
            this.lbPower.Name = "lbPower";
            this.lbPower.Size = new System.Drawing.Size(15, 15);
            this.lbPower.TabIndex = 39;
            this.lbPower.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblStationBattery
            // 
            this.lblStationBattery.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStationBattery.Location = new System.Drawing.Point(8, 2);
            this.lblStationBattery.Name = "lblStationBattery";
            this.lblStationBattery.Size = new System.Drawing.Size(103, 23);
            this.lblStationBattery.TabIndex = 42;
            this.lblStationBattery.Text = "Station Battery";
            this.lblStationBattery.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbStationBattery
            // 
            this.lbStationBattery.BackColor = System.Drawing.Color.LightCyan;
            this.lbStationBattery.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lbStationBattery.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbStationBattery.Location = new System.Drawing.Point(114, 6);
            this.lbStationBattery.Name = "lbStationBattery";
            this.lbStationBattery.Size = new System.Drawing.Size(15, 15);
            this.lbStationBattery.TabIndex = 43;
            this.lbStationBattery.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbBatteryStatus
            // 
            this.lbBatteryStatus.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbBatteryStatus.Location = new System.Drawing.Point(5, -2);
            this.lbBatteryStatus.Name = "lbBatteryStatus";
            this.lbBatteryStatus.Size = new System.Drawing.Size(97, 23);
            this.lbBatteryStatus.TabIndex = 50;
            this.lbBatteryStatus.Text = "Battery  Status";
            this.lbBatteryStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(195, 35);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(201, 23);
            this.label3.TabIndex = 51;
            this.label3.Text = "Temperature/Humidity Sensors";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbLegendNoRecentData
            // 
            this.lbLegendNoRecentData.BackColor = System.Drawing.Color.LightCyan;
            this.lbLegendNoRecentData.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lbLegendNoRecentData.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbLegendNoRecentData.Location = new System.Drawing.Point(9, 18);
            this.lbLegendNoRecentData.Name = "lbLegendNoRecentData";
            this.lbLegendNoRecentData.Size = new System.Drawing.Size(15, 15);
            this.lbLegendNoRecentData.TabIndex = 67;
            this.lbLegendNoRecentData.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label12
            // 
            this.label12.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label12.Location = new System.Drawing.Point(29, 16);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(100, 20);
            this.label12.TabIndex = 68;
            this.label12.Text = "No Recent Data";
            this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label14);
            this.groupBox1.Controls.Add(this.label15);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.label13);
            this.groupBox1.Controls.Add(this.lbLegendNoRecentData);
            this.groupBox1.Controls.Add(this.label12);
            this.groupBox1.Location = new System.Drawing.Point(287, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(337, 46);
            this.groupBox1.TabIndex = 69;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Battery Color Legend";
            // 
            // label14
            // 
            this.label14.BackColor = System.Drawing.Color.Firebrick;
            this.label14.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label14.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label14.Location = new System.Drawing.Point(235, 18);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(15, 15);
            this.label14.TabIndex = 71;
            this.label14.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label15
            // 
            this.label15.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label15.Location = new System.Drawing.Point(255, 16);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(78, 20);
            this.label15.TabIndex = 72;
            this.label15.Text = "Battery Low";
            this.label15.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label5
            // 
            this.label5.BackColor = System.Drawing.Color.Lime;
            this.label5.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label5.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(136, 18);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(15, 15);
            this.label5.TabIndex = 69;
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label13
            // 
            this.label13.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label13.Location = new System.Drawing.Point(156, 16);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(77, 20);
            this.label13.TabIndex = 70;
            this.label13.Text = "Battery OK";
            this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label16
            // 
            this.label16.Font = new System.Drawing.Font("Trebuchet MS", 8.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label16.Location = new System.Drawing.Point(156, 6);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(106, 37);
            this.label16.TabIndex = 70;
            this.label16.Text = "Status updates every 10 sec";
            this.label16.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbSignalStrength
            // 
            this.lbSignalStrength.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbSignalStrength.Location = new System.Drawing.Point(6, 44);
            this.lbSignalStrength.Name = "lbSignalStrength";
            this.lbSignalStrength.Size = new System.Drawing.Size(97, 23);
            this.lbSignalStrength.TabIndex = 122;
            this.lbSignalStrength.Text = "Signal Strength";
            this.lbSignalStrength.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbRfPower
            // 
            this.lbRfPower.AutoSize = true;
            this.lbRfPower.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbRfPower.Location = new System.Drawing.Point(59, 0);
            this.lbRfPower.Name = "lbRfPower";
            this.lbRfPower.Size = new System.Drawing.Size(33, 18);
            this.lbRfPower.TabIndex = 123;
            this.lbRfPower.Text = "dBm";
            this.lbRfPower.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label34
            // 
            this.label34.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label34.Location = new System.Drawing.Point(11, -1);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(57, 23);
            this.label34.TabIndex = 124;
            this.label34.Text = "Channel";
            this.label34.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pnlLabels
            // 
            this.pnlLabels.Controls.Add(this.label34);
            this.pnlLabels.Controls.Add(this.label3);
            this.pnlLabels.Location = new System.Drawing.Point(1, 177);
            this.pnlLabels.Name = "pnlLabels";
            this.pnlLabels.Size = new System.Drawing.Size(627, 60);
            this.pnlLabels.TabIndex = 125;
            // 
            // pnlBatteryStatus
            // 
            this.pnlBatteryStatus.Controls.Add(this.lbBatteryStatus);
            this.pnlBatteryStatus.Location = new System.Drawing.Point(1, 150);
            this.pnlBatteryStatus.Name = "pnlBatteryStatus";
            this.pnlBatteryStatus.Size = new System.Drawing.Size(627, 26);
            this.pnlBatteryStatus.TabIndex = 126;
            // 
            // pnlSignalStrength
            // 
            this.pnlSignalStrength.Controls.Add(this.lbRfPower);
            this.pnlSignalStrength.Controls.Add(this.lbSignalStrength);
            this.pnlSignalStrength.Location = new System.Drawing.Point(1, 50);
            this.pnlSignalStrength.Name = "pnlSignalStrength";
            this.pnlSignalStrength.Size = new System.Drawing.Size(627, 97);
            this.pnlSignalStrength.TabIndex = 127;
            // 
            // BatteryStatus
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.SlateGray;
            this.ClientSize = new System.Drawing.Size(630, 241);
            this.Controls.Add(this.pnlSignalStrength);
            this.Controls.Add(this.pnlBatteryStatus);
            this.Controls.Add(this.pnlLabels);
            this.Controls.Add(this.label16);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.lblStationBattery);
            this.Controls.Add(this.lbStationBattery);
            this.Controls.Add(this.lblPwr);
            this.Controls.Add(this.lbPower);
            this.ForeColor = System.Drawing.Color.Black;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(2000, 277);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(640, 165);
            this.Name = "BatteryStatus";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "WSDL Status Panel";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.BatteryStatus_FormClosing);
            this.groupBox1.ResumeLayout(false);
            this.pnlLabels.ResumeLayout(false);
            this.pnlBatteryStatus.ResumeLayout(false);
            this.pnlSignalStrength.ResumeLayout(false);
            this.pnlSignalStrength.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label lblPwr;
        private System.Windows.Forms.Label lbPower;
        private System.Windows.Forms.Label lblStationBattery;
        private System.Windows.Forms.Label lbStationBattery;
        private System.Windows.Forms.Label lbBatteryStatus;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lbLegendNoRecentData;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label lbSignalStrength;
        private System.Windows.Forms.Label lbRfPower;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.Panel pnlLabels;
        private System.Windows.Forms.Panel pnlBatteryStatus;
        private System.Windows.Forms.Panel pnlSignalStrength;
    }
}
