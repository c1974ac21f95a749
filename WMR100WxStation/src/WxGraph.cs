using System;
using System.Drawing;
using System.Windows.Forms;

using ZedGraph;

namespace WMR100WxStation
{
    /// <summary>
    /// WxGraf is an instance of a Weather Station graph.
    /// </summary>
    public class WxGraph
    {
        private GroupBox gbGraph;
        private ZedGraphControl zgGraph;
        private TextBox lbNoGraphData;

        // Localization
        private System.Resources.ResourceManager mLocalizedStrings;

        // Series configuration
        private WxGraphType mGraphType;
        private bool mRemoveAtmosphericTides;
        private bool mShowPointValues;
        private bool mDrawRainRate;
        private bool mDrawRh;
        private bool mDynamicGraphColors;
        private int mWindDirectionReference;

        // Graph colors.    Except where noted, these are intended to be null
        // after destruction of the owning object.

        private Color[] mTempColors;
        private Color[] mDewPtColors;
        private Color[] mRhColors;

        private Color mRainColor;
        private Color mRainRateColor;
        private Color mWindGustColor;
        private Color mWindSpeedColor;
        private Color mWindDirColor;
        private Color mBaroColor;
        private Color mRawBaroColor;
        private Color mUvColor;

        // Weather data graphing helpers
        private Atmosphere mAtmosphere;
        private bool mHaveWeatherJack;
        private double[] mWeatherJackFIR;

        // Weather log
        private WxLog mLog;

        // Dynamic graph properties
        private WxUnits mWxDataUnits = WxDataConstants.DataUnits;
        private WxUnits mWxDisplayUnits = WxDataConstants.DataUnits;
        private int mRow;
        private int mCol;
        private bool mNeedRefresh;
        private BarometerGraphType mBarometerGraphType = BarometerGraphType.QNH;
        private bool mUpdatingGui;
        private TimeSpan mGraphLength = new TimeSpan(1, 0, 0, 0);
        private WindGustGraphType mWindGustGraphType = WindGustGraphType.PeakHold;
        private bool mDrawTemp = true;
        private bool mDrawDp = true;
        private bool mDrawFpNotDp = true;
        private int[] mSensorGraphList = { 1, 0 };
        private bool mGraphWindWraps = true;
        private double mDblGraphGapLimit;
        private TimeSpan mTsGraphGapLimit = new TimeSpan(0, 5, 0);

        private bool mBoldFont;
        private float mRelativeFontSize = 1.0f;
        private float mRelativeLineWidth = 1.0f;
        public event EventHandler Selected;

