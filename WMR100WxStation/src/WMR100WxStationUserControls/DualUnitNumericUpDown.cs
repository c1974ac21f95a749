/*
 * Shows one quantity in two linked NumericUpDown boxes, where secondary = main * multiplier +
 * offset. A user edit in either box is converted into the other by its ValueChanged handler, and
 * the control then raises its own ValueChanged. The mUpdating flag makes the handlers skip work
 * while this code writes the boxes itself, so mirrored writes do not echo back. Because of that
 * flag, setting Value in code raises no ValueChanged. Changing the multiplier or offset re-applies
 * the limits and recomputes the secondary value.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace WMR100WxStationUserControls
{
    public partial class DualUnitNumericUpDown : UserControl
    {
        private decimal mUnitMultiplier = 1;
        private decimal mUnitOffset = 0;
        /// <summary>
        /// True while this class writes the boxes itself; both handlers return at once while it is
        /// set.
        /// </summary>
        private bool mUpdating;
        private int mNudWidth;
        private int mUnitsWidth;

        public DualUnitNumericUpDown()
        {
            InitializeComponent();
        }

        public override Font Font
        {
            get
            {
                return base.Font;
            }
            set
            {
                base.Font = value;
            }
        }

        private void AdjustWidths(int NudWidth, int UnitsWidth)
        {
            mNudWidth = NudWidth;
            mUnitsWidth = UnitsWidth;
            SuspendLayout();
            nudMainUnit.SuspendLayout();
            nudSecondaryUnit.SuspendLayout();
            lbMainUnit.SuspendLayout();
            lbSecondaryUnit.SuspendLayout();

            int gap = 3;
            int ctrlGap = 13;
            // Example: NudWidth 71 and UnitsWidth 49 give 2*(71+49+3)+13+12 = 271 pixels.
            Width = 2 * (NudWidth + UnitsWidth + gap) + ctrlGap + 12;

            nudMainUnit.Width = NudWidth;
            nudSecondaryUnit.Width = NudWidth;
            lbMainUnit.Width = UnitsWidth;
            lbSecondaryUnit.Width = UnitsWidth;
            lbMainUnit.Location = new Point(NudWidth + gap, 1);
            nudSecondaryUnit.Location = new Point(NudWidth + gap + UnitsWidth + ctrlGap, 0);
            // With 71 and 49 this is 142+6+49+13 = 210, which is the secondary box's x (136) plus
            // its width plus the gap.
            lbSecondaryUnit.Location = new Point(2 * NudWidth + 2 * gap + UnitsWidth + ctrlGap, 1);
            lbSecondaryUnit.ResumeLayout();
            lbMainUnit.ResumeLayout();
            nudSecondaryUnit.ResumeLayout();
            nudMainUnit.ResumeLayout();
            ResumeLayout();
        }

        public int NudWidth
        {
            get { return mNudWidth; }
            // Passes the label's current width rather than mUnitsWidth, because mUnitsWidth stays
            // 0 until one of these setters has run.
            set { AdjustWidths(value, lbMainUnit.Width); }
        }

        public int UnitsLabelWidth
        {
            get { return mUnitsWidth; }
            set { AdjustWidths(nudMainUnit.Width, value); }
        }

        public decimal ConvertMainToSecondary(decimal Value)
        {
            return (Value * mUnitMultiplier + mUnitOffset);
        }

        public decimal ConvertSecondaryToMain(decimal Value)
        {
            // Inverse of ConvertMainToSecondary. Example with multiplier 1.8 and offset 32: 20
            // maps to 68, and (68-32)/1.8 gives 20 back. A zero multiplier makes this division
            // throw.
            return (Value - mUnitOffset) / mUnitMultiplier;
        }

        private void UpdateDecimalPlaces()
        {
            // For a positive multiplier, each power of ten it adds costs the secondary box one
            // decimal place. Example: main has 1 place and multiplier 25.4, so floor(log10) = 1
            // and the secondary box gets 0 places. A multiplier of 0.1 gives floor = -1 and 2
            // places.
            nudSecondaryUnit.DecimalPlaces = Math.Max(0, nudMainUnit.DecimalPlaces - (int)Math.Floor(Math.Log10((double)mUnitMultiplier)));
        }

        public decimal SecondaryUnitMultiplier
        {
            get { return mUnitMultiplier; }
            set
            {
                mUnitMultiplier = value;
                mUpdating = true;
                // Re-assigning the current limits recomputes the secondary limits with the new
                // factor before the value is converted into them.
                Minimum = nudMainUnit.Minimum;
                Maximum = nudMainUnit.Maximum;
                nudSecondaryUnit.Value = ConvertMainToSecondary(nudMainUnit.Value);
                mUpdating = false;
                UpdateDecimalPlaces();
            }
        }

        public decimal SecondaryUnitOffset
        {
            get { return mUnitOffset; }
            set
            {
                mUnitOffset = value;
                mUpdating = true;
                Minimum = nudMainUnit.Minimum;
                Maximum = nudMainUnit.Maximum;
                nudSecondaryUnit.Value = ConvertMainToSecondary(nudMainUnit.Value);
                mUpdating = false;
            }
        }

        public decimal Minimum
        {
            get { return nudMainUnit.Minimum; }
            set
            {
                nudMainUnit.Minimum = value;
                // The secondary limit sits one unit beyond the converted bound, which leaves room
                // for a converted value that lands just past it.
                nudSecondaryUnit.Minimum = ConvertMainToSecondary(value) - 1;
            }
        }

        public decimal Maximum
        {
            get { return nudMainUnit.Maximum; }
            set
            {
                nudMainUnit.Maximum = value;
                nudSecondaryUnit.Maximum = ConvertMainToSecondary(value) + 1;
            }
        }

        public event EventHandler ValueChanged;

        public decimal Value
        {
            get { return nudMainUnit.Value; }
            set
            {
                mUpdating = true;
                // Clamps to the main range. Example: Maximum 50 and value 60 store 50.
                decimal x = Math.Max(Minimum, Math.Min(Maximum, value));
                nudMainUnit.Value = x;
                nudSecondaryUnit.Value = ConvertMainToSecondary(x);
                mUpdating = false;
            }
        }

        public decimal SecondaryValue
        {
            get { return nudSecondaryUnit.Value; }
            // mUpdating is false here, so the secondary handler converts this value into the main
            // box and raises ValueChanged.
            set { nudSecondaryUnit.Value = value; }
        }

        public int DecimalPlaces
        {
            get { return nudMainUnit.DecimalPlaces; }
            set
            {
                nudMainUnit.DecimalPlaces = value;
                UpdateDecimalPlaces();
            }
        }

        public string MainUnit
        {
            get { return lbMainUnit.Text; }
            set { lbMainUnit.Text = value; }
        }

        public string SecondaryUnit
        {
            get { return lbSecondaryUnit.Text; }
            set { lbSecondaryUnit.Text = value; }
        }

        private void nudMainUnit_ValueChanged(object sender, EventArgs e)
        {
            // avoid recursion
            if (mUpdating) return;

            // update secondary units
            mUpdating = true;
            nudSecondaryUnit.Value = ConvertMainToSecondary(nudMainUnit.Value);
            mUpdating = false;

            // propagate event
            if (ValueChanged != null) ValueChanged(this, new EventArgs());
        }

        private void nudSecondaryUnit_ValueChanged(object sender, EventArgs e)
        {
            // avoid recursion
            if (mUpdating) return;

            // update main units and check for limits 
            mUpdating = true;
            decimal x = ConvertSecondaryToMain(nudSecondaryUnit.Value);
            // Clamps the converted value because the secondary range is one unit wider. Example:
            // multiplier 1, offset 0, Maximum 100 gives a secondary maximum of 101; entering 101
            // sets main to 100.
            decimal y = Math.Max(x, nudMainUnit.Minimum);
            y = Math.Min(y, nudMainUnit.Maximum);
            nudMainUnit.Value = y;
            try
            {
                // Resets the secondary box to the clamped value only when clamping changed it. Any
                // exception from this assignment is discarded.
                if (y != x) nudSecondaryUnit.Value = ConvertMainToSecondary(y);
            }
            catch
            {
            }
            mUpdating = false;

            // propagate event
            if (ValueChanged != null) ValueChanged(this, new EventArgs());
        }


        /// <summary>
        /// Keeps both boxes matching the control's background.
        /// </summary>
        private void DualUnitNumericUpDown_BackColorChanged(object sender, EventArgs e)
        {
            nudMainUnit.BackColor = BackColor;
            nudSecondaryUnit.BackColor = BackColor;
        }
    }
}
