namespace WMR100WxStationUserControls
{
    partial class DualUnitNumericUpDown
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.nudMainUnit = new System.Windows.Forms.NumericUpDown();
            this.lbMainUnit = new System.Windows.Forms.Label();
            this.lbSecondaryUnit = new System.Windows.Forms.Label();
            this.nudSecondaryUnit = new System.Windows.Forms.NumericUpDown();
            ((System.ComponentModel.ISupportInitialize)(this.nudMainUnit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudSecondaryUnit)).BeginInit();
            this.SuspendLayout();
            // 
            // nudMainUnit
            // 
            this.nudMainUnit.AutoSize = true;
            this.nudMainUnit.BackColor = System.Drawing.Color.SlateGray;
            this.nudMainUnit.Location = new System.Drawing.Point(0, 0);
            this.nudMainUnit.Name = "nudMainUnit";
            this.nudMainUnit.Size = new System.Drawing.Size(71, 20);
            this.nudMainUnit.TabIndex = 0;
            this.nudMainUnit.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudMainUnit.ValueChanged += new System.EventHandler(this.nudMainUnit_ValueChanged);
            // 
            // lbMainUnit
            // 
            this.lbMainUnit.Location = new System.Drawing.Point(74, 1);
            this.lbMainUnit.Name = "lbMainUnit";
            this.lbMainUnit.Size = new System.Drawing.Size(49, 20);
            this.lbMainUnit.TabIndex = 1;
            this.lbMainUnit.Text = "MainUnit";
            // 
            // lbSecondaryUnit
            // 
            this.lbSecondaryUnit.Location = new System.Drawing.Point(217, 1);
            this.lbSecondaryUnit.Name = "lbSecondaryUnit";
            this.lbSecondaryUnit.Size = new System.Drawing.Size(52, 20);
            this.lbSecondaryUnit.TabIndex = 3;
            this.lbSecondaryUnit.Text = "SecUnit";
            // 
            // nudSecondaryUnit
            // 
            this.nudSecondaryUnit.AutoSize = true;
            this.nudSecondaryUnit.BackColor = System.Drawing.Color.SlateGray;
            this.nudSecondaryUnit.Location = new System.Drawing.Point(143, 0);
            this.nudSecondaryUnit.Name = "nudSecondaryUnit";
            this.nudSecondaryUnit.Size = new System.Drawing.Size(71, 20);
            this.nudSecondaryUnit.TabIndex = 2;
            this.nudSecondaryUnit.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudSecondaryUnit.ValueChanged += new System.EventHandler(this.nudSecondaryUnit_ValueChanged);
            // 
            // DualUnitNumericUpDown
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.SlateGray;
            this.Controls.Add(this.lbSecondaryUnit);
            this.Controls.Add(this.nudSecondaryUnit);
            this.Controls.Add(this.lbMainUnit);
            this.Controls.Add(this.nudMainUnit);
            this.Name = "DualUnitNumericUpDown";
            this.Size = new System.Drawing.Size(272, 23);
            this.BackColorChanged += new System.EventHandler(this.DualUnitNumericUpDown_BackColorChanged);
            ((System.ComponentModel.ISupportInitialize)(this.nudMainUnit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudSecondaryUnit)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private System.Windows.Forms.NumericUpDown nudMainUnit;
        private System.Windows.Forms.Label lbMainUnit;
        private System.Windows.Forms.Label lbSecondaryUnit;
        private System.Windows.Forms.NumericUpDown nudSecondaryUnit;
    }
}
