/*
 * Builds a grid of weather graphs inside a panel, together with the radio buttons, numeric boxes,
 * play/pause icons and menu items that edit whichever graph was selected last. Per-graph options
 * are read from WsdlGraphicsSettings into parallel arrays indexed by row*columns+column. Each edit
 * handler writes its array slot and the matching setting string, then redraws the selected graph;
 * when FTP graphics are coupled, it also mirrors the change into FtpGraphicsSettings and the FTP
 * graph at the same position. A second grid of FtpGraph objects has its own row and column counts,
 * is rebuilt on demand and is rendered to PNG files for upload. Named graph configurations are
 * serialized into WsdlClientSettings and listed in save, load and delete submenus, and
 * UpdateGraphLayout must run before any resize or edit because it loads the per-graph arrays.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Configuration;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.IO.Compression;

using WxLoggerClientServerInterface;

namespace WMR100WxStation {
    internal partial class WxStationGraphics {

        const int RB_X0 = 6;         // x-offset for radio button columns
        const int RB_Y0 = 18;        // y-offset for first row of radio buttons
        const int RB_DY = 23;        // vertical spacing between radio buttons

        /// <summary>
        /// Upper bounds given to the row and column numeric boxes, so the local grid holds at most
        /// 16 graphs.
        /// </summary>
        private const int maxGraphRows = 4;
        private const int maxGraphCols = 4;
        private const int mGraphSpacing = 4;  // graph border thickness and panel spacing

        /// <summary>
        /// Raised after a changed row or column count has been saved to settings; the numeric-box
        /// handlers do not rebuild the grid themselves.
        /// </summary>
        public EventHandler NewGraphLayout;

        /// <summary>
        /// Current grid size, clamped to at least 1 in loadGraphOptions; together with mGraphCols
        /// it defines index = row*mGraphCols+col, which every per-graph array and setting
        /// collection uses.
        /// </summary>
        private int mGraphRows = 1;
        private int mGraphCols = 1;
        /// <summary>
        /// Cursor for DrawGraphsIncrementally, which walks down a column before moving to the next
        /// column.
        /// </summary>
        private int mCurrGraphRow = 0;          // incremental redraw
        private int mCurrGraphCol = 0;          // incremental redraw
        private int mGraphGapMins = 11;
        /// <summary>
        /// Sensor list of the selected graph; GraphSelectedCallback replaces it with that graph's
        /// stored entry, and SetSensorGraphList replaces it with a new selection.
        /// </summary>
        private int[] mSensorGraphList = new int[] { 1, 0 };
        private bool mFtpGraphicsCoupled = true;
        /// <summary>
        /// Checked by drawing and by most handlers, which return without changes while it is false;
        /// nothing in this class clears it.
        /// </summary>
        private bool mGuiEnabled = true;
        /// <summary>
        /// Raised only while loadGraphOptions writes the row count into its box, so
        /// NudGraphRows_Changed does not treat that write as a user edit.
        /// </summary>
        private bool mGuiUpdating = false;
        private SimpleTextEntry mNewGraphConfigDialog = null;

        private NumericUpDown nudGraphLength = new NumericUpDown();
        private NumericUpDown nudRows = new NumericUpDown();
        private NumericUpDown nudCols = new NumericUpDown();

        private Label lblRows = new Label();
        private Label lblCols = new Label();
        private Label lblGraphLength = new Label();
        private PictureBox mPlayIcon = new PictureBox();
        private PictureBox mPauseIcon = new PictureBox();
        /// <summary>
        /// Background of whichever play/pause icon is in effect; the other icon gets
        /// mInactiveColor, which the constructor replaces with the misc box background.
        /// </summary>
        private Color mActiveColor = Color.FromArgb(200, 200, 200);
        private Color mInactiveColor = Color.SlateGray;

        private RadioButton rbTemperature = new RadioButton();
        private RadioButton rbBarometer = new RadioButton();
        private RadioButton rbWind = new RadioButton();
        private RadioButton rbRain = new RadioButton();
        private RadioButton rbUv = new RadioButton();

        // menu elements
        private ToolStripMenuItem graphToolStripMenuItem;
        private ToolStripMenuItem tsmiShowTemp = new ToolStripMenuItem();
        private ToolStripMenuItem tsmiShowDewPoint = new ToolStripMenuItem();
        private ToolStripMenuItem tsmiShowRH = new ToolStripMenuItem();
        private ToolStripMenuItem tsmiShowSensors = new ToolStripMenuItem();
        private ToolStripMenuItem tsmiShowRainRate = new ToolStripMenuItem();
        private ToolStripMenuItem tsmiGraphWindWraps = new ToolStripMenuItem();
        private ToolStripMenuItem tsmiWindGust = new ToolStripMenuItem();
        private ToolStripMenuItem tsmiWindDirectionOrigin = new ToolStripMenuItem();
        private ToolStripMenuItem tsmiBarometer = new ToolStripMenuItem();
        private ToolStripMenuItem tsmiSaveGraphConfig = new ToolStripMenuItem();
        private ToolStripMenuItem tsmiNewGraphConfig = new ToolStripMenuItem();
        private ToolStripMenuItem tsmiLoadGraphConfig = new ToolStripMenuItem();
        private ToolStripMenuItem tsmiDeleteGraphConfig = new ToolStripMenuItem();
        private ToolStripMenuItem tsmiUpdateFtpConfig = new ToolStripMenuItem();
        private ToolStripMenuItem tsmiLoadFtpConfig = new ToolStripMenuItem();
        private ToolStripMenuItem tsmiAvgGust = new ToolStripMenuItem();
        private ToolStripMenuItem tsmiPeakGust = new ToolStripMenuItem();
        private ToolStripMenuItem tsmiRawGust = new ToolStripMenuItem();
        private ToolStripMenuItem tsmiDir360 = new ToolStripMenuItem();
        private ToolStripMenuItem tsmiDir030 = new ToolStripMenuItem();
        private ToolStripMenuItem tsmiDir060 = new ToolStripMenuItem();
        private ToolStripMenuItem tsmiDir090 = new ToolStripMenuItem();
        private ToolStripMenuItem tsmiDir120 = new ToolStripMenuItem();
        private ToolStripMenuItem tsmiDir150 = new ToolStripMenuItem();
        private ToolStripMenuItem tsmiDir180 = new ToolStripMenuItem();
        private ToolStripMenuItem tsmiDir210 = new ToolStripMenuItem();
        private ToolStripMenuItem tsmiDir240 = new ToolStripMenuItem();
        private ToolStripMenuItem tsmiDir270 = new ToolStripMenuItem();
        private ToolStripMenuItem tsmiDir300 = new ToolStripMenuItem();
        private ToolStripMenuItem tsmiDir330 = new ToolStripMenuItem();
        private ToolStripMenuItem tsmiSLP = new ToolStripMenuItem();
        private ToolStripMenuItem tsmiQNH = new ToolStripMenuItem();
        private ToolStripMenuItem tsmiQFE = new ToolStripMenuItem();
        private ToolStripMenuItem tsmiRemoveTides = new ToolStripMenuItem();
        private ToolStripSeparator mNewConfigSeparator = new ToolStripSeparator();
        /// <summary>
        /// Holds two different lists: first the items given CheckOnClick, then the top-level items
        /// that are placed in the Graph menu.
        /// </summary>
        private ToolStripMenuItem[] graphSubMenuItems;
        /// <summary>
        /// Twelve wind-origin items in menu order; an item's position (0 to 11) is the reference
        /// value passed to SetWindGraphReference and stored per graph.
        /// </summary>
        private ToolStripMenuItem[] mWindRefMenuItems;

        /// <summary>
        /// Local grid: mGraphGbs holds the group boxes and mWxGraphics the graphs drawn inside
        /// them, both sized mGraphRows x mGraphCols.
        /// </summary>
        private GroupBox[,] mGraphGbs;
        private WxGraph[,] mWxGraphics;
        private bool mFTPUploadEnabled;
        private bool mClientEnabled = false;

        private bool mDynamicColors = false;

        /// <summary>
        /// Per-graph option arrays parsed from settings collections; slot row*mGraphCols+col
        /// belongs to the graph at that position, and each array is as long as its collection.
        /// </summary>
        private bool[] mShowPointValues = null;     // from settings
        private bool[] mDrawTemps = null;
        private bool[] mDrawRhs = null;
        private bool[] mDrawDps = null;
        private bool[] mDrawRainRates = null;
        private bool[] mDrawWindWraps = null;
        private bool[] mRemoveAtmosphericTides = null;
        /// <summary>
        /// One menu position per graph, in the range 0 to 11, matching mWindRefMenuItems.
        /// </summary>
        private int[] mWindDirectionReferences = null;
        private WindGustGraphType[] mWindGustTypes = null;
        private BarometerGraphType[] mBaroGraphTypes = null;
        /// <summary>
        /// One int[] of sensor ordinals per graph, or null where the stored string was empty.
        /// </summary>
        private ArrayList mSensorGraphLists = new ArrayList(16);
        private StringCollection mTempColors = null;
        private StringCollection mDewPtColors = null;
        private StringCollection mRhColors = null;

        private WxGraphType[] mGraphTypes = null;
        private TimeSpan[] mGraphLengths = null;

        /// <summary>
        /// Set by GraphSelectedCallback; it is null after InitializeGraphArea rebuilds the grid
        /// until the first graph is selected, and several setters return early while it is null.
        /// </summary>
        private WxGraph mTheGraph; // the graph most recently pointed to by the mouse

        private WxLog mLog = null;
        /// <summary>
        /// Filled by GenerateUploadGraphics with one file name and title per FTP graph, then copied
        /// into the caller's result.
        /// </summary>
        private FtpGraphData mFtpGraphInfo;             // for WAN upload
        /// <summary>
        /// Grid sized from FtpGraphicsSettings rows and columns, independent of the local grid;
        /// null when FTP upload or FTP graphics are off.
        /// </summary>
        private FtpGraph[,] mFtpGraphics = null;        // FTP graph context obkects
        private bool mFtpGraphicsEnabled = false;       // true if Ftp graphics enabled in init file (verified on run-time load)
        private WxUnits mWxDataUnits;
        private WxUnits mWxDisplayUnits;
        private bool mDisplayFrostPoint;
        private bool mUvEnabled = false;
        private bool mSensitiveBarometer = false; // resolution of 0.1 mbar
        private double[] mBarometerFIR = null;
        private Atmosphere mAtmosphere = null;

        private Panel pnlGraph = null;
        private GroupBox buttonBox = null;
        private GroupBox miscBox = null;
        private GroupBox gb_details = null;

        private bool mPauseGraphUpdates = false;

        private ImageList mPlayPauseImages;
        private SensorGraphDialog mSensorDialog = null;
        private bool mFtpGraphLayoutChanged;

        /// <summary>
        /// Takes the form's existing controls and menu; this class fills them with its own child
        /// controls and menu items.
        /// </summary>
        public WxStationGraphics(GroupBox DetailsBox,Panel GraphicsPanel,GroupBox ButtonBox,GroupBox MiscBox,ToolStripMenuItem GraphicsMenu) {
            graphToolStripMenuItem = GraphicsMenu;
            pnlGraph = GraphicsPanel;
            gb_details = DetailsBox;
            buttonBox = ButtonBox;
            miscBox = MiscBox;
            // The misc box background is used as the inactive icon color, so the icon that is not
            // in effect blends into its box.
            mInactiveColor = miscBox.BackColor;

            // Localization must run after the controls get their English text in
            // InitializeGuiComponents; in the reverse order, the hard-coded texts would overwrite
            // the localized ones.
            InitializeGuiComponents();
            InitControlLocalization();

            // Starts in play mode: sets the icon colors and clears the pause flag; the DrawGraphs
            // call inside returns at once because no graphs exist yet.
            Play_Click(mPlayIcon,new EventArgs());  // set initial setting
        }

        /// <summary>
        /// Uses reflection over this object's private instance fields: a field's name is the
        /// resource key, and a found string becomes that control's or menu item's Text.
        /// </summary>
        private void InitControlLocalization() {
            System.Resources.ResourceManager theStrings = new System.Resources.ResourceManager("WMR100WxStation.WxStationGraphicsStrings",GetType().Assembly);
            System.Reflection.FieldInfo[] FIs = GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic);
            foreach(System.Reflection.FieldInfo FI in FIs) {
                // ResourceManager.GetString returns null for a missing key, so fields without a
                // resource entry keep the text set earlier.
                string txt = theStrings.GetString(FI.Name);
                if(txt == null || txt.Length < 1) {
                    continue; // no matching string
                }
                // Menu items are tested separately because ToolStripMenuItem derives from
                // Component, not Control, so the Control branch would not catch them.
                if(FI.FieldType == typeof(System.Windows.Forms.ToolStripMenuItem)) {
                    object o = FI.GetValue(this);
                    ToolStripMenuItem tsmi = (ToolStripMenuItem)o;
                    tsmi.Text = txt;
                } else if(FI.FieldType.IsSubclassOf(typeof(System.Windows.Forms.Control))) {
                    object o = FI.GetValue(this);
                    Control control = (Control)o;
                    control.Text = txt;
                }
            }
        }

        /// <summary>
        /// Perform any tasks that should occur before the main GUI
        /// is shut down.  Call just before closing the GUI.
        /// </summary>
        public void PerformShutdownTasks() {
            // Copies the point-value flags from the live graphs into settings so they persist
            // across restarts.
            UpdateShowPointValues();
        }

        public bool ClientEnabled {
            get { return mClientEnabled; }
            set { mClientEnabled = value; }
        }

        /// <summary>
        /// Initializes the graph display subsystem.
        /// </summary>
        /// <param name="Log">WxLog reference. Maintained by WMR100WxStation.WxStationGraphics class.</param>
        public void SetWeatherLog(WxLog Log) {
            // Only stores the log: graphs receive it in InitializeWxGraph and InitializeFtpGraph;
            // while it is null, both draw methods do nothing and GenerateUploadGraphics returns
            // false.
            mLog = Log;
        }

        public void SetAtmosphere(Atmosphere Atm) {
            mAtmosphere = Atm;
        }

        public void ConfigureBarometer(bool SensitiveBarometer,double[] BarometerFIR) {
            mSensitiveBarometer = SensitiveBarometer;
            // Cloned so that later changes to the caller's array do not alter the filter this
            // class passes to the graphs.
            mBarometerFIR = (BarometerFIR == null ? null : (double[])BarometerFIR.Clone());
        }

        /// <summary>
        /// Sets the engineering units of the local weather station (wind speed: m/s, temp c, baro mb, rain mm.  
        /// Must be called after the constructor.
        /// </summary>
        public WxUnits DataUnits {
            get { return mWxDataUnits; }
            // Setting DataUnits alone does not touch existing graphs; the units reach them when
            // DisplayUnits is set or a graph is initialized.
            set { mWxDataUnits = value; }
        }

        public WxUnits DisplayUnits {
            get { return mWxDisplayUnits; }
            // Pushes both the data and display units to every local and FTP graph, so DataUnits
            // should be set before this.
            set { mWxDisplayUnits = value; SetGraphDisplayUnits(); }
        }

        /// <summary>
        /// Called when GUI form resized.
        /// </summary>
        public void ResizeGraphArea() {
            if(!mGuiEnabled) return;
            // Passing false keeps the existing graphs and only recomputes each box's position and
            // size for the new panel size, then reapplies each graph's stored options.
            InitializeGraphArea(false); // generics, don't redefine
            DrawGraphs();
        }

        public void UpdateGraphLayout() {
            // Rereads all graph settings into the arrays; this must precede InitializeGraphArea,
            // which indexes those arrays.
            loadGraphOptions();
            nudGraphLength.ForeColor = nudRows.ForeColor = nudCols.ForeColor = miscBox.ForeColor;
            nudGraphLength.BackColor = nudRows.BackColor = nudCols.BackColor = miscBox.BackColor;
            // The panel stays hidden while the grid is destroyed and rebuilt, so the half-built
            // grid is not painted.
            pnlGraph.Visible = false;
            InitializeGraphArea(true);
            // Selects the top-left graph so the radio buttons, length box and menu checks show its
            // options.
            this.GraphSelectedCallback(mWxGraphics[0,0],new EventArgs());
            pnlGraph.Visible = true;
            UpdateFtpGraphColors();
            // When coupled, the whole local settings object is copied over the FTP settings, so
            // the uploaded layout follows the screen layout.
            if(mFtpGraphicsCoupled) {
                CopyToFtpGraphicsSettings();
            }
            // The menu items that copy settings between local and FTP graphics are shown only when
            // the two are decoupled and FTP graphics are enabled.
            bool show = (!mFtpGraphicsCoupled && mFtpGraphicsEnabled);
            tsmiUpdateFtpConfig.Visible = tsmiLoadFtpConfig.Visible = show;
        }

        /// <summary>
        /// Resets the graph pntr for incremental drawing.
        /// </summary>
        public void ResetIncrementalGraphDrawing() {
            mCurrGraphCol = mCurrGraphRow = 0;
        }

        /// <summary>
        /// Draws the next graph incrementally.  Must call 
        /// ResetIncrementalGraphDrawing before calling this method.
        /// </summary>
        public bool DrawGraphsIncrementally() {
            // Returning true tells the caller there is nothing left to draw, which includes the
            // disabled, paused and not-yet-initialized cases.
            if(!mGuiEnabled || mPauseGraphUpdates || mWxGraphics==null || mLog==null) {
                return true;
            }
            // Also stops a caller that keeps calling after completion, or after the grid has
            // shrunk below the cursor.
            if(mCurrGraphRow >= mGraphRows || mCurrGraphCol >= mGraphCols) {
                return true;
            }
            // Focus changes are ignored only while this graph draws, so drawing cannot change the
            // selection.
            mWxGraphics[mCurrGraphRow,mCurrGraphCol].IgnoreFocusChanges = true;
            mWxGraphics[mCurrGraphRow,mCurrGraphCol].Draw(true);
            mWxGraphics[mCurrGraphRow,mCurrGraphCol].IgnoreFocusChanges = false;
            // Advances down the column first; for 2 rows x 3 columns the order is
            // (0,0),(1,0),(0,1),(1,1),(0,2),(1,2), and the call that draws (1,2) returns true.
            mCurrGraphRow++;
            if(mCurrGraphRow >= mGraphRows) {
                mCurrGraphCol++;
                if(mCurrGraphCol >= mGraphCols) {
                    return true;
                }
                mCurrGraphRow = 0;
            }
            return false;
        }

        /// <summary>
        /// Draws all graphs scaled to fit in the graph panel.
        /// </summary>
        public void DrawGraphs() {
            if(!mGuiEnabled || mPauseGraphUpdates || mWxGraphics == null || mLog == null) {
                return;
            }
            // Draws in three passes so that every graph ignores focus changes before any graph
            // draws and until all have drawn; a focus event raised by one graph's drawing is then
            // ignored by all of them.
            int i, j;   // graph index
            for(i = 0;i < mGraphRows;i++) {
                for(j = 0;j < mGraphCols;j++) {
                    mWxGraphics[i,j].IgnoreFocusChanges = true;
                }
            }
            for(i = 0;i < mGraphRows;i++) {
                for(j = 0;j < mGraphCols;j++) {
                    mWxGraphics[i,j].Draw(true);
                }
            }
            for(i = 0;i < mGraphRows;i++) {
                for(j = 0;j < mGraphCols;j++) {
                    mWxGraphics[i,j].IgnoreFocusChanges = false;
                }
            }
        }

        /// <summary>
        /// Draws all graphs scaled to the size determined by FTP graphics settings ini.
        /// </summary>
        /// <param name="GraphicsInfo">Returned graphics system data.  Filenames are only valid on a return of true.</param>
        /// <param name="msgs">Returned diagnostic message.</param>
        /// <returns>True if the graphs are successfully drawn.</returns>
        public bool GenerateUploadGraphics(out FtpGraphData GraphicsInfo,out string msgs) {
            // The out parameter is given a value first because it has to be assigned on every
            // return path, including the early failures.
            GraphicsInfo = new FtpGraphData();

            if(mLog == null) {
                msgs = "Generate upload graphics: weather log is null";
                return false;
            }

            msgs = "";
            // FTP graphics or FTP upload being off counts as success with nothing generated: msgs
            // is empty and GraphicsInfo is a fresh FtpGraphData.
            if(!mFtpGraphicsEnabled || !mFTPUploadEnabled) return true; // no graphics desired

            // Rebuilds the FTP grid when it is missing or its size no longer matches the FTP
            // settings.
            if(!FtpGraphArrayOk()) {
                CreateFtpGraphs();
            }
            String FtpFolder = WsdlServerSettings.Default.FtpFile;
            if(!Directory.Exists(FtpFolder)) {
                msgs += "Error: Directory specified to contain FTP graphics does not exist";
                return false;
            }

            // draw the individual graphs and collect file names and graph titles

            bool success = true;
            // Length of a two-dimensional array counts every cell, so a 2 x 3 FTP grid gives six
            // file names and six titles.
            int nGraphs = mFtpGraphics.Length;
            mFtpGraphInfo.Filenames = new String[nGraphs];
            mFtpGraphInfo.Titles = new String[nGraphs];
            int nRows = mFtpGraphics.GetLength(0);
            int nCols = mFtpGraphics.GetLength(1);
            int nFilename,row,col;
            nFilename = 1;
            for(row = 0;row < nRows;row++) {
                for(col = 0;col < nCols;col++) {
                    try {
                        // Numbering is 1-based and row-major with at least two digits: a 2 x 2
                        // grid produces WxGraph-01.png to WxGraph-04.png, going across row 0
                        // first.
                        mFtpGraphInfo.Filenames[nFilename-1] = "WxGraph-" + nFilename.ToString("00",CultureInfo.InvariantCulture) + ".png";
                        mFtpGraphics[row,col].Graph.Draw(true);
                        // Yields the thread for a moment between drawing the graph and saving its
                        // image.
                        Thread.Sleep(1);
                        mFtpGraphInfo.Titles[nFilename-1] = mFtpGraphics[row,col].Graph.Title;
                        // The folder setting and file name are joined with a backslash, so the
                        // folder setting must not end in one.
                        string fileName = WsdlServerSettings.Default.FtpFile + @"\" + mFtpGraphInfo.Filenames[nFilename-1];
                        msgs += String.Format("Generating graph file ({0}) for row {1}, column {2}...\r\n",fileName,row,col);
                        mFtpGraphics[row,col].Graph.SaveImage(
                            fileName,WsdlServerSettings.Default.FtpGraphWidth,WsdlServerSettings.Default.FtpGraphHeight,ImageFormat.Png
                        );
                        msgs += "Graph generation successful\r\n";
                        Thread.Sleep(1);
                    } catch(Exception e) {
                        msgs += String.Format("Exception caught during FTP graphics generation (row {0}, column {1}):\r\n",row,col);
                        msgs += e.ToString();
                        success = false;
                    }
                    // Incremented even after a failure so the following graphs keep their
                    // positional file numbers.
                    ++nFilename;
                }
            }
            // Returns a new FtpGraphData built from the member copy.
            GraphicsInfo = new FtpGraphData(mFtpGraphInfo);
            return success;
        }

        /// <summary>
        /// Controls WAN server graphics processing and FTP uploads.
        /// </summary>
        public bool FtpUploadEnabled {
            get { return mFTPUploadEnabled; }
            set { mFTPUploadEnabled = value; }
        }
        public bool GraphicsPaused {
            get { return mPauseGraphUpdates; }
        }
        /// <summary>
        /// Flat index of the selected graph, or 0 when none is selected; for example row 1, column
        /// 2 in a 3-column grid gives 1*3+2 = 5.
        /// </summary>
        private int GraphPropertyIndex {
            get {
                if(mTheGraph == null) {
                    return 0;
                }
                return ((mTheGraph.Row*mGraphCols)+mTheGraph.Column);
            }
        }

        private void InitializeGuiComponents() {
            mUvEnabled = WsdlServerSettings.Default.UvSensorEnable;

            // radio buttons
            RadioButton[] rbs = (mUvEnabled ? new RadioButton[5] { rbTemperature,rbBarometer,rbWind,rbRain,rbUv,} : new RadioButton[] { rbTemperature,rbBarometer,rbWind,rbRain,}
                );
            string[] rbTexts = new string[] { "Temperature", "Barometer", "Anemometer", "Precipitation", "UV", };
            EventHandler[] rbfs
                = new EventHandler[5] { new EventHandler(rbTemperature_CheckedChanged),new EventHandler(rbBarometer_CheckedChanged),new EventHandler(rbWind_CheckedChanged),new EventHandler(rbRain_CheckedChanged),new EventHandler(rbUv_CheckedChanged), };

            // Stacks the buttons vertically from y = 18 in steps of 23; four buttons sit at 18,
            // 41, 64 and 87, and the loop leaves y at 110.
            int y = RB_Y0;
            for(int i = 0;i < rbs.Length;i++) {
                rbs[i].Text = rbTexts[i];
                rbs[i].Location = new Point(RB_X0,y);
                rbs[i].AutoCheck = true;
                rbs[i].CheckedChanged += rbfs[i];
                y += RB_DY;
            }
            // With four buttons the box height becomes 110 + 4 = 114; with five it becomes 137.
            y += 4;  // extra space before rule
            buttonBox.Size = new Size(buttonBox.Width,y);
            buttonBox.Controls.AddRange(rbs);

            // graph length box
            int x = 12;
            y = RB_Y0 + nudGraphLength.Margin.Top;
            nudGraphLength.Location = new Point(x,y);
            nudGraphLength.Size = new Size(50,19);
            miscBox.Controls.Add(nudGraphLength);
            {
                // The days label is placed 6 pixels to the right of the 50-pixel length box.
                int x2 = nudGraphLength.Location.X + nudGraphLength.Size.Width + 6;
                lblGraphLength.Location = new Point(x2,y);
                lblGraphLength.Text = "days";
                lblGraphLength.Visible = true;
                lblGraphLength.AutoSize = true;
                miscBox.Controls.Add(lblGraphLength);
            }
            y += nudGraphLength.Size.Height + nudGraphLength.Margin.Bottom + 6;
            // Play/Pause icons
            {
                mPlayIcon.Size = mPauseIcon.Size = new Size(37,22);
                int xPause = 14;
                // The play icon is aligned near the box's right edge: x = width - 6 - 37 - 8, or
                // width - 51.
                int x2 = miscBox.Width-6 - mPlayIcon.Size.Width - 8;
                mPauseIcon.Location = new Point(xPause,y);
                mPlayIcon.Location = new Point(x2,y);
                mPauseIcon.BorderStyle = mPlayIcon.BorderStyle = BorderStyle.None;
                miscBox.Controls.Add(mPauseIcon);
                miscBox.Controls.Add(mPlayIcon);
            }
            y += mPlayIcon.Size.Height + mPlayIcon.Margin.Bottom + 4;

            // graph rows,cols labels
            lblRows.Location = new Point(x,y);
            lblRows.Text = "Rows";
            lblRows.Visible = true;
            lblRows.AutoSize = true;
            miscBox.Controls.Add(lblRows);
            lblCols.Location = new Point(x + 50,y);
            lblCols.Text = "Cols";
            lblCols.Visible = true;
            lblCols.AutoSize = true;
            miscBox.Controls.Add(lblCols);
            y += lblRows.Size.Height + lblRows.Margin.Bottom;

            // graph row,col controls
            nudRows.BackColor = miscBox.BackColor;
            nudRows.ForeColor = miscBox.ForeColor;
            nudRows.Location = new Point(x,y);
            nudRows.Size = new Size(40,19);
            nudRows.DecimalPlaces = 0;
            nudRows.Increment = 1;
            nudRows.Minimum = 1;
            nudRows.Maximum = maxGraphRows;
            // NumericUpDown throws when Value falls outside Minimum..Maximum, so the stored row
            // count must lie in 1..maxGraphRows; the value is set before the handler is attached,
            // so this initial write saves nothing.
            nudRows.Value = WsdlGraphicsSettings.Default.GraphRows;
            nudRows.ValueChanged += new EventHandler(NudGraphRows_Changed);

            miscBox.Controls.Add(nudRows);
            nudCols.BackColor = miscBox.BackColor;
            nudCols.ForeColor = miscBox.ForeColor;
            nudCols.Location = new Point(x+60,y);
            nudCols.Size = new Size(40,19);
            nudCols.DecimalPlaces = 0;
            nudCols.Increment = 1;
            nudCols.Minimum = 1;
            nudCols.Maximum = maxGraphCols;
            // Same rule as the row box: the stored column count must lie in 1..maxGraphCols.
            nudCols.Value = WsdlGraphicsSettings.Default.GraphColumns;
            nudCols.ValueChanged += new EventHandler(NudGraphCols_Changed);
            miscBox.Controls.Add(nudCols);
            y += nudCols.Size.Height + nudCols.Margin.Bottom + 6;

            // Sizes the misc box to fit the controls stacked above.
            miscBox.Size = new Size(miscBox.Size.Width,y);

            // ToolStrip setup
            string[] tsTexts = new string[] {
                "Show Temperature","Show Dew Point","Show RH","Show Sensors","Show Rain Rate","Graph Wind Wraps","Wind Gust",
                "Wind Direction Origin","Barometer","Save Config","Load Config","Delete Config","Update FTP Config","Load FTP Config",
                "Averaged","10 min Peak","1 min Peak (raw)","N","030","060","E","120","150","S","210","240","W","300","330",
                "SLP","QNH","QFE","Remove Tides","Create New Config...",
            };
            // A null entry leaves that item without a Click handler; these are the parent items
            // whose submenus carry the actions.
            EventHandler[] tsfs = new EventHandler[] {
                new EventHandler(showTempToolStripMenuItem_Click),
                new EventHandler(showDewPointToolStripMenuItem_Click),
                new EventHandler(showRHToolStripMenuItem_Click),
                new EventHandler(showSensorDialog_Click),
                new EventHandler(showRainRateToolStripMenuItem_Click),
                new EventHandler(graphWindWrapsToolStripMenuItem_Click),
                null,
                null,
                null,null,null,null,
                new EventHandler(updateFTPConfigToolStripMenuItem_Click), // update ftp settings from local settings & do immediate upload
                new EventHandler(LoadFtpGraphConfig), // load ftp graphic settings directly to membership (do not save)
                new EventHandler(menuGustGraphAverage_Click),
                new EventHandler(menuGustGraphPeak_Click),
                new EventHandler(menuGustGraphRaw_Click),
                new EventHandler(menuDir_Click),
                new EventHandler(menuDir_Click),
                new EventHandler(menuDir_Click),
                new EventHandler(menuDir_Click),
                new EventHandler(menuDir_Click),
                new EventHandler(menuDir_Click),
                new EventHandler(menuDir_Click),
                new EventHandler(menuDir_Click),
                new EventHandler(menuDir_Click),
                new EventHandler(menuDir_Click),
                new EventHandler(menuDir_Click),
                new EventHandler(menuDir_Click),
                new EventHandler(sLPToolStripMenuItem_Click),
                new EventHandler(qNHToolStripMenuItem_Click),
                new EventHandler(qFEToolStripMenuItem_Click),
                new EventHandler(removeTidesToolStripMenuItem_Click),
                new EventHandler(newGraphConfigToolStripMenuItem_Click),
            };
            ToolStripMenuItem[] tsis = new ToolStripMenuItem[] {
                tsmiShowTemp,tsmiShowDewPoint,tsmiShowRH,tsmiShowSensors,tsmiShowRainRate,tsmiGraphWindWraps,tsmiWindGust,
                tsmiWindDirectionOrigin,tsmiBarometer,tsmiSaveGraphConfig,tsmiLoadGraphConfig,tsmiDeleteGraphConfig,tsmiUpdateFtpConfig,
                tsmiLoadFtpConfig,tsmiAvgGust,tsmiPeakGust,tsmiRawGust,tsmiDir360,tsmiDir030,tsmiDir060,tsmiDir090,tsmiDir120,
                tsmiDir150,tsmiDir180,tsmiDir210,tsmiDir240,tsmiDir270,tsmiDir300,tsmiDir330,tsmiSLP,tsmiQNH,tsmiQFE,tsmiRemoveTides,
                tsmiNewGraphConfig,
                };

            for(int i = 0;i < tsis.Length;i++) {
                tsis[i].Text = tsTexts[i];
                if(tsfs[i] != null) {
                    tsis[i].Click += tsfs[i];
                }
            }

            // Items that toggle their own Checked state on click; CheckOnClick flips the state
            // before the Click handlers run, so each handler reads the new value.
            graphSubMenuItems = new ToolStripMenuItem[] {
                tsmiShowTemp,tsmiShowDewPoint,tsmiShowRH,tsmiShowRainRate,tsmiGraphWindWraps,
                tsmiAvgGust,tsmiPeakGust,tsmiRawGust,
                tsmiDir360,tsmiDir030,tsmiDir060,tsmiDir090,tsmiDir120,tsmiDir150,
                tsmiDir180,tsmiDir210,tsmiDir240,tsmiDir270,tsmiDir300,tsmiDir330,
                tsmiSLP,tsmiQNH,tsmiQFE,tsmiRemoveTides,
                };
            foreach(ToolStripMenuItem item in graphSubMenuItems) {
                item.CheckOnClick = true;
            }
            tsmiWindGust.DropDownItems.AddRange(new ToolStripMenuItem[] {
                tsmiAvgGust,tsmiPeakGust,tsmiRawGust,
            });
            tsmiWindDirectionOrigin.DropDownItems.AddRange(new ToolStripMenuItem[] {
                tsmiDir360,tsmiDir030,tsmiDir060,tsmiDir090,tsmiDir120,tsmiDir150,
                tsmiDir180,tsmiDir210,tsmiDir240,tsmiDir270,tsmiDir300,tsmiDir330,
            });
            // Must run before any wind-origin click or UpdateGraphControls, which both use
            // mWindRefMenuItems.
            InitializeWindOriginMenu();
            tsmiBarometer.DropDownItems.AddRange(new ToolStripMenuItem[] {
                tsmiSLP,tsmiQNH,tsmiQFE,tsmiRemoveTides,
            });
            // Top-level Graph menu contents; tsmiNewGraphConfig and the named configurations are
            // placed under the save item by PopulateGraphConfigMenus.
            graphSubMenuItems = new ToolStripMenuItem[] {
                tsmiShowTemp,tsmiShowDewPoint,tsmiShowRH,tsmiShowSensors,tsmiShowRainRate,tsmiGraphWindWraps,
                tsmiWindGust,tsmiWindDirectionOrigin,tsmiBarometer,tsmiSaveGraphConfig,tsmiLoadGraphConfig,
                tsmiDeleteGraphConfig,tsmiUpdateFtpConfig,tsmiLoadFtpConfig,
            };

            // Clear replaces whatever the menu held before with this class's items.
            graphToolStripMenuItem.DropDownItems.Clear();
            graphToolStripMenuItem.DropDownItems.AddRange(graphSubMenuItems);

            // graph length
            nudGraphLength.Minimum = (decimal)(0.5);
            nudGraphLength.Maximum = (decimal)Math.Max(30,WsdlServerSettings.Default.LocalLogLengthDays);
            nudGraphLength.Increment = (decimal)(0.5);
            nudGraphLength.DecimalPlaces = 1;
            nudGraphLength.BackColor = miscBox.BackColor;
            nudGraphLength.ForeColor = miscBox.ForeColor;
            nudGraphLength.TextAlign = HorizontalAlignment.Center;
            // Set before the handler is attached so the initial value does not resize any graph.
            nudGraphLength.Value = nudGraphLength.Minimum;
            nudGraphLength.ValueChanged += new EventHandler(nudGraphLength_ValueChanged);

            // Play/Pause Toggle Buttons
            try {
                mPlayPauseImages = new ImageList();
                mPlayPauseImages.ImageSize = new Size(35,20);
                mPlayPauseImages.Images.Add(Image.FromFile("Pause-35x20.png"));
                mPlayPauseImages.Images.Add(Image.FromFile("Play-35x20.png"));
                mPauseIcon.Image = mPlayPauseImages.Images[0];
                mPlayIcon.Image = mPlayPauseImages.Images[1];
            } catch {
                mPlayPauseImages = null;
            }

            mPauseIcon.Visible = true;
            mPauseIcon.ImageLocation = "";
            mPauseIcon.SizeMode = PictureBoxSizeMode.CenterImage;
            mPauseIcon.Click += new EventHandler(Pause_Click);
            mPlayIcon.Visible = true;
            mPlayIcon.ImageLocation = "";
            mPlayIcon.SizeMode = PictureBoxSizeMode.CenterImage;
            mPlayIcon.Click += new EventHandler(Play_Click);

            // Adds the named save/load/delete entries from stored settings.
            PopulateGraphConfigMenus();
        }

        private void NudGraphRows_Changed(object sender,EventArgs args) {
            // Ignores the write made by loadGraphOptions while it syncs the box.
            if(mGuiUpdating) return;
            int val = (int)Math.Round(nudRows.Value);
            // Saves and raises NewGraphLayout only for a real change; the box value is rounded
            // because NumericUpDown holds a decimal.
            if(val != WsdlGraphicsSettings.Default.GraphRows) {
                WsdlGraphicsSettings.Default.GraphRows = val;
                WsdlGraphicsSettings.Default.Save();
                if(NewGraphLayout != null) {
                    NewGraphLayout(this,new EventArgs());
                }
            }
        }

        private void NudGraphCols_Changed(object sender,EventArgs args) {
            int val = (int)Math.Round(nudCols.Value);
            // loadGraphOptions writes the stored value into this box, so in that case the
            // comparison finds no change and nothing is saved or raised.
            if(val != WsdlGraphicsSettings.Default.GraphColumns) {
                WsdlGraphicsSettings.Default.GraphColumns = val;
                WsdlGraphicsSettings.Default.Save();
                if(NewGraphLayout != null) {
                    NewGraphLayout(this,new EventArgs());
                }
            }
        }

        /// <summary>
        /// MouseEnter event handler.
        /// </summary>
        private void GraphSelectedCallback(object sender,EventArgs e) {
            // Raised by a WxGraph's Selected event, and also called directly with the top-left
            // graph after a layout load.
            WxGraph graph = (WxGraph)sender;
            int row = graph.Row;
            int col = graph.Column;
            // The same row-major index used by the option arrays; for example graph (1,0) in a
            // 2-column grid uses slot 2.
            int index = row*mGraphCols+col;
            if(row < mGraphRows && col < mGraphCols) {
                mTheGraph = mWxGraphics[graph.Row,graph.Column];
                // Loads the stored sensor list for this graph so the sensor dialog and
                // SetSensorGraphList act on it.
                mSensorGraphList = (int[])mSensorGraphLists[index];
                UpdateGraphControls();
                // Exactly one graph is highlighted: the one matching the selected row and column.
                foreach(WxGraph g in mWxGraphics) {
                    g.Highlighted = row == g.Row && col == g.Column;
                }
            } else {
                // Something is badly wrong.  We should never be called with
                // invalid row or col
                string msg = string.Format("Invalid Graph row/column in GraphSelectedCallback {0},{1}\r\n" +
                "Please report this error.",row,col);
                System.Windows.Forms.MessageBox.Show(msg,"Graph Callback Error",System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Error);
            }
        }

        private void Pause_Click(object sender,EventArgs e) {
            mPauseIcon.BackColor = mActiveColor;
            mPlayIcon.BackColor = mInactiveColor;
            // Only stops the two draw methods; edits made through the controls still redraw the
            // selected graph.
            mPauseGraphUpdates = true;
        }
        private void Play_Click(object sender,EventArgs e) {
            mPauseIcon.BackColor = mInactiveColor;
            mPlayIcon.BackColor = mActiveColor;
            mPauseGraphUpdates = false;
            // Resuming redraws every graph at once so the display catches up with what was skipped
            // while paused.
            DrawGraphs();
        }

        private void rbTemperature_CheckedChanged(object sender,EventArgs e) {
            if(!mGuiEnabled) return;
            // CheckedChanged fires for the button being unchecked as well as the one being
            // checked, so only the newly checked button acts; this also runs when
            // UpdateGraphControls checks a button to match a newly selected graph, storing the
            // same type again.
            if(!rbTemperature.Checked) return;
            SetGraphType(WxGraphType.Temperature);
        }
        private void rbBarometer_CheckedChanged(object sender,EventArgs e) {
            if(!mGuiEnabled) return;
            if(!rbBarometer.Checked) return;
            SetGraphType(WxGraphType.Barometer);
        }
        private void rbWind_CheckedChanged(object sender,EventArgs e) {
            if(!mGuiEnabled) return;
            if(!rbWind.Checked) return;
            SetGraphType(WxGraphType.Wind);
        }
        private void rbRain_CheckedChanged(object sender,EventArgs e) {
            if(!mGuiEnabled) return;
            if(!rbRain.Checked) return;
            SetGraphType(WxGraphType.Rain);
        }
        private void rbUv_CheckedChanged(object sender,EventArgs e) {
            if(!mGuiEnabled) return;
            if(!rbUv.Checked) return;
            SetGraphType(WxGraphType.UV);
        }

        private void nudGraphLength_ValueChanged(object sender,EventArgs e) {
            if(!mGuiEnabled) return;
            Cursor prevCursor = pnlGraph.Cursor;
            pnlGraph.Cursor = Cursors.WaitCursor;
            try {
                // Splits the decimal day count into whole days and rounded hours; 2.5 gives 2 days
                // 12 hours and 0.5 gives 0 days 12 hours.
                double dval = (double)(decimal)nudGraphLength.Value;
                int days = (int)Math.Floor(dval);
                int hours = (int)Math.Round((dval-days) * 24);
                TimeSpan len = new TimeSpan(days,hours,0,0);
                SetGraphLength(len);
            } catch {
            }
            pnlGraph.Cursor = prevCursor;
        }

        private void showSensorDialog_Click(object sender,EventArgs e) {
            // At most one sensor dialog is kept open: an open one is brought to the front, and one
            // that was closed or disposed is replaced.
            if(mSensorDialog != null) {
                if(mSensorDialog.IsDisposed || mSensorDialog.IsClosed) {
                    mSensorDialog = null;
                } else {
                    mSensorDialog.Activate();
                    return;
                }
            }
            StringCollection SensorNames = WsdlServerSettings.Default.SensorNames;
            mSensorDialog = new SensorGraphDialog(SensorNames,mSensorGraphList);
            // Tags the dialog with the graph it edits so its result can be matched to that graph
            // later.
            mSensorDialog.ClientID = GraphPropertyIndex;
            mSensorDialog.NewSensorList += new NewSensorListHandler(UpdateGraphSensorList);
            mSensorDialog.Visible = true;
            mSensorDialog.Activate();
        }

        /// <summary>
        /// Handles new sensor selections from the SensorGraphDialog.
        /// </summary>
        /// <param name="Sender">Event creator.</param>
        /// <param name="GraphIndex">Graph index matching that passed in the event.</param>
        /// <param name="SensorList">List of selected sensors for the specified graph.</param>
        private void UpdateGraphSensorList(object Sender,int GraphIndex,int[] SensorList) {
            // A negative index marks a dialog that UpdateGraphControls closed because the
            // selection moved; its result is dropped.
            if(GraphIndex < 0) {
                return;
            }
            // A result for a graph that is no longer selected is dropped, because
            // SetSensorGraphList applies the list to the selected graph.
            if(GraphIndex != GraphPropertyIndex) {
                return;
            }
            SetSensorGraphList(SensorList);
        }

        private void validateTempGraphOptions(object sender) {
            ToolStripMenuItem item = (ToolStripMenuItem)sender;
            // Runs after CheckOnClick has toggled the item; if that click turned off the last of
            // temperature, RH and dew point, the item is turned back on, so at least one of the
            // three stays shown.
            if(!item.Checked && !tsmiShowTemp.Checked && !tsmiShowRH.Checked && !tsmiShowDewPoint.Checked) {
                item.Checked = true;
            }
        }

        private void showTempToolStripMenuItem_Click(object sender,EventArgs e) {
            if(!mGuiEnabled) return;
            // Example: only temperature is shown and the user clicks it; the toggle clears it,
            // validation sets it again, and EnableTempGraph(true) keeps the graph unchanged.
            validateTempGraphOptions(sender);
            bool state = tsmiShowTemp.Checked;
            EnableTempGraph(state);
        }
        private void showDewPointToolStripMenuItem_Click(object sender,EventArgs e) {
            if(!mGuiEnabled) return;
            validateTempGraphOptions(sender);
            bool state = tsmiShowDewPoint.Checked;
            EnableDewPtGraph(state);
        }
        private void showRHToolStripMenuItem_Click(object sender,EventArgs e) {
            if(!mGuiEnabled) return;
            validateTempGraphOptions(sender);
            bool state = tsmiShowRH.Checked;
            EnableRhGraph(state);
        }
        private void showRainRateToolStripMenuItem_Click(object sender,EventArgs e) {
            if(!mGuiEnabled) return;
            bool state = tsmiShowRainRate.Checked;
            EnableRainRateGraph(state);
        }
        private void graphWindWrapsToolStripMenuItem_Click(object sender,EventArgs e) {
            if(!mGuiEnabled) return;
            bool state = tsmiGraphWindWraps.Checked;
            EnableWindWrapGraphing(state);
        }

        private void menuGustGraphAverage_Click(object sender,EventArgs e) {
            if(!mGuiEnabled) return;
            SetGustGraphType(WindGustGraphType.Averaged);
            // The three gust items act as one exclusive choice; setting them explicitly also
            // re-checks an item whose own click had just unchecked it.
            tsmiAvgGust.Checked = true;
            tsmiRawGust.Checked = false;
            tsmiPeakGust.Checked = false;
        }

        private void menuGustGraphPeak_Click(object sender,EventArgs e) {
            if(!mGuiEnabled) return;
            SetGustGraphType(WindGustGraphType.PeakHold);
            tsmiAvgGust.Checked = false;
            tsmiRawGust.Checked = false;
            tsmiPeakGust.Checked = true;
        }

        private void menuGustGraphRaw_Click(object sender,EventArgs e) {
            if(!mGuiEnabled) return;
            SetGustGraphType(WindGustGraphType.Raw);
            tsmiAvgGust.Checked = false;
            tsmiRawGust.Checked = true;
            tsmiPeakGust.Checked = false;
        }

        private void InitializeWindOriginMenu() {
            mWindRefMenuItems = new ToolStripMenuItem[] {
                tsmiDir360,tsmiDir030,tsmiDir060,tsmiDir090,tsmiDir120,tsmiDir150,
                tsmiDir180,tsmiDir210,tsmiDir240,tsmiDir270,tsmiDir300,tsmiDir330,
            };
        }

        void menuDir_Click(object sender,EventArgs e) {
            if(!mGuiEnabled) return;
            bool foundIt = false;
            int index = 0;
            // The clicked item's position becomes the reference, and all other direction items are
            // unchecked.
            for(int i = 0;i < mWindRefMenuItems.Length;i++) {
                if(sender == mWindRefMenuItems[i]) {
                    foundIt = true;
                    index = i;
                } else {
                    mWindRefMenuItems[i].Checked = false;
                }
            }
            this.SetWindGraphReference(index);
            // A sender that is not one of the twelve direction items ends in an exception after
            // the reference has been set to position 0.
            if(!foundIt) {
                throw new InvalidOperationException("could not find menu item");
            }
        }

        private void sLPToolStripMenuItem_Click(object sender,EventArgs e) {
            if(!mGuiEnabled) return;
            // SLP, QNH and QFE act as one exclusive choice: the other two are unchecked, and the
            // clicked item's Checked state comes from CheckOnClick.
            tsmiQNH.Checked = false;
            tsmiQFE.Checked = false;
            SetBarometerGraphType(BarometerGraphType.SLP);
        }

        private void qNHToolStripMenuItem_Click(object sender,EventArgs e) {
            if(!mGuiEnabled) return;
            tsmiSLP.Checked = false;
            tsmiQFE.Checked = false;
            SetBarometerGraphType(BarometerGraphType.QNH);
        }

        private void qFEToolStripMenuItem_Click(object sender,EventArgs e) {
            if(!mGuiEnabled) return;
            tsmiSLP.Checked = false;
            tsmiQNH.Checked = false;
            SetBarometerGraphType(BarometerGraphType.QFE);
        }

        private void removeTidesToolStripMenuItem_Click(object sender,EventArgs e) {
            if(!mGuiEnabled) return;
            // The menu item has already toggled, so its Checked value is the requested new state.
            SetAtmosphericTideRemoval(tsmiRemoveTides.Checked);
        }

        private void updateFTPConfigToolStripMenuItem_Click(object sender,EventArgs e) {
            if(!mGuiEnabled) return;
            // Overwrites the FTP settings with a full copy of the local ones and sets
            // mFtpGraphLayoutChanged.
            CopyToFtpGraphicsSettings();
            mFtpGraphLayoutChanged = true;
            System.Windows.Forms.MessageBox.Show("FTP graphics settings updated.","SUCCESS",System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Information);
        }

        private void UpdateGraphControls() {
            if(mTheGraph == null) {
                return;
            }
            if(!mGuiEnabled) {
                return;
            }
            // X-Axis range
            int index = GraphPropertyIndex;
            // A sensor dialog left open for another graph is marked with -1 and closed, so
            // UpdateGraphSensorList discards its result.
            if(mSensorDialog != null) {
                if(!mSensorDialog.IsDisposed && !mSensorDialog.IsClosed) {
                    if(mSensorDialog.ClientID != index) {
                        mSensorDialog.ClientID = -1; // save no information
                        mSensorDialog.Close();  // causes dropdown list update
                    }
                }
            }
            // Clamps the graph's length to the box range before assigning it, because
            // NumericUpDown throws on an out-of-range value; 45 days with a maximum of 30 shows
            // 30, and 0.25 days shows 0.5.
            double range = Math.Max((double)(decimal)nudGraphLength.Minimum,Math.Min((double)(decimal)nudGraphLength.Maximum,mTheGraph.GraphLength.TotalDays));
            // This write raises nudGraphLength_ValueChanged, which stores the shown value back for
            // the selected graph.
            nudGraphLength.Value = (decimal)(range);

            // Graph Type
            WxGraphType kind = mTheGraph.GraphType;
            // Checking the matching radio button also runs its CheckedChanged handler, which
            // stores the same graph type again.
            switch(kind) {
            case WxGraphType.Temperature:
                rbTemperature.Checked = true;
                break;
            case WxGraphType.Barometer:
                rbBarometer.Checked = true;
                break;
            case WxGraphType.Wind:
                rbWind.Checked = true;
                break;
            case WxGraphType.Rain:
                rbRain.Checked = true;
                break;
            case WxGraphType.UV:
                rbUv.Checked = true;
                break;
            }

            switch(mTheGraph.BarometerGraph) {
            case BarometerGraphType.QFE:
                tsmiQFE.Checked = true;
                tsmiQNH.Checked = false;
                tsmiSLP.Checked = false;
                break;
            case BarometerGraphType.QNH:
                tsmiQFE.Checked = false;
                tsmiQNH.Checked = true;
                tsmiSLP.Checked = false;
                break;
            case BarometerGraphType.SLP:
                tsmiQFE.Checked = false;
                tsmiQNH.Checked = false;
                tsmiSLP.Checked = true;
                break;
            }
            tsmiRemoveTides.Checked = mTheGraph.RemoveAtmosphericTides;
            switch(mTheGraph.GustGraphType) {
            case WindGustGraphType.Averaged:
                tsmiAvgGust.Checked = true;
                tsmiPeakGust.Checked = false;
                tsmiRawGust.Checked = false;
                break;
            case WindGustGraphType.PeakHold:
                tsmiAvgGust.Checked = false;
                tsmiPeakGust.Checked = true;
                tsmiRawGust.Checked = false;
                break;
            case WindGustGraphType.Raw:
                tsmiAvgGust.Checked = false;
                tsmiPeakGust.Checked = false;
                tsmiRawGust.Checked = true;
                break;
            }
            // These assignments do not raise Click, so the checked states change without touching
            // settings.
            tsmiShowTemp.Checked = mDrawTemps[index];
            tsmiShowDewPoint.Checked = mDrawDps[index];
            tsmiShowRH.Checked = mDrawRhs[index];
            tsmiShowRainRate.Checked = mDrawRainRates[index];
            tsmiGraphWindWraps.Checked = mDrawWindWraps[index];
            for(int i = 0;i < mWindRefMenuItems.Length;i++) {
                // Checks only the direction item whose position equals this graph's stored
                // reference.
                mWindRefMenuItems[i].Checked = (i == mWindDirectionReferences[index]);
            }
            int[] sensorList = (int[])mSensorGraphLists[index];
            // Walks the sensor items with a second cursor ls into the list, which must be in
            // ascending order; for list {1,3} and four items, i=1 matches, at i=2 ls moves to 1
            // (value 3), and i=3 matches, so items 1 and 3 end up checked.
            for(int ls = 0,i = 0;i < tsmiShowSensors.DropDownItems.Count;i++) {
                while(sensorList != null && i > sensorList[ls] && ls < sensorList.Length - 1) ls++;
                ToolStripMenuItem it = (ToolStripMenuItem)tsmiShowSensors.DropDownItems[i];
                it.Checked = (sensorList != null && i == sensorList[ls]);
            }
        }

        private int[] ScToIntArray(StringCollection Sc) {
            // Null collections pass through as null; entries are parsed with the invariant
            // culture, and an unparsable entry becomes 0, so {"3","x"} gives {3,0}.
            if(Sc == null) return null;
            int[] ia = new int[Sc.Count];
            for(int i = 0;i < Sc.Count;i++) {
                try {
                    ia[i] = int.Parse(Sc[i],CultureInfo.InvariantCulture);
                } catch {
                    ia[i] = 0;
                }
            }
            return ia;
        }
        private bool[] ScToBoolArray(StringCollection Sc) {
            if(Sc == null) return null;
            // Any nonzero integer means true; an unparsable entry becomes 0 and so false.
            int[] ia = ScToIntArray(Sc);
            bool[] va = new bool[ia.Length];
            for(int i = 0;i < ia.Length;i++) {
                va[i] = (ia[i] == 0 ? false : true);
            }
            return va;
        }
        /// <summary>
        /// Inverse of ScToIntArray, written with the invariant culture; null gives null.
        /// </summary>
        private StringCollection IntArrayToSc(int[] X) {
            if(X == null) return null;
            StringCollection ia = new StringCollection();
            for(int i = 0;i < X.Length;i++) {
                ia.Add(X[i].ToString(CultureInfo.InvariantCulture));
            }
            return ia;
        }
        private void saveSensorGraphList() {
            // Stores the current list in the selected graph's slot and rewrites the whole setting
            // collection from all slots; mTheGraph must be set.
            int index = mTheGraph.Row*mGraphCols+mTheGraph.Column;
            mSensorGraphLists[index] = mSensorGraphList;
            saveSensorGraphLists(mSensorGraphLists,WsdlGraphicsSettings.Default.TempSensorGraphLists);
            WsdlGraphicsSettings.Default.Save();
        }
        private int[] RemoveDuplicateSensors(int[] List) {
            // Lists with fewer than two entries have no duplicates and are returned as they are.
            if(List == null || List.Length < 2) return List;
            int i,j;
            int nList = List.Length;
            bool[] iDup = new bool[nList];
            iDup.Initialize();
            // Marks each later repeat of a value, so the first occurrence is kept; {2,1,2,3,1}
            // marks positions 2 and 4.
            for(i = 0;i < nList-1;i++) {
                for(j = i+1;j < nList;j++) {
                    if(List[i] == List[j]) {
                        iDup[j] = true; // double counted
                    }
                }
            }
            // Despite its name, nDup counts the entries that are kept.
            int nDup = 0;
            for(i = 0;i < nList;i++) {
                if(!iDup[i]) ++nDup;
            }
            // The same array object is returned when nothing was removed, which lets
            // ValidateSensorGraphList compare lengths to detect a change.
            if(nDup == nList) {
                return List; // no changes
            }
            int[] OList = new int[nDup];
            // Copies the kept entries in their original order; the example above becomes {2,1,3}.
            for(int m = 0,k = 0;k < nList;k++) {
                if(!iDup[k]) {
                    OList[m++] = List[k];
                }
            }
            return OList; // removed duplicates
        }
        /// <summary>
        /// Validates user-configurable temperature/humidity sensor selections.
        /// </summary>
        /// <param name="nSensors">number of sensors with THSensorMode==UserConfig</param>
        /// <param name="List">Sensor ordinals as read from the profile</param>
        /// <param name="ListModified">True if the returned ValidList is different than the passed List</param>
        /// <param name="ValidList">Returns a valid list of sensors.</param>
        private void ValidateSensorGraphList(int nSensors,int[] List,out bool ListModified,out int[] ValidList) {
            ListModified = false;
            int i,nList = List.Length;
            for(i = 0;i < nList;i++) {
                // Out-of-range ordinals are clamped into 0..nSensors-1 in place, changing the
                // caller's array; with 4 sensors, {-1,5,2} becomes {0,3,2}.
                int j = List[i];
                if(j < 0 || j >= nSensors) {
                    j = (j < 0 ? 0 : (j >= nSensors ? nSensors-1 : j));
                    List[i] = j;
                    ListModified = true; // illegal value, modified one or more sensor IDs
                }
            }
            ValidList = RemoveDuplicateSensors(List); // returns modified new list, or List with no changes
            // Removing duplicates shortens the list, which also counts as a modification.
            if(ValidList.Length != nList) {
                ListModified = true;
            }
        }
        private ArrayList loadSensorGraphLists(StringCollection SensorLists,out bool Modified) {
            Modified = false; // no changes made yet
            int nLists = SensorLists.Count;
            int nSensors = WsdlServerSettings.Default.TempSensorCount;
            ArrayList SL = new ArrayList(nLists);
            for(int i = 0;i < nLists;i++) {
                int[] Ic = null;
                {
                    // Each stored string is a comma-separated list such as "1,3"; an empty string
                    // leaves a null entry for that graph.
                    string s = SensorLists[i];
                    if(s.Length > 0) {
                        string[] sa = s.Split(new char[] { ',', },StringSplitOptions.RemoveEmptyEntries);
                        int[] Im = new int[sa.Length];
                        for(int k = 0;k < sa.Length;k++) {
                            // Parsed with the current culture, matching saveSensorGraphLists; a
                            // non-numeric entry throws out of this method.
                            Im[k] = int.Parse(sa[k],CultureInfo.CurrentCulture);
                        }
                        bool Changed;
                        ValidateSensorGraphList(nSensors,Im,out Changed,out Ic);
                        // Reports a change when any list had to be clamped or deduplicated, so the
                        // caller can save the corrected form.
                        if(Changed) Modified = true;
                    }
                }
                SL.Add(Ic);
            }
            return SL;
        }
        private void saveSensorGraphLists(ArrayList GraphLists,StringCollection Strings) {
            // The passed collection is the settings collection itself, so it is cleared and
            // refilled in place.
            Strings.Clear();
            if(GraphLists == null) return;
            for(int i = 0,nLists = GraphLists.Count;i < nLists;i++) {
                string s = "";
                // Null and empty lists are written as "", which loadSensorGraphLists reads back as
                // null; {1,3} is written as "1,3".
                if(GraphLists[i] != null) {
                    int[] Ia = (int[])GraphLists[i];
                    if(Ia.Length > 0) {
                        s = Ia[0].ToString(CultureInfo.CurrentCulture);
                    }
                    for(int j = 1;j < Ia.Length;j++) {
                        s = s + "," + Ia[j].ToString(CultureInfo.CurrentCulture);
                    }
                }
                Strings.Add(s);
            }
        }

        private bool sensorInGraphList(int sensorListIndex) {
            if(mSensorGraphList == null) return false;
            bool ok = false;
            // Linear search for one sensor ordinal in the selected graph's list; false when there
            // is no list.
            for(int i = 0;i < mSensorGraphList.Length;i++) {
                if(mSensorGraphList[i] == sensorListIndex) {
                    ok = true;
                    break;
                }
            }
            return ok;
        }

        private void loadGraphOptions() {
            // The migration flag is set and saved on the first load.
            if(!WsdlGraphicsSettings.Default.Migrated) {
                WsdlGraphicsSettings.Default.Migrated = true;
                WsdlGraphicsSettings.Default.Save();
            }
            mGraphRows = WsdlGraphicsSettings.Default.GraphRows;
            mGraphCols = WsdlGraphicsSettings.Default.GraphColumns;
            // Counts below 1 are replaced by 1 and written back, so the index arithmetic and the
            // grid division never use 0.
            if(mGraphRows < 1) {
                mGraphRows = 1;
                WsdlGraphicsSettings.Default.GraphRows = 1;
                WsdlGraphicsSettings.Default.Save();

            }
            if(mGraphCols < 1) {
                mGraphCols = 1;
                WsdlGraphicsSettings.Default.GraphColumns = 1;
                WsdlGraphicsSettings.Default.Save();

            }
            // The guard keeps NudGraphRows_Changed from treating this sync as a user change.
            mGuiUpdating = true;
            nudRows.Value = mGraphRows;
            nudCols.Value = mGraphCols;
            mGuiUpdating = false;
            mUvEnabled = WsdlServerSettings.Default.UvSensorEnable;
            mDynamicColors = WsdlGraphicsSettings.Default.DynamicGraphColors;
            mGraphGapMins = WsdlClientSettings.Default.GraphGapLimitMinutes;

            // Each per-graph array takes its length from its collection, and InitializeGraphArea
            // reads slots up to rows*cols-1, so every collection needs at least that many entries
            // (16 for a 4 x 4 grid).
            mDrawTemps = ScToBoolArray(WsdlGraphicsSettings.Default.ShowTempGraphs);
            mDrawDps = ScToBoolArray(WsdlGraphicsSettings.Default.ShowDewPtGraphs);
            mDrawRhs = ScToBoolArray(WsdlGraphicsSettings.Default.ShowRhGraphs);
            mDrawRainRates = ScToBoolArray(WsdlGraphicsSettings.Default.ShowRainRateGraphs);
            mDrawWindWraps = ScToBoolArray(WsdlGraphicsSettings.Default.GraphWindWraps);
            mShowPointValues = ScToBoolArray(WsdlGraphicsSettings.Default.ShowPointValues);
            mRemoveAtmosphericTides = ScToBoolArray(WsdlGraphicsSettings.Default.RemoveAtmosphericTides);
            mWindDirectionReferences = ScToIntArray(WsdlGraphicsSettings.Default.WindGraphOrigins);
            int[] TempIa = ScToIntArray(WsdlGraphicsSettings.Default.WindGustGraphTypes);
            // Stored integers are cast to the enum types without range checks.
            mWindGustTypes = new WindGustGraphType[TempIa.Length];
            for(int i = 0;i < TempIa.Length;i++) {
                mWindGustTypes[i] = (WindGustGraphType)TempIa[i];
            }
            TempIa = ScToIntArray(WsdlGraphicsSettings.Default.BarometerGraphTypes);
            mBaroGraphTypes = new BarometerGraphType[TempIa.Length];
            for(int i = 0;i < TempIa.Length;i++) {
                mBaroGraphTypes[i] = (BarometerGraphType)TempIa[i];
            }
            TempIa = ScToIntArray(WsdlGraphicsSettings.Default.GraphTypes);
            mGraphTypes = new WxGraphType[TempIa.Length];
            for(int i = 0;i < TempIa.Length;i++) {
                mGraphTypes[i] = (WxGraphType)TempIa[i];
            }
            TempIa = ScToIntArray(WsdlGraphicsSettings.Default.GraphLengthsInHours);
            mGraphLengths = new TimeSpan[TempIa.Length];
            for(int i = 0;i < TempIa.Length;i++) {
                // Lengths are stored in whole hours; "36" becomes 1 day 12 hours.
                mGraphLengths[i] = new TimeSpan(TempIa[i],0,0);
            }
            LoadFtpGraphOptions();
            bool Mod;
            mSensorGraphLists = loadSensorGraphLists(WsdlGraphicsSettings.Default.TempSensorGraphLists,out Mod);
            // Settings are saved only when a sensor list had to be corrected, so the stored form
            // matches what the graphs use.
            if(Mod) WsdlGraphicsSettings.Default.Save();
        }

        private void LoadFtpGraphOptions() {
            mFtpGraphicsCoupled = WsdlServerSettings.Default.FtpGraphicsCoupled;
            mFtpGraphicsEnabled = WsdlServerSettings.Default.FtpGraphicsEnabled;
            mFTPUploadEnabled = WsdlServerSettings.Default.FtpEnabled;
        }

        private void DestroyGraphs() {
            // Detaches the group boxes from the panel before disposing them and their graphs.
            if(pnlGraph.HasChildren) {
                pnlGraph.Controls.Clear();
            }
            int i,j,rows,cols;
            if(mGraphGbs != null) {
                rows = mGraphGbs.GetLength(0);
                cols = mGraphGbs.GetLength(1);
                for(i = 0;i < rows;i++) {
                    for(j = 0;j < cols;j++) {
                        if(mGraphGbs[i,j] != null) {
                            mGraphGbs[i,j].Controls.Clear();
                            mGraphGbs[i,j].Dispose();
                        }
                    }
                }
                // Both arrays are set to null afterwards so later code sees that no grid exists.
                mGraphGbs = null;
            }
            if(mWxGraphics != null) {
                rows = mWxGraphics.GetLength(0);
                cols = mWxGraphics.GetLength(1);
                for(i = 0;i < rows;i++) {
                    for(j = 0;j < cols;j++) {
                        if(mWxGraphics[i,j] != null) {
                            mWxGraphics[i,j].Dispose();
                        }
                    }
                }
                mWxGraphics = null;
            }
        }

        /// <summary>
        /// Lays out the rows x columns grid of graphs in the graph panel and gives each graph its
        /// stored settings. The graphs are built anew when the layout changed or none exist yet.
        /// </summary>
        private void InitializeGraphArea(bool LayoutChanged) {
            // Colors are read from settings on every call, so a resize also picks up changed
            // colors.
            WsdlGraphColors Colors = GetGraphColors();
            if(LayoutChanged || mWxGraphics == null) {
                DestroyGraphs();
                mTheGraph = null;
                // A full rebuild also clears the selection, which the check at the end restores.
                mGraphGbs = new GroupBox[mGraphRows,mGraphCols];
                mWxGraphics = new WxGraph[mGraphRows,mGraphCols];
                for(int i = 0;i < mGraphRows;i++) {
                    for(int j = 0;j < mGraphCols;j++) {
                        mGraphGbs[i,j] = new GroupBox();
                        pnlGraph.Controls.Add(mGraphGbs[i,j]);
                        mWxGraphics[i,j] = new WxGraph(ref mGraphGbs[i,j],i,j,Colors);
                        mWxGraphics[i,j].Selected += new EventHandler(GraphSelectedCallback);
                    }
                }
            }
            // Splits the panel evenly with mGraphSpacing pixels around each box; for an 800 x 600
            // panel in 2 columns and 3 rows, width = (800-4)/2-4 = 394 and height = (600-4)/3-4 =
            // 194.
            int width = (pnlGraph.ClientSize.Width - mGraphSpacing) / mGraphCols - mGraphSpacing;
            int height = (pnlGraph.ClientSize.Height - mGraphSpacing) / mGraphRows - mGraphSpacing;
            for(int i = 0;i < mGraphRows;i++) {
                for(int j = 0;j < mGraphCols;j++) {
                    int index = i*mGraphCols+j;
                    // Boxes are placed on a pitch of size plus spacing; in the example, column 1
                    // starts at x = 4 + 398 = 402 and ends at 796.
                    mGraphGbs[i,j].Location = new Point(mGraphSpacing + j*(width+mGraphSpacing),mGraphSpacing + i*(height+mGraphSpacing));
                    mGraphGbs[i,j].Size = new Size(width,height);
                    WxGraph g = mWxGraphics[i,j];
                    // Stored options are reapplied on every call, including a plain resize, so the
                    // arrays must hold entries for every grid position.
                    g.GraphType = mGraphTypes[index];
                    g.GraphLength = mGraphLengths[index];
                    g.BarometerGraph = mBaroGraphTypes[index];
                    g.RemoveAtmosphericTides = mRemoveAtmosphericTides[index];
                    g.GustGraphType = mWindGustTypes[index];
                    g.WindReferenceDirection = mWindDirectionReferences[index];
                    g.DrawTemperature = mDrawTemps[index];
                    g.DrawDewPoint = mDrawDps[index];
                    g.DrawRH = mDrawRhs[index];
                    g.DrawRainRate = mDrawRainRates[index];
                    g.GraphWindWraps = mDrawWindWraps[index];
                    g.ShowPointValues = mShowPointValues[index];
                    g.TempSensorList = (int[])mSensorGraphLists[index];
                    InitializeWxGraph(ref mWxGraphics[i,j],Colors);
                }
            }
            // After a rebuild, the top-left graph is selected so the controls reflect a real
            // graph.
            if(mTheGraph == null) {
                GraphSelectedCallback(mWxGraphics[0,0],new EventArgs());
            }
        }

        private void SetGraphLength(TimeSpan Length) {
            if(mTheGraph == null) return;

            int index = GraphPropertyIndex;

            // update options
            mGraphLengths[index] = Length;
            // Stored as whole hours, rounded; 2 days 12 hours is saved as "60".
            int hours = (int)Math.Round(Length.TotalHours);
            WsdlGraphicsSettings.Default.GraphLengthsInHours[index] = hours.ToString(CultureInfo.InvariantCulture);
            WsdlGraphicsSettings.Default.Save();

            // update graph
            mTheGraph.GraphLength = Length;
            mTheGraph.Draw(false);

            // update ftp graphs if they are coupled
            if(mFtpGraphics == null || !mFtpGraphicsCoupled) return;
            FtpGraphicsSettings.Default.GraphLengthsInHours[index] = hours.ToString(CultureInfo.InvariantCulture);
            FtpGraphicsSettings.Default.Save();
            int row = mTheGraph.Row;
            int col = mTheGraph.Column;
            mFtpGraphics[row,col].Graph.GraphLength = Length;
        }

        private void SetGraphType(WxGraphType Kind) {
            if(mTheGraph == null) return;

            int index = GraphPropertyIndex;
            mTheGraph.GraphType = Kind;
            mGraphTypes[index] = Kind;
            // The enum is stored by its integer value, matching the casts in loadGraphOptions and
            // InitializeFtpGraphs.
            int T = (int)Kind;
            WsdlGraphicsSettings.Default.GraphTypes[index] = T.ToString(CultureInfo.InvariantCulture);
            WsdlGraphicsSettings.Default.Save();
            mTheGraph.Draw(false);

            // update ftp graphs if they are coupled
            if(mFtpGraphics == null || !mFtpGraphicsCoupled) return;
            FtpGraphicsSettings.Default.GraphTypes[index] = T.ToString(CultureInfo.InvariantCulture);
            FtpGraphicsSettings.Default.Save();
            int row = mTheGraph.Row;
            int col = mTheGraph.Column;
            mFtpGraphics[row,col].Graph.GraphType = Kind;
        }

        private void SetGraphDisplayUnits() {
            // Does nothing before the first layout; graphs created later receive the units in
            // InitializeWxGraph.
            if(mWxGraphics == null) return;
            for(int i = 0;i < mGraphRows;i++) {
                for(int j = 0;j < mGraphCols;j++) {
                    mWxGraphics[i,j].SetUnits(mWxDataUnits,mWxDisplayUnits);
                    mWxGraphics[i,j].DrawFrostPointNotDewPoint = mDisplayFrostPoint;
                }
            }
            if(mFtpGraphics == null) return;
            // Loops over the FTP grid's own row and column counts, which may differ from the
            // local grid.
            for(int i = 0;i < mFtpGraphics.GetLength(0);i++) {
                for(int j = 0;j < mFtpGraphics.GetLength(1);j++) {
                    mFtpGraphics[i,j].Graph.SetUnits(mWxDataUnits,mWxDisplayUnits);
                    mFtpGraphics[i,j].Graph.DrawFrostPointNotDewPoint = mDisplayFrostPoint;
                }
            }

        }

        private void SetWindGraphReference(int Ref) {
            if(mTheGraph == null) return;

            int index = GraphPropertyIndex;
            // Ref is a menu position from 0 to 11, stored as text for this graph.
            mWindDirectionReferences[index] = Ref;
            WsdlGraphicsSettings.Default.WindGraphOrigins[index] = Ref.ToString(CultureInfo.InvariantCulture);
            WsdlGraphicsSettings.Default.Save();
            mTheGraph.WindReferenceDirection = Ref;
            mTheGraph.Draw(false);

            // update ftp graphs if they are coupled
            if(mFtpGraphics == null || !mFtpGraphicsCoupled) return;
            FtpGraphicsSettings.Default.WindGraphOrigins[index] = Ref.ToString(CultureInfo.InvariantCulture);
            FtpGraphicsSettings.Default.Save();
            int row = mTheGraph.Row;
            int col = mTheGraph.Column;
            mFtpGraphics[row,col].Graph.WindReferenceDirection = Ref;
        }

        private void SetGustGraphType(WindGustGraphType Kind) {
            if(mTheGraph == null) return;

            int index = GraphPropertyIndex;
            mTheGraph.GustGraphType = Kind;
            mWindGustTypes[index] = Kind;
            int T = (int)Kind;
            WsdlGraphicsSettings.Default.WindGustGraphTypes[index] = T.ToString(CultureInfo.InvariantCulture);
            WsdlGraphicsSettings.Default.Save();
            mTheGraph.Draw(false);

            // update ftp graphs if they are coupled
            if(mFtpGraphics == null || !mFtpGraphicsCoupled) return;
            FtpGraphicsSettings.Default.WindGustGraphTypes[index] = T.ToString(CultureInfo.InvariantCulture);
            FtpGraphicsSettings.Default.Save();
            int row = mTheGraph.Row;
            int col = mTheGraph.Column;
            mFtpGraphics[row,col].Graph.GustGraphType = Kind;
        }

        private void SetBarometerGraphType(BarometerGraphType Baro) {
            // Called only from the barometer menu items, and uses the selected graph directly.
            int index = GraphPropertyIndex;
            mTheGraph.BarometerGraph = Baro;
            mBaroGraphTypes[index] = Baro;
            int T = (int)Baro;
            WsdlGraphicsSettings.Default.BarometerGraphTypes[index] = T.ToString(CultureInfo.InvariantCulture);
            WsdlGraphicsSettings.Default.Save();
            mTheGraph.Draw(false);

            // update ftp graphs if they are coupled
            if(mFtpGraphics == null || !mFtpGraphicsCoupled) return;
            FtpGraphicsSettings.Default.BarometerGraphTypes[index] = T.ToString(CultureInfo.InvariantCulture);
            FtpGraphicsSettings.Default.Save();
            int row = mTheGraph.Row;
            int col = mTheGraph.Column;
            mFtpGraphics[row,col].Graph.BarometerGraph = Baro;
        }

        private void SetAtmosphericTideRemoval(bool RemoveTides) {
            int index = GraphPropertyIndex;
            mTheGraph.RemoveAtmosphericTides = RemoveTides;
            mRemoveAtmosphericTides[index] = RemoveTides;
            // Stored as "1" or "0", the form ScToBoolArray reads back.
            int T = (RemoveTides ? 1 : 0);
            WsdlGraphicsSettings.Default.RemoveAtmosphericTides[index] = T.ToString(CultureInfo.InvariantCulture);
            WsdlGraphicsSettings.Default.Save();
            mTheGraph.Draw(false);

            // update ftp graphs if they are coupled
            if(mFtpGraphics == null || !mFtpGraphicsCoupled) return;
            FtpGraphicsSettings.Default.RemoveAtmosphericTides[index] = T.ToString(CultureInfo.InvariantCulture);
            FtpGraphicsSettings.Default.Save();
            int row = mTheGraph.Row;
            int col = mTheGraph.Column;
            mFtpGraphics[row,col].Graph.RemoveAtmosphericTides = RemoveTides;
        }

        /// <summary>
        /// Called when a new sensor list has been selected.
        /// </summary>
        /// <param name="newList"></param>
        private void SetSensorGraphList(int[] newList) {
            mSensorGraphList = newList;
            // Persists the list before applying it to the graph; no FTP setting is written here.
            saveSensorGraphList();

            mTheGraph.TempSensorList = mSensorGraphList;
            mTheGraph.Draw(false);

            // update ftp graphs if they are coupled
            if(mFtpGraphics == null || !mFtpGraphicsCoupled) return;
            int row = mTheGraph.Row;
            int col = mTheGraph.Column;
            mFtpGraphics[row,col].Graph.TempSensorList = mSensorGraphList;
        }

        private void EnableTempGraph(bool Enable) {
            if(mTheGraph == null) return;

            int index = GraphPropertyIndex;
            // The array, the setting string and the graph property are all updated, so a later
            // rebuild restores the same state; the four Enable methods below follow the same steps
            // for their own option.
            mDrawTemps[index] = Enable;
            WsdlGraphicsSettings.Default.ShowTempGraphs[index] = Enable ? "1" : "0";
            WsdlGraphicsSettings.Default.Save();

            // update local graph
            mTheGraph.DrawTemperature = Enable;
            mTheGraph.Draw(false);

            // update ftp graphs if they are coupled
            if(mFtpGraphics == null || !mFtpGraphicsCoupled) return;
            FtpGraphicsSettings.Default.ShowTempGraphs[index] = Enable ? "1" : "0";
            FtpGraphicsSettings.Default.Save();
            int row = mTheGraph.Row;
            int col = mTheGraph.Column;
            mFtpGraphics[row,col].Graph.DrawTemperature = Enable;
        }
        private void EnableDewPtGraph(bool Enable) {
            if(mTheGraph == null) return;

            int index = GraphPropertyIndex;
            mDrawDps[index] = Enable;
            WsdlGraphicsSettings.Default.ShowDewPtGraphs[index] = Enable ? "1" : "0";
            WsdlGraphicsSettings.Default.Save();

            // update local graph
            mTheGraph.DrawDewPoint = Enable;
            mTheGraph.Draw(false);

            // update ftp graphs if they are coupled
            if(mFtpGraphics == null || !mFtpGraphicsCoupled) return;
            FtpGraphicsSettings.Default.ShowDewPtGraphs[index] = Enable ? "1" : "0";
            FtpGraphicsSettings.Default.Save();
            int row = mTheGraph.Row;
            int col = mTheGraph.Column;
            mFtpGraphics[row,col].Graph.DrawDewPoint = Enable;
        }
        private void EnableRhGraph(bool Enable) {
            if(mTheGraph == null) return;

            int index = GraphPropertyIndex;
            mDrawRhs[index] = Enable;
            WsdlGraphicsSettings.Default.ShowRhGraphs[index] = Enable ? "1" : "0";
            WsdlGraphicsSettings.Default.Save();

            // update local graph
            mTheGraph.DrawRH = Enable;
            mTheGraph.Draw(false);

            // update ftp graphs if they are coupled
            if(mFtpGraphics == null || !mFtpGraphicsCoupled) return;
            FtpGraphicsSettings.Default.ShowRhGraphs[index] = Enable ? "1" : "0";
            FtpGraphicsSettings.Default.Save();
            int row = mTheGraph.Row;
            int col = mTheGraph.Column;
            mFtpGraphics[row,col].Graph.DrawRH = Enable;
        }
        private void EnableRainRateGraph(bool Enable) {
            if(mTheGraph == null) return;

            int index = GraphPropertyIndex;
            mDrawRainRates[index] = Enable;
            WsdlGraphicsSettings.Default.ShowRainRateGraphs[index] = Enable ? "1" : "0";
            WsdlGraphicsSettings.Default.Save();

            // update local graph
            mTheGraph.DrawRainRate = Enable;
            mTheGraph.Draw(false);

            // update ftp graphs if they are coupled
            if(mFtpGraphics == null || !mFtpGraphicsCoupled) return;
            FtpGraphicsSettings.Default.ShowRainRateGraphs[index] = Enable ? "1" : "0";
            FtpGraphicsSettings.Default.Save();
            int row = mTheGraph.Row;
            int col = mTheGraph.Column;
            mFtpGraphics[row,col].Graph.DrawRainRate = Enable;
        }
        private void EnableWindWrapGraphing(bool Enable) {
            if(mTheGraph == null) return;

            int index = GraphPropertyIndex;
            mDrawWindWraps[index] = Enable;
            WsdlGraphicsSettings.Default.GraphWindWraps[index] = Enable ? "1" : "0";
            WsdlGraphicsSettings.Default.Save();

            // update local graph
            mTheGraph.GraphWindWraps = Enable;
            mTheGraph.Draw(false);

            // update ftp graphs if they are coupled
            if(mFtpGraphics == null || !mFtpGraphicsCoupled) return;
            FtpGraphicsSettings.Default.GraphWindWraps[index] = Enable ? "1" : "0";
            FtpGraphicsSettings.Default.Save();
            int row = mTheGraph.Row;
            int col = mTheGraph.Column;
            mFtpGraphics[row,col].Graph.GraphWindWraps = Enable;
        }

        private void InitializeWxGraph(ref WxGraph Graph,WsdlGraphColors Colors) {
            // With the GUI disabled, graphs get no log, units or colors and stay uninitialized.
            if(!mGuiEnabled) {
                return;
            }
            // Gives the graph the log, atmosphere, units and barometer settings held here, then
            // sizes it to its box before applying colors and the frost-point and gap options.
            Graph.SetWeatherLog(ref mLog);
            Graph.SetAtmosphere(ref mAtmosphere);
            Graph.SetUnits(mWxDataUnits,mWxDisplayUnits);
            Graph.SetWeatherJack(mSensitiveBarometer,mBarometerFIR);
            Graph.ResizeGraphics();
            Graph.SetColors(Colors);
            Graph.DrawFrostPointNotDewPoint = mDisplayFrostPoint;
            Graph.RefreshGraphGapLimit();
        }

        private WsdlGraphColors GetGraphColors() {

            // A snapshot of the local color and font settings, shared by every graph built in one
            // call.
            WsdlGraphColors GraphColors = new WsdlGraphColors() {
                Background = WsdlGraphicsSettings.Default.GraphBackgroundColor,
                PanelBackground = WsdlGraphicsSettings.Default.GraphPanelBackgroundColor,
                AxisText = WsdlGraphicsSettings.Default.AxisTextColor,
                Barometer = WsdlGraphicsSettings.Default.BarometerColor,
                Grid = WsdlGraphicsSettings.Default.GraphGridColor,
                Rain = WsdlGraphicsSettings.Default.RainColor,
                RainRate = WsdlGraphicsSettings.Default.RainRateColor,
                RawBarometer = WsdlGraphicsSettings.Default.RawBarometerColor,
                UV = WsdlGraphicsSettings.Default.UvColor,
                WindDirection = WsdlGraphicsSettings.Default.WindDirectionColor,
                WindGust = WsdlGraphicsSettings.Default.WindGustColor,
                WindSpeed = WsdlGraphicsSettings.Default.WindSpeedColor,
                DewPts = WsdlGraphicsSettings.Default.DewPointColors,
                RHs = WsdlGraphicsSettings.Default.RhColors,
                Temps = WsdlGraphicsSettings.Default.TempColors,
                DynamicTemperatureColors = WsdlGraphicsSettings.Default.DynamicGraphColors,
                BoldFont = WsdlGraphicsSettings.Default.BoldFont,
                RelativeFontSize = WsdlGraphicsSettings.Default.RelativeFontSize,
                RelativeLineWidth = WsdlGraphicsSettings.Default.RelativeLineWidth,
            };
            return GraphColors;
        }

        private void CopyToFtpGraphicsSettings() {
            // Copies every local graph setting, including rows and columns, over the FTP settings.
            WxLoggerClientServerInterface.WsdlXml.CopySettingsObject(WsdlGraphicsSettings.Default,FtpGraphicsSettings.Default);
            FtpGraphicsSettings.Default.Migrated = true;
            FtpGraphicsSettings.Default.Save();
        }

        private bool FtpGraphArrayOk() {
            // Reports whether the grid matches the wanted state: with FTP upload and graphics on,
            // it must exist with the FTP settings' rows and columns (an existing 2 x 3 grid
            // against 2 x 2 settings fails); with either off, it must be null.
            if(mFTPUploadEnabled && WsdlServerSettings.Default.FtpGraphicsEnabled) {
                if(mFtpGraphics == null) return false;
                if(mFtpGraphics.Rank != 2) return false;
                if(mFtpGraphics.GetLength(0) != FtpGraphicsSettings.Default.GraphRows) return false;
                if(mFtpGraphics.GetLength(1) != FtpGraphicsSettings.Default.GraphColumns) return false;
                return true;
            } else {
                return mFtpGraphics == null;
            }
        }

        private void CreateFtpGraphs() {
            bool ok = FtpGraphArrayOk();
            // A grid that does not match is closed and discarded, and is rebuilt only if FTP
            // upload and FTP graphics are both on.
            if(!ok) {
                if(mFtpGraphics != null) {
                    foreach(FtpGraph g in mFtpGraphics) {
                        g.Close();
                    }
                }
                mFtpGraphics = null;
                if(!mFTPUploadEnabled) return;
                if(!WsdlServerSettings.Default.FtpGraphicsEnabled) return;

                int rows = FtpGraphicsSettings.Default.GraphRows;
                int cols = FtpGraphicsSettings.Default.GraphColumns;
                mFtpGraphics = new FtpGraph[rows,cols];

                WsdlGraphColors Colors = GetFtpGraphColors();
                for(int i = 0;i < rows;i++) {
                    for(int j = 0;j < cols;j++) {
                        // New graphs get their colors through the constructor, so only a reused
                        // grid needs UpdateFtpGraphColors below.
                        mFtpGraphics[i,j] = new FtpGraph(Colors);
                    }
                }
            }
            // Runs for reused and new grids alike, so stored FTP options and the current units are
            // applied in either case.
            InitializeFtpGraphs();
            ResizeFtpGraphics();
            if(ok)
                UpdateFtpGraphColors();
        }

        private void ResizeFtpGraphics() {
            if(mFtpGraphics == null) return;

            int Width = WsdlServerSettings.Default.FtpGraphWidth;
            int Height = WsdlServerSettings.Default.FtpGraphHeight;

            // Uses the settings' row and column counts, which match the array after
            // CreateFtpGraphs.
            int rows = FtpGraphicsSettings.Default.GraphRows;
            int cols = FtpGraphicsSettings.Default.GraphColumns;

            Size s = new Size(Width,Height);

            for(int i = 0;i < rows;i++) {
                for(int j = 0;j < cols;j++) {
                    mFtpGraphics[i,j].GraphSize = s;
                }
            }
        }

        /// <summary>
        /// Gives each FTP graph the log, units and its stored FTP graph settings. Sensor lists
        /// are not among the FTP settings; the local lists are used.
        /// </summary>
        private void InitializeFtpGraphs() {
            if(mFtpGraphics == null) return;
            FtpGraphicsSettings S = FtpGraphicsSettings.Default;
            // Settings are parsed once, then read by flat index computed with the FTP grid's own
            // column count.
            int[] types = ScToIntArray(S.GraphTypes);
            int[] hours = ScToIntArray(S.GraphLengthsInHours);
            int[] baros = ScToIntArray(S.BarometerGraphTypes);
            bool[] tides = ScToBoolArray(S.RemoveAtmosphericTides);
            int[] gusts = ScToIntArray(S.WindGustGraphTypes);
            int[] origins = ScToIntArray(S.WindGraphOrigins);
            bool[] temps = ScToBoolArray(S.ShowTempGraphs);
            bool[] dps = ScToBoolArray(S.ShowDewPtGraphs);
            bool[] rhs = ScToBoolArray(S.ShowRhGraphs);
            bool[] rates = ScToBoolArray(S.ShowRainRateGraphs);
            bool[] wraps = ScToBoolArray(S.GraphWindWraps);
            int cols = mFtpGraphics.GetLength(1);
            for(int i = 0;i < mFtpGraphics.GetLength(0);i++) {
                for(int j = 0;j < cols;j++) {
                    int index = i*cols+j;
                    InitializeFtpGraph(ref mFtpGraphics[i,j]);
                    WxGraph g = mFtpGraphics[i,j].Graph;
                    g.GraphType = (WxGraphType)types[index];
                    g.GraphLength = new TimeSpan(hours[index],0,0);
                    g.BarometerGraph = (BarometerGraphType)baros[index];
                    g.RemoveAtmosphericTides = tides[index];
                    g.GustGraphType = (WindGustGraphType)gusts[index];
                    g.WindReferenceDirection = origins[index];
                    g.DrawTemperature = temps[index];
                    g.DrawDewPoint = dps[index];
                    g.DrawRH = rhs[index];
                    g.DrawRainRate = rates[index];
                    g.GraphWindWraps = wraps[index];
                    g.DrawFrostPointNotDewPoint = mDisplayFrostPoint;
                    // A graph gets a sensor list only when the local lists reach its index, since
                    // the FTP grid can be larger than the local one.
                    if(index < mSensorGraphLists.Count) {
                        g.TempSensorList = (int[])mSensorGraphLists[index];
                    }
                }
            }
        }

        /// <summary>
        /// Sets only the data sources and units; size comes from ResizeFtpGraphics and colors from
        /// the constructor or UpdateFtpGraphColors.
        /// </summary>
        private void InitializeFtpGraph(ref FtpGraph Graph) {
            Graph.Graph.SetWeatherLog(ref mLog);
            Graph.Graph.SetAtmosphere(ref mAtmosphere);
            Graph.Graph.SetUnits(mWxDataUnits,mWxDisplayUnits);
            Graph.Graph.SetWeatherJack(mSensitiveBarometer,mBarometerFIR);
        }


        private WsdlGraphColors GetFtpGraphColors() {
            // The FTP counterpart of GetGraphColors, so uploaded images can use different colors
            // from the screen.
            WsdlGraphColors GraphColors = new WsdlGraphColors() {
                Background = FtpGraphicsSettings.Default.GraphBackgroundColor,
                PanelBackground = FtpGraphicsSettings.Default.GraphPanelBackgroundColor,
                AxisText = FtpGraphicsSettings.Default.AxisTextColor,
                Barometer = FtpGraphicsSettings.Default.BarometerColor,
                Grid = FtpGraphicsSettings.Default.GraphGridColor,
                Rain = FtpGraphicsSettings.Default.RainColor,
                RainRate = FtpGraphicsSettings.Default.RainRateColor,
                RawBarometer = FtpGraphicsSettings.Default.RawBarometerColor,
                UV = FtpGraphicsSettings.Default.UvColor,
                WindDirection = FtpGraphicsSettings.Default.WindDirectionColor,
                WindGust = FtpGraphicsSettings.Default.WindGustColor,
                WindSpeed = FtpGraphicsSettings.Default.WindSpeedColor,
                DewPts = FtpGraphicsSettings.Default.DewPointColors,
                RHs = FtpGraphicsSettings.Default.RhColors,
                Temps = FtpGraphicsSettings.Default.TempColors,
                DynamicTemperatureColors = FtpGraphicsSettings.Default.DynamicGraphColors,
                BoldFont = FtpGraphicsSettings.Default.BoldFont,
                RelativeFontSize = FtpGraphicsSettings.Default.RelativeFontSize,
                RelativeLineWidth = FtpGraphicsSettings.Default.RelativeLineWidth,
            };
            return GraphColors;
        }

        private void UpdateFtpGraphColors() {
            if(mFtpGraphics == null) return;
            WsdlGraphColors Colors = GetFtpGraphColors();
            // Applies the current FTP colors to every FTP graph in place, without rebuilding the
            // grid.
            foreach(FtpGraph g in mFtpGraphics) {
                g.Graph.SetColors(Colors);
            }
        }

        private void newGraphConfigToolStripMenuItem_Click(object sender,EventArgs e) {
            if(mNewGraphConfigDialog != null) {
                // The handler is detached before an earlier dialog is closed, so closing it does
                // not save a configuration.
                mNewGraphConfigDialog.FormClosed -= new FormClosedEventHandler(NewGraphConfigEntryFormClosed);
                if(!mNewGraphConfigDialog.IsClosed) {
                    mNewGraphConfigDialog.Close();
                }
            }
            mNewGraphConfigDialog = new SimpleTextEntry();
            mNewGraphConfigDialog.Text = "Save New Graph Configuration";
            mNewGraphConfigDialog.Instructions = "Enter a name for the new graph configuration";
            mNewGraphConfigDialog.FormClosed += new FormClosedEventHandler(NewGraphConfigEntryFormClosed);
            // Shown modeless; the name is read when the form closes.
            mNewGraphConfigDialog.Show();
        }

        void NewGraphConfigEntryFormClosed(object sender,EventArgs e) {
            if(mNewGraphConfigDialog == null) return;
            // The typed name is passed as the sender, which SaveGraphConfigMenuItem_Click
            // recognizes as a string.
            if(mNewGraphConfigDialog.Ok) {
                SaveGraphConfigMenuItem_Click(mNewGraphConfigDialog.UserText,new EventArgs());
            }
            mNewGraphConfigDialog = null;
        }

        /// <summary>
        /// Copies graph point markers from objects to WsdlGraphicsSettings.
        /// </summary>
        private void UpdateShowPointValues() {
            if(mWxGraphics == null) {
                return;
            }
            // Bounds are limited to both the current counts and the array's own size, so a grid
            // left from an older layout is not read past its end.
            int lastViewableRowIndex = Math.Min(mGraphRows,mWxGraphics.GetLength(0));
            int lastViewableColIndex = Math.Min(mGraphCols,mWxGraphics.GetLength(1));
            int index = 0;
            for(int i = 0;i < lastViewableRowIndex;i++) {
                for(int j = 0;j < lastViewableColIndex;j++) {
                    // The break only ends the inner loop, but index stays past the end, so every
                    // later row breaks at once.
                    if(index >= mShowPointValues.Length) {
                        break;
                    }
                    if(mWxGraphics[i,j] != null) {
                        mShowPointValues[index] = mWxGraphics[i,j].ShowPointValues;
                        WsdlGraphicsSettings.Default.ShowPointValues[index] = (mShowPointValues[index] ? "1" : "0");
                    }
                    // The index advances even for null cells, keeping slots aligned with
                    // row*columns+column.
                    ++index;
                }
            }
            WsdlGraphicsSettings.Default.Save();
        }
        private void SaveGraphConfigMenuItem_Click(object sender,EventArgs e) {
            // The point-value flags live in the graphs, so they are copied to settings before the
            // settings are serialized.
            UpdateShowPointValues(); // before saving, make certain we have the latest copy
            string msg;
            string XString = WxLoggerClientServerInterface.WsdlXml.SerializeSettingsObject(WsdlGraphicsSettings.Default,"\t");
            string name;
            bool NewString = false;
            // The sender is either the name typed in the new-configuration dialog or a menu item
            // whose text is the configuration name.
            if(sender.GetType() == typeof(string)) {
                name = (string)sender;
            } else {
                name = ((ToolStripMenuItem)sender).Text;
            }
            if(WsdlClientSettings.Default.GraphConfigNames == null) {
                WsdlClientSettings.Default.GraphConfigNames = new StringCollection();
            }
            if(WsdlClientSettings.Default.GraphConfigXml == null) {
                WsdlClientSettings.Default.GraphConfigXml = new StringCollection();
            }
            if(WsdlClientSettings.Default.GraphConfigNames.Contains(name)) {
                // overwrite existing entry
                msg = "Do you want to overwrite the\ngraphics configuration named\n\""+name+"\" ?\n";
                DialogResult DR = MessageBox.Show(msg,"Confirm Overwite",MessageBoxButtons.OKCancel,MessageBoxIcon.Question);
                if(DR != System.Windows.Forms.DialogResult.OK) return;
                // Names and XML are parallel collections, so the same index addresses both.
                int index = WsdlClientSettings.Default.GraphConfigNames.IndexOf(name);
                WsdlClientSettings.Default.GraphConfigXml[index] = XString;
            } else {
                // create new entry
                WsdlClientSettings.Default.GraphConfigNames.Add(name);
                WsdlClientSettings.Default.GraphConfigXml.Add(XString);
                NewString = true;
            }
            WsdlClientSettings.Default.Save();
            // Menus are rebuilt only when a name was added, because an overwrite leaves the name
            // list unchanged.
            if(NewString) {
                PopulateGraphConfigMenus();
            }
        }
        private void LoadFtpGraphConfig(object sender,EventArgs e) {
            // The old counts are kept to decide whether the grid must be rebuilt or only refilled.
            int rows = WsdlGraphicsSettings.Default.GraphRows;
            int cols = WsdlGraphicsSettings.Default.GraphColumns;
            // Reset first so the local settings become exactly the FTP copy.
            WsdlGraphicsSettings.Default.Reset();
            WxLoggerClientServerInterface.WsdlXml.CopySettingsObject(FtpGraphicsSettings.Default,WsdlGraphicsSettings.Default);
            WsdlGraphicsSettings.Default.Save();
            loadGraphOptions();
            // A change in either rows or columns forces a full rebuild; otherwise the existing
            // graphs take the new options.
            bool GraphLayoutChanged = (rows != WsdlGraphicsSettings.Default.GraphRows || !(cols == WsdlGraphicsSettings.Default.GraphColumns));
            InitializeGraphArea(GraphLayoutChanged);
            DrawGraphs();
        }

        private void LoadGraphConfigMenuItem_Click(object sender,EventArgs e) {
            if(WsdlClientSettings.Default.GraphConfigNames == null || WsdlClientSettings.Default.GraphConfigXml == null) {
                return;
            }
            string name;
            name = ((ToolStripMenuItem)sender).Text;
            if(WsdlClientSettings.Default.GraphConfigNames.Contains(name)) {
                int rows = WsdlGraphicsSettings.Default.GraphRows;
                int cols = WsdlGraphicsSettings.Default.GraphColumns;

                int index = WsdlClientSettings.Default.GraphConfigNames.IndexOf(name);
                string XString = WsdlClientSettings.Default.GraphConfigXml[index];
                // With skins enabled, the current settings are copied into WsdlSkin.Default before
                // the reset and copied back over the loaded configuration after deserializing it.
                bool UpdateSkin = WsdlClientSettings.Default.SkinsEnabled;
                if(UpdateSkin) {
                    WxLoggerClientServerInterface.WsdlXml.CopySettingsObject(WsdlGraphicsSettings.Default,WsdlSkin.Default);
                }
                WsdlGraphicsSettings.Default.Reset();
                WxLoggerClientServerInterface.WsdlXml.DeserializeSettingsObject(XString,"\t",WsdlGraphicsSettings.Default);
                if(UpdateSkin) {
                    WxLoggerClientServerInterface.WsdlXml.CopySettingsObject(WsdlSkin.Default,WsdlGraphicsSettings.Default);
                }
                WsdlGraphicsSettings.Default.Save();

                loadGraphOptions();

                // Same rebuild rule as LoadFtpGraphConfig: the grid is rebuilt only when rows or
                // columns differ.
                bool GraphLayoutChanged = (rows != WsdlGraphicsSettings.Default.GraphRows || !(cols == WsdlGraphicsSettings.Default.GraphColumns));
                InitializeGraphArea(GraphLayoutChanged);
                DrawGraphs();
            } else {
                System.Windows.Forms.MessageBox.Show("Graphics settings not found","Internal Error",System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Error);
            }
        }

        private void DeleteGraphConfigMenuItem_Click(object sender,EventArgs e) {
            if(WsdlClientSettings.Default.GraphConfigNames == null || WsdlClientSettings.Default.GraphConfigXml == null) {
                return;
            }
            string msg;
            string name;
            name = ((ToolStripMenuItem)sender).Text;
            if(WsdlClientSettings.Default.GraphConfigNames.Contains(name)) {
                msg = "Do you want to delete the\ngraphics configuration named\n\""+name+"\" ?\n";
                DialogResult DR = MessageBox.Show(msg,"Confirm Delete",MessageBoxButtons.OKCancel,MessageBoxIcon.Question);
                if(DR != System.Windows.Forms.DialogResult.OK) return;
                int index = WsdlClientSettings.Default.GraphConfigNames.IndexOf(name);
                // The name and its XML are removed at the same index to keep the two collections
                // aligned.
                WsdlClientSettings.Default.GraphConfigNames.RemoveAt(index);
                WsdlClientSettings.Default.GraphConfigXml.RemoveAt(index);
                WsdlClientSettings.Default.Save();
                PopulateGraphConfigMenus();
            } else {
                System.Windows.Forms.MessageBox.Show("Graphics settings not found","Internal Error",System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Error);
            }
        }

        private void PopulateGraphConfigMenus() {
            // Menus are left as they are when either collection is missing or the two lengths
            // differ, since names could not be paired with their XML.
            if(WsdlClientSettings.Default.GraphConfigNames == null || WsdlClientSettings.Default.GraphConfigXml == null) {
                return;
            }
            int i,nConfigs = WsdlClientSettings.Default.GraphConfigNames.Count;
            if(WsdlClientSettings.Default.GraphConfigXml.Count != nConfigs) {
                return;
            }

            tsmiSaveGraphConfig.DropDownItems.Clear();
            tsmiLoadGraphConfig.DropDownItems.Clear();
            tsmiDeleteGraphConfig.DropDownItems.Clear();
            // Clear also removed the new-configuration item and separator, so they are added back
            // at the top of the save submenu.
            tsmiSaveGraphConfig.DropDownItems.Add(tsmiNewGraphConfig);
            tsmiSaveGraphConfig.DropDownItems.Add(mNewConfigSeparator);

            for(i = 0;i < nConfigs;i++) {
                string name = WsdlClientSettings.Default.GraphConfigNames[i];
                // One item per name in each of the three submenus; each handler reads the
                // configuration name from its item's Text.
                ToolStripMenuItem TSCmenu = new ToolStripMenuItem(name,null,new EventHandler(SaveGraphConfigMenuItem_Click));
                ToolStripMenuItem TSLmenu = new ToolStripMenuItem(name,null,new EventHandler(LoadGraphConfigMenuItem_Click));
                ToolStripMenuItem TSDmenu = new ToolStripMenuItem(name,null,new EventHandler(DeleteGraphConfigMenuItem_Click));
                tsmiSaveGraphConfig.DropDownItems.Add(TSCmenu);
                tsmiLoadGraphConfig.DropDownItems.Add(TSLmenu);
                tsmiDeleteGraphConfig.DropDownItems.Add(TSDmenu);
            }
        }
    }
}
