namespace WMR100WxStation
{
    partial class NormalTemperatureCalculator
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NormalTemperatureCalculator));
            this.label1 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.btnCalculate = new System.Windows.Forms.Button();
            this.lbAnswer = new System.Windows.Forms.Label();
            this.lbDirections = new System.Windows.Forms.Label();
            this.dnudDewPt = new WMR100WxStationUserControls.DualUnitNumericUpDown();
            this.dnudTemp12HrsAgo = new WMR100WxStationUserControls.DualUnitNumericUpDown();
            this.dnudTemp = new WMR100WxStationUserControls.DualUnitNumericUpDown();
            this.dnudSlp = new WMR100WxStationUserControls.DualUnitNumericUpDown();
            this.dnudQnh = new WMR100WxStationUserControls.DualUnitNumericUpDown();
            this.dnudElevation = new WMR100WxStationUserControls.DualUnitNumericUpDown();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(28, 142);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(108, 18);
            this.label1.TabIndex = 0;
            this.label1.Text = "Station Elevation";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(28, 182);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(109, 18);
            this.label6.TabIndex = 5;
            this.label6.Text = "Altimeter Setting";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(28, 222);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(118, 18);
            this.label9.TabIndex = 10;
            this.label9.Text = "Sea Level Pressure";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(28, 262);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(84, 18);
            this.label12.TabIndex = 15;
            this.label12.Text = "Temperature";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(28, 302);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(135, 18);
            this.label15.TabIndex = 20;
            this.label15.Text = "Temperature (-12hrs)";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(28, 342);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(66, 18);
            this.label18.TabIndex = 25;
            this.label18.Text = "Dew Point";
            // 
            // btnCalculate
            // 
            this.btnCalculate.Location = new System.Drawing.Point(31, 394);
            this.btnCalculate.Name = "btnCalculate";
            this.btnCalculate.Size = new System.Drawing.Size(75, 23);
            this.btnCalculate.TabIndex = 30;
            this.btnCalculate.Text = "Calculate";
            this.btnCalculate.UseVisualStyleBackColor = true;
            this.btnCalculate.Click += new System.EventHandler(this.btnCalculate_Click);
            // 
            // lbAnswer
            // 
            this.lbAnswer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbAnswer.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbAnswer.Location = new System.Drawing.Point(174, 393);
            this.lbAnswer.Name = "lbAnswer";
            this.lbAnswer.Size = new System.Drawing.Size(218, 26);
            this.lbAnswer.TabIndex = 31;
            this.lbAnswer.Text = "Tnorm = 68F = 20C";
            this.lbAnswer.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lbAnswer.Visible = false;
            // 
            // lbDirections
            // 
            this.lbDirections.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbDirections.Location = new System.Drawing.Point(11, 8);
            this.lbDirections.Name = "lbDirections";
            this.lbDirections.Size = new System.Drawing.Size(440, 116);
            this.lbDirections.TabIndex = 32;
            this.lbDirections.Text = resources.GetString("lbDirections.Text");
            // 
            // dnudDewPt
            // 
            this.dnudDewPt.DecimalPlaces = 1;
            this.dnudDewPt.Location = new System.Drawing.Point(188, 340);
            this.dnudDewPt.MainUnit = "degF";
            this.dnudDewPt.Maximum = new decimal(new int[] {
            150,
            0,
            0,
            0});
            this.dnudDewPt.Minimum = new decimal(new int[] {
            50,
            0,
            0,
            -2147483648});
            this.dnudDewPt.Name = "dnudDewPt";
            this.dnudDewPt.NudWidth = 70;
            this.dnudDewPt.SecondaryUnit = "degC";
            this.dnudDewPt.SecondaryUnitMultiplier = new decimal(new int[] {
            -279019292,
            12,
            0,
            720896});
            this.dnudDewPt.SecondaryUnitOffset = new decimal(new int[] {
            -338682766,
            413,
            0,
            -2146762752});
            this.dnudDewPt.SecondaryValue = new decimal(new int[] {
            -837057862,
            38,
            0,
            720896});
            this.dnudDewPt.Size = new System.Drawing.Size(247, 23);
            this.dnudDewPt.TabIndex = 38;
            this.dnudDewPt.UnitsLabelWidth = 38;
            this.dnudDewPt.Value = new decimal(new int[] {
            35,
            0,
            0,
            0});
            // 
            // dnudTemp12HrsAgo
            // 
            this.dnudTemp12HrsAgo.DecimalPlaces = 1;
            this.dnudTemp12HrsAgo.Location = new System.Drawing.Point(188, 300);
            this.dnudTemp12HrsAgo.MainUnit = "degF";
            this.dnudTemp12HrsAgo.Maximum = new decimal(new int[] {
            150,
            0,
            0,
            0});
            this.dnudTemp12HrsAgo.Minimum = new decimal(new int[] {
            50,
            0,
            0,
            -2147483648});
            this.dnudTemp12HrsAgo.Name = "dnudTemp12HrsAgo";
            this.dnudTemp12HrsAgo.NudWidth = 70;
            this.dnudTemp12HrsAgo.SecondaryUnit = "degC";
            this.dnudTemp12HrsAgo.SecondaryUnitMultiplier = new decimal(new int[] {
            -279019292,
            12,
            0,
            720896});
            this.dnudTemp12HrsAgo.SecondaryUnitOffset = new decimal(new int[] {
            -338682766,
            413,
            0,
            -2146762752});
            this.dnudTemp12HrsAgo.SecondaryValue = new decimal(new int[] {
            -727379946,
            232,
            0,
            720896});
            this.dnudTemp12HrsAgo.Size = new System.Drawing.Size(247, 23);
            this.dnudTemp12HrsAgo.TabIndex = 37;
            this.dnudTemp12HrsAgo.UnitsLabelWidth = 38;
            this.dnudTemp12HrsAgo.Value = new decimal(new int[] {
            50,
            0,
            0,
            0});
            // 
            // dnudTemp
            // 
            this.dnudTemp.DecimalPlaces = 1;
            this.dnudTemp.Location = new System.Drawing.Point(188, 260);
            this.dnudTemp.MainUnit = "degF";
            this.dnudTemp.Maximum = new decimal(new int[] {
            150,
            0,
            0,
            0});
            this.dnudTemp.Minimum = new decimal(new int[] {
            50,
            0,
            0,
            -2147483648});
            this.dnudTemp.Name = "dnudTemp";
            this.dnudTemp.NudWidth = 70;
            this.dnudTemp.SecondaryUnit = "degC";
            this.dnudTemp.SecondaryUnitMultiplier = new decimal(new int[] {
            -279019292,
            12,
            0,
            720896});
            this.dnudTemp.SecondaryUnitOffset = new decimal(new int[] {
            -338682766,
            413,
            0,
            -2146762752});
            this.dnudTemp.SecondaryValue = new decimal(new int[] {
            -727379946,
            232,
            0,
            720896});
            this.dnudTemp.Size = new System.Drawing.Size(247, 23);
            this.dnudTemp.TabIndex = 36;
            this.dnudTemp.UnitsLabelWidth = 38;
            this.dnudTemp.Value = new decimal(new int[] {
            50,
            0,
            0,
            0});
            // 
            // dnudSlp
            // 
            this.dnudSlp.DecimalPlaces = 2;
            this.dnudSlp.Location = new System.Drawing.Point(188, 220);
            this.dnudSlp.MainUnit = "inHg";
            this.dnudSlp.Maximum = new decimal(new int[] {
            40,
            0,
            0,
            0});
            this.dnudSlp.Minimum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.dnudSlp.Name = "dnudSlp";
            this.dnudSlp.NudWidth = 70;
            this.dnudSlp.SecondaryUnit = "mb";
            this.dnudSlp.SecondaryUnitMultiplier = new decimal(new int[] {
            338639,
            0,
            0,
            262144});
            this.dnudSlp.SecondaryUnitOffset = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.dnudSlp.SecondaryValue = new decimal(new int[] {
            1013207888,
            0,
            0,
            393216});
            this.dnudSlp.Size = new System.Drawing.Size(247, 23);
            this.dnudSlp.TabIndex = 35;
            this.dnudSlp.UnitsLabelWidth = 38;
            this.dnudSlp.Value = new decimal(new int[] {
            2992,
            0,
            0,
            131072});
            // 
            // dnudQnh
            // 
            this.dnudQnh.DecimalPlaces = 2;
            this.dnudQnh.Location = new System.Drawing.Point(188, 180);
            this.dnudQnh.MainUnit = "inHg";
            this.dnudQnh.Maximum = new decimal(new int[] {
            40,
            0,
            0,
            0});
            this.dnudQnh.Minimum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.dnudQnh.Name = "dnudQnh";
            this.dnudQnh.NudWidth = 70;
            this.dnudQnh.SecondaryUnit = "mb";
            this.dnudQnh.SecondaryUnitMultiplier = new decimal(new int[] {
            338639,
            0,
            0,
            262144});
            this.dnudQnh.SecondaryUnitOffset = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.dnudQnh.SecondaryValue = new decimal(new int[] {
            1013207888,
            0,
            0,
            393216});
            this.dnudQnh.Size = new System.Drawing.Size(247, 23);
            this.dnudQnh.TabIndex = 34;
            this.dnudQnh.UnitsLabelWidth = 38;
            this.dnudQnh.Value = new decimal(new int[] {
            2992,
            0,
            0,
            131072});
            // 
            // dnudElevation
            // 
            this.dnudElevation.BackColor = System.Drawing.Color.SlateGray;
            this.dnudElevation.DecimalPlaces = 0;
            this.dnudElevation.Location = new System.Drawing.Point(188, 140);
            this.dnudElevation.MainUnit = "ft";
            this.dnudElevation.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.dnudElevation.Maximum = new decimal(new int[] {
            18000,
            0,
            0,
            0});
            this.dnudElevation.Minimum = new decimal(new int[] {
            2000,
            0,
            0,
            -2147483648});
            this.dnudElevation.Name = "dnudElevation";
            this.dnudElevation.NudWidth = 70;
            this.dnudElevation.SecondaryUnit = "m";
            this.dnudElevation.SecondaryUnitMultiplier = new decimal(new int[] {
            30480061,
            0,
            0,
            524288});
            this.dnudElevation.SecondaryUnitOffset = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.dnudElevation.SecondaryValue = new decimal(new int[] {
            2076449640,
            35,
            0,
            524288});
            this.dnudElevation.Size = new System.Drawing.Size(247, 24);
            this.dnudElevation.TabIndex = 33;
            this.dnudElevation.UnitsLabelWidth = 38;
            this.dnudElevation.Value = new decimal(new int[] {
            5000,
            0,
            0,
            0});
            // 
            // NormalTemperatureCalculator
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.SlateGray;
            this.ClientSize = new System.Drawing.Size(463, 437);
            this.Controls.Add(this.dnudDewPt);
            this.Controls.Add(this.dnudTemp12HrsAgo);
            this.Controls.Add(this.dnudTemp);
            this.Controls.Add(this.dnudSlp);
            this.Controls.Add(this.dnudQnh);
            this.Controls.Add(this.dnudElevation);
            this.Controls.Add(this.lbDirections);
            this.Controls.Add(this.lbAnswer);
            this.Controls.Add(this.btnCalculate);
            this.Controls.Add(this.label18);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label1);
            this.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.Name = "NormalTemperatureCalculator";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "WSDL Normal Temperature Calculator";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Button btnCalculate;
        private System.Windows.Forms.Label lbAnswer;
        private System.Windows.Forms.Label lbDirections;
        private WMR100WxStationUserControls.DualUnitNumericUpDown dnudElevation;
        private WMR100WxStationUserControls.DualUnitNumericUpDown dnudQnh;
        private WMR100WxStationUserControls.DualUnitNumericUpDown dnudSlp;
        private WMR100WxStationUserControls.DualUnitNumericUpDown dnudTemp;
        private WMR100WxStationUserControls.DualUnitNumericUpDown dnudTemp12HrsAgo;
        private WMR100WxStationUserControls.DualUnitNumericUpDown dnudDewPt;
    }
}
