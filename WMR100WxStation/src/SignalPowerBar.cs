/*
 * Draws a vertical level bar. The control's background shows the level color, and a label in the
 * frame color hangs from the top to hide the unfilled part. Setting Value shortens that label so
 * more background shows from the bottom, and recolors the background from red at 0 to green at 100
 * through a piecewise polynomial map.
 */
using System;
using System.Windows.Forms;

namespace WMR100WxStation
{
    public class SignalPowerBar : UserControl
    {
        public SignalPowerBar()
        {
            InitializeComponent();
        }

        private int mValue = 0;

        public override System.Drawing.Color ForeColor
        {
            get
            {
                return base.ForeColor;
            }
            set
            {
                base.ForeColor = value;
                // Keeps the cover the same color as the frame, so the hidden part looks like empty
                // frame.
                lbCover.BackColor = value;  // cover is the same color as the frame
            }
        }

        public int Value  // 0 is empty, 100 is full
        {
            get
            {
                return mValue;
            }
            set
            {
                // Out-of-range input is clamped, so Value always reads back between 0 and 100.
                value = Math.Max(0, Math.Min(100, value));
                mValue = value;

                int barHeight = this.Height;
                // Example: Height 70 and Value 40 give cover height round(0.4·70)=28, so the label
                // is 42 pixels tall and the bottom 28 show the color. The layout is computed only
                // here, so a later resize keeps the old label height until Value is set again.
                int coverHeight = (int)Math.Round(0.01 * (double)value * (double)barHeight);
                coverHeight = Math.Min(barHeight, Math.Max(coverHeight, 0));
                int uncoveredHeight = barHeight - coverHeight;

                double floatValue = Math.Pow(0.01 * value, 1);

                this.BackColor = Value2Color(floatValue);

                // The label sits at (0,0), so reducing its height uncovers the bar from the bottom
                // up.
                lbCover.Size = new System.Drawing.Size(this.Width, uncoveredHeight);
            }
        }
        // assume floatValue varies from 0 to 1

        private System.Drawing.Color Value2Color(double x)
        {
            // Each channel is a separate piecewise curve of x in 0..1. x=0 gives (237,28,0), x=0.2
            // about (247,229,0), and x=1 about (9,228,17).
            x = Math.Max(0, x);
            x = Math.Min(1, x);

            double r;
            // Below 0.0154, red ramps linearly from 237 up to 255.
            if (x < 0.0154)
                r = 237 + (255 - 237) / 0.0154 * x;
            else if (x < 0.1538)
                r = 255;
            else if (x < 0.4769)
                r = 237 + (420.7 + (-2208.2 + 1755.8 * x) * x) * x;
            else // from 0.4769 to 1.0
                r = (-386 + 109.1 * x) * x + 285.8;

            double g;
            if (x < 0.2)
                g = 28 + ((1860.7 - 4280.1 * x) * x);
            else // from 0.2 to 1.0
                g = 228;

            double b;
            if (x < 0.1846)
                b = 0;
            else // from 0.1846 to 1.0
                b = (-7.8 + (43 - 18.2 * x) * x);

            // Polynomials can stray outside 0..255 (blue is negative near 0.1846), so each channel
            // is clamped before rounding.
            int intR = (int)Math.Round(Math.Max(0, Math.Min(255, r)));
            int intG = (int)Math.Round(Math.Max(0, Math.Min(255, g)));
            int intB = (int)Math.Round(Math.Max(0, Math.Min(255, b)));

            return System.Drawing.Color.FromArgb(intR, intG, intB);
        }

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
            this.lbCover = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lbCover
            // 
            this.lbCover.BackColor = System.Drawing.Color.SlateGray;
            this.lbCover.Location = new System.Drawing.Point(0, 0);
            this.lbCover.Name = "lbCover";
            this.lbCover.Size = new System.Drawing.Size(15, 50);
            this.lbCover.TabIndex = 0;
            // 
            // SignalPowerBar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.lbCover);
            this.Name = "SignalPowerBar";
            this.Size = new System.Drawing.Size(15, 70);
            this.ResumeLayout(false);

        }

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lbCover;
    }
}
