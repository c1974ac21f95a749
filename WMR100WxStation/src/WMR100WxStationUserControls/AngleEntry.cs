/*
 * Implements a WinForms control for entering a signed latitude or longitude. A text box holds the
 * angle's magnitude in one of three text formats, and a North/South or East/West radio pair holds
 * its sign. The Value setter clamps the angle to the range that Personality selects, writes the
 * formatted text and checks the matching radio button. Typed keys are filtered per format, then
 * the text is parsed and reformatted on Validating or Enter. ValueChanged is raised after
 * Validated or after a sign change, and mGuiUpdating mutes the handlers while the code itself
 * writes to the child controls.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace WMR100WxStationUserControls {
    public class AngleEntry:UserControl {
        private AngleKind mType;
        private AngleFormat mFormat;
        /// <summary>
        /// The inclusive range accepted by the Value setter and by ParseAngle. Personality replaces
        /// it with ±90 or ±180.
        /// </summary>
        private double mMinAngle = -90.0;
        private double mMaxAngle = 90.0;
        /// <summary>
        /// A zero-padded pattern for whole degrees: "00" for latitude and "000" for longitude.
        /// </summary>
        private string mDegreeFormat = "000";
        /// <summary>
        /// Set while code writes to tbAngle or the radio buttons, so Validating and CheckedChanged
        /// ignore those writes instead of reparsing or flipping mValue.
        /// </summary>
        private bool mGuiUpdating;
        private double mValue;
        private string mValidNumericChars;
        private IContainer components;
        private TextBox tbAngle;
        private Panel pnlSign;
        private RadioButton rbNegative;
        private RadioButton rbPositive;
        private GroupBox gbMain;

        public AngleEntry() {
            this.InitializeComponent();
            // Value is rendered with the current mFormat, and the Format setter re-renders the
            // text only if DDdddd differs from it.
            this.Value = 0.0;
            this.Format = AngleFormat.DDdddd;
            //  Create a string of the numeric characters that parsing accepts.
            mValidNumericChars = "";
            // The invariant culture's native digits are "0" through "9", so only ASCII digits pass
            // the KeyPress filter.
            string[] s = NumberFormatInfo.InvariantInfo.NativeDigits;
            foreach (string digit in s) { mValidNumericChars += digit; }
        }
        private string PositiveLabel { get { return rbPositive.Text; } set { rbPositive.Text = value; } }
        private string NegativeLabel { get { return rbNegative.Text; } set { rbNegative.Text = value; } }

        /// <summary>
        /// Changes the labels, degree padding and range, but does not re-clamp or reformat the
        /// stored Value. Set it before assigning Value.
        /// </summary>
        public AngleKind Personality {
            get { return this.mType; }
            set {
                switch (value) {
                case AngleKind.Latitude:
                    gbMain.Text = "Latitude";
                    this.PositiveLabel = "North";
                    this.NegativeLabel = "South";
                    this.mDegreeFormat = "00";
                    this.mMinAngle = -90.0;
                    this.mMaxAngle = 90.0;
                    break;
                case AngleKind.Longitude:
                    gbMain.Text = "Longitude";
                    this.PositiveLabel = "East";
                    this.NegativeLabel = "West";
                    this.mDegreeFormat = "000";
                    this.mMinAngle = -180.0;
                    this.mMaxAngle = 180.0;
                    break;
                }
                this.mType = value;
            }
        }

        public double Value {
            get { return this.mValue; }
            set {
                // Clamps out-of-range input rather than rejecting it: a longitude of 200 becomes
                // 180, and a latitude of -95 becomes -90.
                value = Math.Max(this.mMinAngle, Math.Min(this.mMaxAngle, value));
                bool negative = (value < 0.0);
                double d = Math.Abs(value);
                mValue = value;
                mGuiUpdating = true;
                this.tbAngle.Text = this.AngleToString(d, this.Format);
                this.rbPositive.Checked = !negative;
                this.rbNegative.Checked = negative;
                mGuiUpdating = false;
            }
        }

        public AngleFormat Format {
            get { return this.mFormat; }
            set {
                if (value == this.mFormat) return;
                // The text shows only the magnitude. The sign lives in the radio buttons.
                this.tbAngle.Text = this.AngleToString(Math.Abs(this.mValue), value);
                this.mFormat = value;
            }
        }

        /// <summary>
        /// A '-' anywhere in the text is blanked out and negates the parsed result, so "-45.5"
        /// parses as " 45.5" and gives -45.5. The signed result must then lie within
        /// mMinAngle..mMaxAngle.
        /// </summary>
        private bool ParseAngle(string S, AngleFormat Format, out double Degrees) {
            bool negative = false;
            if (S.Contains("-")) {
                negative = true;
                S = S.Replace('-', ' ');
            }
            bool success = (Format == AngleFormat.DDdddd) ? ParseDecimalDegrees(S, out Degrees) :
                           (Format == AngleFormat.DDMMmm) ? ParseDecimalMinutes(S, out Degrees) :
                                                            ParseSeconds(S, out Degrees);
            if (success) {
                if (negative) {
                    Degrees = -Degrees;
                }
            }
            if (success) {
                success = (Degrees >= mMinAngle && Degrees <= mMaxAngle);
            }
            return success;
        }

        private bool ParseDecimalDegrees(string S, out double Degrees) {
            Degrees = 0.0;
            if (S == null || S.Length == 0) {
                return false;
            }
            try {
                // Rounds to the same four decimals that AngleToString shows.
                double a = Math.Round(double.Parse(S, CultureInfo.CurrentCulture), 4);
                Degrees = a;
            } catch {
                return false;
            }
            return true;
        }

        private bool ParseDecimalMinutes(string S, out double Degrees) {
            Degrees = 0.0;
            if (S == null || S.Length == 0) {
                return false;
            }
            string[] strings = S.Split(':');
            if (strings.Length != 2) {
                return false;
            }
            try {
                // The degrees part must be an integer, so "12.5:30" fails. For example, "12:30.5"
                // gives 12 + 30.5/60 = 12.5083.
                double num = int.Parse(strings[0], CultureInfo.CurrentCulture);
                double num2 = Math.Round(double.Parse(strings[1], CultureInfo.CurrentCulture), 2);
                // Minutes are rounded first, so 59.999 becomes 60.00 and is rejected.
                if (num2 < 0.0 || num2 >= 60.0) {
                    return false;
                }
                Degrees = num + (num2 / 60);
            } catch {
                return false;
            }
            return true;
        }

        private bool ParseSeconds(string S, out double Degrees) {
            Degrees = 0.0;
            if (S == null || S.Length == 0) {
                return false;
            }
            string[] strings = S.Split(':');
            if (strings.Length != 3) {
                return false;
            }
            try {
                double num = int.Parse(strings[0], CultureInfo.CurrentCulture);
                int num2 = int.Parse(strings[1], CultureInfo.CurrentCulture);
                int num3 = int.Parse(strings[2], CultureInfo.CurrentCulture);
                if (num2 < 0 || num2 >= 60) {
                    return false;
                }
                if (num3 < 0 || num3 >= 60) {
                    return false;
                }
                // For example, "122:33:33" gives 122 + (33 + 33/60)/60 ≈ 122.5592.
                Degrees = num + ((num2 + (num3 / 60.0)) / 60.0);
            } catch {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Formats the magnitude only. Any sign on Degrees is dropped.
        /// </summary>
        private string AngleToString(double Degrees, AngleFormat Format) {
            string str = "";
            double num = Math.Abs(Degrees);
            if (Format == AngleFormat.DDdddd) {
                // For example, a longitude of 5.5 becomes "005.5000".
                str = num.ToString(this.mDegreeFormat + ".0000", CultureInfo.CurrentCulture);
            } else if (Format == AngleFormat.DDMMmm) {
                int num2 = (int)Math.Floor(num);
                double num3 = Math.Round((num - num2) * 60.0, 2);
                // Rounding can push the minutes to 60, so they carry into the degrees: 10.99999
                // gives 59.9994 minutes, which rounds to 60.00 and prints as "11:00.00".
                if (num3 >= 60.0) {
                    num3 = 0.0;
                    num2++;
                }
                str = num2.ToString(this.mDegreeFormat, CultureInfo.CurrentCulture)
                    + num3.ToString(":00.00", CultureInfo.CurrentCulture);
            } else {
                int num4 = (int)Math.Floor(num);
                double num5 = 60.0 * (num - num4);
                int num6 = (int)Math.Floor(num5);
                // Seconds are rounded to whole numbers. A value of 60 carries into the minutes,
                // and 60 minutes then carries into the degrees.
                int num7 = (int)Math.Round((double)(60.0 * (num5 - num6)));
                if (num7 >= 60) {
                    num7 = 0;
                    num6++;
                }
                if (num6 >= 60.0) {
                    num6 = 0;
                    num4++;
                }
                str = num4.ToString(this.mDegreeFormat, CultureInfo.InvariantCulture) +
                      num6.ToString(":00", CultureInfo.InvariantCulture) +
                      num7.ToString(":00", CultureInfo.InvariantCulture);
            }
            return str;
        }

        private void tbAngle_Validating(object sender, CancelEventArgs e) {
            e.Cancel = false;
            // Skips text that the code itself just wrote.
            if (this.mGuiUpdating) return;
            double num;
            if (this.ParseAngle(this.tbAngle.Text, this.mFormat, out num)) {
                // A positive parse with the negative button checked is negated, so the sign comes
                // from either a typed '-' or the radio pair.
                if (this.rbNegative.Checked && num > 0.0) {
                    num = -num;
                }
                this.mGuiUpdating = true;
                double d = Math.Abs(num);
                this.tbAngle.Text = this.AngleToString(d, this.mFormat);
                // A typed '-' moves the pair to the negative side. This happens while mGuiUpdating
                // is set, so rbPositive_CheckedChanged does not flip mValue back.
                if (num < 0.0) {
                    this.rbNegative.Checked = true;
                }
                this.mGuiUpdating = false;
                // Assigned directly, without clamping, because ParseAngle has already
                // range-checked it.
                this.mValue = num;
            } else {
                MessageBoxOptions options = 0;
                if (CultureInfo.CurrentCulture.TextInfo.IsRightToLeft) {
                    options = MessageBoxOptions.RightAlign | MessageBoxOptions.RtlReading;
                }
                DialogResult re = MessageBox.Show("Invalid angle for the selected format (" + this.mFormat.ToString() + ")",
                                      "Invalid Entry", MessageBoxButtons.RetryCancel, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, options);
                // Retry keeps focus in the box with the bad text selected. Cancel restores the
                // text from the last good mValue, and Validated then still raises ValueChanged.
                if (re == DialogResult.Retry) {
                    e.Cancel = true;
                    tbAngle.Select(0, tbAngle.Text.Length);
                } else {
                    Value = mValue;
                }
            }
        }

        private void tbAngle_KeyUp(object sender, KeyEventArgs e) {
            e.SuppressKeyPress = false;
            if (e.KeyCode == Keys.Enter) {
                // Runs the same parse on Enter, but the Cancel flag is discarded and ValueChanged
                // is not raised from this path.
                this.tbAngle_Validating(this, new CancelEventArgs(false));
                e.SuppressKeyPress = true;
                tbAngle.SelectAll();
            }
        }

        /// <summary>
        /// Digits and control keys are allowed. The decimal separator is allowed except in DDMMSS,
        /// and ':' is allowed except in DDdddd. Every other key, including '-', is dropped.
        /// </summary>
        private void tbAngle_KeyPress(object sender, KeyPressEventArgs e) {
            string s = new string(e.KeyChar, 1);
            NumberFormatInfo NFI = System.Globalization.CultureInfo.CurrentCulture.NumberFormat;
            string decSeparator = NFI.NumberDecimalSeparator;
            if (decSeparator.Contains(s)) {
                e.Handled = mFormat == AngleFormat.DDMMSS;
                return;
            }
            if (e.KeyChar == ':') {
                e.Handled = mFormat == AngleFormat.DDdddd;
                return;
            }
            bool acceptable = Char.IsControl(e.KeyChar) || mValidNumericChars.Contains(s);
            e.Handled = !acceptable;
        }

        private void AngleEntry_Load(object sender, EventArgs e) {
        }

        private void tbAngle_Validated(object sender, EventArgs e) {
            if (ValueChanged != null) {
                ValueChanged(this, new System.EventArgs());
            }
        }

        /// <summary>
        /// Only rbPositive is wired. Checking rbNegative unchecks it within the shared panel, so
        /// this handler covers both directions. A value of zero keeps its value when the sign is
        /// flipped.
        /// </summary>
        private void rbPositive_CheckedChanged(object sender, EventArgs e) {
            if (mGuiUpdating) { return; }
            mGuiUpdating = true;
            // Keeps the stored magnitude and applies the newly chosen sign.
            mValue = rbPositive.Checked ? Math.Abs(mValue) : -Math.Abs(mValue);
            mGuiUpdating = false;
            if (ValueChanged != null) {
                ValueChanged(this, new System.EventArgs());
            }
        }

        public event System.EventHandler ValueChanged;

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The text and labels set here are replaced by the constructor's Value call and by
        /// Personality.
        /// </summary>
        private void InitializeComponent() {
            this.tbAngle = new TextBox();
            this.pnlSign = new Panel();
            this.rbNegative = new RadioButton();
            this.rbPositive = new RadioButton();
            this.gbMain = new GroupBox();
            this.pnlSign.SuspendLayout();
            this.gbMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // tbAngle
            // 
            this.tbAngle.AcceptsReturn = true;
            this.tbAngle.BackColor = Color.SlateGray;
            this.tbAngle.Font = new Font("Trebuchet MS", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.tbAngle.Location = new Point(6, 17);
            this.tbAngle.Margin = new Padding(1);
            this.tbAngle.Name = "tbAngle";
            this.tbAngle.Size = new Size(78, 21);
            this.tbAngle.TabIndex = 3;
            this.tbAngle.Text = "122:33:33";
            this.tbAngle.TextAlign = HorizontalAlignment.Center;
            this.tbAngle.Validated += new EventHandler(this.tbAngle_Validated);
            this.tbAngle.KeyUp += new KeyEventHandler(this.tbAngle_KeyUp);
            this.tbAngle.KeyPress += new KeyPressEventHandler(this.tbAngle_KeyPress);
            this.tbAngle.Validating += new CancelEventHandler(this.tbAngle_Validating);
            // 
            // pnlSign
            // 
            this.pnlSign.BackColor = Color.Transparent;
            this.pnlSign.Controls.Add(this.rbNegative);
            this.pnlSign.Controls.Add(this.rbPositive);
            this.pnlSign.Location = new Point(88, 15);
            this.pnlSign.Name = "pnlSign";
            this.pnlSign.Size = new Size(135, 28);
            this.pnlSign.TabIndex = 4;
            // 
            // rbNegative
            // 
            this.rbNegative.BackColor = Color.Transparent;
            this.rbNegative.Location = new Point(69, 3);
            this.rbNegative.Name = "rbNegative";
            this.rbNegative.Size = new Size(63, 22);
            this.rbNegative.TabIndex = 6;
            this.rbNegative.TabStop = true;
            this.rbNegative.Text = "South";
            this.rbNegative.UseVisualStyleBackColor = false;
            // 
            // rbPositive
            // 
            this.rbPositive.BackColor = Color.Transparent;
            this.rbPositive.Location = new Point(4, 3);
            this.rbPositive.Name = "rbPositive";
            this.rbPositive.Size = new Size(59, 20);
            this.rbPositive.TabIndex = 5;
            this.rbPositive.TabStop = true;
            this.rbPositive.Text = "North";
            this.rbPositive.UseVisualStyleBackColor = false;
            this.rbPositive.CheckedChanged += new EventHandler(this.rbPositive_CheckedChanged);
            // 
            // gbMain
            // 
            this.gbMain.BackColor = Color.Transparent;
            this.gbMain.Controls.Add(this.pnlSign);
            this.gbMain.Controls.Add(this.tbAngle);
            this.gbMain.Location = new Point(1, 1);
            this.gbMain.Name = "gbMain";
            this.gbMain.Size = new Size(228, 48);
            this.gbMain.TabIndex = 5;
            this.gbMain.TabStop = false;
            this.gbMain.Text = "Latitude";
            // 
            // AngleEntry
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.Controls.Add(this.gbMain);
            this.Font = new Font("Trebuchet MS", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new Padding(3, 4, 3, 4);
            this.Name = "AngleEntry";
            this.Size = new Size(230, 50);
            this.Load += new EventHandler(this.AngleEntry_Load);
            this.pnlSign.ResumeLayout(false);
            this.gbMain.ResumeLayout(false);
            this.gbMain.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
