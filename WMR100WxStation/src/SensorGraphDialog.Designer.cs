namespace WMR100WxStation
{
    partial class SensorGraphDialog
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SensorGraphDialog));
            this.gbSensors = new System.Windows.Forms.GroupBox();
            this.cbSensor = new System.Windows.Forms.CheckBox();
            this.btnClose = new System.Windows.Forms.Button();
            this.gbSensors.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbSensors
            // 
            this.gbSensors.Controls.Add(this.cbSensor);
            this.gbSensors.Location = new System.Drawing.Point(13, 13);
            this.gbSensors.Name = "gbSensors";
            this.gbSensors.Size = new System.Drawing.Size(212, 100);
            this.gbSensors.TabIndex = 0;
            this.gbSensors.TabStop = false;
            this.gbSensors.Text = "Available Sensors";
            // 
            // cbSensor
            // 
            this.cbSensor.Location = new System.Drawing.Point(6, 23);
            this.cbSensor.Name = "cbSensor";
            this.cbSensor.Size = new System.Drawing.Size(200, 22);
            this.cbSensor.TabIndex = 0;
            this.cbSensor.Text = "Check Box with Long Name";
            this.cbSensor.UseVisualStyleBackColor = true;
            this.cbSensor.CheckedChanged += new System.EventHandler(this.SensorCheckedChanged);
            // 
            // btnClose
            // 
            this.btnClose.AutoSize = true;
            this.btnClose.Location = new System.Drawing.Point(104, 129);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(49, 28);
            this.btnClose.TabIndex = 3;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // SensorGraphDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.SlateGray;
            this.ClientSize = new System.Drawing.Size(242, 176);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.gbSensors);
            this.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SensorGraphDialog";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "Select Temperature Sensors";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SensorGraphDialog_FormClosing);
            this.gbSensors.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.GroupBox gbSensors;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.CheckBox cbSensor;
    }
}
