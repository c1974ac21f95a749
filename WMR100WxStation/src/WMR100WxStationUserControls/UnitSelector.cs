/*
 * Lets the user pick display units for temperature, pressure, wind, rainfall and rain rate, plus a
 * UTC offset and a local-time flag, and maps between those controls and a WxUnits value through
 * the State property. Reading State builds a new WxUnits from the selected indices, shifting some
 * indices onto later enum values. Assigning State does the reverse and resets out-of-range values
 * to the first list item. The constructor must build the controls before State is first assigned.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using WMR100WxStation;

namespace WMR100WxStationUserControls
{
	public class UnitSelector : UserControl
	{
		public UnitSelector()
		{
			InitializeComponent();
			// The State setter writes straight into the combo boxes and spinners, so it can only
			// run after InitializeComponent has created them.
			State = WxUnits.Default;
		}

		public WxUnits State
		{
			get
			{
				WxUnits
					units = new WxUnits();

				units.Temperature = (TemperatureUnit)cbTemperature.SelectedIndex;
				// Rate unit follows temperature: 0 when the first temperature item is selected,
				// otherwise 2.
				units.TemperatureRate = (TemperatureRateUnit)(units.Temperature == 0 ? 0 : 2);
				units.Pressure = (PressureUnit)cbPressure.SelectedIndex;
				units.Wind = (SpeedUnit)cbWindSpeed.SelectedIndex;
				// Rainfall index 0 maps to LengthUnit value 3 and index 1 to 4; the setter
				// subtracts the same 3, and rain rate likewise uses 5.
				units.Rain = (LengthUnit)(cbRainfall.SelectedIndex + 3);
				units.RainRate = (SpeedUnit)(cbRainRate.SelectedIndex + 5);
				var UtcOffset = (int)nudUtcOffset.Value;
				var UtcOffsetMin = (int)nudUtcOffsetMinutes.Value;
				// With zero minutes the offset stays in whole hours; otherwise it becomes signed
				// total minutes, e.g. -5 h 30 min gives -1 * (5*60 + 30) = -330.
				if (UtcOffsetMin == 0)
				{
				    units.UtcOffset = (int)nudUtcOffset.Value;
				}
				else
				{
				    units.UtcOffset = Math.Sign(UtcOffset) * ((Math.Abs(UtcOffset) * 60) + UtcOffsetMin);
				}
				units.UseLocalTime = cbLocalTime.Checked;

				return units;
			}
			set
			{
				cbTemperature.SelectedIndex = (int)value.Temperature;
				cbPressure.SelectedIndex = (int)value.Pressure;
				var i = (int)value.Wind;
				// The wind list has five items, so values above 4 fall back to index 0.
				cbWindSpeed.SelectedIndex = i > 4 ? 0 : i;
				i = (int)value.Rain - 3;
				cbRainfall.SelectedIndex = (i < 0 || i > 1 ? 0 : i);
				i = (int)value.RainRate - 5;
				cbRainRate.SelectedIndex = (i < 0 || i > 3 ? 0 : i);
				if (Math.Abs(value.UtcOffset) > 23)
				{
				    // the offset is greater than 23 hours, so it must have minute data as well
				    var mins = Math.Abs(value.UtcOffset);
				    // Example: -330 splits into 330 / 60 = 5 hours, signed to -5, and 330 % 60 =
				    // 30 minutes.
				    nudUtcOffset.Value = (decimal)((mins / 60) * Math.Sign(value.UtcOffset));
				    nudUtcOffsetMinutes.Value = (decimal)(mins % 60);
				}
			    else
				{
				    nudUtcOffset.Value = (decimal)value.UtcOffset;
				    nudUtcOffsetMinutes.Value = 0;					
				}
				cbLocalTime.Checked = value.UseLocalTime;
			}
		}

		public string TitleText
		{
			get { return gbUnits.Text; }
			set { gbUnits.Text = value; }
		}

		public override Font Font
		{
			get { return base.Font; }
			set { base.Font = value; }
		}

		private void cbLocalTime_CheckedChanged(object sender, EventArgs e)
		{
			// Local time makes the offset irrelevant, so its spinners and label are disabled while
			// checked.
			nudUtcOffset.Enabled = nudUtcOffsetMinutes.Enabled = lbUtcOffset.Enabled = !cbLocalTime.Checked;
		}

		private IContainer components = null;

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
			this.gbUnits = new System.Windows.Forms.GroupBox();
			this.cbLocalTime = new System.Windows.Forms.CheckBox();
			this.nudUtcOffset = new System.Windows.Forms.NumericUpDown();
			this.lbUtcOffset = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.cbRainRate = new System.Windows.Forms.ComboBox();
			this.lbRainfall = new System.Windows.Forms.Label();
			this.cbRainfall = new System.Windows.Forms.ComboBox();
			this.lbWindSpeed = new System.Windows.Forms.Label();
			this.cbWindSpeed = new System.Windows.Forms.ComboBox();
			this.lbPressure = new System.Windows.Forms.Label();
			this.cbPressure = new System.Windows.Forms.ComboBox();
			this.lbTemperature = new System.Windows.Forms.Label();
			this.cbTemperature = new System.Windows.Forms.ComboBox();
			this.nudUtcOffsetMinutes = new System.Windows.Forms.NumericUpDown();
			this.label1 = new System.Windows.Forms.Label();
			this.gbUnits.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.nudUtcOffset)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nudUtcOffsetMinutes)).BeginInit();
			this.SuspendLayout();
			// 
			// gbUnits
			// 
			this.gbUnits.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.gbUnits.Controls.Add(this.label1);
			this.gbUnits.Controls.Add(this.nudUtcOffsetMinutes);
			this.gbUnits.Controls.Add(this.cbLocalTime);
			this.gbUnits.Controls.Add(this.nudUtcOffset);
			this.gbUnits.Controls.Add(this.lbUtcOffset);
			this.gbUnits.Controls.Add(this.label2);
			this.gbUnits.Controls.Add(this.cbRainRate);
			this.gbUnits.Controls.Add(this.lbRainfall);
			this.gbUnits.Controls.Add(this.cbRainfall);
			this.gbUnits.Controls.Add(this.lbWindSpeed);
			this.gbUnits.Controls.Add(this.cbWindSpeed);
			this.gbUnits.Controls.Add(this.lbPressure);
			this.gbUnits.Controls.Add(this.cbPressure);
			this.gbUnits.Controls.Add(this.lbTemperature);
			this.gbUnits.Controls.Add(this.cbTemperature);
			this.gbUnits.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.gbUnits.Location = new System.Drawing.Point(1, 1);
			this.gbUnits.Margin = new System.Windows.Forms.Padding(0);
			this.gbUnits.Name = "gbUnits";
			this.gbUnits.Padding = new System.Windows.Forms.Padding(0);
			this.gbUnits.Size = new System.Drawing.Size(188, 225);
			this.gbUnits.TabIndex = 0;
			this.gbUnits.TabStop = false;
			this.gbUnits.Text = "Units";
			// 
			// cbLocalTime
			// 
			this.cbLocalTime.AutoSize = true;
			this.cbLocalTime.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.cbLocalTime.Location = new System.Drawing.Point(5, 196);
			this.cbLocalTime.Name = "cbLocalTime";
			this.cbLocalTime.Size = new System.Drawing.Size(86, 22);
			this.cbLocalTime.TabIndex = 6;
			this.cbLocalTime.Text = "Local Time";
			this.cbLocalTime.UseVisualStyleBackColor = true;
			this.cbLocalTime.CheckedChanged += new System.EventHandler(this.cbLocalTime_CheckedChanged);
			// 
			// nudUtcOffset
			// 
			this.nudUtcOffset.BackColor = System.Drawing.Color.SlateGray;
			this.nudUtcOffset.Location = new System.Drawing.Point(89, 169);
			this.nudUtcOffset.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.nudUtcOffset.Maximum = new decimal(new int[] {
            12,
            0,
            0,
            0});
			this.nudUtcOffset.Minimum = new decimal(new int[] {
            12,
            0,
            0,
            -2147483648});
			this.nudUtcOffset.Name = "nudUtcOffset";
			this.nudUtcOffset.Size = new System.Drawing.Size(40, 21);
			this.nudUtcOffset.TabIndex = 5;
			this.nudUtcOffset.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.nudUtcOffset.Value = new decimal(new int[] {
            12,
            0,
            0,
            0});
			// 
			// lbUtcOffset
			// 
			this.lbUtcOffset.AutoSize = true;
			this.lbUtcOffset.Location = new System.Drawing.Point(5, 171);
			this.lbUtcOffset.Name = "lbUtcOffset";
			this.lbUtcOffset.Size = new System.Drawing.Size(68, 18);
			this.lbUtcOffset.TabIndex = 11;
			this.lbUtcOffset.Text = "UTC Offset";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(5, 136);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(60, 18);
			this.label2.TabIndex = 9;
			this.label2.Text = "Rain Rate";
			// 
			// cbRainRate
			// 
			this.cbRainRate.BackColor = System.Drawing.Color.SlateGray;
			this.cbRainRate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbRainRate.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cbRainRate.FormattingEnabled = true;
			this.cbRainRate.Items.AddRange(new object[] {
            "mm/hr",
            "mm/day",
            "in/hr",
            "in/day"});
			this.cbRainRate.Location = new System.Drawing.Point(92, 137);
			this.cbRainRate.Margin = new System.Windows.Forms.Padding(1);
			this.cbRainRate.Name = "cbRainRate";
			this.cbRainRate.Size = new System.Drawing.Size(83, 26);
			this.cbRainRate.TabIndex = 4;
			// 
			// lbRainfall
			// 
			this.lbRainfall.AutoSize = true;
			this.lbRainfall.Location = new System.Drawing.Point(5, 108);
			this.lbRainfall.Name = "lbRainfall";
			this.lbRainfall.Size = new System.Drawing.Size(47, 18);
			this.lbRainfall.TabIndex = 7;
			this.lbRainfall.Text = "Rainfall";
			// 
			// cbRainfall
			// 
			this.cbRainfall.BackColor = System.Drawing.Color.SlateGray;
			this.cbRainfall.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbRainfall.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cbRainfall.FormattingEnabled = true;
			this.cbRainfall.Items.AddRange(new object[] {
            "mm",
            "in"});
			this.cbRainfall.Location = new System.Drawing.Point(92, 109);
			this.cbRainfall.Margin = new System.Windows.Forms.Padding(1);
			this.cbRainfall.Name = "cbRainfall";
			this.cbRainfall.Size = new System.Drawing.Size(83, 26);
			this.cbRainfall.TabIndex = 3;
			// 
			// lbWindSpeed
			// 
			this.lbWindSpeed.AutoSize = true;
			this.lbWindSpeed.Location = new System.Drawing.Point(5, 80);
			this.lbWindSpeed.Name = "lbWindSpeed";
			this.lbWindSpeed.Size = new System.Drawing.Size(73, 18);
			this.lbWindSpeed.TabIndex = 5;
			this.lbWindSpeed.Text = "Wind Speed";
			// 
			// cbWindSpeed
			// 
			this.cbWindSpeed.BackColor = System.Drawing.Color.SlateGray;
			this.cbWindSpeed.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbWindSpeed.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cbWindSpeed.FormattingEnabled = true;
			this.cbWindSpeed.Items.AddRange(new object[] {
            "m/s",
            "km/hr",
            "knot",
            "MPH",
            "ft/sec"});
			this.cbWindSpeed.Location = new System.Drawing.Point(92, 81);
			this.cbWindSpeed.Margin = new System.Windows.Forms.Padding(1);
			this.cbWindSpeed.Name = "cbWindSpeed";
			this.cbWindSpeed.Size = new System.Drawing.Size(83, 26);
			this.cbWindSpeed.TabIndex = 2;
			// 
			// lbPressure
			// 
			this.lbPressure.AutoSize = true;
			this.lbPressure.Location = new System.Drawing.Point(5, 52);
			this.lbPressure.Name = "lbPressure";
			this.lbPressure.Size = new System.Drawing.Size(56, 18);
			this.lbPressure.TabIndex = 3;
			this.lbPressure.Text = "Pressure";
			// 
			// cbPressure
			// 
			this.cbPressure.BackColor = System.Drawing.Color.SlateGray;
			this.cbPressure.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbPressure.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cbPressure.FormattingEnabled = true;
			this.cbPressure.Items.AddRange(new object[] {
            "mb",
            "inHg",
            "psi",
            "hPa"});
			this.cbPressure.Location = new System.Drawing.Point(92, 53);
			this.cbPressure.Margin = new System.Windows.Forms.Padding(1);
			this.cbPressure.Name = "cbPressure";
			this.cbPressure.Size = new System.Drawing.Size(83, 26);
			this.cbPressure.TabIndex = 1;
			// 
			// lbTemperature
			// 
			this.lbTemperature.AutoSize = true;
			this.lbTemperature.Location = new System.Drawing.Point(5, 24);
			this.lbTemperature.Name = "lbTemperature";
			this.lbTemperature.Size = new System.Drawing.Size(80, 18);
			this.lbTemperature.TabIndex = 1;
			this.lbTemperature.Text = "Temperature";
			// 
			// cbTemperature
			// 
			this.cbTemperature.BackColor = System.Drawing.Color.SlateGray;
			this.cbTemperature.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbTemperature.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cbTemperature.FormattingEnabled = true;
			this.cbTemperature.Items.AddRange(new object[] {
            "°C",
            "°F"});
			this.cbTemperature.Location = new System.Drawing.Point(92, 25);
			this.cbTemperature.Margin = new System.Windows.Forms.Padding(1);
			this.cbTemperature.Name = "cbTemperature";
			this.cbTemperature.Size = new System.Drawing.Size(83, 26);
			this.cbTemperature.TabIndex = 0;
			// 
			// nudUtcOffsetMinutes
			// 
			this.nudUtcOffsetMinutes.BackColor = System.Drawing.Color.SlateGray;
			this.nudUtcOffsetMinutes.Increment = new decimal(new int[] {
            15,
            0,
            0,
            0});
			this.nudUtcOffsetMinutes.Location = new System.Drawing.Point(138, 169);
			this.nudUtcOffsetMinutes.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.nudUtcOffsetMinutes.Maximum = new decimal(new int[] {
            59,
            0,
            0,
            0});
			this.nudUtcOffsetMinutes.Name = "nudUtcOffsetMinutes";
			this.nudUtcOffsetMinutes.Size = new System.Drawing.Size(40, 21);
			this.nudUtcOffsetMinutes.TabIndex = 12;
			this.nudUtcOffsetMinutes.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.nudUtcOffsetMinutes.Value = new decimal(new int[] {
            59,
            0,
            0,
            0});
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(102, 193);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(65, 18);
			this.label1.TabIndex = 13;
			this.label1.Text = "hrs     min";
			// 
			// UnitSelector
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 18F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.SlateGray;
			this.Controls.Add(this.gbUnits);
			this.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.Name = "UnitSelector";
			this.Size = new System.Drawing.Size(190, 229);
			this.gbUnits.ResumeLayout(false);
			this.gbUnits.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.nudUtcOffset)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudUtcOffsetMinutes)).EndInit();
			this.ResumeLayout(false);
		}

		private System.Windows.Forms.GroupBox gbUnits;
		private System.Windows.Forms.NumericUpDown nudUtcOffset;
		private System.Windows.Forms.Label lbUtcOffset;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ComboBox cbRainRate;
		private System.Windows.Forms.Label lbRainfall;
		private System.Windows.Forms.ComboBox cbRainfall;
		private System.Windows.Forms.Label lbWindSpeed;
		private System.Windows.Forms.ComboBox cbWindSpeed;
		private System.Windows.Forms.Label lbPressure;
		private System.Windows.Forms.ComboBox cbPressure;
		private System.Windows.Forms.Label lbTemperature;
		private System.Windows.Forms.ComboBox cbTemperature;
		private System.Windows.Forms.CheckBox cbLocalTime;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.NumericUpDown nudUtcOffsetMinutes;
	}
}
