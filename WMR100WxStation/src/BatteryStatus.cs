/*
 * Shows a weather station status window: colored squares give the battery state of the station,
 * wind, rain, optional UV and each wireless temperature sensor, and with Arduino data enabled,
 * bars and dBm labels show each sensor's radio signal strength. The constructor builds one column
 * of controls per sensor in InitializePowerBarPanel, paints them once with UpdateAll, then starts
 * a thread-pool timer that marshals UpdateAll onto the UI thread every 10 seconds. UpdateAll reads
 * the shared WMR100DataManager under mLock and hands signal data to UpdateSignalStrengths, which
 * drives updatePwr and Ss2Pb per column. SetSensorNames can later replace the numeric column
 * captions, and FormClosing stops the timer.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;

namespace WMR100WxStation
{
    public partial class BatteryStatus : Form
    {
        /// <summary>
        /// Lets the timer callback pass UpdateAll to Control.Invoke so it runs on the UI thread.
        /// </summary>
        private delegate void RefreshCallback();

        /// <summary>
        /// Created by StartTimer; stopped and set to null in BatteryStatus_FormClosing.
        /// </summary>
        System.Threading.Timer  mRefreshTimer;
        /// <summary>
        /// Serializes the body of UpdateAll, whether it comes from the constructor or from the
        /// timer.
        /// </summary>
        object mLock;
        bool mClosing = false;
        bool mArduinoEnabled;

        /// <summary>
        /// Column captions; index i matches the same column in mSensors, mRfPowers and mChBars.
        /// </summary>
        Label[]     mChLabels;

        WMR100DataManager   mDataManager;
        const int           MaxDisplayedChs = 21;

        /// <summary>
        /// Battery squares per column: wireless temperature sensors first, then wind, rain and, if
        /// enabled, UV.
        /// </summary>
        Label[]                 mSensors;
        Label[]                 mRfPowers;
        SignalPowerBar[]        mChBars;
        /// <summary>
        /// Number of wireless temperature columns; column i shows data manager sensor i+1.
        /// </summary>
        int                     mNumWirelessTempSensors;

        /// <summary>
        /// Column positions of the console-integral sensors, set by InitializePowerBarPanel after
        /// the temperature columns.
        /// </summary>
        int                     mWindIdx;
        int                     mRainIdx;
        int                     mUvIdx;
        bool                    mUvEnabled = false;


        public BatteryStatus(ref WMR100DataManager Mgr, bool ArduinoEnabled, bool DisplayUV)
        {
            
            InitializeComponent();

            ForeColor = SettingsUtilities.StringToColor(WsdlClientSettings.Default.ForeColor);
            BackColor = SettingsUtilities.StringToColor(WsdlClientSettings.Default.BackColor);

            mLock = new object();
            mDataManager = Mgr;
            mArduinoEnabled = ArduinoEnabled;
            mUvEnabled = DisplayUV;
            // Station power and battery squares are shown only when Arduino data is off.
            lblPwr.Visible =
            lbPower.Visible =
            lblStationBattery.Visible =
            lbStationBattery.Visible = !ArduinoEnabled;

            // Without Arduino data there is no signal panel, so the battery and caption panels
            // move up to y=50 and y=80 and the form shrinks to 165 high, its minimum height.
            if (!ArduinoEnabled)
            {
                pnlSignalStrength.Visible = false;
                pnlBatteryStatus.Location = new Point(1, 50);
                pnlLabels.Location = new Point(1, 80);
                Size = new System.Drawing.Size(Width, 165);
            }
            // Sensor slot 0 of the data manager is excluded, so its SensorCount of 5 gives 4
            // wireless columns.
            mNumWirelessTempSensors = mDataManager.SensorCount - 1;
            InitializePowerBarPanel();
            UpdateAll();
            StartTimer();
        }

        // Rtns # wireless sensors (excludes those integral with console: wind,
        // rain, uv)
        public int WirelessSensorCount { get { return mNumWirelessTempSensors; } }

        private void InitializePowerBarPanel()
        {
            pnlSignalStrength.SuspendLayout();
            pnlBatteryStatus.SuspendLayout();
            pnlLabels.SuspendLayout();
            this.SuspendLayout();

            // One bar per wireless temperature sensor, plus wind, rain and
            // (when enabled) UV
            int NUM_BARS = (mNumWirelessTempSensors) + (mUvEnabled ? 3 : 2);
            // With 4 temperature sensors and UV on, NUM_BARS is 7, so wind is 4, rain 5 and UV 6;
            // with UV off, NUM_BARS is 6, wind 4, rain 5 and mUvIdx -1.
            mWindIdx = mUvEnabled ? (NUM_BARS-3):(NUM_BARS-2);
            mRainIdx = mUvEnabled ? (NUM_BARS - 2) : (NUM_BARS - 1);
            mUvIdx = mUvEnabled ? (NUM_BARS - 1) : -1;

            mChBars = new SignalPowerBar [NUM_BARS];
            mRfPowers = new Label[NUM_BARS];
            mSensors = new Label[NUM_BARS];
            mChLabels = new Label[NUM_BARS];
            // Every row steps 40 pixels per column, so bars, dBm text, battery squares and
            // captions stay lined up.
            int SPACING = 40;

            int X0 = 110;
            // The 36-wide dBm label starts 12 pixels left of its 15-wide bar, centering the text
            // over the bar.
            int X0_B = 98;                
            int X0_H = 109;

            int Y1 = 24;
            int Y0 = 1; 
            int Y2 = 4; 

            int X0_L = 110;
            int Y0_L = 1;
            int DY_L = 16;
            Color COLOR_BK       = BackColor;
            Color COLOR_HDR      = BackColor;
            Font FNT = new Font("Trebuchet MS", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));        

            for (int i = 0; i < mChBars.Length; ++i)
            {
                mChBars[i] = new SignalPowerBar();
                mChBars[i].Location = new System.Drawing.Point(X0, Y1);
                mChBars[i].BackColor = COLOR_BK;
                mChBars[i].BackgroundImageLayout = ImageLayout.None;
                mChBars[i].BorderStyle = BorderStyle.FixedSingle;
                mChBars[i].Name = "pbch" + i.ToString();
                mChBars[i].Size = new System.Drawing.Size(15, 70);
                mChBars[i].TabIndex = 100+i;
                mChBars[i].Value = 0;
                X0 += SPACING;
                pnlSignalStrength.Controls.Add(mChBars[i]);
            }
            for (int i = 0; i < mRfPowers.Length; ++i)
            {
                mRfPowers[i] = new Label();
                mRfPowers[i].Font = FNT;
                mRfPowers[i].Location = new System.Drawing.Point(X0_B, Y0);
                mRfPowers[i].Size = new System.Drawing.Size(36, 15);
                mRfPowers[i].TabIndex = 200+i;
                mRfPowers[i].Text = "-108";
                mRfPowers[i].TextAlign = ContentAlignment.MiddleCenter;
                mRfPowers[i].Name = "dbm" + i.ToString();             
                X0_B += SPACING;
                pnlSignalStrength.Controls.Add(mRfPowers[i]);
            }

            for (int i = 0; i < mSensors.Length; ++i)
            {
                mSensors[i] = new Label();
                mSensors[i].BackColor = COLOR_HDR;
                mSensors[i].BorderStyle = BorderStyle.Fixed3D;
                mSensors[i].Font = FNT;
                mSensors[i].Location = new System.Drawing.Point(X0_H, Y2);
                mSensors[i].Name = "bat" + i.ToString();
                mSensors[i].Size = new System.Drawing.Size(15, 15);
                mSensors[i].TabIndex = 300 + i;
                mSensors[i].TextAlign = ContentAlignment.MiddleCenter;
                X0_H += SPACING;
                pnlBatteryStatus.Controls.Add(mSensors[i]);
            }
            for (int i = 0; i < mChLabels.Length; ++i)
            {
                // Odd columns drop their caption 16 pixels so neighboring captions do not overlap.
                bool ODD = ((i & 0x01) == 0x01);

                mChLabels[i] = new Label();
                mChLabels[i].AutoSize = true;
                mChLabels[i].Font = FNT;
                mChLabels[i].Location = new System.Drawing.Point(X0_L, ODD ? (Y0_L + DY_L):Y0_L);
                mChLabels[i].Name = "lbch" + i.ToString();
                mChLabels[i].Size = new System.Drawing.Size(15, 18);
                mChLabels[i].TabIndex = 400 + i;
                mChLabels[i].Text = i.ToString();
                mChLabels[i].TextAlign = ContentAlignment.MiddleCenter;
                X0_L += SPACING;
                pnlLabels.Controls.Add(mChLabels[i]);
            }

            // With 7 columns the panels are 107+280=387 wide and the form keeps its 640 minimum;
            // with 21 columns the form grows to 960.
            int WIDTH = Math.Max(640, 120 + (SPACING*NUM_BARS));
            int WIDTH2 = 107 + (SPACING * NUM_BARS);

            // The no-recent-data legend swatch takes the form background, the same color UpdateAll
            // uses for stale sensors.
            lbLegendNoRecentData.BackColor = BackColor;

            pnlSignalStrength.Size = new System.Drawing.Size(WIDTH2, pnlSignalStrength.Size.Height);
            pnlBatteryStatus.Size = new System.Drawing.Size(WIDTH2, pnlBatteryStatus.Size.Height);
            pnlLabels.Size = new System.Drawing.Size(WIDTH2, pnlLabels.Size.Height);

            this.Size = new System.Drawing.Size(WIDTH, this.Size.Height);

            pnlSignalStrength.ResumeLayout();
            pnlBatteryStatus.ResumeLayout();
            pnlLabels.ResumeLayout();
            this.ResumeLayout();
        }

        /// <summary>
        /// Replaces captions with the given names; null is ignored and extra names beyond the
        /// column count are dropped.
        /// </summary>
        public void SetSensorNames(String[] Names)
        {
            if (Names == null) return;
            int N = Names.Length;
            if (N > mChLabels.Length) N = mChLabels.Length;

            // Layout labels 
            int X0_L = 116;
            int DX_L = 40;
            for (int i = 0; i < N; ++i)
            {                
                // Names are drawn at 8 points, smaller than the 9.75 used for the default numbers.
                Font Fn = new Font(mChLabels[i].Font.FontFamily, 8);
                mChLabels[i].Font = Fn;


                // Calculate new width                
                mChLabels[i].Text = Names[i];
                mChLabels[i].Refresh();
                // Reads the AutoSize width that results from the new text, used to center the
                // caption.
                int W = mChLabels[i].Size.Width;

                // Calculate new location
                Point Pt = mChLabels[i].Location;           
                // Centers the caption on x = 116 + 40i; for i=2 and a 30-pixel width, X =
                // 116+80-15 = 181.
                Pt.X = X0_L + i*DX_L - W/2;
                mChLabels[i].Location = Pt;
                mChLabels[i].Refresh();
            }

            // Reloads colors from settings, then keeps the legend swatch matched to the
            // background.
            ForeColor = SettingsUtilities.StringToColor(WsdlClientSettings.Default.ForeColor);
            BackColor = SettingsUtilities.StringToColor(WsdlClientSettings.Default.BackColor);
            lbLegendNoRecentData.BackColor = BackColor;
            for (int i = 0; i < mChBars.Length; ++i)
            {
                // Bars draw their foreground in the background color.
                mChBars[i].ForeColor = BackColor;
            }
            // White text on the default SlateGray is switched to black.
            if (BackColor == Color.SlateGray && ForeColor == Color.White) ForeColor = Color.Black;
        }
        

        #region Events

        private void StartTimer()
        {
            TimerCallback TimerDelegate = new TimerCallback(RefreshEvent);
            // First tick after 10 s, then every 10 s, on a thread-pool thread.
            mRefreshTimer = new System.Threading.Timer(TimerDelegate, null, 10000, 10000);
        }

        private void RefreshEvent(Object sender)
        {
            if (this == null)
                return;

            if (this.Disposing)
                return;

            if (mClosing == true)
                return;

            // The timer thread cannot touch controls, so UpdateAll is run through Invoke; any
            // exception from Invoke is swallowed and the tick is skipped.
            RefreshCallback D = new RefreshCallback(UpdateAll);
            try
            {
                this.Invoke(D);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Colors each battery square Lime for OK and Firebrick for low when its data is valid,
        /// otherwise the form background to mean no recent data.
        /// </summary>
        private void UpdateAll()
        {
            if (this == null)
                return;

            if (this.Disposing)
                return;

            lock (mLock)
            {
                if (this.mClosing == true) return;

                WMR100DataRecord  R = mDataManager.RawData;

                if (mDataManager.StationValid)
                {
                    lbPower.BackColor =  R.StationPower ? Color.Lime : Color.Firebrick;
                    lbStationBattery.BackColor = R.StationBattery ? Color.Lime : Color.Firebrick;
                }
                else
                {
                    lbPower.BackColor = this.BackColor;
                    lbStationBattery.BackColor = this.BackColor;
                }
                mSensors[mWindIdx].BackColor = mDataManager.WindValid ? (R.WindBattery ? Color.Lime : Color.Firebrick) : this.BackColor;
                mSensors[mRainIdx].BackColor = mDataManager.RainValid ? (R.RainBattery ? Color.Lime : Color.Firebrick) : this.BackColor;
                if (mUvEnabled)
                    mSensors[mUvIdx].BackColor = mDataManager.UvValid ? (R.UvBattery ? Color.Lime : Color.Firebrick) : this.BackColor;

                // Bounds the loop by the manager's current SensorCount as well as the column
                // count.
                int K = Math.Min(mNumWirelessTempSensors, mDataManager.SensorCount);
                int i;
                for (i = 0; i < K; ++i)
                {
                    mSensors[i].Visible = true;
                    mSensors[i].BackColor =
                        mDataManager.TemperatureValid(i+1) ? 
                                (R.SensorBatteries[i+1] ? Color.Lime : Color.Firebrick) :
                                this.BackColor;                
                }
                for (; i < mNumWirelessTempSensors; ++i) 
                    mSensors[i-1].Visible = false;

                // Update signal strengths
                if (mArduinoEnabled)
                    UpdateSignalStrengths();
            }
        }

        // Updates when new data becomes valid, or old data expires (set to zero)
        private void UpdateSignalStrengths()
        {
            // A null Temperature array hides the whole signal panel.
            SignalStrengths S = mDataManager.SensorSignalStrengths;
            if (S.Temperature == null)
            {
                pnlSignalStrength.Visible = false;
                return;
            }

            pnlSignalStrength.Visible = true;
            int K = Math.Min(mNumWirelessTempSensors, S.Temperature.Length);
            int i;
            for (i = 0; i < K; ++i)
                updatePwr(ref mRfPowers[i], ref mChBars[i], mDataManager.TemperatureValid(i+1), S.Temperature[i+1]);
            for (; i < mNumWirelessTempSensors; ++i)
            {
                mChBars[i-1].Visible = false;
                mRfPowers[i-1].Visible = false;
            }
            // Wind, rain and UV use their own fields and fixed columns after the temperature
            // columns.
            updatePwr(ref mRfPowers[mWindIdx], ref mChBars[mWindIdx], mDataManager.WindValid, S.Wind);
            updatePwr(ref mRfPowers[mRainIdx], ref mChBars[mRainIdx], mDataManager.RainValid, S.Rain);
            if (mUvEnabled)
                updatePwr(ref mRfPowers[mUvIdx], ref mChBars[mUvIdx], mDataManager.UvValid, S.Uv);
            lbSignalStrength.Visible = true;
            lbRfPower.Visible = true;
        }

        /// <summary>
        /// Shows or hides one column's dBm label and bar together.
        /// </summary>
        private void updatePwr(ref Label Lb, ref SignalPowerBar Pb, bool Valid, double SignalStrength)
        {
            // Invalid data, NaN or exactly 0.0 hides both controls.
            if ((!Valid) || double.IsNaN(SignalStrength) || SignalStrength == 0.0)            
            {
                Lb.Visible = false;
                Pb.Visible = false;
                return;
            }
            // Whole dBm only, so -87.4 displays as -87.
            Lb.Text = SignalStrength.ToString("F0");
            Lb.Visible = true;
            Pb.Value = Ss2Pb(SignalStrength);
            Pb.Visible = true;
        }

        // Convert -120dBm..-42dBm to 0-100 power bar
        private int Ss2Pb(double SignalStrength)
        {
            // Normalizes onto -120..-42 and applies a 0.7 power, which lifts weak signals: -81 dBm
            // gives 0.5, 0.5^0.7 is about 0.616, so the bar is 62.
            double X = (SignalStrength - ((double)-120)) / ((double)(-42- (-120)));
            X = 100.0 * Math.Pow(X, 0.7);
            int Xi = (int)Math.Round(X);
            // Readings stronger than -42 dBm exceed 100 and are clamped.
            Xi = Math.Min(100, Xi);
            Xi = Math.Max(0, Xi);
            return Xi; 
        }
        #endregion

        #region Closing and Disposing

        private void BatteryStatus_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (mRefreshTimer != null)
            {
                // Disables further ticks; the form's closing flow has no other shown way to stop
                // the timer.
                mRefreshTimer.Change(-1, -1);               
                mRefreshTimer = null;
            }
        }

        /// <summary>
        /// Releases designer components, then lets Form dispose its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
    }
}