        /// <summary>
        /// Adds a chart and a hidden no-data box to the caller's group box. CreateGraph must run
        /// before SetColors and SetGraphSize, because both index Y2AxisList[1], which CreateGraph
        /// adds. Row and Column are only stored for callers.
        /// </summary>
        public WxGraph(ref GroupBox Parent, int Row, int Column, WsdlGraphColors Colors)
        {
            // Save parameters
            gbGraph = Parent;
            mRow = Row;
            mCol = Column;

            // Get localized versions of some commonly used strings
            mLocalizedStrings = new System.Resources.ResourceManager("WMR100WxStation.WxStationGraphicsStrings", GetType().Assembly);

            RefreshGraphGapLimit();

            // Create the graph area related controls.   They will not be visible if
            // no graphs are created.
            this.lbNoGraphData = new TextBox();
            this.zgGraph = new ZedGraphControl();
            // The chart makes its window at once; Mono puts it into the group box's window only if
            // that exists, or else when the box shows, which misses a chart hidden for no data.
            IntPtr gbHandle = this.gbGraph.Handle;
            this.zgGraph.SuspendLayout();
            this.lbNoGraphData.SuspendLayout();
            this.gbGraph.SuspendLayout();
            this.gbGraph.Controls.Add(this.lbNoGraphData);
            this.gbGraph.Controls.Add(this.zgGraph);

            // 
            // gbGraph
            // 
            this.gbGraph.Font = new Font("Trebuchet MS", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.gbGraph.Location = new Point(12, 135);
            this.gbGraph.Name = "gbGraph";
            this.gbGraph.TabIndex = 32;
            this.gbGraph.TabStop = false;
            this.gbGraph.Text = "Graph";
            // 
            // lbNoGraphData
            // 
            this.lbNoGraphData.Font = new Font("Trebuchet MS", 18F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lbNoGraphData.ForeColor = Color.DarkGray;
            // TextBox does not accept a transparent BackColor, so the group box color is rebuilt
            // with full alpha.
            this.lbNoGraphData.BackColor = Color.FromArgb(this.gbGraph.BackColor.R, this.gbGraph.BackColor.G, this.gbGraph.BackColor.B);
            this.lbNoGraphData.Location = new Point(8, 16);
            this.lbNoGraphData.Name = "lbNoGraphData";
            int fontHeight = this.lbNoGraphData.Font.Height;
            this.lbNoGraphData.Size = new Size(100, fontHeight + 8);
            this.lbNoGraphData.TabIndex = 32;
            this.lbNoGraphData.TextAlign = HorizontalAlignment.Center;
            this.lbNoGraphData.ReadOnly = true;
            // Both children share one GotFocus handler, which raises Selected.
            this.lbNoGraphData.GotFocus += new EventHandler(Control_GotFocus);
            this.lbNoGraphData.Text = mLocalizedStrings.GetString("lbNoGraphData");
            this.lbNoGraphData.Visible = false;
            // 
            // zgGraph
            // 
            this.zgGraph.GraphPane.IsFontsScaled = true;
            this.zgGraph.Font = new Font("Trebuchet MS", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.zgGraph.Location = new Point(6, 20);
            this.zgGraph.Margin = new Padding(3, 4, 3, 4);
            this.zgGraph.ScrollGrace = 0;
            this.zgGraph.ScrollMaxX = 0;
            this.zgGraph.ScrollMaxY = 0;
            this.zgGraph.ScrollMaxY2 = 0;
            this.zgGraph.ScrollMinX = 0;
            this.zgGraph.ScrollMinY = 0;
            this.zgGraph.ScrollMinY2 = 0;
            this.zgGraph.TabIndex = 0;
            this.zgGraph.TabStop = false;
            // Under Mono no zoom by dragging: its frame is drawn by gdi32, which Mono lacks (the wheel zooms).
            if (Type.GetType("Mono.Runtime") != null)
                this.zgGraph.ZoomButtons = MouseButtons.None;
            this.zgGraph.GotFocus += new EventHandler(Control_GotFocus);
            // Under Mono a click focuses the chart only while the form holds the focus, which the
            // highlight takes away (a new border remakes the chart's window); the chart is entered.
            this.zgGraph.Enter += delegate { this.zgGraph.Focus(); };

            this.CreateGraph(this.zgGraph);

            // Set up the colors of the graph components
            SetColors(Colors);

            // Adjust dynamic properties
            this.SetGraphSize();

            // New dynamic containers set up, resume layout
            this.zgGraph.ResumeLayout(false);
            this.lbNoGraphData.ResumeLayout(false);
            this.gbGraph.ResumeLayout(false);

        }

        /// <summary>
        /// Disposes only the chart; the group box belongs to the caller. Repeated calls do nothing,
        /// but members that use zgGraph afterward throw NullReferenceException.
        /// </summary>
        public void Dispose()
        {
            if (zgGraph != null)
            {
                zgGraph.Dispose();
                zgGraph = null;
            }
        }

        /// <summary>
        /// Use before making extensive changes to the GUI elements of the graph display.
        /// </summary>
        public void SuspendLayout()
        {
            zgGraph.SuspendLayout();
            lbNoGraphData.SuspendLayout();
        }

        public void ResumeLayout(bool PerformLayout)
        {
            zgGraph.ResumeLayout(PerformLayout);
            lbNoGraphData.ResumeLayout(PerformLayout);
        }

        /// <summary>
        /// Get the graph's row position in the display area.
        /// </summary>
        public int Row
        {
            get { return mRow; }
        }

        /// <summary>
        /// Get the graph's column location in the display area
        /// </summary>
        public int Column
        {
            get { return mCol; }
        }

        /// <summary>
        /// Get the graph's size, as of this moment (changes with window resize)
        /// </summary>
        public Size GraphSize
        {
            get { return zgGraph.Size; }
        }

        /// <summary>
        /// Indicate if this graph is highlighted or not.
        /// </summary>
        public bool Highlighted
        {
            get
            {
                return (zgGraph.BorderStyle != BorderStyle.None);
            }
            set
            {
                zgGraph.BorderStyle = value ? BorderStyle.FixedSingle : BorderStyle.None;
                // The no-data box mirrors the chart border, so highlighting shows on whichever of
                // the two is visible.
                lbNoGraphData.BorderStyle = zgGraph.BorderStyle;
            }
        }

        /// <summary>
        /// Save a rendering of the graph area to an image file of the specified size and type
        /// </summary>
        public void SaveImage(string Path, int Width, int Height, System.Drawing.Imaging.ImageFormat Format)
        {
            // Define an image file of the requested size
            // Defaults to current graph size
            if (Width <= 0)
            {
                // Zero or negative sizes fall back to the chart's current on-screen size.
                Width = this.zgGraph.Width;
            }
            if (Height <= 0)
            {
                Height = this.zgGraph.Height;
            }
            Bitmap img = new Bitmap(Width, Height);

            // Render the graph into the Bitmap at high resolution, which
            // hopefully compensates for the high DPI displays nowadays.
            // Creating an image from ZedGraph is normally low resolution, suitable only for screen display.
            img = this.zgGraph.GraphPane.GetImage(Width, Height, 300, false);

            // Save the bitmap to the indicated file in the indicated file format (through a
            // stream, so the path is resolved like the program's other file paths)
            using (System.IO.Stream s = System.IO.File.Create(Path))
            {
                img.Save(s, Format);
            }

            // Done
            return;

        }

        /// <summary>
        /// Get the title of the graph as currently displayed.
        /// </summary>
        public string Title
        {
            get { return gbGraph.Text; }
        }

        public void ResizeGraphics()
        {
            // Adjust dynamic controls
            SetGraphSize();
            // Only marks the chart stale; it is redrawn on the next Draw call.
            mNeedRefresh = true;
        }

        /// <summary>
        /// Stop all change related events in the GUI elements of this graph.
        /// </summary>
        public bool IgnoreFocusChanges
        {
            get { return mUpdatingGui; }
            set { mUpdatingGui = value; }
        }

        public void Draw(bool Forced)
        {
            // Setters only raise mNeedRefresh, so the full rebuild happens here once however many
            // settings changed.
            if (mNeedRefresh || Forced)
            {
                DrawNewGraph();
                mNeedRefresh = false;
            }
        }

        /// <summary>
        /// Keeps the gap limit in two forms: a TimeSpan for graphs that compare raw record times,
        /// and a day count for graphs that compare XDate values. Call it again after the setting
        /// changes; nothing here watches it.
        /// </summary>
        public void RefreshGraphGapLimit()
        {
            int Temp = WsdlClientSettings.Default.GraphGapLimitMinutes;
            if (Temp == 0)
            {
                // Zero means no limit in practice: one year in minutes, 525600. The minute
                // argument of TimeSpan may exceed 59.
                Temp = 365 * 24 * 60;
            }
            mTsGraphGapLimit = new TimeSpan(0, Temp, 0);

            System.DateTime baseDate = new System.DateTime(2000 /* A leap year */, 1, 1, 0, 0, 0, 0);
            System.DateTime tempDate = baseDate + mTsGraphGapLimit;

            // This is a difference of two XDate values, which count days. A 5-minute limit gives
            // 5/1440 = 0.003472.
            mDblGraphGapLimit = new XDate(tempDate) - new XDate(baseDate);
        }

        /// <summary>
        /// Change the colors of the graph components.   Must be set before creating a graph.
        /// </summary>
        public void SetColors(WsdlGraphColors Colors)
        {
            // Line colors take effect at the next redraw; pane, axis and text colors are applied
            // to the pane now.
            this.mRainColor = SettingsUtilities.StringToColor(Colors.Rain);
            this.mRainRateColor = SettingsUtilities.StringToColor(Colors.RainRate);
            this.mWindDirColor = SettingsUtilities.StringToColor(Colors.WindDirection);
            this.mWindGustColor = SettingsUtilities.StringToColor(Colors.WindGust);
            this.mWindSpeedColor = SettingsUtilities.StringToColor(Colors.WindSpeed);
            this.mBaroColor = SettingsUtilities.StringToColor(Colors.Barometer);
            this.mRawBaroColor = SettingsUtilities.StringToColor(Colors.RawBarometer);
            this.mUvColor = SettingsUtilities.StringToColor(Colors.UV);

            Color BackgroundColor = SettingsUtilities.StringToColor(Colors.Background);
            GraphPane gp = this.zgGraph.GraphPane;
            gp.Chart.Fill = new Fill(BackgroundColor);

            Color PanelBackgroundColor = SettingsUtilities.StringToColor(Colors.PanelBackground);
            gp.Fill = new Fill(PanelBackgroundColor);
            gp.Legend.Fill = new Fill(PanelBackgroundColor);

            Color AxisColor = SettingsUtilities.StringToColor(Colors.Grid);
            gp.XAxis.Color = AxisColor;
            gp.XAxis.MajorGrid.Color = AxisColor;
            gp.XAxis.MajorTic.Color = AxisColor;
            gp.XAxis.MinorTic.Color = AxisColor;
            gp.YAxis.Color = AxisColor;
            gp.YAxis.MajorGrid.Color = AxisColor;
            gp.YAxis.MajorTic.Color = AxisColor;
            gp.YAxis.MinorTic.Color = AxisColor;
            gp.Y2Axis.MajorTic.Color = AxisColor;
            gp.Y2Axis.MinorTic.Color = AxisColor;
            gp.Y2AxisList[1].MajorTic.Color = AxisColor;
            gp.Y2AxisList[1].MinorTic.Color = AxisColor;

            Color TextColor = SettingsUtilities.StringToColor(Colors.AxisText);
            gp.XAxis.Scale.FontSpec.FontColor = TextColor;
            gp.YAxis.Scale.FontSpec.FontColor = TextColor;
            gp.Y2Axis.Scale.FontSpec.FontColor = TextColor;
            gp.Y2AxisList[1].Scale.FontSpec.FontColor = TextColor;

            this.mTempColors = SettingsUtilities.ScToColors(Colors.Temps);
            this.mDewPtColors = SettingsUtilities.ScToColors(Colors.DewPts);
            this.mRhColors = SettingsUtilities.ScToColors(Colors.RHs);
            this.mDynamicGraphColors = Colors.DynamicTemperatureColors;

            this.mBoldFont = Colors.BoldFont;
            this.mRelativeFontSize = Colors.RelativeFontSize;
            this.mRelativeLineWidth = Colors.RelativeLineWidth;

            this.mNeedRefresh = true;
        }

        /// <summary>
        /// Sets no refresh flag, so the new sizes show at the next rebuild from another cause or a
        /// forced Draw.
        /// </summary>
        public void SetThickness(bool BoldFont, float RelativeFontSize, float RelativeLineThickness)
        {
            this.mBoldFont = BoldFont;
            this.mRelativeFontSize = RelativeFontSize;
            this.mRelativeLineWidth = RelativeLineThickness;
        }

        /// <summary>
        /// Set the data units currently active in the system
        /// </summary>
        /// <param name="DataUnits"></param>
        /// <param name="DisplayUnits"></param>
        public void SetUnits(WxUnits DataUnits, WxUnits DisplayUnits)
        {
            // DataUnits describe the log records and DisplayUnits the axes. Every series converts
            // from one to the other while plotting.
            mWxDataUnits = DataUnits;
            mWxDisplayUnits = DisplayUnits;
            mNeedRefresh = true;
        }

        /// <summary>
        /// Change some of the colors in the graph.  Does not affect other GUI elements.
        /// </summary>
        /// <param name="Temp"></param>
        /// <param name="DewPt"></param>
        /// <param name="Rh"></param>
        public void SetTemperatureColors(System.Collections.Specialized.StringCollection Temp,
                                         System.Collections.Specialized.StringCollection DewPt,
                                         System.Collections.Specialized.StringCollection Rh)
        {
            this.mTempColors = SettingsUtilities.ScToColors(Temp);
            this.mDewPtColors = SettingsUtilities.ScToColors(DewPt);
            this.mRhColors = SettingsUtilities.ScToColors(Rh);

            // Refresh graph if we are displaying this kind...
            if (mGraphType == WxGraphType.Temperature)
            {
                this.mNeedRefresh = true;
            }
        }

        public bool ShowPointValues
        {

            get
            {
                // The getter reloads the field from the control, which can also be toggled from
                // the chart's context menu.
                mShowPointValues = zgGraph.IsShowPointValues;
                return mShowPointValues;
            }
            set
            {
                mShowPointValues = value;
                if (mShowPointValues != zgGraph.IsShowPointValues)
                {
                    zgGraph.IsShowPointValues = value;
                }
            }
        }

        public bool DrawTemperature
        {
            get
            {
                return mDrawTemp;
            }
            set
            {
                if (mDrawTemp != value)
                {
                    mDrawTemp = value;
                    // Refresh graph if we are displaying this kind...
                    if (mGraphType == WxGraphType.Temperature)
                    {
                        this.mNeedRefresh = true;
                    }

                }
            }
        }

        public bool DrawDewPoint
        {
            get
            {
                return mDrawDp;
            }
            set
            {
                if (mDrawDp != value)
                {
                    mDrawDp = value;
                    // Refresh graph if we are displaying this kind...
                    if (mGraphType == WxGraphType.Temperature)
                    {
                        this.mNeedRefresh = true;
                    }

                }
            }
        }

        public bool DrawRH
        {
            get
            {
                return mDrawRh;
            }
            set
            {
                if (value != this.mDrawRh)
                {
                    mDrawRh = value;
                    // Refresh graph if we are displaying this kind...
                    if (mGraphType == WxGraphType.Temperature)
                    {
                        this.mNeedRefresh = true;
                    }
                }
            }
        }

        public bool DrawFrostPointNotDewPoint
        {
            get
            {
                // Normally, it's a dew point graph
                return mDrawFpNotDp;
            }
            set
            {
                if (value != mDrawFpNotDp)
                {
                    mDrawFpNotDp = value;
                    // Refresh graph if we are displaying this kind...
                    if (mGraphType == WxGraphType.Temperature)
                    {
                        this.mNeedRefresh = true;
                    }

                }
            }
        }

        public bool DynamicTemperatureColors
        {
            set
            {
                if (value != mDynamicGraphColors)
                {
                    mDynamicGraphColors = value;
                    // Refresh graph if we are displaying this kind...
                    if (mGraphType == WxGraphType.Temperature)
                    {
                        this.mNeedRefresh = true;
                    }

                }
            }
            get
            {
                return mDynamicGraphColors;
            }
        }

        public bool DrawRainRate
        {
            get { return this.mDrawRainRate; }
            set
            {
                if (value != this.mDrawRainRate)
                {
                    this.mDrawRainRate = value;
                    // Refresh graph if we are displaying the right series...
                    if (this.mGraphType == WxGraphType.Rain)
                    {
                        this.mNeedRefresh = true;
                    }
                }
            }
        }

        public bool GraphWindWraps
        {
            get { return this.mGraphWindWraps; }
            set
            {
                mGraphWindWraps = value;
                // Refresh graph if we are displaying the right series...
                if (mGraphType == WxGraphType.Wind)
                {
                    mNeedRefresh = true;
                }
            }
        }

        public int[] TempSensorList
        {
            // Copies in both directions, so the caller cannot change the list behind the graph.
            get { return (this.mSensorGraphList == null) ? null : (int[])this.mSensorGraphList.Clone(); }
            set
            {
                // null is stored as is and, unlike other values, requests no refresh. The
                // temperature graph then draws no sensors.
                if (value == null) { this.mSensorGraphList = null; return; }
                this.mSensorGraphList = (int[])value.Clone();
                if (mGraphType == WxGraphType.Temperature)
                {
                    this.mNeedRefresh = true;
                }
            }
        }

        public int WindReferenceDirection
        {
            get { return this.mWindDirectionReference; }
            set
            {
                // Only 0..11 are accepted, each step worth 30 degrees. Other values are ignored
                // without notice.
                if (value < 0 || value > 11) { return; }
                if (value != this.mWindDirectionReference)
                {
                    this.mWindDirectionReference = value;
                    // Refresh graph if we are displaying this kind...
                    if (mGraphType == WxGraphType.Wind)
                    {
                        this.mNeedRefresh = true;
                    }

                }
            }
        }

        public WindGustGraphType GustGraphType
        {
            get { return this.mWindGustGraphType; }
            set
            {
                if (mWindGustGraphType != value)
                {
                    mWindGustGraphType = value;
                    // Refresh graph if we are displaying this kind...
                    if (mGraphType == WxGraphType.Wind)
                    {
                        this.mNeedRefresh = true;
                    }

                }
            }
        }

        /// <summary>
        /// The FIR is copied. Enabled with a null FIR only narrows the barometer's minimum span and
        /// draws no filtered trace. No refresh is requested.
        /// </summary>
        public void SetWeatherJack(bool Enabled, double[] FIR)
        {
            this.mHaveWeatherJack = Enabled;
            this.mWeatherJackFIR = (FIR == null) ? null : (double[])FIR.Clone();
        }

        public void SetAtmosphere(ref Atmosphere Atm)
        {
            // Stored by reference. The QNH barometer graph dereferences it.
            this.mAtmosphere = Atm;
        }

        public void SetWeatherLog(ref WxLog Log)
        {
            // Until a log is set, DrawNewGraph only updates the title.
            this.mLog = Log;
        }

        public WxGraphType GraphType
        {
            get { return mGraphType; }
            set
            {
                if (mGraphType != value)
                {
                    mGraphType = value;
                    mNeedRefresh = true;
                }
            }
        }

        public BarometerGraphType BarometerGraph
        {
            get { return mBarometerGraphType; }
            set
            {
                if (mBarometerGraphType != value)
                {
                    // OR-ing keeps a refresh that is already pending, and adds one only when the
                    // barometer graph is showing.
                    this.mNeedRefresh |= this.mGraphType == WxGraphType.Barometer;
                    mBarometerGraphType = value;
                }
            }
        }

        public bool RemoveAtmosphericTides
        {
            get { return this.mRemoveAtmosphericTides; }
            set
            {
                if (mRemoveAtmosphericTides != value)
                {
                    this.mNeedRefresh |= this.mGraphType == WxGraphType.Barometer;
                    mRemoveAtmosphericTides = value;
                }
            }
        }

        public TimeSpan GraphLength
        {
            get { return mGraphLength; }
            set
            {

                if (value.TotalHours != mGraphLength.TotalHours)
                {
                    // Stored as given; SetGraphLength rounds to whole hours, but this setter does
                    // not.
                    mGraphLength = value;
                    this.mNeedRefresh = true;
                }
            }
        }

        /// <summary>
        /// Handle GotFocus for all children controls (event arguments can be ignored).
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Control_GotFocus(object sender, System.EventArgs e)
        {
            if (mUpdatingGui == false)
            {
                // GotFocus can come from either child. Selected is raised only when one of them
                // actually holds focus and the graph is not switching its own controls.
                if (this.lbNoGraphData.Focused || this.zgGraph.Focused)
                {
                    if (this.Selected != null) this.Selected(this, e);
                }
            }
        }

        /// <summary>
        /// Requires zgGraph to be in its parent group box already. The chart is fitted with 10 px
        /// left, 20 px top and 5 px right and bottom margins.
        /// </summary>
        private void SetGraphSize()
        {

            // Get the size that would be appropriate for our display

            Control c = (Control)zgGraph.Parent;

            GraphPane gp = this.zgGraph.GraphPane;

            // Put graph control exactly into place
            this.zgGraph.Location = new Point(10, 20);

            // Size the graph control to provide a given margin around the edges of the parent
            int NewWidth = c.Width - 15;
            int NewHeight = c.Height - 25;

            // Don't be excessively small (Can cause exceptions!)

            if (NewWidth < 100) { NewWidth = 100; }
            if (NewHeight < 100) { NewHeight = 100; }

            this.zgGraph.Size = new Size(NewWidth, NewHeight);

            // Adjust font sizes

            // Get the smallest dimension

            double SmallestDimension = Math.Min((double)NewWidth, (double)NewHeight);

            // Base the font size on the screen area.   Intended to look roughly
            // like the default font sizes when the graph window is 600 by 360 pixels

            // Compute a font size with height equal to 1/360th of our smallest dimension
            double desiredFontSize = (10.0 * SmallestDimension) / 360.0;

            // Don't want it to get very small, nor to get very large

            if (desiredFontSize < 10.0) { desiredFontSize = 10.0; }
            // Example: a 600 by 360 chart gives 10 pt, and a smaller side of 504 or more gives 14
            // pt. With IsFontsScaled on, ZedGraph multiplies font sizes by CalcScaleFactor, so
            // dividing here cancels it: 14 pt at a factor of 1.25 is set as 11.2.
            if (desiredFontSize > 14.0) { desiredFontSize = 14.0; }

            // Before we set the graph font, determine what the font scale factor is set to and compensate for it...
            // (it is nowdays set to factor in DPI scaling, since ZedGraph is not very DPI-aware)

            float FontSize = (float)(desiredFontSize / this.zgGraph.GraphPane.CalcScaleFactor());

            // Set the graph's scaled fonts
            try
            {
                gp.Legend.FontSpec.Size = gp.XAxis.Scale.FontSpec.Size = gp.Y2AxisList[1].Scale.FontSpec.Size =
                    gp.Y2Axis.Scale.FontSpec.Size = gp.YAxis.Scale.FontSpec.Size = FontSize;
            }
            catch {
                // MONO has the freaky habit of failing here, which means the display is likely to be useless ...
            }

            // Position empty display message
            lbNoGraphData.Size = new Size(NewWidth - 16, lbNoGraphData.Size.Height);
            // Centers the message vertically in the chart area, 8 px in from the left.
            lbNoGraphData.Location = new Point(8, NewHeight / 2 - lbNoGraphData.Size.Height / 2); ;

        }

        private void CreateGraph(ZedGraphControl z)
        {

            // Initial creation of the graph pane, before the data is added
            GraphPane gp = z.GraphPane;

            // Server-specific initial pane setup

            gp.Title.IsVisible = false;

            gp.Legend.FontSpec.Family = "Trebuchet MS";
            gp.Legend.FontSpec.Size = 13f;
            gp.Legend.Border.IsVisible = false;

            gp.Legend.IsShowLegendSymbols = false;

            // Dual axes

            gp.AddY2Axis("");
            gp.AddY2Axis("");
            // Y2AxisList[1] is a text axis holding the compass labels for the wind graph. The
            // color, font and size code all index it.
            gp.Y2AxisList[1].Type = AxisType.Text;


            // Turn off the axis titles

            gp.XAxis.Title.IsVisible = false;
            gp.YAxis.Title.IsVisible = false;
            gp.Y2Axis.Title.IsVisible = false;

            // Enable horizontal and vertical lines
            gp.XAxis.MajorGrid.IsVisible = true;
            gp.YAxis.MajorGrid.IsVisible = true;
            gp.Y2Axis.MajorGrid.IsVisible = false;
            gp.Y2Axis.MinorGrid.IsVisible = false;

            gp.XAxis.Type = AxisType.Date;
            gp.YAxis.Type = AxisType.Linear;

            gp.XAxis.MajorGrid.DashOff = gp.YAxis.MajorGrid.DashOff = 1.0f;
            gp.XAxis.MajorGrid.DashOn = gp.YAxis.MajorGrid.DashOn = 0.0f;

            // Disable zero lines
            gp.XAxis.MajorGrid.IsZeroLine = gp.YAxis.MajorGrid.IsZeroLine = gp.Y2Axis.MajorGrid.IsZeroLine = false;

            // Disable data range padding

            gp.XAxis.Scale.MinGrace = 0;
            // The date axis also gets its range set exactly by SetGraphXAxis, so the plot starts
            // and ends at the first and last samples.
            gp.XAxis.Scale.MaxGrace = 0;
            gp.YAxis.Scale.MinGrace = 0;
            gp.YAxis.Scale.MaxGrace = 0;

            // Initial graph axes calculation

            z.AxisChange();
            return;

        }

        private void SetGraphLength(TimeSpan NewLength)
        {
            // Truncate requests to hours

            int WholeHours = (int)Math.Round(NewLength.TotalHours);

            // Make sure its always at least 1
            if (WholeHours == 0)
            {
                // Math.Round uses banker's rounding: 1.5 h becomes 2, 2.5 h becomes 2, and
                // anything under 0.5 h becomes 0 and is raised to 1.
                WholeHours++;
            }

            this.mGraphLength = new TimeSpan(WholeHours, 0, 0);

            // Draws at once instead of marking the graph stale.
            this.DrawNewGraph();

            return;
        }

        /// <summary>
        /// The title is rebuilt even without a log. The draw methods below run only with a log of
        /// at least five records.
        /// </summary>
        private void DrawNewGraph()
        {
            string GroupTitle = "";

            switch (mGraphType)
            {
                case WxGraphType.Temperature:

                    if (mDrawTemp || mDrawDp)
                    {
                        // Show both temperature or dewpoint 

                        if (mDrawTemp)
                        {
                            GroupTitle += mLocalizedStrings.GetString("rbTemperature");
                        }

                        if (mDrawDp)
                        {
                            if (GroupTitle.Length > 0)
                            {
                                GroupTitle += ", ";
                            }
                            GroupTitle += mLocalizedStrings.GetString("DewPoint");
                        }

                        GroupTitle += " " + WxTemperatureUnit.ToString(this.mWxDisplayUnits.Temperature);
                    }

                    // Add RH info
                    if (mDrawRh)
                    {
                        if (GroupTitle.Length > 0)
                        {
                            GroupTitle += ", ";
                        }

                        GroupTitle += mLocalizedStrings.GetString("RH");
                    }

                    GroupTitle += " ";

                    break;

                case WxGraphType.Barometer:

                    string pType = mBarometerGraphType.ToString();
                    string pGraph = mLocalizedStrings.GetString("rbBarometer");
                    // The barometer type prefix is the enum name as is, not a localized string.
                    GroupTitle = pType + " " + pGraph + "  " + WxPressureUnit.ToString(this.mWxDisplayUnits.Pressure) + " ";
                    break;

                case WxGraphType.Wind:

                    string pWindGraph = mLocalizedStrings.GetString("rbWind");
                    GroupTitle = pWindGraph + "  " + WxSpeedUnit.ToString(this.mWxDisplayUnits.Wind) + " ";
                    break;

                case WxGraphType.Rain:

                    string pRainGraph = mLocalizedStrings.GetString("rbRain");
                    GroupTitle = pRainGraph + "  " + WxLengthUnit.ToString(this.mWxDisplayUnits.Rain) + " ";

                    break;

                case WxGraphType.UV:

                    GroupTitle = mLocalizedStrings.GetString("UvIndex") + " ";

                    break;

            }

            // Update the title for the graph pane as needed
            if (string.Compare(GroupTitle, gbGraph.Text, StringComparison.Ordinal) != 0)
            {
                // Assigning only on change avoids needless caption repaints on every redraw.
                gbGraph.Text = GroupTitle;
            }

            // Verify that the graph log is usable...
            // If not, we don't have enough data for the graph.

            if (mLog == null)
            {
                // Without a log, the chart keeps whatever it showed before.
                return;
            }

            // Compute when the graph would have started at the current time
            System.DateTime GraphEnd;

            if (mLog.Size > 0)
            {
                WxLogRecord LastRec = mLog[mLog.Size - 1];
                GraphEnd = LastRec.When;
            }
            else
            {
                // An empty log ends the window now; the no-data message follows anyway, since Size
                // is below 5.
                GraphEnd = System.DateTime.Now;
            }

            System.DateTime GraphStart;

            // DateTime subtraction throws ArgumentOutOfRangeException when the result would fall
            // before DateTime.MinValue, as with a very long GraphLength. The graph is then left as
            // it was.
            try
            {
                GraphStart = GraphEnd - this.mGraphLength;
            }
            catch {
                return;
            }

            // Find the log's starting point

            int StartIndex = mLog.FindCutoff(GraphStart);

            // Avoid making graphs that re super tiny at startup

            if (StartIndex < 0 || mLog.Size < 5)
            {
                // Show the "No Data" message

                this.mUpdatingGui = true;
                // Focus can move while controls are shown or hidden; mUpdatingGui keeps that from
                // raising Selected.
                this.zgGraph.Visible = false;
                this.lbNoGraphData.Visible = true;
                this.mUpdatingGui = false;

                // Bail out of all further graphing attempts

                return;
            }
            // We have data

            // Remove the "no data" message
            lbNoGraphData.Visible = false;


            // Draw the graph according to the requests

            GraphPane gp = this.zgGraph.GraphPane;

            // Set up contained config
            gp.XAxis.Scale.FontSpec.IsBold = this.mBoldFont;
            gp.YAxis.Scale.FontSpec.IsBold = this.mBoldFont;
            gp.Y2Axis.Scale.FontSpec.IsBold = this.mBoldFont;
            gp.Y2AxisList[1].Scale.FontSpec.IsBold = this.mBoldFont;

            this.zgGraph.Visible = true;

            // By default, show no right side scales
            gp.Y2Axis.IsVisible = false;
            // Each draw method turns on the right-hand axes it needs; the others stay hidden from
            // here.
            gp.Y2AxisList[1].IsVisible = false;

            switch (mGraphType)
            {

                case WxGraphType.Temperature:

                    DrawNewTemperatureGraph(StartIndex, this.mSensorGraphList);

                    break;

                case WxGraphType.Barometer:

                    DrawNewBarometerGraph(StartIndex);

                    break;

                case WxGraphType.Wind:

                    DrawNewWindGraph(StartIndex);

                    break;

                case WxGraphType.Rain:

                    DrawNewRainGraph(StartIndex);

                    break;

                case WxGraphType.UV:

                    DrawNewUvGraph(StartIndex);

                    break;

            }

        }

        private void SetGraphCurve(CurveList c)
        {
            GraphPane gp = this.zgGraph.GraphPane;
            gp.CurveList = c;
            return;
        }

        private void SetGraphXAxis(GraphPane gp, double StartTime, double EndTime)
        {

            // Plot the entire graph without exceeding the available area
            gp.XAxis.Scale.MinAuto = false;
            gp.XAxis.Scale.MaxAuto = false;
            gp.XAxis.Scale.Min = StartTime;
            gp.XAxis.Scale.Max = EndTime;

            return;
        }

        /// <summary>
        /// Fixes the speed scale on the left and the compass scale on the right. Direction curves
        /// plot on Y2Axis over 0..360, which stays hidden. The text axis Y2AxisList[1] spans
        /// positions 1..13, so its 13 labels fall at 0, 30, ... 360 degrees on the same heights.
        /// </summary>
        private void SetWindAxes(double maxSpeed, int dirShift)
        {
            GraphPane gp = this.zgGraph.GraphPane;

            // Pick up an appropriate 'capped' scale for wind speed

            double[] Scales = { 6.0, 12.0, 18.0, 36.0, 60.0, 120.0 };
            // Picks the first capped scale that reaches maxSpeed and stops at 120 however large
            // the speed. Example: a peak of 20 gives 36, exactly 18 gives 18, and 150 gives 120.
            uint Upper = 0;
            for (Upper = 0; Upper < Scales.Length - 1 && Scales[Upper] < maxSpeed; Upper++)
            {
                // Scan for the reach of the range
            }

            // This is the top end of the scale

            double YEnd = Scales[Upper];

            // Fix the speed axes to a suitable value

            gp.YAxis.Scale.MinAuto = false;
            gp.YAxis.Scale.MaxAuto = false;
            gp.Y2Axis.Scale.MinAuto = false;
            gp.Y2Axis.Scale.MaxAuto = false;
            gp.Y2AxisList[1].Scale.MinAuto = false;
            gp.Y2AxisList[1].Scale.MaxAuto = false;

            gp.YAxis.Scale.Min = 0.0;
            gp.YAxis.Scale.Max = YEnd;

            gp.Y2Axis.Scale.Min = 0.0;
            gp.Y2Axis.Scale.Max = 360.0;

            gp.Y2AxisList[1].Scale.Min = 1;
            gp.Y2AxisList[1].Scale.Max = 13;

            gp.YAxis.Scale.MajorStepAuto = false;
            gp.YAxis.Scale.MinorStepAuto = false;

            // Six major and 24 minor steps whatever the cap; for example, 36 gives majors of 6 and
            // minors of 1.5.
            gp.YAxis.Scale.MajorStep = YEnd / 6.0;
            gp.YAxis.Scale.MinorStep = YEnd / 24.0;

            // Figure out what sort of north direction convention is being used

            dirShift %= 12;

            // dirShift counts 30-degree steps and only reaches here through
            // mWindDirectionReference, which its setter holds to 0..11. The rotated list has 13
            // entries, so the same label appears at both the bottom and the top of the scale.
            string[] LabelsA = {"N","30","60","E","120","150","S","210", "240", "W", "300", "330"};
            string[] LabelsB = new string[13];

            // The first copy takes the labels from dirShift to the end (12 - dirShift of them).
            // The second wraps back to the start with one extra. Example: dirShift 3 gives
            // E,120,150,S,210,240,W,300,330,N,30,60,E.
            System.Array.Copy(LabelsA, dirShift, LabelsB, 0, 13-dirShift-1);
            System.Array.Copy(LabelsA, 0, LabelsB, 13-dirShift-1, dirShift+1);

            gp.Y2AxisList[1].Scale.TextLabels = LabelsB;

            gp.Y2Axis.IsVisible = false;
            gp.Y2AxisList[1].IsVisible = true;

            return;

        }

        /// <summary>
        /// Interpolate a data value paired with a wind direction as the wind direction approaches or leaves north.
        /// </summary>
        /// <param name="t1">The X value of the first point being interpolated.</param>
        /// <param name="t2">The X value of the second point being interpolated.</param>
        /// <param name="d1">The wind direction reading of the first point being interpolated.</param>
        /// <param name="d2">The wind direction reading of the second point being interpolated.</param>
        /// <returns>The interpolated value to use as the X where wind direction passes through north.</returns>
        private double InterpolateWindWrap(double t1, double t2, double d1, double d2)
        {

            // Watch for degenerate cases
            if (Math.Abs(d2 - d1) < 1e-100) { return t1; }

            // Don't be tricked by the north crossing when figuring out which way the
            // interpolation is going.

            if (d1 < d2)
            {
                // Equal directions return t1 rather than dividing by zero. Moving one reading down
                // by 360 unwraps the pair across north. When the readings differ by more than 180
                // degrees, which is when the caller uses this, the crossing lands between t1 and
                // t2.
                d2 -= 360.0;
            }
            else
            {
                d1 -= 360.0;
            } // Now d2 - d1 is always non-positive.

            // Linear interpolation to where the unwrapped direction reaches zero: t1 + (0 -
            // d1)*(t2 - t1)/(d2 - d1). Example, 350 at t1 then 10 at t2: d1 becomes -10, so dt =
            // (t2 - t1)/2, the midpoint. Example, 20 then 340: d2 becomes -20, so dt = 20*(t1 -
            // t2)/(-40), again (t2 - t1)/2.
            double dt = (d1 * (t1 - t2) / (d2 - d1));

            return t1 + dt;

        }

        private void AdjustLineItem(LineItem l, FontSpec font)
        {

            // Adjust the line properties of the passed items
            Line Line = (Line)l.Line;
            // Scales the width of a freshly made LineItem. A second call on the same item would
            // compound.
            Line.Width *= this.mRelativeLineWidth;

            // Only the first segment of a series carries a label, so a split series gets one
            // legend entry. Unlabeled segments are hidden from the legend. Text in the curve color
            // stands in for the symbols that CreateGraph turned off.
            if (l.Label.Text != null && l.Label.Text.Length > 0)
            {
                // Display our configured font size and color for the entry in the legend
                l.Label.FontSpec = new FontSpec(font);

                // Adjust filler properties
                l.Label.FontSpec.IsBold = this.mBoldFont;
                l.Label.FontSpec.FontColor = l.Color;
                l.Label.FontSpec.Size *= this.mRelativeFontSize;
            }
            else
            {
                // Omit other labels
                l.Label.IsVisible = false;
            }
        }

        /// <summary>
        /// Plots gust speed and average speed on the left axis and gust direction on the hidden
        /// 0..360 Y2Axis, each split into segments at time gaps.
        /// </summary>
        private void DrawNewWindGraph(int StartIndex)
        {
            GraphPane gp = this.zgGraph.GraphPane;

            // We will need up to four data series, and we don't know how much data we must examine until
            // we hit all of it.   We will break the data series up when a discontinuity in the data appears

            // We are going to draw wind gust (max), wind speed (avg), lulls (min), and direction

            PointPairList psGusts = new PointPairList();
            PointPairList psWind = new PointPairList();
            PointPairList psDir = new PointPairList();
            PointPairList CurrentDirAngle = new PointPairList();
            System.Collections.ArrayList GustLists = new System.Collections.ArrayList();
            System.Collections.ArrayList WindLists = new System.Collections.ArrayList();
            System.Collections.ArrayList DirLists = new System.Collections.ArrayList();  // We may have several data series for wind direction
            System.Collections.ArrayList CurrentDirAngleList = new System.Collections.ArrayList();

            XDate LastTime = new XDate(DateTime.UtcNow);
            XDate earliestTime = new XDate(3000, 1, 1);
            XDate latestTime = new XDate(1, 1, 1);

            // Remember the first plotted data pair for the axis setup
            // to avoid extreme extrapolation at the left edge...
            int FirstPlottedDataIndex = 0;

            // Measure size of wind data area

            int dataSize = 0;

            // Measure max wind speed so we can adjust when its excessive

            // Advance to the start time - wind filter width to avoid artifacts from discontinuities in the time series.

            int PreloadIndex = StartIndex - WindFilter.PreloadCount;
            // Starts up to PreloadCount records early so the filters below settle first. The
            // leading filtered samples are skipped when building segments.
            if (PreloadIndex < 0) { PreloadIndex = 0; }
            FirstPlottedDataIndex = StartIndex - PreloadIndex;

            // Find the start of data to plot

            for (int i = PreloadIndex; i < mLog.Size; i++)
            {
                WxLogRecord dataPoint = mLog[i];

                if (double.IsNaN(dataPoint.GustSpeed) || double.IsNaN(dataPoint.GustDirection) || double.IsNaN(dataPoint.AverageSpeed) || double.IsNaN(dataPoint.AverageDirection))
                {
                    // Data not all valid in this record
                    continue;
                }

                // The counting pass and the filling pass must apply the same NaN test, because the
                // arrays are sized by this count.
                dataSize += 1;
            }

            // See if we have enough data
            if (dataSize < 30 + WindFilter.PreloadCount)
            {
                // Show "No Data" messages
                this.zgGraph.Visible = false;
                this.lbNoGraphData.Visible = true;
                return;
            }

            // Real plotting time...

            double GuMax = 0.0;

            double[] GuDat = new double[dataSize];
            double[] GuDirDat = new double[dataSize];
            double[] WiDat = new double[dataSize];
            double[] WiDirDat = new double[dataSize];
            double[] TmDat = new double[dataSize];

            // We will set up the data in two passes.
            // The first pass puts the wind data into base physical units

            dataSize = 0;
            for (int i = PreloadIndex; i < mLog.Size; i++)
            {

                WxLogRecord dataPoint = mLog[i];

                if (double.IsNaN(dataPoint.GustSpeed) || double.IsNaN(dataPoint.GustDirection) || double.IsNaN(dataPoint.AverageSpeed) || double.IsNaN(dataPoint.AverageDirection))
                {
                    continue;
                }

                // Times are converted from log to display time before becoming XDate day numbers.
                // Speeds go to display units; directions stay in degrees.
                TmDat[dataSize] = ZedGraph.XDate.DateTimeToXLDate(WxDateUnit.Convert(dataPoint.When, mWxDataUnits.UseLocalTime, mWxDataUnits.UtcOffset, this.mWxDisplayUnits.UseLocalTime, this.mWxDisplayUnits.UtcOffset));
                GuDat[dataSize] = WxSpeedUnit.Convert(dataPoint.GustSpeed, this.mWxDataUnits.Wind, this.mWxDisplayUnits.Wind);
                WiDat[dataSize] = WxSpeedUnit.Convert(dataPoint.AverageSpeed, this.mWxDataUnits.Wind, this.mWxDisplayUnits.Wind);
                WiDirDat[dataSize] = dataPoint.AverageDirection;

                // Ignore wind speeds reported as negative - can happen with peak hold or smoothed strategies...
                if (dataPoint.GustSpeed >= 0.0)
                {
                    GuMax = Math.Max(GuMax, dataPoint.GustSpeed);
                }

                GuDirDat[dataSize] = dataPoint.GustDirection;

                dataSize += 1;

            }

            // Do the peak hold for wind speed gusts and average wind speed if required
            // Remember that the max gust values have prepared us for axis setup

            string sGusts = mLocalizedStrings.GetString("GustSpeed");

            switch (mWindGustGraphType)
            {

                case WindGustGraphType.Averaged:
                    sGusts = mLocalizedStrings.GetString("AverageGust");
                    GuDat = WindFilter.FilterAndClipNegativeValues(GuDat);
                    break;

                case WindGustGraphType.PeakHold:
                    sGusts = mLocalizedStrings.GetString("PeakGust");
                    GuDat = WindFilter.GustFilter(GuDat);
                    break;

                case WindGustGraphType.Raw:
                    sGusts = mLocalizedStrings.GetString("RawGust");
                    // No further processing, show raw data.
                    break;
            }

            // Histograms are over.   Normal processing...

            GuDirDat = WindFilter.DirectionFilter(GuDirDat);
            WiDat = WindFilter.FilterAndClipNegativeValues(WiDat);
            WiDirDat = WindFilter.DirectionFilter(WiDirDat);

            // Adjust data for shifted wind directions

            double DirConv = (this.mWindDirectionReference) * 30.0;

            for (int i = 0; i < dataSize; i++)
            {
                // Adding 720 before the modulo keeps the value positive, since C# % keeps the sign
                // of the dividend. Example: 10 degrees with reference 3 (90 degrees) gives (10 -
                // 90 + 720) % 360 = 280.
                GuDirDat[i] = (GuDirDat[i] - DirConv + 720.0) % 360.0;
                WiDirDat[i] = (WiDirDat[i] - DirConv + 720.0) % 360.0;
            }

            // Convert data into graph data series, breaking it up as time gaps appear

            double GuMax2 = 0.0;  // Since we need to replot gusts, we need this again for axis setup

            double lastDir = GuDirDat[0]; // Avoid initial interpolation artifact

            for (int i = FirstPlottedDataIndex; i < dataSize; i++)
            {
                if (TmDat[i] < (double)(XDate)earliestTime)
                {
                    earliestTime = TmDat[i];
                }

                if (TmDat[i] > (double)(XDate)latestTime)
                {
                    latestTime = TmDat[i];
                }

                // The gap test is in XDate days against mDblGraphGapLimit. LastTime starts at the
                // present, so the first sample's difference is negative and starts nothing. A
                // split drops a segment of fewer than 5 points.
                if ((TmDat[i] - LastTime) > this.mDblGraphGapLimit)
                {
                    // Glue over time gap
                    if (psGusts.Count >= 5)
                    {
                        // All four series are kept or dropped together on the gust count so they
                        // stay in step. Direction may still gain extra pieces from the
                        // north-crossing split below.
                        GustLists.Add(psGusts);
                        WindLists.Add(psWind);
                        DirLists.Add(psDir);
                        CurrentDirAngleList.Add(CurrentDirAngle);
                    }

                    psGusts = new PointPairList();
                    psWind = new PointPairList();
                    psDir = new PointPairList();
                    CurrentDirAngle = new PointPairList();

                }

                // Maximum gust speeds were simplified over the wrap boundary as well,
                // so we have to work around identifying the source of the discontinuities
                // on our own.

                if (this.mGraphWindWraps == false)
                {
                    // Any jump over 180 degrees between consecutive gust directions is taken as
                    // passing north, never as a real swing the long way round.
                    if (Math.Abs(GuDirDat[i] - lastDir) > 180.0)
                    {
                        // Detected the crossing of the discontinuity

                        // Avoid server problems by making sure we can interpolate
                        bool line1Good = (psDir.Count > 1);

                        double linearInterp = Double.NaN;
                        bool anchorAt360 = false;

                        if (line1Good)
                        {
                            // Do the timestamp interpolation
                            anchorAt360 = (lastDir > GuDirDat[i]);
                            // LastTime still holds the previous sample's time here, because it is
                            // updated only after this block. Example, 350 then 10: the old line
                            // ends at 360 at the interpolated time and the new one starts at 0 at
                            // the same time.
                            linearInterp = InterpolateWindWrap(LastTime, TmDat[i], lastDir, GuDirDat[i]);
                            psDir.Add(linearInterp, anchorAt360 ? 360.0 : 0.0);
                            // Finish off the current line
                            DirLists.Add(psDir);
                        }

                        // With fewer than two points, the partial direction line is discarded and
                        // the new one gets no edge point.
                        psDir = new PointPairList();

                        if (line1Good)
                        {
                            psDir.Add(linearInterp, anchorAt360 ? 0.0 : 360.0);  // Opposite end
                        }

                    }

                    // lastDir is tracked only while wraps are being split.
                    lastDir = GuDirDat[i];
                }

                LastTime = TmDat[i];

                psGusts.Add(TmDat[i], GuDat[i]);
                psDir.Add(TmDat[i], GuDirDat[i]);
                psWind.Add(TmDat[i], WiDat[i]);
                CurrentDirAngle.Add(TmDat[i], WiDirDat[i]);

                // The speed axis range comes from the filtered display-unit values of both gusts
                // and averages, over plotted samples only.
                GuMax2 = Math.Max(GuMax2, GuDat[i]);
                GuMax2 = Math.Max(GuMax2, WiDat[i]);

            }

            // We may have a few pieces left to collect
            if (psGusts.Count >= 5)
            {
                GustLists.Add(psGusts);
                WindLists.Add(psWind);
                DirLists.Add(psDir);
                CurrentDirAngleList.Add(CurrentDirAngle);
            }

            // We're done assembling the line collections.   Start adding them to the graph.

            CurveList curves = new CurveList();

            // Draw gusts, also serving as the axis selector

            string axisLabel = sGusts;  // Start with this caption
            foreach (PointPairList pl in GustLists)
            {

                LineItem li = new LineItem(axisLabel, pl, mWindGustColor, SymbolType.None);
                this.AdjustLineItem(li, gp.XAxis.Scale.FontSpec);
                curves.Add(li);
                // Don't do it again...post the rest of the lines unlabeled
                axisLabel = "";
            }

            // Draw wind speeds

            axisLabel = mLocalizedStrings.GetString("AverageSpeed");

            foreach (PointPairList pl in WindLists)
            {
                LineItem li = new LineItem(axisLabel, pl, mWindSpeedColor, SymbolType.None);
                this.AdjustLineItem(li, gp.XAxis.Scale.FontSpec);
                curves.Add(li);
                axisLabel = "";
            }

            // Draw directions next
            axisLabel = mLocalizedStrings.GetString("Direction");
            foreach (PointPairList pl in DirLists)
            {
                LineItem li = new LineItem(axisLabel, pl, mWindDirColor, SymbolType.None);
                this.AdjustLineItem(li, gp.XAxis.Scale.FontSpec);
                li.IsY2Axis = true;
                curves.Add(li);
                axisLabel = "";
            }

            // Display the results

            this.zgGraph.Hide();
            // The chart is hidden while curves and scales change, so no intermediate state is
            // painted.
            this.SetGraphCurve(curves);

            // RestoreScale puts the axes back to automatic ranging and clears zoom, so fixed
            // limits from another graph type do not carry over. The fixed X range and scales must
            // be set after it. Double.MaxValue for BaseTic is ZedGraph's missing-value marker,
            // which makes the first major tic automatic again.
            this.zgGraph.RestoreScale(gp);
            this.SetGraphXAxis(gp, (double)(XDate)earliestTime, (double)(XDate)latestTime);

            // Data is stupid close to the axis otherwise

            gp.YAxis.Scale.BaseTic = Double.MaxValue;

            gp.Legend.IsVisible = true;

            // Adjust speed and direction scaling
            this.SetWindAxes(GuMax2, mWindDirectionReference);
            // AxisChange must follow the axis settings so the pane recalculates with them.
            this.zgGraph.AxisChange();

            this.zgGraph.Show();

            return;

        }

        /// <summary>
        /// Calculate the decade in which a number falls.   A thousand is 10^(+3).   0.001 is 10^(-3).   A
        /// centisecond falls in 10^(-2), all centiseconds are like 05 ms.   10^5 is like 95,000.
        /// Swiped from WxPlotter with guilty pleasure, I hate such monstrosities...
        /// </summary>
        /// <param name="x">The value to use for the decade estimate</param>
        /// <returns>A value like 1e-3, 1.0, 1e20, corresponding to the part of the number before the V in E notation.</returns>
        private double FloorDecade(double x)
        {
            // The 1e-8 relative nudge keeps exact powers of ten in their own decade when Log10
            // comes out a hair low. Examples: 1000 gives 1000, 999 gives 100, and 0.05 gives 0.01.
            // Zero gives Log10 = -infinity and so a result of 0.
            double limitErr = 1.0e-8 * Math.Abs(x);
            // Read the tea leaves to learn what decade the value is in.
            double doubleExp = Math.Floor(Math.Log10(Math.Abs(x) + limitErr));
            double dy = Math.Pow(10.0, doubleExp);

            return dy;
        }

        /// <summary>
        /// Force down a number to the last multiple of the given decade that is below the value.
        /// </summary>
        /// <param name="x">The input value</param>
        /// <param name="decade">The multiple of x to permit (like 100)</param>
        /// <returns>x rounded DOWN toward 0 to the last multiple of decade</returns>
        private double RelativeFloor(double x, double decade)
        {

            // A zero decade returns x unchanged rather than dividing by zero.
            if (x == 0.0) { return 0.0; }
            if (decade == 0.0) { return x; }

            // Rounds the magnitude down and restores the sign, so negatives move toward zero:
            // (23.7, 5) gives 20 and (-23.7, 5) gives -20. The 1e-8 term keeps a quotient like
            // 0.3/0.1 = 2.9999999999999996 at 3.
            double x2 = Math.Abs(x);
            // Avoid problems where floating point arithmetic is slightly off...
            double r2 = Math.Floor((x2 / decade) + 0.00000001) * decade;

            return (x < 0.0) ? -r2 : r2;

        }

        /// <summary>
        /// Force up a number to the next higher multiple of the given decade until it is past the value.
        /// </summary>
        /// <param name="x">The input value</param>
        /// <param name="decade">The multiple of x to permit (like 100)</param>
        /// <returns>x rounded AWAY from 0 to the last multiple of decade.</returns>
        private double RelativeCeiling(double x, double decade)
        {

            if (x == 0.0) { return 0.0; }
            if (decade == 0.0) { return x; }

            // (23.7, 5) gives 25 and (-23.7, 5) gives -25. Subtracting 1e-8 keeps an exact
            // multiple such as 20 from stepping up to 25.
            double x2 = Math.Abs(x);
            // Avoid problems where floating point arithmetic is slightly off...
            double r2 = Math.Ceiling((x2 / decade) - 0.00000001) * decade;

            return (x < 0.0) ? -r2 : r2;
        }

        /// <summary>
        /// Find the next biggest friendly number to pass user specified unit selection later.
        /// 
        /// The friendly number pattern is: 1, 2, 5, 10, 20, 50, 100, 200, 500, 1000, ...
        /// 
        /// In addition, you get the (1, 2, 5) friendly decade for the answer.
        /// </summary>
        /// <param name="x">The value to start the search with</param>
        /// <param name="y">The smallest friendly number greater than or equal to x</param>
        /// <param name="Decade">The most reasonable decade containing the friendly number</param>
        /// <param name="Sequence">One of (1,2,5) corresponding to the mantissa in the friendly number sequence</param>
        private void Ceiling125(double x, out double y, out double Decade, out int Sequence)
        {

            // Zero returns zeros for all outputs, including Decade. The callers here pass values
            // already raised to a positive minimum.
            if (x == 0.0) { y = 0.0; Decade = 0.0; Sequence = 0; return; } // Forget the bad cases

            double x2 = Math.Abs(x);

            // Find nearby decade base for thinking

            Decade = FloorDecade(x2);

            // Add a small fudge to the minimum value to solve the 
            // "The F45 button doesn't work" bug

            double threshold = x2 * 0.99999999;

            // Avoid problems where floating point arithmetic is slightly off...
            double y2 = Decade;
            // The steps run 1, 2, 5, 10 times the decade, and the last step also raises Decade so
            // Sequence comes out 1. Examples: 3.2 gives 5 (Sequence 5). 7 gives 10 with Decade 10
            // (Sequence 1). 20 gives 20 (Sequence 2). 20.0000001 still gives 20 because of the
            // threshold.
            if (y2 < threshold) { y2 *= 2; }
            if (y2 < threshold) { y2 *= 2.5; }
            if (y2 < threshold)
            {
                y2 *= 2;
                Decade *= 10;
            }  // Factor up if needed

            // A negative input keeps its sign in y, which also makes Sequence negative.
            y = (x < 0.0) ? -y2 : y2;

            // Sequence is counted as a small integer 1, 2, or 5

            Sequence = (int)(Math.Round(y / Decade));

        }

        /// <summary>
        /// Compact all complicated fiddling needed to get the interlaced friendly number pattern
        /// </summary>
        /// <param name="RainMin">Minimum rainfall value to plot</param>
        /// <param name="RainMax">Maximum rainfall value to plot</param>
        /// <param name="RateMax">Maximum rainfall rate value to plot (assumed to start at 0)</param>
        /// <param name="gp">The GraphPane object to modify</param>
        private void ConfigureDualRainYAxes(double RainMin, double RainMax, double RateMax, ref GraphPane gp)
        {

            // Set boundaries on what we are willing to show
            double permittedMinimum = (this.mWxDisplayUnits.Rain == LengthUnit.ins) ? 1.0 : 20.0;
            
            // Minimum spans in display units: 1 in or 20 mm of rainfall, and 0.5 or 10 of rate,
            // with the rate minimum chosen by the rainfall unit. A dry spell then does not stretch
            // tiny changes over the full height.
            double permittedRateMinimum = (this.mWxDisplayUnits.Rain == LengthUnit.ins) ? 0.5 : 10.0;

            // Compute the left side scale smartly...

            double span, decade;
            int sequence;

            double curBase = RainMin;
            double curMax;
            // Flooring the base to a tenth of the decade can leave base + span short of RainMax.
            // The loop then recomputes the span from the lower base until it covers. Example in
            // mm, 3.7..28: the span max(24.3, 20) rounds to 50 with decade 10, the base floors to
            // 3, and the top is 53, so one pass is enough.
            do
            {
                span = Math.Max(RainMax - curBase, permittedMinimum);
                this.Ceiling125(span, out span, out decade, out sequence);

                // Compute starting value

                curBase = this.RelativeFloor(RainMin, 0.1 * decade);

                curMax = curBase + span;

            } while ((curMax * 1.00000001) < RainMax);



            // Ten majors for a span from the 2 sequence, five otherwise, and always twenty minors.
            // Example: span 50 gives majors of 10 and minors of 2.5; span 20 gives majors of 2 and
            // minors of 1.
            double majorStep = span * ((sequence == 2) ? 0.1 : 0.2);
            double minorStep = span * 0.05;

            // Compute the right side scale smartly...

            // Tick marks are the "friendly" pattern, but we need more of them...

            double rSpan, rDecade;
            int rSequence;

            // The rate axis always starts at 0. Example: a peak of 7.3 against the minimum of 10
            // gives span 10, Sequence 1, majors of 2 and minors of 0.5.
            this.Ceiling125(Math.Max(RateMax, permittedRateMinimum), out rSpan, out rDecade, out rSequence);

            double Y2MajorStep = rSpan * ((rSequence == 2) ? 0.1 : 0.2);
            double Y2MinorStep = rSpan * 0.05;

            // Adjust the axes for the LHS
            gp.YAxis.Scale.MinAuto = false;
            gp.YAxis.Scale.MaxAuto = false;
            gp.YAxis.Scale.Min = curBase;
            gp.YAxis.Scale.Max = curMax;
            gp.YAxis.Scale.MajorStepAuto = false;
            gp.YAxis.Scale.MinorStepAuto = false;
            gp.YAxis.Scale.MajorStep = majorStep;
            gp.YAxis.Scale.MinorStep = minorStep;
            // Ticks are counted from curBase, so labels fall on curBase + k*majorStep.
            gp.YAxis.Scale.BaseTic = curBase;

            // Adjust the axes for the RHS
            gp.Y2Axis.Scale.MinAuto = false;
            gp.Y2Axis.Scale.MaxAuto = false;
            gp.Y2Axis.Scale.Min = 0;
            gp.Y2Axis.Scale.Max = rSpan;
            gp.Y2Axis.Scale.MajorStepAuto = false;
            gp.Y2Axis.Scale.MinorStepAuto = false;
            gp.Y2Axis.Scale.MajorStep = Y2MajorStep;
            gp.Y2Axis.Scale.MinorStep = Y2MinorStep;

        }

        /// <summary>
        /// Plots cumulative rainfall on the left axis and, when mDrawRainRate is set, rain rate on
        /// Y2Axis, each split at time gaps.
        /// </summary>
        private void DrawNewRainGraph(int StartIndex)
        {
            // Draw a rainfall graph

            GraphPane gp = this.zgGraph.GraphPane;

            // We will need a single data series, and we don't know how much data we must examine until
            // we hit all of it.   We will break the data series up when a discontinuity in the data appears.

            // Check to see what rainfall reporting method is in use
            bool useTips = WsdlServerSettings.Default.UseTips4RainTotals;
            bool useLog = WsdlServerSettings.Default.UseLog4RainTotals;

            // Rain tips take precedence over log rainfall
            if (useTips == true)
            {
                // Source order: bucket tips if enabled, else the log's adjusted rain if enabled,
                // else the station's own total.
                useLog = false;
            }

            // Measure rainfall
            double MinRain = 0.0;
            double MaxRain = 0.0;

            double MaxRainRate = 0.0;

            // We will enforce minimum spans for rainfall and rain rates to guard against
            // drawing expanded graphs that exhibit 200mm/hour
            double rainThresh = (this.mWxDisplayUnits.Rain == LengthUnit.ins) ? 1.0 : 20.0; // Max range to think "dry"

            bool haveMinMax = false;

            PointPairList psRain = new PointPairList();
            PointPairList psRate = new PointPairList();
            System.Collections.ArrayList RainLists = new System.Collections.ArrayList();
            System.Collections.ArrayList RateLists = new System.Collections.ArrayList();

            // Gaps are measured on raw record times against the TimeSpan limit. The first valid
            // point meets an empty segment, so a split there drops nothing.
            DateTime LastTime = System.DateTime.UtcNow;

            XDate earliestTime = new XDate(3000, 1, 1);
            XDate latestTime = new XDate(1, 1, 1);

            // Find the start of data to plot
            for (int i = StartIndex; i < mLog.Size; i++)
            {
                WxLogRecord r = mLog[i];
                double value;

                if (useLog == true)
                {
                    value = r.AdjustedRain;
                }
                else
                {
                    value = useTips ? r.BucketRain : r.StationRain;
                }

                double Time = ZedGraph.XDate.DateTimeToXLDate(WxDateUnit.Convert(r.When, this.mWxDataUnits.UseLocalTime, mWxDataUnits.UtcOffset, this.mWxDisplayUnits.UseLocalTime, this.mWxDisplayUnits.UtcOffset));

                if (!double.IsNaN(value))
                {
                    if (Time < (double)(XDate)earliestTime)
                    {
                        earliestTime = Time;
                    }

                    if (Time > (double)(XDate)latestTime)
                    {
                        latestTime = Time;
                    }

                    if ((r.When - LastTime) > this.mTsGraphGapLimit)
                    {
                        // Glue over time gap
                        if (psRain.Count >= 5)
                        {
                            RainLists.Add(psRain);
                        }
                        psRain = new PointPairList();
                        if (psRate.Count >= 5)
                        {
                            RateLists.Add(psRate);
                        }
                        psRate = new PointPairList();
                    }

                    LastTime = r.When;

                    double rainVal = WxLengthUnit.Convert(value, this.mWxDataUnits.Rain, this.mWxDisplayUnits.Rain);

                    if (haveMinMax)
                    {
                        MinRain = Math.Min(MinRain, rainVal);
                        MaxRain = Math.Max(MaxRain, rainVal);
                    }
                    else
                    {
                        MinRain = MaxRain = rainVal;
                        haveMinMax = true;
                    }

                    psRain.Add(Time, rainVal);
                }

                // Rate points are taken whether or not the rainfall value is valid. Rate segments
                // are split only where a valid rainfall record shows a gap.
                if (!double.IsNaN(r.RainRate))
                {
                    // Rain rate goes through the speed converter with the RainRate units.
                    double rainRateVal = WxSpeedUnit.Convert(r.RainRate, this.mWxDataUnits.RainRate, this.mWxDisplayUnits.RainRate);
                    MaxRainRate = Math.Max(MaxRainRate, rainRateVal);
                    psRate.Add(Time, rainRateVal);
                }
            }
            if (psRain.Count >= 5)
            {
                RainLists.Add(psRain);
            }
            if (psRate.Count >= 5)
            {
                RateLists.Add(psRate);
            }

            // Verify we have enough data to draw something
            if (RainLists.Count < 1)
            {
                // Show "No Data" messages
                this.zgGraph.Visible = false;
                // No rainfall segment means no graph, even when rate data exists.
                this.lbNoGraphData.Visible = true;
                return;
            }

            // Remove results from any other curve lists
            CurveList curves = new CurveList();

            // Draw rainfall ticks
            // We need to warn about the presence of multiple Y axes - unless there is only 1 curve at play...
            string axisLabel = (this.mDrawRainRate) ? mLocalizedStrings.GetString("RainAmount") : "";

            foreach (PointPairList pl in RainLists)
            {
                // With the rate hidden, the single curve needs no legend, so the rainfall label is
                // empty.
                LineItem li = new LineItem(axisLabel, pl, mRainColor, SymbolType.None);
                this.AdjustLineItem(li, gp.XAxis.Scale.FontSpec);
                curves.Add(li);
                // Don't keep showing it
                axisLabel = "";
            }

            if (this.mDrawRainRate)
            {
                // Draw rainfall rates if needed
                axisLabel = mLocalizedStrings.GetString("RainRate");
                foreach (PointPairList pl in RateLists)
                {
                    LineItem li = new LineItem(axisLabel, pl, mRainRateColor, SymbolType.None);
                    this.AdjustLineItem(li, gp.XAxis.Scale.FontSpec);
                    li.IsY2Axis = true;

                    curves.Add(li);
                    axisLabel = "";
                }
            }

            // Display the results
            this.zgGraph.Hide();

            gp.CurveList = curves;
            this.zgGraph.RestoreScale(gp);

            this.SetGraphXAxis(gp, (double)(XDate)earliestTime, (double)(XDate)latestTime);

            // Data is stupid close to the axis otherwise
            gp.YAxis.Scale.BaseTic = Double.MaxValue;

            if (this.mDrawRainRate)
            {
                // Draw dual axes that are smartly adjusted
                gp.Y2Axis.IsVisible = true;
                this.ConfigureDualRainYAxes(MinRain, MaxRain, MaxRainRate, ref gp);
            }
            else
            {
                // Show just rainfall amounts
                gp.Y2Axis.IsVisible = false;

                // Crowd up graph to minimum size when its too small...
                if (MaxRain - MinRain < rainThresh)
                {
                    // Centers a window of the minimum height on the data. Example in inches,
                    // 2.0..2.4: mid 2.2, axis 1.7..2.7. Larger ranges are left to automatic
                    // scaling.
                    double mid = 0.5 * (MinRain + MaxRain); // Actual line
                    MinRain = mid - 0.5 * rainThresh;
                    MaxRain = MinRain + rainThresh;

                    gp.YAxis.Scale.MinAuto = false;
                    gp.YAxis.Scale.Min = MinRain;
                    gp.YAxis.Scale.MaxAuto = false;
                    gp.YAxis.Scale.Max = MaxRain;

                }
            }

            gp.AxisChange();
            this.zgGraph.AxisChange();

            this.zgGraph.Show();

            return;

        }

        /// <summary>
        /// Chooses axis limits that cover dataMin..dataMax with a step of
        /// scaleUnit*multiple/divisions. On input, MajorTickCount &lt;= 0 allows any count. On
        /// return it holds the count used, so a second call with the same variable is held to the
        /// same number of divisions. NaN or infinite input, or a range of zero or less, returns NaN
        /// limits.
        /// </summary>
        private void FindCooperativeAxisScaling(double dataMin, double dataMax, ref int MajorTickCount, out double AxisMin, out double AxisMax)
        {
            // We need to figure out clever axes limits so we get nice spacing and no misaligned axes scale labels.
            // Seeing "29.999999999999996" instead of "30" will trouble users accustomed to seeing nice round numbers.
            // The same applies to "40.000000000000002" and "39.900000000000002".

            // Well, it started out being clever, then became a bit of a quagmire when the entire data range is well below 10,
            // so adjust the minimum value intelligently...

            // MajorTickCount <= 0 specifies any valid tick count

            AxisMin = AxisMax = Double.NaN; // Until we've done something better...

            if (double.IsNaN(dataMin) || double.IsNaN(dataMax) ||
                double.IsInfinity(dataMin) || double.IsInfinity(dataMax))
            {
                return;
            }

            double dataRange = dataMax - dataMin;
            if (dataRange <= 0) { return; } // No use trying to scale an axis for a degenerate data set in that case...

            // scaleUnit is the power of ten just under the range; the 0.99 keeps an exact power
            // from choosing itself. Example: range 15.5 gives log10(15.345) = 1.19, so scaleUnit
            // 10 and workingSpan 1.55. Range 10 uses log10(9.9), so scaleUnit 1 and workingSpan
            // 10.
            int scaleFactor = (int)Math.Floor(Math.Log10(dataRange * 0.99)); // A little under (not equal to) the mantissa...
            double scaleUnit = Math.Pow(10.0, scaleFactor);
            double workingSpan = dataRange / scaleUnit; // In the scale unit...

            // Try to find some multiple along the scale unit chain of axis values that looks nice
            // Considering these: 2, 4, 5, 6, 8, 10.

            int[] multiples = { 2, 4, 5, 6, 8, 10 };
            int[] divisors = { 4, 4, 5, 4, 4, 5 };

            int match = -1;
            bool sawReallySmall = false;

            // The inner loop walks the multiples from 10 down while they exceed workingSpan, and
            // each fit overwrites match, so the smallest fitting multiple wins. Example: tmin 12.3
            // and tmax 27.8 with any count end at multiple 2 with 4 divisions, a step of 10*2/4 =
            // 5, and limits 10..30.
            do
            {

                // Anchor at the scale unit - note that the scale units grow as we iterate

                for (int bi = multiples.Length - 1; bi >= 0 && multiples[bi] > workingSpan; bi--)
                {

                    if (MajorTickCount <= 0 || divisors[bi] == MajorTickCount)
                    {

                        // The axis starts at the last multiple of the step at or below dataMin and
                        // must reach dataMax within divisors[bi] steps, allowing one millionth of
                        // a step for rounding. Example: RH 35..82 forced to 4 divisions. Multiple
                        // 8 gives step 20 and 20..100. Multiple 6 gives step 15 and 30..90, which
                        // fits and wins.
                        double divisor = scaleUnit * multiples[bi] / divisors[bi];
                        double testMin = divisor * Math.Floor(dataMin / divisor);
                        double testMax = testMin + divisor * divisors[bi];

                        if (testMax + divisor * 0.000001 >= dataMax)
                        {
                            match = bi;
                        }
                    }
                }

                // With no fit at this scale, the unit grows tenfold once. A second failure takes
                // the last multiple, 10, as it stands.
                if (match < 0)
                {
                    // Pick some sane alternative in case the first attempt failed...
                    if (sawReallySmall)
                    {
                        match = multiples.Length - 1;
                        break;
                    }

                    // Try again...
                    scaleFactor += 1;
                    scaleUnit *= 10;
                    workingSpan *= 0.1;
                    sawReallySmall = true;
                }

            } while (match < 0);

            // Figure out the axis limits

            if (MajorTickCount < 1)
            {
                if (match >= 0)
                {
                    MajorTickCount = divisors[match];
                }
                else
                {
                    MajorTickCount = 5;
                }
            }

            // Compute final axes

            double axisDivisor = scaleUnit * multiples[match] / MajorTickCount;
            AxisMin = axisDivisor * Math.Floor(dataMin / axisDivisor);
            AxisMax = AxisMin + axisDivisor * divisors[match];

        }

        private int RequiredDecimals(double Value, double PermissibleError)
        {
            // Figure out the maximum value we need for actual display versions of the number
            // being scaled so we can avoid displaying more decimal places than is needed to make the axis unambiguous

            // Make it positive...
            if (Value == 0.0) { return 0; }

            Value = Math.Abs(Value);

            // Look for enough decimal values to make the number right within the error
            // We will hit it when the rounded version is "close enough"
            int d;

            double testResult = 1;

            for (d = 0; d < 15; d++)
            {
                // testResult runs 1, 0.1, 0.01, and so on. d is the first number of decimals at
                // which rounding stays within PermissibleError, capped at 15. Examples: 5 gives 0.
                // 2.5 gives 1, because Math.Round(2.5) is 2 under banker's rounding, off by 0.5.
                // 0.125 gives 3.
                double approx = testResult * Math.Round(Value / testResult);
                double error = Math.Abs(approx - Value);

                // Bounce when happy
                if (error <= PermissibleError) { break; }

                // Multiple the test sensitivity by ten
                testResult *= 0.1;

            }

            return d;

        }

        /// <summary>
        /// Dual scaling happens only when a temperature-type series and RH are both drawn.
        /// Otherwise the right axis is hidden and the left one is left to automatic ranging.
        /// </summary>
        private void SetTemperatureAxes(bool enableTemp, bool enableRh, double tmin, double tmax, double rhmin, double rhmax)
        {
            GraphPane gp = this.zgGraph.GraphPane;

            // We need to add a second vertical axis for RH
            if (!enableRh || !enableTemp)
            {
                // We don't really need axis adjustment:
                gp.Y2Axis.IsVisible = false;

                // Still need to be sure axis indent lines are right...
                this.zgGraph.RestoreScale(gp);
                // Data is stupid close to the axis otherwise
                gp.YAxis.Scale.BaseTic = Double.MaxValue;

                return;
            }

            // Figure out a good "nice" place to start the temperature scale
            // so the labels don't draw oddly.

            double templBase = 10.0; // Ticks by 10
            // The largest multiple of 10 at or below tmin, used as the first major tick. Truncate
            // rounds toward zero, so negatives need the loop: -3.5 truncates to 0 and then steps
            // to -10, while 12.3 gives 10.
            double cooperativeTempMin = templBase * (double)Math.Truncate(tmin / templBase);

            while (cooperativeTempMin > tmin)
            {
                cooperativeTempMin -= templBase;
            } // While we have not reached the starting value, keep subtracting...

            // Let the temperature scaling pick the tick count, the RH scaling follows it

            // "MajorTextCount"
            int TargetDivisions = -1;

            double tScaleMin;
            double tScaleMax;
            // The first call writes the chosen count back into TargetDivisions, and that is what
            // binds the RH call to it.
            FindCooperativeAxisScaling(tmin, tmax, ref TargetDivisions, out tScaleMin, out tScaleMax);

            // Do the RH axis as well

            double rhScaleMin;
            double rhScaleMax;
            FindCooperativeAxisScaling(rhmin, rhmax, ref TargetDivisions, out rhScaleMin, out rhScaleMax);

            // Now we can set up the scales and number formatting

            double tSpan = tScaleMax - tScaleMin;
            double rhSpan = rhScaleMax - rhScaleMin;

            // How much should we let the scales vary?
            double permissibleTempError = 0.000001;
            double permissibleRhError = 0.000001;

            // Both spacings divide by the shared count, so each major grid line carries one
            // temperature and one RH label. Example: 10..30 and 30..90 over 4 give 5 and 15.
            double tSpacing = tSpan / TargetDivisions;
            double rhSpacing = rhSpan / TargetDivisions;

            // How much does the warning message need to be able to say?
            // Note that the spans are the same as the ticks...they can differ from actual data...
            int tDecimalCount = this.RequiredDecimals(tSpacing, permissibleTempError);
            int rhDecimalCount = this.RequiredDecimals(rhSpacing, permissibleRhError);

            string tFormat = String.Format("f{0}", tDecimalCount);

            string rhFormat;

            // Make a % format specifier
            if (rhDecimalCount > 0)
            {
                // The escaped percent sign is literal. An unescaped % in a .NET custom format
                // would multiply the value by 100. Example: two decimals gives 0.00\%, which shows
                // 45.50%.
                rhFormat = String.Format("0.{0}\\%", new string('0', rhDecimalCount));
            }
            else
            {
                rhFormat = "0\\%";
            }

            // Apply the temperature scale

            gp.YAxis.Scale.MinAuto = false;
            gp.YAxis.Scale.MaxAuto = false;
            gp.YAxis.Scale.Min = tScaleMin;
            gp.YAxis.Scale.Max = tScaleMax;
            gp.YAxis.Scale.MajorStepAuto = false;
            gp.YAxis.Scale.MinorStepAuto = false;
            gp.YAxis.Scale.MajorStep = tSpacing;
            // Twenty minor steps across the span; for example, 20 degrees over 4 majors gives five
            // minors of 1 per major.
            gp.YAxis.Scale.MinorStep = tSpan / 20.0;
            gp.YAxis.Scale.BaseTic = cooperativeTempMin;
            gp.YAxis.Scale.Format = tFormat;

            // Apply humidity scaling
            gp.Y2Axis.Scale.MinAuto = false;
            gp.Y2Axis.Scale.MaxAuto = false;
            gp.Y2Axis.Scale.Min = rhScaleMin;
            gp.Y2Axis.Scale.Max = rhScaleMax;
            gp.Y2Axis.Scale.MajorStepAuto = false;
            gp.Y2Axis.Scale.MinorStepAuto = false;
            gp.Y2Axis.Scale.MajorStep = rhSpacing;
            gp.Y2Axis.Scale.MinorStep = rhSpan / 20.0;

            gp.Legend.IsShowLegendSymbols = false;
            gp.Y2Axis.IsVisible = true;
            gp.Y2Axis.Scale.Format = rhFormat;

        }

        private void ConvertFrostPoint(ref WxLogRecord rec, int sensor)
        {
            // Move into Fahrenheit and mb to make the hedonometer happy.
            // Sure wish WSDL would do frost point for us...

            if (!this.mDrawFpNotDp)
            {
                return;
            }

            double fDp = rec.Temperatures[sensor].DewPoint;

            TemperatureUnit units = this.mWxDataUnits.Temperature;

            fDp = WxTemperatureUnit.Convert(fDp, units, TemperatureUnit.degF);

            if (fDp >= 32.0)
            {
                return; // We are above frost point anyway
            }

            double t = WxTemperatureUnit.Convert(rec.Temperatures[sensor].Temperature, units, TemperatureUnit.degF);

            // Standard sea-level pressure in mb is used when the record has no station reading.
            double mbar = 1013.25;

            if (double.IsNaN(rec.StationBarometer) == false)
            {
                mbar = WxPressureUnit.Convert(rec.StationBarometer, this.mWxDataUnits.Pressure, PressureUnit.mb);
            }

            fDp = Moisture.DewPoint(t, rec.Temperatures[sensor].RH, true, mbar);
            rec.Temperatures[sensor].DewPoint = WxTemperatureUnit.Convert(fDp, TemperatureUnit.degF, units);
        }

        /// <summary>
        /// Draws temperature, dew or frost point, and RH for each listed sensor index, each series
        /// split at gaps. Indices refer to the SensorNames setting, and those outside it are
        /// skipped.
        /// </summary>
        private void DrawNewTemperatureGraph(int StartIndex, int[] Sensors)
        {

            // Expand each requested series to four curves - temp, dew point, rh, and heat index.

            GraphPane gp = this.zgGraph.GraphPane;

            CurveList curves = new CurveList();

            System.Collections.Specialized.StringCollection All = WsdlServerSettings.Default.SensorNames;

            // Measure data ranges as we go...

            double MinTemp = 150, MaxTemp = -150;

            // Any reading inside -150..150 and 0..100 replaces these start values.
            double MinRH = 100, MaxRH = 0;

            // Link by datasets

            // Expand X limits as we go...

            XDate EarliestTime = new XDate(3000, 1, 1);
            XDate LatestTime = new XDate(1, 1, 1);

            for (int SensorIndex = 0; Sensors != null && SensorIndex < Sensors.Length; SensorIndex++)
            {

                // Get a temperature series

                int SensorNumber = Sensors[SensorIndex];

                // Is it within limits?

                if (SensorNumber < 0 || SensorNumber >= All.Count)
                {
                    continue;
                }

                // Create needed point pair lists

                PointPairList psTemp = new PointPairList();
                PointPairList psDew = new PointPairList();
                PointPairList psRh = new PointPairList();
                System.Collections.ArrayList TempLists = new System.Collections.ArrayList();
                System.Collections.ArrayList DewLists = new System.Collections.ArrayList();
                System.Collections.ArrayList RhLists = new System.Collections.ArrayList();

                // Start with an unknown clock time for the data

                DateTime LastTime = System.DateTime.UtcNow;

                // Run over the entire log...

                for (int i = StartIndex; i < mLog.Size; i++)
                {

                    // Get the data point

                    WxLogRecord dataPoint = mLog[i];

                    // Is this log record too old?
                    if (dataPoint.Temperatures == null || SensorNumber >= dataPoint.Temperatures.Length)
                    {
                        // Records with fewer than SensorNumber + 1 sensors are skipped.
                        continue;
                    }

                    // Are the values readable at this sensor?

                    if (double.IsNaN(dataPoint.Temperatures[SensorNumber].Temperature) ||
                        double.IsNaN(dataPoint.Temperatures[SensorNumber].RH) ||
                        double.IsNaN(dataPoint.Temperatures[SensorNumber].DewPoint))
                    {
                        continue;
                    }

                    // Convert as needed for frost point...
                    this.ConvertFrostPoint(ref dataPoint, SensorNumber);

                    // LastTime restarts for each sensor, so gaps are judged per sensor.
                    if ((dataPoint.When - LastTime) > this.mTsGraphGapLimit)
                    {
                        // Glue over time gap
                        if (psTemp.Count >= 5)
                        {
                            TempLists.Add(psTemp);
                        }
                        psTemp = new PointPairList();
                        if (psDew.Count >= 5)
                        {
                            DewLists.Add(psDew);
                        }
                        psDew = new PointPairList();
                        if (psRh.Count >= 5)
                        {
                            RhLists.Add(psRh);
                        }
                        psRh = new PointPairList();
                    }
                    LastTime = dataPoint.When;

                    // Extract temperature data

                    double Time = ZedGraph.XDate.DateTimeToXLDate(WxDateUnit.Convert(dataPoint.When, this.mWxDataUnits.UseLocalTime, mWxDataUnits.UtcOffset, this.mWxDisplayUnits.UseLocalTime, this.mWxDisplayUnits.UtcOffset));

                    double T = WxTemperatureUnit.Convert(dataPoint.Temperatures[SensorNumber].Temperature, this.mWxDataUnits.Temperature, this.mWxDisplayUnits.Temperature);
                    double DP = WxTemperatureUnit.Convert(dataPoint.Temperatures[SensorNumber].DewPoint, this.mWxDataUnits.Temperature, this.mWxDisplayUnits.Temperature);

                    double RH = dataPoint.Temperatures[SensorNumber].RH;

                    // Expand the time limits as needed
                    if (Time < (double)(XDate)EarliestTime)
                    {
                        EarliestTime = Time;
                    }

                    if (Time > (double)(XDate)LatestTime)
                    {
                        LatestTime = Time;
                    }

                    // Expand data ranges as needed
                    MinTemp = this.mDrawDp ? Math.Min(MinTemp, DP) : Math.Min(MinTemp, T);
                    // The range covers only the series that are drawn: the low end comes from dew
                    // point if shown, the high end from temperature if shown.
                    MaxTemp = this.mDrawTemp ? Math.Max(MaxTemp, T) : Math.Max(MaxTemp, DP);

                    MinRH = Math.Min(MinRH, RH);
                    MaxRH = Math.Max(MaxRH, RH);

                    // Save data in graph memory
                    psTemp.Add(Time, T);
                    psDew.Add(Time, DP);
                    psRh.Add(Time, RH);

                }

                // Add these to the set of lines...
                if (psTemp.Count >= 5)
                {
                    TempLists.Add(psTemp);
                }
                if (psDew.Count >= 5)
                {
                    DewLists.Add(psDew);
                }
                if (psRh.Count >= 5)
                {
                    RhLists.Add(psRh);
                }


                // Do we have enough data to add another sensor set of lines?

                if (TempLists.Count >= 1 || DewLists.Count >= 1 || RhLists.Count >= 1)
                {

                    // Color gradients work better if you index colors by the set position rather than
                    // by the sensor reading ...
                    // This reduces the chances of overlapping in the rendered data...

                    int ColorIndex = (this.mDynamicGraphColors) ? SensorIndex : SensorNumber;

                    // Each palette must hold at least one color; larger indices wrap. Example:
                    // index 5 with 4 colors uses color 1.
                    int useIndexT = ColorIndex % this.mTempColors.Length;
                    int useIndexD = ColorIndex % this.mDewPtColors.Length;
                    int useIndexH = ColorIndex % this.mRhColors.Length;

                    // Put these lines into the graph...
                    // Don't commit to values yet...

                    if (this.mDrawTemp)
                    {
                        // Enable RHS legend entry
                        string axisTitle = All[SensorNumber] + " Tmp";
                        for (int i = 0; i < TempLists.Count; i++)
                        {
                            LineItem li = new LineItem(axisTitle, (PointPairList)TempLists[i], this.mTempColors[useIndexT], SymbolType.None);
                            // Just in case it reaches a second series line...
                            axisTitle = "";
                            this.AdjustLineItem(li, gp.XAxis.Scale.FontSpec);
                            curves.Add(li);
                        }
                    }

                    if (this.mDrawDp)
                    {
                        string axisTitle = All[SensorNumber] + (this.mDrawFpNotDp ? " FP" : " DP");
                        for (int i = 0; i < DewLists.Count; i++)
                        {
                            LineItem li = new LineItem(axisTitle, (PointPairList)DewLists[i], this.mDewPtColors[useIndexD], SymbolType.None);
                            axisTitle = "";
                            this.AdjustLineItem(li, gp.XAxis.Scale.FontSpec);
                            curves.Add(li);
                        }
                    }

                    if (this.mDrawRh)
                    {
                        string axisTitle = All[SensorNumber] + " RH";
                        for (int i = 0; i < RhLists.Count; i++)
                        {
                            LineItem li = new LineItem(axisTitle, (PointPairList)RhLists[i], this.mRhColors[useIndexH], SymbolType.None);
                            axisTitle = "";
                            this.AdjustLineItem(li, gp.XAxis.Scale.FontSpec);
                            li.IsY2Axis = true;
                            curves.Add(li);
                        }
                    }
                }

                // Any data problems don't really matter at this point - the graph can jam without them
                // and the plot points will get sorted out later...

                // End of iteration over sensor set...

            }

            // Draw the lines...

            if (curves.Count == 0)
            {
                // Zero length plots of any type are not rendered
                this.zgGraph.Visible = false;
                this.lbNoGraphData.Visible = true;
                return;
            }

            // Avoid stupid drawing...
            this.zgGraph.Hide();

            this.SetGraphCurve(curves);

            // Setup axis scaling for this data set

            this.SetTemperatureAxes(this.mDrawTemp || this.mDrawDp, this.mDrawRh, MinTemp, MaxTemp, MinRH, MaxRH);

            this.SetGraphXAxis(gp, (double)(XDate)EarliestTime, (double)(XDate)LatestTime);

            // Done with axis adjustment
            this.zgGraph.AxisChange();

            // Redraw the world...
            this.zgGraph.Show();

            return;
        }

        /// <summary>
        /// Draw a barometer graph of the indicated kind
        /// </summary>
        private void DrawNewBarometerGraph(int StartIndex)
        {

            // Initialize fixed parameters - have to measure the data...
            double MinBaro = 0;
            // Plots the chosen pressure type, optionally minus the tidal estimate, plus a filtered
            // trace when a FIR is set. SLP comes from the QNH reading, QNH from station pressure
            // through mAtmosphere, and QFE is station pressure.
            double MaxBaro = 0;

            bool haveMinMax = false;

            // We will need two data series, and we don't know how much data we must examine until
            // we hit all of it.   We will BOTH break the data series up when a discontinuity
            // in the data appears

            // We are going to draw QNH

            GraphPane gp = this.zgGraph.GraphPane;

            PointPairList psBaro = new PointPairList();
            System.Collections.ArrayList BaroLists = new System.Collections.ArrayList();
            System.Collections.ArrayList BaroAveLists = new System.Collections.ArrayList();

            XDate LastTime = new XDate(System.DateTime.UtcNow);
            XDate earliestTime = new XDate(3000, 1, 1);
            XDate latestTime = new XDate(1, 1, 1);

            // Figure out how much one "tick" of pressure is worth in each graph...

            double sMajorStep;

            switch (this.mWxDisplayUnits.Pressure)
            {
                case PressureUnit.inHg:

                    // The minimum visible span per display unit, a tenth of it when
                    // mHaveWeatherJack is set. Unknown units use 1.
                    sMajorStep = mHaveWeatherJack ? (1.0 / 10.0) : (1.0);

                    break;

                case PressureUnit.hPa:
                case PressureUnit.mb:
                    sMajorStep = mHaveWeatherJack ? (3.0) : (30.0);
                    break;

                case PressureUnit.psi:
                    sMajorStep = mHaveWeatherJack ? (1.0 / 20.0) : (1.0 / 2.0);
                    break;

                default:
                    sMajorStep = 1.0;
                    break;
            }

            // Pick up a friendly scale which sets the minimum scaling to 1

            // Count data members of interest
            int dataSize = 0;

            // Time of day for minute determination
            System.DateTime LastMarch1 = new System.DateTime(System.DateTime.MinValue.Ticks);

            // Advance to the start time...
            for (int i = StartIndex; i < mLog.Size; i++)
            {
                WxLogRecord dataPoint = mLog[i];
                if ((this.mBarometerGraphType == BarometerGraphType.SLP && double.IsNaN(dataPoint.QnhBarometer)) ||
                    (this.mBarometerGraphType != BarometerGraphType.SLP && double.IsNaN(dataPoint.StationBarometer)))
                {
                    continue;
                }
                // Ticks 0 marks not yet set. It becomes midnight of the first valid record's date,
                // the reference for the tidal estimate's minute count.
                if (LastMarch1.Ticks == 0)
                {
                    System.DateTime Temp = dataPoint.When;
                    LastMarch1 = new DateTime(Temp.Year, Temp.Month, Temp.Day);
                }
                dataSize += 1;
            }
            // See if we have enough data
            if (dataSize < 5)
            {
                // Show the "No Data" message
                this.zgGraph.Visible = false;
                this.lbNoGraphData.Visible = true;

                // Bail out if we can't draw the graphs
                return;
            }

            // Sized by the first pass, so the second pass must skip exactly the same records.
            double[] dat = new double[dataSize];
            double[] TmDat = new double[dataSize];

            // Cache average, in displayable units
            double SimpleAverage = 0.0;

            int cacheCount = 0;

            // Advance to the start time...
            for (int i = StartIndex; i < mLog.Size; i++)
            {

                // Get the data point

                WxLogRecord dataPoint = mLog[i];

                if ((this.mBarometerGraphType == BarometerGraphType.SLP && double.IsNaN(dataPoint.QnhBarometer)) ||
                    (this.mBarometerGraphType != BarometerGraphType.SLP && double.IsNaN(dataPoint.StationBarometer)))
                {
                    continue;
                }

                System.DateTime When = dataPoint.When;

                // Calculate the simple model data
                double SimpleModel = 0;

                if (this.mRemoveAtmosphericTides)
                {
                    // Estimate fiddly magnitudes
                    int Minutes = (int)Math.Round((When - LastMarch1).TotalMinutes);
                    // SimpleModel is subtracted before the display-unit conversion, so
                    // TidalEstimate's result is taken in data units.
                    SimpleModel = this.mLog.TidalEstimate(this.mBarometerGraphType, Minutes);
                }

                TmDat[cacheCount] = ZedGraph.XDate.DateTimeToXLDate(WxDateUnit.Convert(dataPoint.When, this.mWxDataUnits.UseLocalTime, mWxDataUnits.UtcOffset, this.mWxDisplayUnits.UseLocalTime, this.mWxDisplayUnits.UtcOffset));

                double v = 0.0;

                switch (this.mBarometerGraphType)
                {
                    case BarometerGraphType.SLP:

                        v = dataPoint.QnhBarometer - SimpleModel;
                        break;

                    case BarometerGraphType.QNH:
                        // Use chain behind Alt1 /home? point calculations to determine station mbar, which is "QNH at sea level"
                        double tInhg = WxPressureUnit.Convert(dataPoint.StationBarometer, this.mWxDataUnits.Pressure, PressureUnit.inHg);
                        // mAtmosphere.QNH is given inches of mercury. mAtmosphere must be set
                        // before a QNH graph is drawn.
                        v = mAtmosphere.QNH(tInhg);
                        // Convert QNH back to station pressure units
                        v = WxPressureUnit.Convert(v, PressureUnit.inHg, this.mWxDataUnits.Pressure);
                        v = v - SimpleModel;
                        break;

                    case BarometerGraphType.QFE:

                        // No work at all
                        v = dataPoint.StationBarometer - SimpleModel;

                        break;

                }

                v = WxPressureUnit.Convert(v, this.mWxDataUnits.Pressure, this.mWxDisplayUnits.Pressure);

                // Save data in graph memory

                dat[cacheCount] = v;

                cacheCount += 1;

                // Summed in display units, for the mean used by the filter.
                SimpleAverage += v;

                if (haveMinMax)
                {
                    MinBaro = Math.Min(MinBaro, v);
                    MaxBaro = Math.Max(MaxBaro, v);
                }
                else
                {
                    MaxBaro = MinBaro = v;
                    haveMinMax = true;
                }

            }

            // Convert data into graph data series, breaking it up as time gaps appear

            for (int i = 0; i < cacheCount; i++)
            {
                if (TmDat[i] < (double)(XDate)earliestTime)
                {
                    earliestTime = new XDate(TmDat[i]);
                }

                if (TmDat[i] > (double)(XDate)latestTime)
                {
                    latestTime = new XDate(TmDat[i]);
                }

                // An XDate difference in days against mDblGraphGapLimit. LastTime starts at the
                // present, so the first point starts no split.
                if (((XDate)(double)TmDat[i] - LastTime) > (this.mDblGraphGapLimit))
                {
                    // Glue over time gap
                    if (psBaro.Count >= 5)
                    {
                        BaroLists.Add(psBaro);
                    }
                    psBaro = new PointPairList();
                }

                LastTime = (XDate)(double)TmDat[i];

                psBaro.Add(TmDat[i], dat[i]);

            }

            // We may have a few pieces left to collect
            if (psBaro.Count >= 5)
            {
                BaroLists.Add(psBaro);
            }

            // Including Weather Jack filtered pressure displays?
            bool doingWJack = mHaveWeatherJack && (mWeatherJackFIR != null);

            CurveList curves = new CurveList();

            // Draw raw baro lines first
            string axisLabel = doingWJack ? "Raw Pressure" : "";
            // With a filtered trace, the raw lines get the raw color and a legend label, and the
            // filtered trace gets the main barometer color. Otherwise the raw lines are unlabeled
            // and use the main color.
            Color pColor = doingWJack ? mRawBaroColor : mBaroColor;

            foreach (PointPairList pl in BaroLists)
            {
                LineItem li = new LineItem(axisLabel, pl, pColor, SymbolType.None);
                this.AdjustLineItem(li, gp.XAxis.Scale.FontSpec);
                curves.Add(li);
                // Don't do it again...post the rest of the lines unlabeled
                axisLabel = "";
            }

            // Build Weather Jack pressure information if we have an FIR
            if (doingWJack)
            {
                // We have an FIR, so do the filtered trace too

                // Start the counting clock
                LastTime = new XDate(System.DateTime.UtcNow);

                // The filter runs on deviations from the mean of all plotted samples, and the mean
                // is added back to each output. For coefficients that sum to 1, this equals
                // filtering the raw values.
                double BaroMean = SimpleAverage / (double)cacheCount;

                double[] FIR = (double[])this.mWeatherJackFIR.Clone();
                int FIRCount = FIR.Length;

                // The filtered trace needs more than twice the filter length in samples. Example:
                // 31 taps needs at least 63 samples, since 63 - 62 + 2 = 3 > 2.
                int StopAt = cacheCount - 2 * FIRCount + 2;

                if (StopAt > 2)
                {

                    // Offset to center filter at lag for plotting
                    int FirCenter = FIRCount - 1;
                    // Each output is plotted at the time of the window's middle sample, FirOffset
                    // samples behind the newest. An odd-length symmetric filter then lines up with
                    // its input. Example: with 5 taps, the first output, from samples 0..4, is
                    // plotted at sample 2.
                    int FirOffset = (FIRCount - 1) / 2;

                    // Antialias the low-frequency component

                    PointPairList psBaroAve = new PointPairList();

                    // Sliding window length...

                    double[] Window = new double[FIRCount];
                    // Window[0] stays zero but is shifted out before the first sum. The priming
                    // loop puts samples 0..FIRCount-2 into slots 1..FIRCount-1. The first pass
                    // below slides them down to slots 0..FIRCount-2 and adds sample FIRCount-1.
                    Window.Initialize();

                    // Fill starting buffer
                    for (int i = 1; i < FIRCount; i++)
                    {
                        // Flip them front to back for convenience
                        Window[i] = dat[i - 1] - BaroMean;
                    }

                    // Run over the entire dataset, like convolving a gaussian function...

                    for (int j = FirCenter; j < cacheCount; j++)
                    {

                        // Build the next tick worth of the window...

                        // Slide window
                        System.Array.Copy(Window, 1, Window, 0, FIRCount - 1);

                        // Leading data point - new value for temporary window
                        Window[FIRCount - 1] = dat[j] - BaroMean;

                        // Do the FIR calculation

                        double tg1 = 0;

                        // Window[0] is the oldest sample, so FIR[0] weights the oldest value.
                        for (int k = 0; k < FIRCount; k++)
                        {
                            // For convenience
                            tg1 += FIR[k] * Window[k];
                        }

                        // Calculate the filtered baro value

                        double dBaro = tg1 + BaroMean;

                        // See if we have to start a new segment

                        if (((XDate)(double)TmDat[j] - LastTime) > this.mDblGraphGapLimit)
                        {
                            // Glue over time gap
                            if (psBaroAve.Count >= 5)
                            {
                                BaroAveLists.Add(psBaroAve);
                            }
                            psBaroAve = new PointPairList();
                        }

                        LastTime = (XDate)(double)TmDat[j];

                        // Shift data array for graphing to align with representative data point's source tick
                        psBaroAve.Add(TmDat[j - FirOffset], dBaro);

                    }

                    // Tack the last pieces onto the list of data sets to be rendered.

                    if (psBaroAve.Count >= 5)
                    {
                        BaroAveLists.Add(psBaroAve);
                    }

                    // Draw the filtered data sets next
                    axisLabel = "15-Minute Average";
                    foreach (PointPairList pl in BaroAveLists)
                    {
                        LineItem li = new LineItem(axisLabel, pl, mBaroColor, SymbolType.None);
                        this.AdjustLineItem(li, gp.XAxis.Scale.FontSpec);
                        curves.Add(li);
                        // Don't do it again...post the rest of the lines unlabeled
                        axisLabel = "";
                    }

                }
            }

            // Draw the results

            gp.CurveList = curves;

            this.zgGraph.Hide();

            this.zgGraph.RestoreScale(gp);

            this.SetGraphXAxis(gp, (double)(XDate)earliestTime, (double)(XDate)latestTime);

            // Data is stupid close to the axis otherwise
            gp.YAxis.Scale.BaseTic = Double.MaxValue;

            // Expand value axis as needed...

            if (MaxBaro - MinBaro < sMajorStep)
            {
                // Example in inHg without the filter: 29.92..30.05 spans 0.13 < 1, so the axis
                // runs 29.485..30.485. Larger spans are left to automatic scaling.
                double mid = 0.5 * (MinBaro + MaxBaro);

                gp.YAxis.Scale.MinAuto = false;
                gp.YAxis.Scale.Min = mid - 0.5 * sMajorStep;
                gp.YAxis.Scale.MaxAuto = false;
                gp.YAxis.Scale.Max = mid + 0.5 * sMajorStep;

                gp.AxisChange();
            }

            this.zgGraph.AxisChange();

            // Warn for new axes
            this.zgGraph.Show();

            return;
        }

        /// <summary>
        /// Draw a graph of the UV index.
        /// </summary>
        private void DrawNewUvGraph(int StartIndex)
        {
            // Initialize fixed parameters - have to measure the data...
            double MinUv = 0.0;
            double MaxUv = 0.0;

            bool haveMinMax = false;

            // Draw an UV Index graph

            GraphPane gp = zgGraph.GraphPane;

            // We have only one type of data to graph - unknown lengths

            PointPairList pointPairs = new PointPairList();
            System.Collections.ArrayList lines = new System.Collections.ArrayList();

            // Gaps are judged on raw record times. The first valid point meets an empty segment,
            // so no segment is lost there.
            DateTime LastTime = System.DateTime.UtcNow;

            XDate earliestTime = new XDate(3000, 1, 1);
            XDate latestTime = new XDate(1, 1, 1);

            // Advance to the start time - already done for StartIndex...

            for (int i = StartIndex; i < mLog.Size; i++)
            {

                WxLogRecord r = mLog[i];

                double surv = r.UV;

                double Time = ZedGraph.XDate.DateTimeToXLDate(WxDateUnit.Convert(r.When, this.mWxDataUnits.UseLocalTime, mWxDataUnits.UtcOffset, this.mWxDisplayUnits.UseLocalTime, this.mWxDisplayUnits.UtcOffset));

                if (!double.IsNaN(surv))
                {
                    if (Time < (double)(XDate)earliestTime)
                    {
                        earliestTime = new XDate(Time);
                    }

                    if (Time > (double)(XDate)latestTime)
                    {
                        latestTime = new XDate(Time);
                    }

                    // Starting a new data "line"?
                    if ((r.When - LastTime) > this.mTsGraphGapLimit)
                    {
                        // Glue over time gap
                        if (pointPairs.Count >= 5)
                        {
                            lines.Add(pointPairs);
                        }
                        pointPairs = new PointPairList();
                    }

                    LastTime = r.When;

                    if (haveMinMax)
                    {
                        MinUv = Math.Min(MinUv, surv);
                        MaxUv = Math.Max(MaxUv, surv);
                    }
                    else
                    {
                        MinUv = MaxUv = surv;
                        haveMinMax = true;
                    }

                    pointPairs.Add(Time, surv);
                }

            }

            // We may have a few pieces left to collect
            if (pointPairs.Count >= 5)
            {
                lines.Add(pointPairs);
            }


            // Verify we have enough data to draw something
            if (lines.Count < 1)
            {
                // Show "No Data" messages
                this.zgGraph.Visible = false;
                this.lbNoGraphData.Visible = true;
                return;
            }

            // Remove results from any other curve lists
            CurveList curves = new CurveList();

            // Draw UV index lines
            string axisLabel = null; // Don't label the entries

            foreach (PointPairList pl in lines)
            {
                // A null label hides every UV segment from the legend.
                LineItem li = new LineItem(axisLabel, pl, mUvColor, SymbolType.None);
                this.AdjustLineItem(li, gp.XAxis.Scale.FontSpec);
                curves.Add(li);
            }

            // Display the results
            this.zgGraph.Hide();

            gp.CurveList = curves;
            this.zgGraph.RestoreScale(gp);

            this.SetGraphXAxis(gp, (double)(XDate)earliestTime, (double)(XDate)latestTime);

            // Data is stupid close to the axis otherwise
            gp.YAxis.Scale.BaseTic = Double.MaxValue;

            // Hide the RH axis...
            gp.Y2Axis.IsVisible = false;

            // Display a nice round number zero through whatever

            MinUv = 0.0;
            // The top is at least 10.05, so the 10 tick always shows. Higher peaks round up to the
            // next integer plus 0.05; for example, 11.2 gives 12.05.
            MaxUv = Math.Ceiling(Math.Max(9.99, MaxUv)) + 0.05;

            gp.YAxis.Scale.MinAuto = false;
            gp.YAxis.Scale.Min = MinUv;
            gp.YAxis.Scale.MaxAuto = false;
            gp.YAxis.Scale.Max = MaxUv;

            gp.YAxis.Scale.MajorStep = 1.0;
            gp.YAxis.Scale.MinorStep = 1.0;
            gp.YAxis.MinorGrid.IsVisible = false;

            gp.AxisChange();
            this.zgGraph.AxisChange();

            this.zgGraph.Show();
        }

    }
}
