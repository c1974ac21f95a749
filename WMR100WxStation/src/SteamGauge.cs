using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Threading;
using System.IO;

namespace WMR100WxStation
{
    /// <summary>This class configures, constructs, and maintains a steam gauge object.
    /// <para>A steam gauge is a graphical design with a visually identifiable pointer
    /// and axis, whose pointer can be dynamically moved about the axis, to indicate
    /// some value. The display is static, except for the pointer, which makes steam
    /// gauges useful for presenting weather data in a fun-to-use, easy-to-view format.</para>
    /// <para>Steam gauges have many options available from the design stage to the time
    /// the program is run, allowing many variations to be created from a single base
    /// gauge design.</para> 
    /// <para>Steam gauge design is accomplished through making
    /// a set of images with transparent backgrounds, and then creating a special file
    /// which positions the images and finally <see cref="SteamGauge"/>
    /// reads that special file and uses the images assembled and positioned appropriately.
    /// </para>
    /// <para>A steam gauge is comprised of a series of images, called <i>layers</i>, which
    /// are overlaid atop one another to create the complete gauge image. These layers are
    /// divived into <i>kinds</i>:
    /// <list type="bullet">
    /// <item><description><see cref="SteamGaugeLayerKind.Base"/> layer is displayed all the time</description></item>
    /// <item><description><see cref="SteamGaugeLayerKind.Mandatory"/> layer is displayed all the time</description></item>
    /// <item><description><see cref="SteamGaugeLayerKind.Optional"/> layer is optional</description></item>
    /// <item><description><see cref="SteamGaugeLayerKind.Rotating"/> layer is a rotating pointer</description></item>
    /// <item><description><see cref="SteamGaugeLayerKind.Sliding"/> layer is a linear pointer</description></item>
    /// </list>
    /// The <see cref="SteamGaugeLayerKind.Base"/> must be first layer listed.
    /// </para>
    /// <para>Optional layers are turned off or on by the user to achieve a variety of effects from
    /// a single gauge document.</para>
    /// <para>These optional layers can be grouped together, so you can toggle between several
    /// alternative set (like both Metric and British Rulers) by simply specifying a single group.
    /// Under the group you'd specify all layers that comprise the group</para>
    /// <para>Options like these can appear in the context menu (under right click) as distinct
    /// menus:
    /// <list type="bullet">
    /// <item><description><see cref="SteamGauge.AxisGroup"/> selects among the defined axis groups
    /// (the major ticks)</description></item>
    /// <item><description><see cref="SteamGauge.ScaleGroup"/> selects the range of the active
    /// axis group, either directly or through auto scaling</description></item>
    /// <item><description><see cref="SteamGauge.TickGroup"/> selects the minor tick layers
    /// of the active axis group</description></item>
    /// <item><description><see cref="SteamGauge.PointerGroup"/> allows two or more pointer sets to be
    /// defined on the same gauge, and be selected through a context menu selection.</description></item>
    /// </list></para>
    /// <para>The <see cref="SteamGauge.XmlState"/> property of a properly configured steam gauge
    /// contains all the information needed to save this gauge's configuration, so an instance of
    /// this class can be recreated from these stored settings.</para>
    /// </summary>
    internal class SteamGauge : GenericSteamGauge
    {
        // settled animation values if no motion can be occurring

        /// <summary>Amount of pointer jitter that'll be ignored when deciding that the pointer
        /// animation is <i>settled</i></summary>
        private float mSettledLimit = 0.5f;

        /// <summary>Pointer animation sample rate in Hz</summary>
        private float mAnimationFs = 20f;

        /// <summary>==true if this gauge has been setup and configured properly -- false if failed</summary>
        private bool mValid = false;

        // scaling stuff

        /// <summary>==true if this gauge has been scaled; false if new display size needed</summary>
        private bool mScaled = false;
        /// <summary>I don't like that the default behavior is to recalc size, so this needs to 
        /// be specified at times</summary>
        private bool mForcingSize = false;

        // image state

        /// <summary>Current steam gauge state as set by caller, then updated after setting
        /// up the gauge images according to user adjustments --- always along for the ride
        /// but not always valid -- call ALWAYS after ParseSpecFile to update the state!</summary>
        private SteamGaugeState mState;
        /// <summary>Layer images that are composed one atop another in increasing
        /// index order to make the whole gauge image</summary>
        private List<SteamGaugeLayer> mImageLayers;

        // from spec file:

        /// <summary>List of specified pointer groups</summary>
        private List<PointerGroupSpec> mPointerGroups;
        /// <summary>List of specified axis groups</summary>
        private List<AxisGroupSpec> mAxisGroups;
        /// <summary>Names of the optional layer setting available</summary>
        private List<string> mOptionalGroups;
        /// <summary>Layers connected with option groups -- these need not be contiguous in layer index,
        /// but all should be more than the base layer index (0)</summary>
        private List<int[]> mOptionalLayers;
        /// <summary>Horizontal scale from gauge coordinates to raw image pixels of the base layer</summary>
        private double mRawScaleX;
        /// <summary>Vertical scale from gauge coordinates to raw image pixels of the base layer</summary>
        private double mRawScaleY;
        /// <summary>Horizontal location in raw image that equals 0.0 on the scale</summary>
        private double mRawOffsetX;
        /// <summary>Vertical location in raw image that equals 0.0 on the scale</summary>
        private double mRawOffsetY;
        /// <summary>Minimum aspect ratio allowed when resizing</summary>
        private double mMinAspect = 1.0;
        /// <summary>Maximum aspect ratio allowed when resizing</summary>
        private double mMaxAspect = 1.0;
        /// <summary>Minimum font size in points for the gauge title</summary>
        private float mMinLabelFontSize = 8f;
        /// <summary>Maximum font size in points for the gauge title</summary>
        private float mMaxLabelFontSIze = 14f;
        
        /// <summary>Pointer values being displayed</summary>
        private float[] mPointerValues;
        /// <summary>Pointer values being displayed (after animating it)</summary>
        private float[] mAnimatedValues;
        /// <summary>Overall pointer animation response time in seconds. These may vary
        /// according to the active pointer group, so we have an actual copy for all. This
        /// is filled in when <see cref="PointerGroup"/> is set, so it'll be valid for whatever
        /// pointer group is active</summary>
        private float[] mAnimationResponseTime;
        /// <summary>When pointer animation is a simple stepping process, this
        /// determines the maximum size of the step.  Based on max range of the layer
        /// and the <see cref="mAnimationResponseTime"/></summary>
        private float[] mSimpleAnimationStepSizeMax;
        /// <summary>When pointer animation is a simple stepping process, this
        /// determines the mimimum size of the step -- allow final approach 
        /// to be this much more gradual than the max step. This is 0.1 of the max step size.</summary>
        private float[] mSimpleAnimationStepSizeMin;
        /// <summary>Step size to take for a given layer if Animation==Simple</summary>
        private float[] mSimpleAnimationStepSize;
        /// <summary>Count of number of samples each pointer has remained within 
        /// <see cref="mSettledLimit"/> of pointer settled</summary>
        private int[] mPointerSettled;
        /// <summary>How many samples a given 
        /// <see cref="SteamGaugeLayerKind.Sliding"/> or <see cref="SteamGaugeLayerKind.Rotating"/>
        /// pointer must remain within <see cref="mSettledLimit"/> before it is considered settled</summary>
        private int[] mSettledCount;
        
        /// <summary>Animation smoothing filters, one per pointer layer (null for other layers).</summary>
        private AnimationFilter[] mFilters;

        /// <summary>Array of <b>unique</b> index values that speficy PaintEvent drawing order</summary>
        private int[] mActiveLayers;

        // The cached image dimensions used for detecting scaling changes
        /// <summary>Last dimensions to which we successfully resized the scaled images</summary>
        private Size mCurrentSize;

        /// <summary>Animation menu; fixed to Off/Simple/High Quality</summary>
        private MenuItem mAnimationMenu;
        /// <summary>Context menu item created in <see cref="BuildScaleMenu"/></summary>
        private MenuItem mScaleMenu;
        /// <summary>Context menu item created in <see cref="BuildAxisMenu"/></summary>
        private MenuItem mMajorTickMenu;
        /// <summary>Context menu item created in <see cref="BuildTickMenu"/></summary>
        private MenuItem mMinorTickMenu;
        /// <summary>Context menu item created in <see cref="BuildPointerMenu"/></summary>
        private MenuItem mPointerMenu;
        /// <summary>Collect messages from exceptions so I can see where I get it to come up...</summary>
        string mLastException = null;
        /// <summary>Needed for Invoke since we're forced!</summary>
        Refresher myRefresher;

        /// <summary>Creates a Steam Gauge from a spec file</summary>
        /// <param name="SpecFilePath">Full qualified path to the steam gauge spec file</param>
        /// <remarks>An error message window will be displayed by this constructor if there
        /// are troubles with the spec file.  The resulting object may still be created,
        /// but is not guaranteed to be free of fatal errors.</remarks>
        public SteamGauge(string SpecFilePath): base()
        {
            bool Valid = false;
            Stream SpecFile = null;                     // the spec file stream to be opened
            string Dir = Path.GetDirectoryName(SpecFilePath);
            string File = Path.GetFileName(SpecFilePath);
            string OrigDir = Directory.GetCurrentDirectory();      // cache working directory
            string ErrorMsgs = null;                        // assembled error messages
            
            try
            {
                // Working in the spec file's folder lets the file name, and any relative names
                // read while parsing, resolve there. The original directory is restored below
                // whether or not parsing succeeded.
                Directory.SetCurrentDirectory(Dir);         // switch to steam gauge spec file dir
                SpecFile = System.IO.File.Open(File, FileMode.Open, FileAccess.Read);
                Valid = ParseSpecFile(SpecFile, out ErrorMsgs);   // Also sets up size constraints
            }
            catch (Exception ext)
            {
                if (ErrorMsgs == null) ErrorMsgs = "";
                ErrorMsgs = string.Format("{0}Exception occurred parsing spec file: \n\n{1}\n", ErrorMsgs, ext.ToString());
                Valid = false;
            }
            if (!Valid)
            {
                string Msg = string.Format("Failed to create steam gauge from spec file: \n{0}\nfrom directory: \n{1}", File, Dir);
                if (ErrorMsgs != null && ErrorMsgs.Length > 0)
                    Msg = string.Format("{0}Additional error information follows:\n\n{1}\n", Msg, ErrorMsgs);
                MessageBox.Show(Msg, "Could not create steam gauge",
                    System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Error);                
            }
            Directory.SetCurrentDirectory(OrigDir);
            if (SpecFile != null) SpecFile.Close();

            if (!Valid) return;     // If it is not valid, constructor dies before it does very much

            // =============================COLLECT Remaining Instance Data=================

            mState.SpecFilePath = SpecFilePath;     // inject defaults into state info
            // HighQuality matches the item BuildAnimationMenu checks.
            mState.Animation = PointerAnimationKind.HighQuality;
            // These per-layer arrays are indexed by image layer number, like the pointer value
            // arrays built in ParseSpecFile.
            mSimpleAnimationStepSize = new float[mImageLayers.Count];
            mSimpleAnimationStepSizeMin = new float[mImageLayers.Count];
            mSimpleAnimationStepSizeMax = new float[mImageLayers.Count];
            mSettledCount = new int[mImageLayers.Count];
            mAnimationResponseTime = new float[mImageLayers.Count];
            SetActiveLayers();                      // which layers will be drawn
            InitPointerValues();                    // set animated and real pointer values to lowest possible

            //==============================SETUP FOR GDI RENDERING==========================
            
            ApplyAspectLimits();     // limit client size to spec of images

            // Prepare animation objects and settings
            ConfigureAnimation();

            //================================MANAGE THE MAIN CONTEXT MENU=================

            BackColor = System.Drawing.Color.Transparent;       // we redraw background only where it changes,
                                                                //   so the transparent settings persist
            BorderStyle = BorderStyle.None;

            // Initially we'll always resize the bitmaps
            mCurrentSize = new Size(0, 0);
            ContextMenu = new ContextMenu();            // do AFTER ApplyAspectLimits is called
            BuildPointerMenu();
            BuildAnimationMenu();
            Paint += new PaintEventHandler(DrawGauge);
            Resize += new EventHandler(ResizeGauge);
            // use default pointer and animations; default user scaling as well
            mLayoutEnabled = false;                     // forces initial validation of settings
            // Each group setter does nothing when given the index already active. Setting the
            // stored index to -1 first pushes the assignment through the full rebuild and menu
            // update.
            mState.ActiveAxisGroup = -1;                // this stuff would normally be processed via
            AxisGroup = 0;
            
            mState.ActiveScaleGroup[0] = -1;            // selecting menus, but without gauge bitmaps and an
            ScaleGroup = 0;                             // actual menu item its simpler for now to initialize
            
            mState.ActivePointerGroup = -1;             // via invalidating stuff
            PointerGroup = 0;
            
            mState.ActiveTickGroup[0] = -1;
            TickGroup = 0;
            
            // Assembled last, after the setters above have built the axis, scale and tick submenus
            // for the active selections.
            BuildContextMenu();
        }

        /// <summary>Recreate the gauge from its state and spec file -- called when
        /// converting from on-screen gauge to a gauge in a window</summary>
        /// <param name="State">Points to the SteamGaugeState as it was saved in XML format</param>
        /// <param name="InitialLocation">Desired location in screen coordinates</param>
        /// <param name="InitialSize">Desired size</param>
        /// <remarks>An error message window will be displayed by this constructor if there
        /// are troubles with the spec file.  The resulting object may still be created,
        /// but is not guaranteed to be free of fatal errors.</remarks>
        public SteamGauge(SteamGaugeState State, Point InitialLocation, Size InitialSize): base()
        {
            bool Valid = false;
            Stream SpecFile = null;                     // the spec file stream to be opened
            // mState must exist before parsing, since ParseSpecFile writes EnabledOptions and the
            // per-axis selection arrays into it.
            mState = new SteamGaugeState(State);  // State interests us more than this copy, but what the hay..
            string Dir = Path.GetDirectoryName(mState.SpecFilePath);
            // A folder containing \SteamGauges\ is first tried relative to the current directory,
            // starting from that folder name. If that folder does not exist, the stored full
            // folder is used. Example: ...\SteamGauges\Thermo becomes SteamGauges\Thermo.
            int offset = Dir.LastIndexOf(@"\SteamGauges\");
            if (offset > 0)
                Dir = Dir.Substring(offset + 1);
            if (!Directory.Exists(Dir))
                Dir = Path.GetDirectoryName(mState.SpecFilePath);

            string File = Path.GetFileName(mState.SpecFilePath);
            string OrigDir = Directory.GetCurrentDirectory();   // cache working directory
            string ErrorMsgs = null;                        // assembled error messages

            try
            {
                Directory.SetCurrentDirectory(Dir);         // switch to steam gauge spec file dir
                SpecFile = System.IO.File.Open(File, FileMode.Open, FileAccess.Read);
                Valid = ParseSpecFile(SpecFile, out ErrorMsgs);   // Also sets up size constraints
            }
            catch (Exception ext)
            {
                if (ErrorMsgs == null) ErrorMsgs = "";
                ErrorMsgs = string.Format("{0}Exception occurred parsing spec file: \n\n{1}\n", ErrorMsgs, ext.ToString());
                Valid = false;
            }
            Directory.SetCurrentDirectory(OrigDir);
            if (SpecFile != null) SpecFile.Close();

            if (!Valid)
            {
                string Msg = string.Format("Failed to create steam gauge from spec file: \n{0}\nfrom directory: \n{1}", File, Dir);
                if (ErrorMsgs != null && ErrorMsgs.Length > 0)
                    Msg = string.Format("{0}Additional error information follows:\n\n{1}\n", Msg, ErrorMsgs);
                MessageBox.Show(Msg, "Could not create steam gauge",
                    System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Error);
            }

            if (!Valid) return;     // If it is not valid, constructor dies before it does very much

            // =============================SETUP INSTANCE DATA From Spec File (User interface is in the way here)=================

            mState = new SteamGaugeState(State);
            // The state was copied again from State just above, after parsing. This lets the saved
            // EnabledOptions and per-axis selections replace the defaults ParseSpecFile wrote.
            // Those saved arrays must therefore match the spec file's optional and axis group
            // counts.
            mSimpleAnimationStepSize = new float[mImageLayers.Count];
            mSimpleAnimationStepSizeMin = new float[mImageLayers.Count];
            mSimpleAnimationStepSizeMax = new float[mImageLayers.Count];
            mSettledCount = new int[mImageLayers.Count];
            mAnimationResponseTime = new float[mImageLayers.Count];
            Location = InitialLocation;
            SetActiveLayers();                      // which layers will be drawn
            InitPointerValues();                    // set animated and real pointer values to lowest possible
            //==============================SETUP SIZE and ASPECT RATIO SPC ACROSS ALL LAYERS===============
            ApplyAspectLimits();     // limit client size to spec of images

            // Prepare animation objects and settings
            ConfigureAnimation();

            //================================MANAGE THE MAIN CONTEXT MENU=================

            BackColor = System.Drawing.Color.Transparent;       // we redraw background only where it changes,
                                                                //   so the transparent settings persist
            BorderStyle = BorderStyle.None;

            // Initially we'll always resize the bitmaps
            mCurrentSize = new Size(0,0);
            ContextMenu = new ContextMenu();            // do AFTER ApplyAspectLimits is called
            BuildPointerMenu();
            BuildAnimationMenu();

            mLayoutEnabled = false;                     // forces initial validation of settings
            // UpdateScaleOrientation may swap width and height, so it runs before the saved size
            // is applied.
            UpdateScaleOrientation();                   // already set the state -- go with it
            Size = InitialSize;         // send it to the last place it was
            BuildAxisMenu();
            BuildScaleMenu();
            BuildTickMenu();
            BuildContextMenu();

            // do setups in proper order
            UpdateScale();
            
            // manage PAINT handler after the noted changes above, since otherwise
            // we just wasted effort in tedious repainting
            Paint += new PaintEventHandler(DrawGauge);
            Resize += new EventHandler(ResizeGauge);

            mLayoutEnabled = false;         // forces initial validation of settings
            // The saved selections are read here before the setters below overwrite the stored
            // indices with -1.
            int AxGrp = mState.ActiveAxisGroup;
            int SclGrp = mState.ActiveScaleGroup[AxGrp];
            int PtrGrp = mState.ActivePointerGroup;
            int TckGrp = mState.ActiveTickGroup[AxGrp];

            mState.ActiveAxisGroup = -1;        // this forces UI to be sync'd with active selection
            AxisGroup = AxGrp;                  // and will trigger a UpdateScale event
            UpdateScale();
            CheckScaleMenu();

            mState.ActivePointerGroup = -1;
            PointerGroup = PtrGrp;

            mState.ActiveTickGroup[AxGrp] = -1;
            TickGroup = TckGrp;

            Refresh();
        }

        /// <summary>Returns the text of the last exception caught while
        /// <see cref="DrawGauge"/> owned the grapics object. This method
        /// also clears the text lass exception, so the next Paint event 
        /// would have to generate a new message in order that <see cref="GetAndClearLastException"/>
        /// would return a non-null object.</summary>
        /// <returns>a <b>new</b> object containing the text of an embedded
        /// exception, or <b>null</b>if no exception has been noted</returns>
        public string GetAndClearLastException()
        {
            if (mLastException == null) return null;

            string Out = (string)mLastException.Clone();
            mLastException = null;
            return Out;
        }

        /// <summary>A set of SteamGaugeState items in XML format that can be
        /// stored somewhere outside this class, in which case if you pass it back
        /// to the constructor of this class <see cref="SteamGauge(SteamGaugeState, Point, Size)"/>,
        /// everything will be initialized as it was when the spec was saved.  This
        /// allows saving/restoring user selections across runs and when converting
        /// to/from floating window arrangement of gauges.</summary>
        public override string XmlState
        {
            get
            {
                return mState.ToXml();
            }
        }

        /// <summary>Sets the titles shown immediately over the gauges</summary>
        /// <param name="HorizontalTitle">Text shown when gauge is horizontal (or nearly so)</param>
        /// <param name="VerticalTitle">Text shown when gauge is vertical (or nearly so)</param>
        public void SetTitle(string HorizontalTitle, string VerticalTitle)
        {
            mState.HorizontalTitle = HorizontalTitle;
            mState.VerticalTitle = VerticalTitle;

            if (mGaugeTitle == null)
            {
                mGaugeTitle = new Label();
                mGaugeTitle.BackColor = mTitleBackColor;
                mGaugeTitle.ForeColor = mTitleForeColor;
                mGaugeTitle.AutoSize = true;
                mGaugeTitle.Font = new Font("Arial Narrow", 12, FontStyle.Italic);
                mGaugeTitle.Text = ".";     // force an initial position to match this gauge
                mGaugeTitle.BorderStyle = BorderStyle.FixedSingle;
                // The label belongs to the parent rather than to this control, so it can sit
                // outside the gauge. Parent must be set before the first call.
                Parent.Controls.Add(mGaugeTitle);
            }
            mGaugeTitle.Visible = true;
            ResizeGaugeTitle();
        }
        
        protected override void ResizeGaugeTitle()
        {
            // playing with precedence relation here
            if (mGaugeTitle==null) return;
            double Gain;
            // The title is laid out horizontally unless Width is at most 0.9 of Height.
            // Horizontally the font is scaled so the label is 0.8 of the gauge height; vertically,
            // so the label is as wide as the gauge; either way within 8 to 14 points. Example:
            // gauge 40 px tall with a 20 px label at 12 pt gives gain 1.6, so 19.2 pt, clamped to
            // 14.
            if (Width > .9f*Height)
            {
                // A null title hides the label for that orientation.
                mGaugeTitle.Visible = mState.HorizontalTitle != null;
                mGaugeTitle.Text = mState.HorizontalTitle;
                mGaugeTitle.TextAlign = ContentAlignment.MiddleLeft;
                Gain = 0.8*Height / mGaugeTitle.Height;
            }
            else
            {
                mGaugeTitle.Visible = mState.VerticalTitle != null;
                mGaugeTitle.Text = mState.VerticalTitle;
                mGaugeTitle.TextAlign = ContentAlignment.MiddleCenter;
                Gain = (double)Width / (double)mGaugeTitle.Width;
            }
            double f = mGaugeTitle.Font.Size * Gain;
            f = Math.Max(mMinLabelFontSize, Math.Min(mMaxLabelFontSIze, f));
            mGaugeTitle.Font = new Font(mGaugeTitle.Font.FontFamily, (float)f, mGaugeTitle.Font.Style);
            AlignGaugeTitle();
        }
        
        /// <summary>Builds the pointer animation submenu with its three fixed choices</summary>
        private void BuildAnimationMenu()
        {
            MenuItem[] AnimateMenuItem = new MenuItem[3];
            AnimateMenuItem[0] = new MenuItem("None", new EventHandler(SelectAnimation));
            AnimateMenuItem[1] = new MenuItem("Simple", new EventHandler(SelectAnimation));
            AnimateMenuItem[2] = new MenuItem("High Quality", new EventHandler(SelectAnimation));
            for (int i = 0; i < 3; i++)
            {
                object o = i;
                AnimateMenuItem[i].Tag = o;       // Caller needs to set the menu items to proper values
            }
            AnimateMenuItem[2].Checked = true;
            mAnimationMenu = new MenuItem("Pointer Animation", AnimateMenuItem);
        }

        /// <summary>When animation selected...</summary>
        /// <param name="sender">Menu item -- the submenu item which was selected</param>
        /// <param name="args">Window event args</param>
        private void SelectAnimation(object sender, EventArgs args)
        {
            MenuItem Sel = (MenuItem)sender;
            int Which = (int)Sel.Tag;               // submenu get animation option

            if (Which >= 0 && Which < mAnimationMenu.MenuItems.Count)
            {
                for (int i = 0; i < mAnimationMenu.MenuItems.Count; i++)
                {
                    mAnimationMenu.MenuItems[i].Checked = i == Which;
                }
            }
            // The tag is cast straight to PointerAnimationKind, so the item order None, Simple,
            // High Quality must follow that enum's numeric values.
            Animation = (PointerAnimationKind)Which;
            return;
        }
        
        /// <summary>Builds the gauge specific submenus and the master context menu.
        /// For this class, the submenus are variable, so this needs to be called
        /// after any preparations
        /// <list type="bullet">
        /// <item><description><see cref="mPointerMenu"/> is the <see cref="BuildPointerMenu"/> method</description></item>
        /// <item><description><see cref="mAnimationMenu"/> is the <see cref="BuildAnimationMenu"/> method</description></item>
        /// <item><description><see cref="mMajorTickMenu"/> is the <see cref="BuildAxisMenu"/> method</description></item>
        /// <item><description><see cref="mScaleMenu"/> is the <see cref="BuildScaleMenu"/> method</description></item>
        /// <item><description><see cref="mMinorTickMenu"/> is the <see cref="BuildTickMenu"/> method</description></item>
        /// </list></summary>
        protected override void BuildContextMenu()
        {
            // Clearing and re-adding lets rebuilt submenus appear, and lets dropped ones (null
            // when there are fewer than two choices) disappear. The remove item always stays last.
            ContextMenu.MenuItems.Clear();
            if (mPointerMenu != null) ContextMenu.MenuItems.Add(mPointerMenu);
            ContextMenu.MenuItems.Add(mAnimationMenu);
            if (mMajorTickMenu != null) ContextMenu.MenuItems.Add(mMajorTickMenu);
            if (mScaleMenu != null) ContextMenu.MenuItems.Add(mScaleMenu);
            if (mMinorTickMenu != null) ContextMenu.MenuItems.Add(mMinorTickMenu);
            if (mRemoveMenu == null)    // create once; remember it is static for this gauge
            {
                mRemoveMenu = new MenuItem("Remove This Gauge...");
                mRemoveMenu.Click += new EventHandler(RemoveGaugeClick);
            }
            ContextMenu.MenuItems.Add(mRemoveMenu);
        }
        
        /// <summary>Resize allowances for aspect ratio control</summary>
        /// <param name="minAspect">height/width min (&lt;=1.0) as a ratio</param>
        /// <param name="maxAspect">height/width max (&gt;=1.0) as a ratio</param>
        protected override void AspectRatioLimits(out double minAspect, out double maxAspect)
        {
            bool Vertical = false;
            if (mImageLayers != null && mImageLayers.Count > 0)
            {
                switch (mImageLayers[0].Orientation)
                {
                    case OrientationKind.RotCW90:
                        Vertical = true;
                        break;
                    case OrientationKind.RotCCW90:
                        Vertical = true;
                        break;
                }
            }
            // A base layer rotated by 90 degrees swaps the roles of width and height, so the
            // limits are inverted and swapped. Example: 1.96..2.04 becomes about 0.49..0.51.
            if (Vertical)
            {
                minAspect = 1.0 / mMaxAspect;
                maxAspect = 1.0 / mMinAspect;
            }
            else
            {
                minAspect = mMinAspect;
                maxAspect = mMaxAspect;
            }
        }

        /// <summary>Window Timer tick event used to pace the pointer animation</summary>
        /// <returns>==true if animation was settled, false if repaint was triggered</returns>
        public override bool UpdatePointerAnimation()
        {
            // Gauges without pointer layers have no filters and always report settled.
            if (mFilters == null) return true;      // no pointers

            bool Repaint = false;       // forces repaint if pointer animation is still happening

            for (int i = 0; i < mActiveLayers.Length; i++)
            {
                int l = mActiveLayers[i];

                // refresh layer if it is settled
                if (mImageLayers[l].IsPointer)
                {
                    // A pointer already counted as settled restarts whenever its animated value
                    // differs at all from the target. This catches target changes smaller than
                    // mSettledLimit, which SetPointerValue does not treat as movement.
                    if (mPointerSettled[l] >= mSettledCount[l] && mAnimatedValues[l] != mPointerValues[l])
                        mPointerSettled[l] = 0;

                    if (mPointerSettled[l] < mSettledCount[l])
                    {
                        switch (mState.Animation)
                        {
                            // High quality repaints on every unsettled sample, since the filter
                            // output keeps changing. Simple repaints only when the value actually
                            // moved.
                            case PointerAnimationKind.HighQuality:
                                mAnimatedValues[l] = (float)mFilters[l].Step(mPointerValues[l]);
                                Repaint = true;
                                break;
                            case PointerAnimationKind.Simple:
                                float Diff = mAnimatedValues[l] - mPointerValues[l];
                                if (Diff != 0)
                                {
                                    // When less than half a step remains, snap to the target so
                                    // the pointer cannot hop back and forth across it. Example:
                                    // step 2 with 0.9 remaining snaps. With 1.2 remaining it moves
                                    // a full step of 2, lands 0.8 on the other side, and snaps on
                                    // the next sample.
                                    if (Math.Abs(Diff) < 0.500001f * mSimpleAnimationStepSize[l])
                                    {
                                        mAnimatedValues[l] = mPointerValues[l];
                                    }
                                    else
                                    {
                                        mAnimatedValues[l] -= Math.Sign(Diff)*mSimpleAnimationStepSize[l];
                                    }
                                    Repaint = true;
                                }
                                break;
                            case PointerAnimationKind.None:
                                // With no animation the pointer jumps straight to the target.
                                // Clearing FinalPointerImage makes DrawGauge render the resting
                                // image again at the new position.
                                if (mAnimatedValues[l] != mPointerValues[l])
                                {
                                    mAnimatedValues[l] = mPointerValues[l];
                                    mImageLayers[l].FinalPointerImage = null;     // force redraw of this layer
                                    Repaint = true;
                                }
                                break;
                        }
                        // Samples within mSettledLimit add to the count, and samples outside it
                        // leave the count alone. Settling therefore needs mSettledCount samples
                        // near the target, not necessarily in a row.
                        if (Math.Abs(mAnimatedValues[l] - mPointerValues[l]) < mSettledLimit)
                        {
                            mPointerSettled[l] += 1;
                        }
                        if (mPointerSettled[l] >= mSettledCount[l])     // settled?
                        {
                            if (mImageLayers[l].Kind == SteamGaugeLayerKind.Rotating
                                && !mImageLayers[l].HardStops)
                            {
                                // Normalize the value so the animation doesn't
                                // spend all its time wrapping around 360 degrees
                                int AxGrp = mState.ActiveAxisGroup;
                                int ScaleGrp = mState.ActiveScaleGroup[AxGrp];
                                double HardMin = mAxisGroups[AxGrp].Scales[ScaleGrp].HardMin;
                                double HardMax = mAxisGroups[AxGrp].Scales[ScaleGrp].HardMax;
                                double Delta = HardMax - HardMin;
                                // Once settled, the target is folded back by whole turns into
                                // HardMin..HardMax, undoing the unwrapped values that
                                // SetPointerValue stores. Example: range 0..360, target 370: Cur
                                // is 1.028, becomes 0.028, and the target is stored as 10. A value
                                // exactly at HardMax stays there. The animated value and filter
                                // are set to the folded value just below, so the fold causes no
                                // visible motion.
                                double Cur = (mPointerValues[l] - HardMin) / Delta;
                                for (; Cur < 0.0; Cur++) ;
                                for (; Cur > 1.0; Cur--) ;
                                mPointerValues[l] = (float)(Cur * Delta + HardMin);
                            }
                            // Snap exactly onto the target and restart the filter at rest there,
                            // so the next move does not inherit leftover filter state.
                            mAnimatedValues[l] = mPointerValues[l];
                            mFilters[l].Reset(mPointerValues[l]);        // help smooth start after its been stopped
                        }
                    }
                }
            }
            // Trigger another full-window redraw
            if (Repaint)
            {
                RefreshPointers();
            }
            // True only when no active pointer needed a repaint on this tick.
            return !Repaint;
        }

        /// <summary>Returns names of the available pointer options -- these correspond with the values
        /// set in <see cref="SetPointerValue(int, double)"/>.</summary>
        /// <returns>The list of valid pointer options.  This list
        /// gets those defined in the PointerGroup spec. If no pointers are defined, null will be returned.</returns>
        public string[] PointerOptions
        {
            get
            {
                if (mPointerGroups.Count < 1) return null;
                string[] Out = new string[mPointerGroups.Count];
                for (int i = 0; i < Out.Length; i++)
                {
                    Out[i] = (string)mPointerGroups[i].Name.Clone(); // copy NOT reference
                }
                return Out;
            }
        }
        /// <summary>Returns names of the available axis options.</summary>
        /// <returns>The list of valid axis options. 
        /// If no axis' are defined, null will be returned.</returns>
        public string[] AxisOptions
        {
            get
            {
                if (mAxisGroups.Count < 1) return null;
                string[] Out = new string[mAxisGroups.Count];
                for (int i = 0; i < Out.Length; i++)
                {
                    Out[i] = (string)mAxisGroups[i].Name.Clone(); // copy NOT reference
                }
                return Out;
            }
        }
        /// <summary>Returns names of the available tick options of the active axis group.</summary>
        /// <returns>Returns the list of valid tick options for the 
        /// <b>current</b> axis, or null if none can be selected.</returns>
        public string[] TickOptions
        {
            get
            {
                if (mAxisGroups.Count < 1
                    || mState.ActiveAxisGroup < 0
                    || mState.ActiveAxisGroup >= mAxisGroups.Count) return null;
                AxisGroupSpec Axis = mAxisGroups[mState.ActiveAxisGroup];
                if (Axis.Ticks == null || Axis.Ticks.Length < 1) return null;
                string[] Out = new string[Axis.Ticks.Length];
                for (int i = 0; i < Out.Length; i++)
                {
                    Out[i] = (string)Axis.Ticks[i].Name.Clone(); // copy NOT reference
                }
                return Out;
            }
        }
        /// <summary>Returns names of the available scale options.</summary>
        /// <returns>Type=<see cref="ScaleSpec"/>.  Values defining the valid scale groups 
        /// for the active axis group. If no scales are defined, null will be returned.
        /// NOTE: Ignores AutoScale!</returns>
        public ScaleSpec[] ScaleOptions
        {
            get
            {
                if (mState.ActiveAxisGroup < 0
                    || mState.ActiveAxisGroup >= mAxisGroups.Count) return null;
                AxisGroupSpec Axis = mAxisGroups[mState.ActiveAxisGroup];
                if (Axis.Scales == null || Axis.Scales.Length < 1) return null;
                ScaleSpec[] Out = new ScaleSpec[Axis.Scales.Length];
                for (int i = 0; i < Out.Length; i++)
                {
                    Out[i] = new ScaleSpec(Axis.Scales[i]);     // copy NOT reference
                }
                return Out;
            }
        }

        /// <summary>If there are multiple pointer definitions, this switches between them</summary>
        /// <value>The target index into the PointerGroup Spec, or NOP if out of range.</value>
        /// <remarks>No animation between this, as the pointers may have distinct definitions
        /// and to animate this would require significant computation.  <see cref="CopyPointerValues"/>
        /// allows pointer to pointer transitions.</remarks>
        public int PointerGroup
        {
            get
            {
                return mState.ActivePointerGroup;
            }
            set
            {
                if (value < 0 || value >= mPointerGroups.Count) return;
                if (mState.ActivePointerGroup != value)
                {
                    mState.ActivePointerGroup = value;
                    // Response times are copied only for the new group's layers. Entries for other
                    // layers keep their old values.
                    for (int i = 0; i < mPointerGroups[value].PointerLayers.Length; i++)
                    {
                        int j = mPointerGroups[value].PointerLayers[i];
                        mAnimationResponseTime[j] = (float)mPointerGroups[value].AnimationResponseTime[i];
                    }
                    CheckPointerMenu();     // update the menu
                    UpdateScale();          // hi-lite the newly active group in the display
                }
            }
        }

        /// <summary>Wander through the menu items and show/hide checkmarks as needed</summary>
        private void CheckPointerMenu()
        {
            if (mPointerMenu == null || mPointerMenu.MenuItems == null) return; 
            int nCt = mPointerMenu.MenuItems.Count;
            for (int i = 0; i < nCt; i++)
            {
                mPointerMenu.MenuItems[i].Checked = (i == mState.ActivePointerGroup);
            }
        }
        /// <summary>Builds the pointer group submenu, or none if fewer than two groups exist</summary>
        private void BuildPointerMenu()
        {
            int Active = mState.ActivePointerGroup;
            int nCt = mPointerGroups.Count;
            if (nCt < 2)
            {
                mPointerMenu = null;
                return;
            }
            MenuItem[] PointMenuItem = new MenuItem[nCt];
            for (int i = 0; i < nCt; i++)
            {
                PointMenuItem[i] = new MenuItem(mPointerGroups[i].Name, new EventHandler(SelectPointer));
                object o = i;
                PointMenuItem[i].Tag = o;       // Caller needs to set the menu items to proper values
                PointMenuItem[i].Checked = (i == Active);
            }
            mPointerMenu = new MenuItem("Pointer", PointMenuItem);
        }

        /// <summary>When pointer menu is selected, switch to that pointer group</summary>
        /// <param name="sender">Menu item -- the submenu item which was selected</param>
        /// <param name="args">Window event args</param>
        private void SelectPointer(object sender, EventArgs args)
        {
            MenuItem Sel = (MenuItem)sender;
            int Which = (int)Sel.Tag;               // submenu get pointer group option
            bool Changed = Which != mState.ActivePointerGroup;
            // Values are copied into the new group's layers first, so its pointers start from the
            // current readings.
            CopyPointerValues(mState.ActivePointerGroup, Which);
            PointerGroup = Which;           // Validates and triggers rebuild as needed.
            Refresh();
            if (Changed && LayoutChanged != null) LayoutChanged(this, new EventArgs());
            return;
        }

        /// <summary>Copies <see cref="mPointerValues"/> and <see cref="mAnimatedValues"/>
        /// from one pointer group to another.</summary>
        /// <param name="FromGroup">Pointer group we're leaving.  Must be an active value.</param>
        /// <param name="ToGroup">Pointer group we're moving to to.  Must be an active value.</param>
        private void CopyPointerValues(int FromGroup, int ToGroup)
        {
            if (mPointerGroups == null) return;
            int nCt = mPointerGroups.Count;
            if (FromGroup < 0 || ToGroup < 0 || FromGroup >= nCt || ToGroup >= nCt) return;
            int i;
            int Count = mPointerGroups[FromGroup].PointerLayers.Length;
            // Groups are paired pointer by pointer in listed order, so copying happens only when
            // both groups have the same number of pointers.
            if (Count != mPointerGroups[ToGroup].PointerLayers.Length) return;
            for (i = 0; i < Count; i++)
            {
                int iFrom = mPointerGroups[FromGroup].PointerLayers[i];
                int iTo = mPointerGroups[ToGroup].PointerLayers[i];
                if (iFrom >= 0 && iTo >= 0 && iFrom < mAnimatedValues.Length && iTo < mAnimatedValues.Length)
                {
                    mAnimatedValues[iTo] = mAnimatedValues[iFrom];
                    mPointerValues[iTo] = mPointerValues[iFrom];
                    if (mFilters != null) mFilters[iTo].Reset(mAnimatedValues[iFrom]);
                }
            }
        }
        

        /// <summary>If there are multiple axis definitions, this switches between them</summary>
        /// <value>The target index into the AxisGroup Spec, or NOP if out of range.</value>
        /// <remarks>No animation between this, as the axis definition may be distinct
        /// and to animate this would require significant computation.</remarks>
        public int AxisGroup
        {
            get
            {
                return mState.ActiveAxisGroup;
            }
            set
            {
                if (value < 0 || value >= mAxisGroups.Count) return;
                // Switching axis group re-runs the whole layout in order: pointers back to the new
                // scale minimum, orientation, raw scaling, aspect limits, bitmaps, animation. The
                // menus come last because they list the new axis group's ticks and scales.
                if (mState.ActiveAxisGroup != value)
                {
                    mState.ActiveAxisGroup = value;
                    // put pointers back where they go
                    InitPointerValues();
                    // force scaling stuff to update correctly
                    UpdateScaleOrientation();
                    SetupRawImageScaling();
                    ApplyAspectLimits();
                    PrepareCachedImages();
                    ConfigureAnimation();
                    BuildAxisMenu();
                    BuildScaleMenu();
                    BuildTickMenu();
                    BuildContextMenu();        // triggers rebuild of all category options
                }
            }
        }
        /// <summary>If there are multiple tick definitions, this switches between them</summary>
        /// <value>The target index if tick definition list, or NOP if out of range.</value>
        /// <remarks>No animation between this, as the axis definition may be distinct
        /// and to animate this would require significant computation.</remarks>
        public int TickGroup
        {
            get
            {
                return mState.ActiveTickGroup[mState.ActiveAxisGroup];
            }
            set
            {
                // Each axis group keeps its own tick selection in ActiveTickGroup.
                if (mAxisGroups[mState.ActiveAxisGroup].Ticks == null) return;
                if (value < 0 || value >= mAxisGroups[mState.ActiveAxisGroup].Ticks.Length) return;
                if (mState.ActiveTickGroup[mState.ActiveAxisGroup] != value)
                {
                    mState.ActiveTickGroup[mState.ActiveAxisGroup] = value;
                    CheckTickMenu();
                    // force tick formatting information to update
                    mScaled = false;
                    PrepareCachedImages();
                }
            }
        }
        /// <summary>Wander through the menu items and show/hide checkmarks as needed</summary>
        private void CheckTickMenu()
        {
            if (mMinorTickMenu == null || mMinorTickMenu.MenuItems == null) return;
            int nCt = mMinorTickMenu.MenuItems.Count;
            int Active = mState.ActiveTickGroup[mState.ActiveAxisGroup];
            for (int i = 0; i < nCt; i++)
            {
                mMinorTickMenu.MenuItems[i].Checked = (i == Active);
            }
        }
        /// <summary>Builds the major tick (axis group) submenu, or none if fewer than two groups exist</summary>
        private void BuildAxisMenu()
        {
            if (mAxisGroups == null || mAxisGroups.Count < 2)
            {
                mMajorTickMenu = null;
                return;
            }
            int nCt = mAxisGroups.Count;
            int Active = mState.ActiveAxisGroup;
            MenuItem[] AxisMenuItem = new MenuItem[nCt];
            for (int i = 0; i < nCt; i++)
            {
                AxisMenuItem[i] = new MenuItem(mAxisGroups[i].Name, new EventHandler(SelectAxisGroup));
                object o = i;
                AxisMenuItem[i].Tag = o;       // Caller needs to set the menu items to proper values
                AxisMenuItem[i].Checked = (i == Active);
            }
            mMajorTickMenu = new MenuItem("Major Ticks", AxisMenuItem);
        }
        /// <summary>Builds the minor tick submenu for the active axis group, or none if fewer than two exist</summary>
        private void BuildTickMenu()
        {
            int AxGrp = mState.ActiveAxisGroup;
            int Active = mState.ActiveTickGroup[AxGrp];
            int nCt = mAxisGroups[AxGrp].Ticks.Length;
            if (nCt < 2)
            {
                mMinorTickMenu = null;
                return;
            }
            MenuItem[] TickMenuItem = new MenuItem[nCt];
            for (int i = 0; i < nCt; i++)
            {
                TickMenuItem[i] = new MenuItem(mAxisGroups[AxGrp].Ticks[i].Name, new EventHandler(SelectMinorTicks));
                object o = i;
                TickMenuItem[i].Tag = o;       // Caller needs to set the menu items to proper values
                TickMenuItem[i].Checked = (i == Active);
            }
            mMinorTickMenu = new MenuItem("Minor Ticks", TickMenuItem);
        }
        /// <summary>When axis group menu is selected, switch to that axis group</summary>
        /// <param name="sender">Menu item -- the submenu item which was selected</param>
        /// <param name="args">Window event args</param>
        private void SelectAxisGroup(object sender, EventArgs args)
        {
            MenuItem Sel = (MenuItem)sender;
            Menu Parent = Sel.Parent;
            int Which = (int)Sel.Tag;               // submenu get axis group option
            bool Changed = Which != mState.ActiveAxisGroup;
            for (int i = 0; i < Parent.MenuItems.Count; i++)
            {
                Parent.MenuItems[i].Checked = (i == Which);
            }
            AxisGroup = Which;           // Validates and triggers rebuild as needed.
            UpdateScale();              // rezize now
            Refresh();
            if (Changed && LayoutChanged != null) LayoutChanged(this, new EventArgs());
            return;
        }
        /// <summary>When minor tick menu is selected, switch to that tick group</summary>
        /// <param name="sender">Menu item -- the submenu item which was selected</param>
        /// <param name="args">Window event args</param>
        private void SelectMinorTicks(object sender, EventArgs args)
        {
            MenuItem Sel = (MenuItem)sender;
            Menu Parent = Sel.Parent;
            int Which = (int)Sel.Tag;               // submenu get tick group option
            int Axis = mState.ActiveAxisGroup;
            bool Changed = Which != mState.ActiveTickGroup[Axis];
            for (int i = 0; i < mAxisGroups[Axis].Ticks.Length; i++)
            {
                Parent.MenuItems[i].Checked = (i == Which);
            }
            // The tick selection is stored directly. UpdateScale clears mScaled so the new tick
            // layers get drawn.
            mState.ActiveTickGroup[Axis] = Which;
            UpdateScale();
            Refresh();
            if (Changed && LayoutChanged != null) LayoutChanged(this, new EventArgs());
            return;
        }
 
        /// <summary>Wander through the menu items and show/hide checkmarks as needed</summary>
        private void CheckScaleMenu()
        {
            if (mScaleMenu == null || mScaleMenu.MenuItems == null) return; 
            int Active = mState.ActiveScaleGroup[mState.ActiveAxisGroup];
            // The Auto Scale item is always last, so nCt counts only the fixed scales.
            int nCt = mScaleMenu.MenuItems.Count-1;
            for (int i = 0; i < nCt; i++)
            {
                mScaleMenu.MenuItems[i].Checked = !mState.AutoScale && (i == Active);
            }
            mScaleMenu.MenuItems[nCt].Checked = mState.AutoScale;
        }
        /// <summary>Builds the scale submenu for the active axis group with a trailing
        /// Auto Scale item, or none if fewer than two scales exist</summary>
        private void BuildScaleMenu()
        {
            int AxGrp = mState.ActiveAxisGroup;
            int Active = mState.ActiveScaleGroup[AxGrp];
            int nCt = mAxisGroups[AxGrp].Scales.Length;
            // A single scale gives nothing to choose, so neither a Scale menu nor an Auto Scale
            // item appears.
            if (nCt < 2)
            {
                mScaleMenu = null;
                return;
            }
            MenuItem[] ScaleMenuItem = new MenuItem[nCt+1];
            for (int i = 0; i < nCt; i++)
            {
                ScaleMenuItem[i] = new MenuItem(mAxisGroups[AxGrp].Scales[i].Name, new EventHandler(SelectScale));
                object o = i;
                ScaleMenuItem[i].Tag = o;       // Caller needs to set the menu items to proper values
                ScaleMenuItem[i].Checked = !mState.AutoScale && i == Active;
            }
            ScaleMenuItem[nCt] = new MenuItem("Auto Scale", new EventHandler(SelectScale));
            // Tag -1 marks Auto Scale for SelectScale.
            ScaleMenuItem[nCt].Tag = -1;
            ScaleMenuItem[nCt].Checked = mState.AutoScale;
            mScaleMenu = new MenuItem("Scale", ScaleMenuItem);
        }
        /// <summary>When scale menu is selected, switch to that scale or to auto scaling</summary>
        /// <param name="sender">Menu item -- the submenu item which was selected</param>
        /// <param name="args">Window event args</param>
        private void SelectScale(object sender, EventArgs args)
        {
            MenuItem Sel = (MenuItem)sender;
            Menu Parent = Sel.Parent;
            int Which = (int)Sel.Tag;               // submenu get scale group option
            int AxGrp = mState.ActiveAxisGroup;
            bool Changed;

            // Auto scale is denoted by Which < 0
            if (Which < 0)
            {
                Changed = !mState.AutoScale;
                mState.AutoScale = true;
                // Turning auto scale on picks a fitting scale for the current readings right away.
                if (Changed) AutoScaleCheck();
            }
            else
            {
                // Leaving auto scale counts as a change even when the same scale stays selected.
                Changed = mState.AutoScale || (Which != mState.ActiveScaleGroup[AxGrp]);
                mState.AutoScale = false;
                mState.ActiveScaleGroup[AxGrp] = Which;
            }
            CheckScaleMenu();
            UpdateScale();
            Refresh();
            if (Changed && LayoutChanged != null) LayoutChanged(this, new EventArgs());
            return;
        }

        /// <summary>Turns on and off Auto Scale in the face of extraordinary pointer values</summary>
        /// <value>new setting</value>
        public bool AutoScale
        {
            get
            {
                return mState.AutoScale;
            }
            set
            {
                // Turning auto scale on re-evaluates the scale at once; turning it off keeps the
                // current scale.
                if (mState.AutoScale != value)
                {
                    mState.AutoScale = value;
                    if (value) AutoScaleCheck();
                }
            }
        }
        /// <summary>If there are multiple scale definitions, this switches between them</summary>
        /// <value>The target index into the active AxisGroup's Scale group, or NOP if out of range.</value>
        public int ScaleGroup
        {
            get
            {
                return mState.ActiveScaleGroup[mState.ActiveAxisGroup];
            }
            set
            {
                int AxGrp = mState.ActiveAxisGroup;
                if (mAxisGroups[AxGrp].Scales == null) return;
                if (value < 0 || value >= mAxisGroups[AxGrp].Scales.Length) return;
                // assigning a value to ScaleGroup turns off auto scale
                mState.AutoScale = false;
                if (mState.ActiveScaleGroup[AxGrp] != value)
                {
                    mState.ActiveScaleGroup[AxGrp] = value;
                    UpdateScale();
                    CheckScaleMenu();
                }
            }
        }

        /// <summary>Checks the pointer values versus the active range and changes the scale
        /// group to either <i>contain</i> all out-of-range pointers or failing
        /// that the scale that <i>overlaps</i> the maximum span of the out-of range pointers.
        /// If its impossible to determine a better scale setting than the current one, this
        /// method doesn't alter the settings.</summary>
        /// <remarks>Typically an anomoulous catastrophic pointer drags the other pointers off-scale
        /// and can be the cause of this method altering the displayed scale.  Since this is only
        /// allowable when auto scaling is also set true, this can only operate
        /// when auto scaling is already enabled externally</remarks>
        /// <returns>==true if the current active group was changed -- triggers repaint.
        /// Otherwise returns==false if the current setting was not changed.</returns>
        private bool AutoScaleCheck()
        {
            // Does nothing unless auto scaling is on, so SetPointerValue can call it on every
            // reading.
            if (!mState.AutoScale) return false;
            
            int AxGrp = mState.ActiveAxisGroup;
            int PtrGrp = mState.ActivePointerGroup;
            int ScaleGroup = mState.ActiveScaleGroup[AxGrp];
            int LayerCt = mPointerGroups[PtrGrp].PointerLayers.Length;
            if (LayerCt < 1) return false;

            // collect the extrema from among the pointers
            float Max = mPointerValues[mPointerGroups[PtrGrp].PointerLayers[0]];
            float Min = Max;

            for (int i=1; i<LayerCt; i++)
            {
                float f = mPointerValues[mPointerGroups[PtrGrp].PointerLayers[i]];
                Min = Math.Min(f, Min);
                Max = Math.Max(f, Max);
            }
            // Center is the midpoint of the pointer extremes. It is used only to settle near ties
            // between scales that contain all pointers.
            float Center = 0.5f*(Min+Max);

            // collect hard min/max information from the active scale
            double HMin = mAxisGroups[AxGrp].Scales[ScaleGroup].HardMin;
            double HMax = mAxisGroups[AxGrp].Scales[ScaleGroup].HardMax;

            ScaleSpec[] Scales = mAxisGroups[AxGrp].Scales;
            // BestContainSpan starts huge so the first containing scale always wins.
            // BestOverlapSpan starts very negative so some scale is always chosen.
            float BestContainSpan = 9e20f;
            float BestOverlapSpan = -9e20f;
            float BestCenter = 9e20f;
            int ContainingScale = -1;
            int OverlappingScale = 0;
            for (int i = 0; i < Scales.Length; i++)
            {
                // collect hard min/max information
                float HrdMin = (float)Scales[i].HardMin;
                float HrdMax = (float)Scales[i].HardMax;
                // SmlChg is 0.1% of this scale's span. Containing scales whose slack differs by
                // less than that count as tied. Example: a span of 100 gives 0.1.
                float SmlChg = (HrdMax - HrdMin) * 0.001f;
                if (HrdMin <= Min && HrdMax >= Max)
                {
                    // Slack is the unused room on both sides of the pointers. Example: pointers
                    // 95..105: scale 50..150 leaves 45 + 45 = 90, scale 0..200 leaves 190, so
                    // 50..150 wins.
                    float Test = Min - HrdMin + (HrdMax - Max);
                    if (Test < BestContainSpan - SmlChg)
                    {
                        BestContainSpan = Test;
                        ContainingScale = i;
                    }
                    else if (Math.Abs(BestContainSpan - Test) < SmlChg)
                    {
                        float TstCntr = 0.5f * (HrdMin + HrdMax);
                        float BstDst = Math.Abs(Center - TstCntr);
                        if (BstDst < BestCenter)
                        {
                            BestCenter = BstDst;
                            ContainingScale = i;
                        }
                    }
                }
                else
                {
                    // This is the overlap of the scale with the pointer span. It goes negative
                    // when they are disjoint, so among non-containing scales the nearest one still
                    // wins. Example: pointers 120..130: scale 0..100 gives -20 and scale 50..125
                    // gives 5.
                    float Test = Math.Min(HrdMax, Max) - Math.Max(HrdMin, Min);
                    if (Test > BestOverlapSpan)
                    {
                        BestOverlapSpan = Test;
                        OverlappingScale = i;
                    }
                }
            }
            // A scale that contains all pointers always beats one that only overlaps them.
            if (ContainingScale < 0) ContainingScale = OverlappingScale;
            if (ScaleGroup != ContainingScale)
            {
                if (mState.ActiveScaleGroup[AxGrp] != ContainingScale)
                {
                    mState.ActiveScaleGroup[AxGrp] = ContainingScale;
                    UpdateScale();
                    CheckScaleMenu();
                }
                return true;
            }
            return false;
        }

        /// <summary>Method called when scale options are switched to reinit the gauge layers
        /// so they are visible if needed...</summary>
        private void UpdateScale()
        {
            // mForcingSize makes ResizeGauge ignore the Resize events raised while orientation and
            // aspect limits change the control size. The cached images are rebuilt once
            // afterwards, after mScaled is cleared.
            mForcingSize = true;
            UpdateScaleOrientation();
            SetupRawImageScaling();
            ApplyAspectLimits();
            mForcingSize = false;
            mScaled = false;
            PrepareCachedImages();
            ConfigureAnimation();       // resets pointers so they don't suffer ringing
            ResizeGaugeTitle();
        }
        /// <summary>Checks whether an optional layer group of the given name exists</summary>
        /// <param name="Name">Name of the optional group, compared case-insensitively</param>
        /// <returns>==true if the gauge defines an optional group of that name</returns>
        public bool HasOptionalGroup(string Name)
        {
            // having layer arrays for each group allows for simultaneous adjustment
            if (mOptionalGroups == null) return false;
            for (int i = 0; i < mOptionalGroups.Count; i++)
            {
                if (string.Compare(Name, mOptionalGroups[i], StringComparison.InvariantCultureIgnoreCase) == 0)
                    return true;
            }
            return false;
        }
        /// <summary>Turns an optional layer or layers on and off</summary>
        /// <param name="Name">Name of an optional group, as checked by <see cref="HasOptionalGroup"/></param>
        /// <param name="Enabled">==True requests the group's layers to be enabled, false to be disabled.</param>
        public void EnableOptionalGroup(string Name, bool Enabled)
        {
            if (mOptionalGroups == null) return;
            bool Found = false;
            for (int i = 0; i < mOptionalGroups.Count; i++)
            {
                // Only the first group whose name matches, ignoring case, changes.
                if (string.Compare(Name, mOptionalGroups[i], StringComparison.InvariantCultureIgnoreCase) == 0)
                {
                    mState.EnabledOptions[i] = Enabled;
                    Found = true;
                    break;
                }
            }
            if (Found)
            {
                // Clearing mScaled is what makes PrepareCachedImages recompute the active layers
                // and rebuild the bitmaps.
                mScaled = false;
                PrepareCachedImages();
                Refresh();
            }
        }

        /// <summary>Setting this property is Read/Write</summary>
        /// <value>new setting</value>
        public PointerAnimationKind Animation
        {
            get
            {
                return mState.Animation;
            }
            set
            {
                mState.Animation = value;
            }
        }
        /// <summary>Setting this property is Write Only</summary>
        /// <value>Simulation Rate in Hz</value>
        public void SetAnimationFs(double Fs)
        {
            mAnimationFs = (float)Fs;
            // ConfigureAnimation indexes mFilters for each pointer layer, so the array must exist
            // first.
            if (mFilters == null)
                mFilters = new AnimationFilter[mImageLayers.Count];
            ConfigureAnimation();
        }
        /// <summary>Updates the filter parameters to accomdate changes to <see cref="mAnimationFs"/>
        /// or the active pointer, axis and scale groups.</summary>
        private void ConfigureAnimation()
        {
            int PtrGrp = mState.ActivePointerGroup;
            int AxGrp = mState.ActiveAxisGroup;
            int ScaleGroup = mState.ActiveScaleGroup[AxGrp];
            // based on filter design and pointer configuration
            int i, j;
            for (i = 0; i < mPointerGroups[PtrGrp].PointerLayers.Length; i++)
            {
                j = mPointerGroups[PtrGrp].PointerLayers[i];
                double Period = mPointerGroups[PtrGrp].AnimationResponseTime[i];
                bool Ovrshoot = mPointerGroups[PtrGrp].AnimationOvershoot[i];     // blend in bi-resonant
                double Resonance = 1.0 / Period;                     // resonance is based on eyeball response period
                // Resonance is the inverse of the response period and is used for both filter
                // parameters. Example: 0.5 s gives 2.
                mFilters[j].Configure(mAnimationFs, Resonance, Resonance, Ovrshoot);
                // since these is nothing to restrict pointer movement here, we assume
                // the pointer data is within the legal range and just reset the animation
                // filter to the new value from whatever it had been...
                double Start = mAxisGroups[AxGrp].Scales[ScaleGroup].HardMin;
                // Every pointer's filter restarts at the scale's HardMin.
                mFilters[j].Reset(Start);

                // Settling needs at least 3 samples, or one response period's worth if that is
                // more. Example: Fs 20 Hz with period 0.5 s gives 10; period 0.1 s gives 2, raised
                // to 3.
                mSettledCount[j] = Math.Max(3, (int)(mAnimationFs * Period));
            }
            // make sure out stepsize doesn't result in overshoot
            // per sample movement is the fullrange of the setting over the response time
            // there's one at each Fs samples, so divide by Fs to compute the size
            double MinVal = mAxisGroups[AxGrp].Scales[ScaleGroup].HardMin;
            double MaxVal = mAxisGroups[AxGrp].Scales[ScaleGroup].HardMax; 
            for (i = 0; i < mImageLayers.Count; i++)
            {
                if (mImageLayers[i].IsPointer)
                {
                    // Simple stepping covers the full scale in ceil(Fs * response time) samples.
                    // Example: scale 0..100, Fs 20 Hz, response 2 s gives 40 samples, a max step
                    // of 2.5 and a min step of 0.25. mAnimationResponseTime is filled per layer by
                    // the PointerGroup setter, whose call to UpdateScale runs this method again.
                    double nCt = Math.Ceiling((double)(mAnimationFs * mAnimationResponseTime[i]));
                    // set this to full range in N samples pace
                    mSimpleAnimationStepSizeMax[i] = (float)Math.Abs((MaxVal - MinVal) / nCt);

                    // StepSizeMin is used when we are approaching the final value to let the last
                    // part of the motion decay to 0 less choppily...
                    mSimpleAnimationStepSizeMin[i] = 0.1f * mSimpleAnimationStepSizeMax[i];

                    // set this to the max value to meet the response time
                    mSimpleAnimationStepSize[i] = mSimpleAnimationStepSizeMax[i];
                }
            }
        }

        /// <summary>Manages the currently selected axis &amp; scale group, and overlays the correct orientation setting onto the 
        /// first (base) layer. Base layer's orientation dictates the settings of all other layers to display correctly,
        /// so although any given layer could have an orientation applied
        /// to it individualy, its essncially useless since it would cease to align with the
        /// other layers..</summary>
        private void UpdateScaleOrientation()
        {
            int AxGrp = mState.ActiveAxisGroup;
            int ScaleGrp = mState.ActiveScaleGroup[AxGrp];
            OrientationKind Ori = mAxisGroups[AxGrp].Scales[ScaleGrp].HowOriented;
            // Only the base layer's orientation is compared. When it already matches, nothing
            // changes, including the size.
            if (Ori == mImageLayers[0].Orientation) return;
            // A change of orientation swaps width and height, so a 300 x 80 horizontal gauge
            // becomes 80 x 300. Every layer takes the new orientation so all layers stay aligned
            // with the base.
            Size Wrk = new Size(Height, Width);
            this.Size = Wrk;
            PointF OldCenter = mImageLayers[0].Center;
            for (int i = 0; i < mImageLayers.Count; i++)
            {
                mImageLayers[i].SetOrientation(Ori);
            }
        }

        /// <summary>Repaints the gauge so the pointer artwork follows the animated values,
        /// marshalling to the UI thread when needed.</summary>
        private void RefreshPointers()
        {
            // The animation tick may arrive on another thread. Invoke runs this same method on the
            // UI thread and waits for it to finish.
            if (InvokeRequired)
            {
                myRefresher = new Refresher(RefreshPointers);
                Invoke(myRefresher);
                return;
            }
            // if this call is after the window is closed, will generate an exception...
            Refresh();
        }

        /// <summary>Delegate definitions we need to update the value from outside the UI thread</summary>
        private delegate void Refresher();
        
        /// <summary>Reads the next valid line in a spec stream for our layout parameters</summary>
        /// <param name="sr">An open stream reader that points to the spec file text</param>
        /// <param name="sep">==true if the line is the SEP record</param>
        /// <param name="next">==true if the line is the NEXT record</param>
        /// <param name="ended">==true if the line is the END record</param>
        /// <returns>If <see langword="null"/>, caller needs to terminate for EOF or IO error</returns>
        /// <remarks>Returns the next valid text line from the spec file -- blank lines and
        /// comments (lines starting with #) are skipped</remarks>
        private string NextSpecLine(StreamReader sr, out bool sep, out bool next, out bool ended)
        {
            string Out = null;
            sep = next = ended = false;

            while ((Out = sr.ReadLine()) != null)   // get next line and examine
            {
                Out = Out.Trim();
                if (Out.Length < 1 || Out.StartsWith("#"))  // skip blank lines & comments
                    continue;
                // Keywords must fill the whole trimmed line and match in any case. A keyword line
                // is returned with its flag set; any other line is returned with all three flags
                // false.
                if (string.Compare(Out, "END", StringComparison.InvariantCultureIgnoreCase)==0)
                {
                    ended = true;
                    break;
                }
                if (string.Compare(Out, "NEXT", StringComparison.InvariantCultureIgnoreCase)==0)
                {
                    next = true;
                    break;
                }
                if (string.Compare(Out, "SEP", StringComparison.InvariantCultureIgnoreCase)!=0)
                    break;
                
                sep = true;
                break;
            }

            return Out;
        }

        /// <summary>Setup pointers to minimum value that are allowable. Assumes the mAnimatedValues
        /// array already exists</summary>
        private void InitPointerValues()
        {
            if (mAnimatedValues==null || mPointerValues==null) return;  // trouble
            int AxGrp = mState.ActiveAxisGroup;
            if (mState.ActiveScaleGroup == null
                || AxGrp < 0
                || AxGrp >= mState.ActiveScaleGroup.Length)    // more trouble...
                return;
            int ScaleGroup = mState.ActiveScaleGroup[AxGrp];

            // guaranteed a valid index ... collect hard min/max information from our spec
            float HMin = (float)mAxisGroups[AxGrp].Scales[ScaleGroup].HardMin;
            float HMax = (float)mAxisGroups[AxGrp].Scales[ScaleGroup].HardMax;
            for (int i = 0; i < mAnimatedValues.Length; i++)
            {
                // deal with math errors... NaN is assigned MinServable...
                if (float.IsNaN(mAnimatedValues[i]) || float.IsInfinity(mAnimatedValues[i]))
                {
                    // NaN, the starting value from ParseSpecFile, and infinities start at HardMin.
                    mAnimatedValues[i] = HMin;
                }
                // Animated values are clamped into HardMin..HardMax and the filters restart there,
                // while targets go to HardMin. Example: on a 0..50 scale an animated 80 becomes 50
                // and then animates down to 0.
                float Servable = Math.Max(HMin, Math.Min(HMax, mAnimatedValues[i]));
                // as we also limit the final value result of the animated pointer too
                if (Servable != mAnimatedValues[i]) // well, no need to assign same value...
                {
                    mAnimatedValues[i] = Servable;
                }
                if (mFilters[i] != null) 
                    mFilters[i].Reset((double)Servable);
                mPointerValues[i] = HMin;
            }
        }
        /// <summary>Parses the spec file on entry and converts it into internal data
        /// structures that allow use of the gauge - MUST be called before the gauge
        /// is used or displayed for the first time!</summary>
        /// <param name="SpecFile">Open special file read (but not necessarily write) shareable file stream</param>
        /// <param name="errorMsgs">Returns error message(s), or empty if no troubles were encountered</param>
        /// <returns>True if the spec file was read properly and the gauge can be used; otherwise
        /// returns false and provides the detailed error messages in the output.  Detailed error messages
        /// may be nonfatal and not prevent the gauge from being usable despite some syntax errors.</returns>
        private bool ParseSpecFile(Stream SpecFile, out string errorMsgs)
        {
            errorMsgs = "";
            string[] Fields;            // split string items
            char[] Delimiters = { ',' };       // lexical seperator for tokens
            mImageLayers = new List<SteamGaugeLayer>();
            mPointerGroups = new List<PointerGroupSpec>();
            mAxisGroups = new List<AxisGroupSpec>();
            mOptionalGroups = new List<string>();
            mOptionalLayers = new List<int[]>();
            PointF Cntr = new PointF();
            int PointerCt = 0;       // of active pointers in this gauge

            // Open a stream and loop thru the image layer specifications until we reach
            // the first record marker - the first layer MUST be the background layer.
            StreamReader sr = new StreamReader(SpecFile);
            string InLine = null;
            bool Valid = true;          // set false if reading file throws an error...
            bool EoF = false;           // set true when Next branches to END record
            bool Sep = false;           // set true when the next record is the layer separator
            bool Next = false;          // set true when encountered a NEXT record
            
            // load the image layers - requires at least 1 layer (the base)
            while (Valid)
            {
                // The spec is read in sections: image layers up to the first SEP, NEXT or END;
                // pointer groups up to NEXT; optional groups up to NEXT; then axis groups. Each
                // axis group is a name line, tick lines up to SEP, and scale lines ending at NEXT,
                // when another axis group follows, or at END.
                InLine = NextSpecLine(sr, out Sep, out Next, out EoF);
                if (InLine == null || Next || Sep || EoF) break;     // end of the image layers
                SteamGaugeLayer Layer = new SteamGaugeLayer();
                Valid = Layer.Load(InLine, Cntr);
                // Cntr keeps the first layer center that is not (0,0) and is passed to each Load
                // after that.
                if (Cntr.IsEmpty) Cntr = Layer.Center;
                if (Layer.IsPointer) PointerCt++;
                if (Valid)
                    mImageLayers.Add(Layer);
                else
                    errorMsgs = string.Format("{0}Bad image spec or missing image layer: {1}\n", errorMsgs, InLine);
            }
            // Now load the pointer group records
            if (InLine == null && !EoF)       // unexpected EOF
            {
                Valid = false;
                errorMsgs = string.Format("{0}EOF without END record\n", errorMsgs);
            }
            while (Valid && !EoF)
            {
                InLine = NextSpecLine(sr, out Sep, out Next, out EoF);
                if (InLine == null || Sep)
                {
                    errorMsgs = string.Format("{0}Unexpected {1} after images\n", errorMsgs, Sep?"SEP":"EOF");
                    break;      // unexpected SEP indicates a problem..
                }
                if (Next || EoF) break;       // encountered the END or NEXT record...
                
                // HERE IMPLIES that we need to assemble a pointer group record and load it
                // Each pointer group contains:
                //    TestString, {n} * {(Name, LayerNumber, AniTime, AniOver)}
                Fields = InLine.Split(Delimiters);
                // A pointer group record is a Name followed by sets of four fields: pointer name,
                // layer number, response time in seconds, overshoot flag. Example:
                // Main,Temp,3,0.5,true is one pointer on layer 3 with a 0.5 s response.
                if (Fields == null || Fields.Length < 1
                    || (Fields.Length-1)%4 != 0)      // field count is 4 times number of pointer specs + unique text
                {
                    errorMsgs = string.Format("{0}Invalid field count in pointer spec: {1}\n", errorMsgs, InLine);
                    Valid = false;
                    break;
                }

                // LetsBuildIt... Allow at least 1 pointer or more per pointer group
                PointerGroupSpec SpecItem = new PointerGroupSpec();
                // Names keep any spaces next to the commas, since fields are not trimmed.
                SpecItem.Name = Fields[0];
                int nCt = ((Fields.Length - 1) >> 2);
                if (nCt == 0) // a group without any pointer spec records...
                {
                    SpecItem.PointerLayers = null;
                    SpecItem.PointerNames = null;
                    SpecItem.AnimationOvershoot = null;
                    SpecItem.AnimationResponseTime = null;
                }
                else
                {
                    SpecItem.PointerNames = new string[nCt];
                    SpecItem.PointerLayers = new int[nCt];
                    SpecItem.AnimationResponseTime = new double[nCt];
                    SpecItem.AnimationOvershoot = new bool[nCt];
                    for (int i = 0; i < nCt; i++)
                    {
                        int Layer;
                        double AniTime;
                        bool AniOvers;
                        Valid = int.TryParse(Fields[4 * i + 2], System.Globalization.NumberStyles.Integer,
                            System.Globalization.CultureInfo.InvariantCulture, out Layer);
                        Valid &= double.TryParse(Fields[4 * i + 3], System.Globalization.NumberStyles.Float,
                            System.Globalization.CultureInfo.InvariantCulture, out AniTime);
                        Valid &= bool.TryParse(Fields[4 * i + 4], out AniOvers);
                        // A field that fails to parse is stored as 0 or false and reported in
                        // errorMsgs.
                        if (!Valid)
                        {
                            errorMsgs = string.Format("{0}Failed parsing numeric field(s) in pointer spec: {1}\n", errorMsgs, InLine);
                        }
                        SpecItem.PointerLayers[i] = Layer;
                        SpecItem.AnimationResponseTime[i] = AniTime;
                        SpecItem.AnimationOvershoot[i] = AniOvers;
                        SpecItem.PointerNames[i] = Fields[4 * i + 1];
                    }
                }
                object o = SpecItem;
                mPointerGroups.Add((PointerGroupSpec)o);
            }
            // done reading pointer-layer spec lines, now load the optional layer sets
            while (Valid && !EoF)
            {
                InLine = NextSpecLine(sr, out Sep, out Next, out EoF);
                if (InLine == null || Sep || EoF)        // gotta find NEXT record to reach axis specs...
                {
                    errorMsgs = string.Format("{0}Unexpected SEP, END or EOF after pointer specs.\n", errorMsgs);
                    break;      // unexpected SEP or EOF indicates a problem..
                }
                if (Next) break;    // we got our NEXT record...
                Fields = InLine.Split(Delimiters);
                if (Fields == null || Fields.Length < 1)      // field count is 1 + number of layers in group
                {
                    errorMsgs = string.Format("{0}Invalid field count in optional group: {1}\n", errorMsgs, InLine);
                    Valid = false;
                    break;
                }
                // An optional group line is a Name followed by layer numbers. A line with a name
                // only is not recorded.
                int nCt = Fields.Length - 1;
                if (nCt >= 1)
                {
                    int[] Layers;
                    if (nCt == 0)
                    {
                        Layers = null;
                    }
                    else
                    {
                        Layers = new int[nCt];
                        for (int i = 0; i < nCt; i++)
                        {
                            int Lyr;
                            Valid = int.TryParse(Fields[i + 1], System.Globalization.NumberStyles.Integer,
                                System.Globalization.CultureInfo.InvariantCulture, out Lyr);
                            if (!Valid)
                            {
                                errorMsgs = string.Format("{0}Invalid layer number in option spec: {1}\n", errorMsgs, InLine);
                                break;
                            }
                            Layers[i] = Lyr;
                        }
                    }
                    this.mOptionalGroups.Add(Fields[0]);
                    this.mOptionalLayers.Add(Layers);
                }
                
                if (!Valid) break;     // trouble in reading NEXT
            }
            // get here at EOF or Next is set for the axis stuff...
            if (mOptionalGroups.Count < 1)
            {
                mState.EnabledOptions = null;
            }
            else
            {
                // All optional groups start disabled.
                mState.EnabledOptions = new bool[mOptionalGroups.Count];
                mState.EnabledOptions.Initialize();
            }
            // at this point we should be in create axis region
            while (Valid && !EoF)
            {
                AxisGroupSpec SclSpc = new AxisGroupSpec();
                // the axis layout should read NAME SEP {strings,int[]} SEP {scale shapes} EOF
                InLine = NextSpecLine(sr, out Sep, out Next, out EoF);
                if (InLine == null || Sep || Next || EoF)     // NOT expecting a separator or end flag here
                {
                    errorMsgs = string.Format("{0}Found SEP/NEXT/EOF instead of axis group\n", errorMsgs);
                    break;
                }
                // The axis group name is the whole trimmed line, commas included.
                SclSpc.Name = InLine;

                // next comes the tick groups for this axis group
                List<TickSpec> TickGroup = new List<TickSpec>();
                while (Valid)
                {
                    InLine = NextSpecLine(sr, out Sep, out Next, out EoF);    // ready to get TickName, {Layers}
                    if (Sep) break;     // we're done here...
                    if (InLine == null || Next || EoF)     // this is an error
                    {
                        errorMsgs = string.Format("{0}Minor tick group did not end with SEP\n", errorMsgs);
                        Valid = false;
                        break;
                    }
                    Fields = InLine.Split(Delimiters);
                    if (Fields == null || Fields.Length < 1)
                    {
                        errorMsgs = string.Format("{0}Invalid minor tick spec: {1}\n", errorMsgs, InLine);
                        break;
                    }
                    TickSpec Tick =  new TickSpec();
                    // A tick line is a Name followed by layer numbers. A name alone gives a tick
                    // group that adds no layers.
                    Tick.Name = Fields[0];
                    if (Fields.Length == 1)
                        Tick.TickLayers = null;
                    else
                    {
                        
                        Tick.TickLayers = new int[Fields.Length - 1];
                        for (int i = 0; Valid && i < Tick.TickLayers.Length; i++)
                        { 
                            Valid = int.TryParse(Fields[i+1], System.Globalization.NumberStyles.Integer,
                                        System.Globalization.CultureInfo.InvariantCulture, out Tick.TickLayers[i]);
                        }
                        if (!Valid)
                        {
                            errorMsgs = string.Format("{0}Invalid layer number in minor tick spec: {1}\n", errorMsgs, InLine);
                            break;
                        }
                    }
                    object o = Tick;
                    TickGroup.Add((TickSpec)o);
                }           // format a tick spec
                if (TickGroup.Count < 1)
                    SclSpc.Ticks = null;
                else
                {
                    SclSpc.Ticks = new TickSpec[TickGroup.Count];
                    for (int i = 0; i < TickGroup.Count; i++)
                        SclSpc.Ticks[i] = TickGroup[i];
                }
                TickGroup = null;
                if (!Sep)
                {
                    errorMsgs = string.Format("{0}Minor tick group not followed by SEP record.\n", errorMsgs);
                    Valid = false;
                    break;      // no point in going on...
                }

                // last comes the scale shapes themselves
                // scales spec as FIELDS = Name,Orientation,DMin,DMax,HMin,HMax,{Layers}
                List<ScaleSpec> ShapeGroup = new List<ScaleSpec>();     // Collect ScaleSpec's for this axis group
                while (Valid)
                {
                    InLine = NextSpecLine(sr, out Sep, out Next, out EoF);    // ready to get scale spec
                    if (InLine == null || Sep)     // this is an error
                    {
                        errorMsgs = string.Format("{0}Scale spec group cannot be terminated by SEP or EOF\n", errorMsgs);
                        Valid = false;
                        break;
                    }
                    if (Next || EoF) break;
                    Fields = InLine.Split(Delimiters);
                    if (Fields == null || Fields.Length < 6)
                    {
                        Valid = false;
                        break;
                    }

                    // Scale records are Name, Orientation, DisplayMin, DisplayMax, HardMin,
                    // HardMax, then layer numbers. Example: Wide,RotCW90,-40,50,-40,50,4,5.
                    // Orientation must name an OrientationKind value and is matched
                    // case-sensitively.
                    ScaleSpec ScaleSpc = new ScaleSpec();
                    ScaleSpc.Name = Fields[0];
                    
                    Valid = Enum.TryParse<OrientationKind>(Fields[1], out ScaleSpc.HowOriented);
                    Valid &= double.TryParse(Fields[2], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out ScaleSpc.DisplayMin);
                    Valid &= double.TryParse(Fields[3], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out ScaleSpc.DisplayMax);
                    Valid &= double.TryParse(Fields[4], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out ScaleSpc.HardMin);
                    Valid &= double.TryParse(Fields[5], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out ScaleSpc.HardMax);
                    if (Fields.Length > 6)       // load layer numbers
                    {
                        ScaleSpc.Layers = new int[Fields.Length - 6];
                        for (int i = 0; i < ScaleSpc.Layers.Length; i++)
                        {
                            Valid &= int.TryParse(Fields[i+6], System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out ScaleSpc.Layers[i]);
                        }
                    }
                    else
                        ScaleSpc.Layers = null;
                    if (!Valid)
                    {
                        errorMsgs = string.Format("{0}Invalid scale spec record: {1}\n", errorMsgs, InLine);
                        break;
                    }
                    object o = ScaleSpc;
                    ShapeGroup.Add((ScaleSpec)o);
                }
                if (Valid)       // axis/tick/shape group CAN have zero possibilities
                {
                    if (ShapeGroup.Count > 0)
                    {
                        SclSpc.Scales = new ScaleSpec[ShapeGroup.Count];
                        for (int i = 0; i < SclSpc.Scales.Length; i++)
                            SclSpc.Scales[i] = ShapeGroup[i];
                    }
                    else
                    {
                        errorMsgs = string.Format("{0}Missing at least one scale spec for this axis group\n", errorMsgs);
                        Valid = false;      // can't have zero
                        SclSpc.Scales = null;
                    }
                    ShapeGroup = null;                      // get rid of temp list object

                    object o = SclSpc;
                    mAxisGroups.Add((AxisGroupSpec)o);         // we have a valid set of computed axis positions
                }
            }       // loop for AxisGroupSpec's in spec file
            
            if (!Valid) return false;          // in case there is a fatal error...
            
            // SetUp UI Group selection information:
            //    ActiveScaleGroup holds the selected scale of each axis group,
            //    and ActiveTickGroup holds the selected tick group of each axis group
            mState.ActiveScaleGroup = new int[mAxisGroups.Count];
            mState.ActiveScaleGroup.Initialize();
            mState.ActiveTickGroup = new int[mAxisGroups.Count];
            mState.ActiveTickGroup.Initialize();

            // Collect the parsed image layer information into bitmaps - but only if the
            // file was correctly parsed to this point --- we must have a background layer
            // and it must be the first in the file, of the specified kind..
            if (mImageLayers.Count < 1)
            {
                errorMsgs = string.Format("{0}No valid image layers were loaded\n", errorMsgs);     // edge case: nothing was valid in image layer spec...
                Valid = false;
            }
            else
            {
                // Layer 0 must be of the Base kind, because sizing, raw scaling and drawing all
                // use layer 0 as the reference.
                Valid = mImageLayers[0].Kind == SteamGaugeLayerKind.Base;
                if (!Valid)
                {
                    errorMsgs = string.Format("{0}First layer is not a base layer\n", errorMsgs);
                }
            }
            if (!Valid) return false;
            // Calculate aspect values for setup
            double Aspect = (double)mImageLayers[0].RawImage.Width / (double)mImageLayers[0].RawImage.Height;
            if (Aspect==1)
            {
                mMinAspect = Aspect;
                mMaxAspect = Aspect;
            }
            else
            {
                // Example, taking mMinPixelSize as 100 and a 2:1 image: RawFactor 50, Wiggle 2,
                // limits 1.96 and 2.04. A 1:2 image gets about 0.49 and 0.51. A square image is
                // locked to exactly 1.
                double MaxAspect = Math.Max(Aspect, 1 / Aspect);
                double RawFactor = mMinPixelSize / MaxAspect;       // shortest scale in pixels (minimum desired equiv zoom)
                double Wiggle = 2 * (MaxAspect - 1);                    // plus or minus levels below Minimum to allow
                double Min = (mMinPixelSize - Wiggle) / RawFactor;      // min scale factor
                double Max = (mMinPixelSize + Wiggle) / RawFactor;      // max scale factor
                if (Aspect > 1)     // inverting the axis must invert the final numbers too...
                {
                    mMinAspect = Min;
                    mMaxAspect = Max;
                }
                else
                {
                    mMinAspect = 1 / Max;
                    mMaxAspect = 1 / Min;
                }
            }
            
            // determines the scaling factor from gauge coordinates to raw image pixels
            SetupRawImageScaling();
            if (Valid)
            {
                // Build our arrays to support Animated pointers...
                int Ct = mImageLayers.Count;
                this.mPointerValues = new float[Ct];
                this.mAnimatedValues = new float[Ct];
                this.mPointerSettled = new int[Ct];
                for (int i = 0; i < Ct; i++)
                {
                    // Values start as NaN so no equality comparison matches until
                    // InitPointerValues sets real ones.
                    mAnimatedValues[i] = float.NaN;     // no comparison works...
                    mPointerValues[i] = float.NaN;
                }
                mPointerSettled.Initialize();
            }
            if (PointerCt > 0)
            {
                // we need a filter for each pointer...
                mFilters = new AnimationFilter[mImageLayers.Count];
                for (int i = 0; i < mImageLayers.Count; i++)
                {
                    if (mImageLayers[i].IsPointer)
                    {
                        mFilters[i] = new AnimationFilter();
                        // Placeholder settings. ConfigureAnimation later applies each pointer
                        // group's own rate and response.
                        mFilters[i].Configure(20, 4, 4, false);         // a starter filter...
                        mFilters[i].Reset();
                    }
                    else mFilters[i] = null;
                }
            }
            else 
                mFilters = null;
            return Valid;
        }

        /// <summary>Sets the minimum gauge size from the base layer's aspect ratio and computes
        /// the scaling and offsets from gauge coordinates to raw image pixels of the base layer</summary>
        private void SetupRawImageScaling()
        {
            float Aspect = (float)mImageLayers[0].RawImage.Width / (float)mImageLayers[0].RawImage.Height;
            // The minimum size keeps the base image's aspect ratio, with 100 pixels on the longer
            // side. Example: a 400 x 200 image gives 100 x 50.
            if (Aspect > 1.0)
            {
                MinSize.Width = 100;
                MinSize.Height = (int)Math.Round(100.0 / Aspect);
            }
            else
            {
                MinSize.Height = 100;
                MinSize.Width = (int)Math.Round(100.0 * Aspect);
            }
            double RawWm1 = mImageLayers[0].RawImage.Width - 1.0;
            double RawHm1 = mImageLayers[0].RawImage.Height - 1.0;
            // Raw pixel = gauge coordinate * scale + offset. Y is negated because gauge Y grows
            // upward while image rows grow downward. Example: base image 201 x 101, Extent 2 x 1,
            // Center (0,0) gives scales 100 and -100 and offsets 100 and 50, so gauge point (1,
            // 0.5) maps to pixel (200, 0).
            mRawScaleX = RawWm1 / mImageLayers[0].Extent.Width;
            mRawScaleY = -RawHm1 / mImageLayers[0].Extent.Height;
            mRawOffsetX = 0.5 * RawWm1 - mImageLayers[0].Center.X * mRawScaleX;
            mRawOffsetY = 0.5 * RawHm1 - mImageLayers[0].Center.Y * mRawScaleY;
        }

        /// <summary>Assign a value to a given pointer</summary>
        /// <param name="Pointer">0-based index into the active pointer group</param>
        /// <param name="Value">Value of the pointer, should be properly scaled for the
        /// associated axis/group, if HardStops is true.</param>
        public void SetPointerValue(int Pointer, double Value)
        {
            if (mPointerValues == null) return;     // no setting pointers with no pointers
            int PtrGrp = mState.ActivePointerGroup;
            int LayerCt = mPointerGroups[PtrGrp].PointerLayers.Length;
            // Pointer is a position within the active pointer group, mapped below to an image
            // layer index. Positions outside the group are ignored.
            if (Pointer < 0 || Pointer >= LayerCt) return;
            int LayerIndex = mPointerGroups[PtrGrp].PointerLayers[Pointer];

            // We need to determine the scale group <i>before</i> we apply the pointer values,
            //   so the animation call sees the right settings before painting them onto the gauge
            AutoScaleCheck();

            // collect hard min/max information from our spec
            int AxGrp = mState.ActiveAxisGroup;
            int ScaleGrp = mState.ActiveScaleGroup[AxGrp];
            double HMin = mAxisGroups[AxGrp].Scales[ScaleGrp].HardMin;
            double HMax = mAxisGroups[AxGrp].Scales[ScaleGrp].HardMax;
            
            // NaN and infinite readings are shown as the scale minimum.
            if (double.IsNaN(Value) || double.IsInfinity(Value))
                Value = HMin;

            // Rotating pointers don't need to have limits imposed if HardStops == false
            //    have to be careful here, because we can't just wrap the value to match
            //    the allowed spread, since the steam gauges can be overly long in their
            //    range definitions...
            if (mImageLayers[LayerIndex].Kind == SteamGaugeLayerKind.Rotating
                && !mImageLayers[LayerIndex].HardStops)
            {
                // Min holds the span of the scale here, not a minimum. The current and new values
                // become fractions of that span. The two loops below then shift the new value by
                // whole turns until it lies within half a turn of the current one, so a pointer
                // without hard stops takes the short way round. Example: HMin 0, HMax 360, current
                // 350, new 10: Next goes from 0.028 to 1.028 and Value becomes 370, a 20-unit move
                // instead of 340 units backwards.
                double Min = HMax - HMin;
                double Current = (mPointerValues[LayerIndex] - HMin) / Min;
                double Next = (Value-HMin) / Min;
                // Animated value is wrapped on update, but we dont' update here, so we have to do
                // this ourselves.
                while ((Next - Current) < 0.5) Next ++;
                while ((Next - Current) > 0.5) Next --;
                double Diff = Next * Min+HMin;
                Value = Diff;
            }
            mPointerValues[LayerIndex] = (float)Value;
            // Only a change larger than mSettledLimit restarts settling here. Smaller changes are
            // picked up by UpdatePointerAnimation, which restarts any settled pointer whose
            // animated value differs from its target.
            float stl = mSettledLimit;
            // check pointer settling stuff..
            if (Math.Abs(mPointerValues[LayerIndex] - mAnimatedValues[LayerIndex]) > stl)
            {
                mPointerSettled[LayerIndex] = 0;        // we have movement
            }            // picked up in UpdatePointerAnimation next time...

            // Now adjust the step size for faster response, with a minimized size for
            // good viewability
            if (mState.Animation == PointerAnimationKind.Simple)
            {
                // The step is sized so the remaining distance is covered in one response time,
                // then clamped between the layer's min and max step. Example: distance 10,
                // response 2 s, Fs 20 Hz gives 10 / 40 = 0.25 per sample. A distance of 200 would
                // give 5, clamped to a max step of 2.5.
                float nStep = (float) (Math.Abs(mPointerValues[LayerIndex] - mAnimatedValues[LayerIndex])
                    / (this.mAnimationResponseTime[LayerIndex] * this.mAnimationFs));
                // this clipped to the worst of the ranges this pointer layer was initialized with
                mSimpleAnimationStepSize[LayerIndex] = Math.Max(mSimpleAnimationStepSizeMin[LayerIndex],
                    Math.Min(mSimpleAnimationStepSizeMax[LayerIndex], nStep));
                // redraw will happen from the animation timer
            }
        }

        /// <summary>Fills <see cref="mActiveLayers"/> with a <b>unique</b> set of layers to draw.
        /// Caller can then just draw each image specified in this object.</summary>
        /// <remarks>This method respects:
        /// <list type="bullet">
        /// <item><description><see cref="mPointerGroups"/> specifies that we
        /// only look at those layers specified for the active pointer group in this
        /// instance member.</description></item>
        /// <item><description><see cref="mOptionalGroups"/> uses the entire
        /// list of optional layer groups, though depends on the enabled options of the state
        /// to understand which group is actually turned on or off.</description></item>
        /// <item><description><see cref="mAxisGroups"/> relies on the 
        /// active axis, tick and scale groups of the state to determine
        /// which region of the array of axis groups is valid.</description></item>
        /// </list></remarks>
        private void SetActiveLayers()
        {
            if (mImageLayers == null) return;
            // One flag per layer keeps each layer once even when several groups list it. The final
            // scan yields layers in ascending index order, which is the drawing order.
            bool[] Used = new bool[mImageLayers.Count];
            Used.Initialize();      // false
            int i;
            // Make sure to include the base or mandatory layers
            for (i=0; i<mImageLayers.Count; i++)
            {
                switch (mImageLayers[i].Kind)
                {
                    case SteamGaugeLayerKind.Base:  // base layer is always included
                    case SteamGaugeLayerKind.Mandatory:
                        Used[i]=true;
                        break;
                    default:
                        break;
                }
            }
            // Include pointers for the active group (gauge won't show pointer, but
            // otherwise what's the point?)
            int j;
            PointerGroupSpec Ptr;
            if (mState.ActivePointerGroup >= 0 && mState.ActivePointerGroup < mPointerGroups.Count)
            {
                Ptr = this.mPointerGroups[mState.ActivePointerGroup];
                if (Ptr.PointerLayers != null)
                    for (i = 0; i < Ptr.PointerLayers.Length; i++)
                    {
                        j = Ptr.PointerLayers[i];
                        // Pointer layer numbers are range-checked here. Optional, tick and scale
                        // layer numbers are used as given, so the spec must keep them below the
                        // layer count.
                        if (j>=0 && j<Used.Length)
                            Used[Ptr.PointerLayers[i]] = true;
                    }
            }
            // Optional layer arrays which are turned on
            if (mOptionalGroups != null && mOptionalGroups.Count > 0)
            {
                for (i = 0; i < mOptionalGroups.Count; i++)
                {
                    if (mState.EnabledOptions[i])        // this set is enabled, so turn these on
                    {
                        int[] OptLayers = mOptionalLayers[i];
                        if (OptLayers != null)
                        {
                            for (int k = 0; k < OptLayers.Length; k++)
                            {
                                Used[OptLayers[k]] = true;
                            }
                        }
                    }
                }
            }
            // Include scale &  axis objects for the active scale selection
            if (mState.ActiveAxisGroup >= 0 && mState.ActiveAxisGroup < mAxisGroups.Count)
            {
                AxisGroupSpec Axes = mAxisGroups[mState.ActiveAxisGroup];
                int n = mState.ActiveTickGroup[mState.ActiveAxisGroup];
                if (Axes.Ticks != null)
                {
                    if (n >= 0 && n < Axes.Ticks.Length)
                    {
                        TickSpec Ticks = Axes.Ticks[n];
                        if (Ticks.TickLayers != null)
                        {
                            for (j = 0; j < Ticks.TickLayers.Length; j++)
                            {
                                Used[Ticks.TickLayers[j]] = true;
                            }
                        }
                    }
                }
                n = mState.ActiveScaleGroup[mState.ActiveAxisGroup];
                if (Axes.Scales != null)
                {
                    if (n >= 0 && n < Axes.Scales.Length)
                    {
                        ScaleSpec Scls = Axes.Scales[n];
                        if (Scls.Layers != null)
                        {
                            for (j = 0; j < Scls.Layers.Length; j++)
                            {
                                Used[Scls.Layers[j]] = true;
                            }
                        }
                    }
                }
            }
            int nCt = 0;
            for (i = 0; i < Used.Length; i++)
            {
                if (Used[i]) nCt++;
            }
            if (nCt < 1)       // blank gauge will be <i>very</i> confusing, so we override it here
            {
                nCt = 1;
                Used[0] = true;     // just turn the base image on
            }
            this.mActiveLayers = new int[nCt];
            int n2 = 0;
            for (i = 0; i < Used.Length && n2<nCt; i++)
            {
                if (Used[i])
                {
                    mActiveLayers[n2++] = i;
                }
            }
        }
        /// <summary>This method assembles the scaled bitmaps needed for displaying the
        /// current combination of layers.  It automatically checks to see if this
        /// already happend, or if it needs to be repeated.</summary>
        private void PrepareCachedImages()
        {
            // While SizingPb is set nothing is rebuilt and mScaled keeps its value.
            if (SizingPb) return;   // caller crushing us with size changes; we'll get around to it in good time
            // Rebuilds only after something cleared mScaled or after the client size changed. The
            // active layer list is recomputed only here, so any selection change must clear
            // mScaled, as UpdateScale and EnableOptionalGroup do.
            bool Process = (!mScaled) || this.ClientSize.Width != mCurrentSize.Width
                    || this.ClientSize.Height != mCurrentSize.Height;
            if (!Process) return;

            int Res;
            mCurrentSize = this.ClientSize;
            Size RawSz = mImageLayers[0].RawImage.Size; // calc scaling
            // Factor from raw base-image pixels to client pixels, measured between the first and
            // last pixel. Example: a 201 x 101 base drawn at 401 x 201 gives 2 on both axes.
            double RawWm1 = (double)(mCurrentSize.Width-1) / (RawSz.Width - 1);
            double RawHm1 = (double)(mCurrentSize.Height-1) / (RawSz.Height - 1);
            
            SetActiveLayers();      // allows us to only render active layers...
            
            // Assimilate all the data for increasing responsiveness and accurate vector graphics...
            int AxisGrp = mState.ActiveAxisGroup;
            int ScaleGrp = mState.ActiveScaleGroup[AxisGrp];
            float AxisRange = Math.Abs((float)(mAxisGroups[AxisGrp].Scales[ScaleGrp].HardMax
                                - mAxisGroups[AxisGrp].Scales[ScaleGrp].HardMin));
            // We take the minimum of all pointer layers stop-limit-to-be-at-rest values
            mSettledLimit = 1e20f;
            // mSettledLimit is rebuilt as the smallest half-pixel movement of any active pointer,
            // in scale units. It stays 1e20 when no pointer layer is active.
            for (int i = 0; i < mActiveLayers.Length; i++)
            {
                Res = mActiveLayers[i];
                // Dropping FinalPointerImage makes DrawGauge render the pointers again at the new
                // size.
                mImageLayers[Res].FinalPointerImage = null;
                mImageLayers[Res].SkipRendering = false;
                int PrevLayer = i > 0 ? mActiveLayers[i - 1] : 0;
                // Consecutive non-pointer layers share one bitmap. The earlier layer is marked to
                // be skipped and the current layer is drawn onto its bitmap, so a run of static
                // layers costs DrawGauge a single DrawImage. This relies on mActiveLayers being in
                // ascending draw order and on every pointer layer getting its own bitmap.
                if (i > 0 && !mImageLayers[Res].IsPointer
                    && !mImageLayers[PrevLayer].IsPointer)
                {
                    // Speedup in cached pixmap handling: If this layer is
                    // not a pointer and the last layer is not a pointer,
                    // they can just share their cached images which cuts the
                    // complexity of the image.DrawImage call!
                    mImageLayers[PrevLayer].SkipRendering = true;
                    mImageLayers[Res].ScaledImage = mImageLayers[PrevLayer].ScaledImage;
                }
                else
                {
                    mImageLayers[Res].ScaledImage = new Bitmap(mCurrentSize.Width, mCurrentSize.Height);
                }
                Graphics g = Graphics.FromImage(mImageLayers[Res].ScaledImage);
                g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                Size RsIn = mImageLayers[Res].RawImage.Size;
                // The base layer, and any layer the same size as the raw base image, is stretched
                // over the whole client area. Smaller layers are placed by their Center.
                if (mImageLayers[Res].Kind == SteamGaugeLayerKind.Base ||
                    (RsIn.Width == RawSz.Width && RsIn.Height == RawSz.Height))
                {
                    g.DrawImage(mImageLayers[Res].RawImage, 0, 0, mCurrentSize.Width, mCurrentSize.Height);
                }
                else
                {
                    // In coordinates of raw image on (-Width/2..Width/2), (-Height/2..Height/2)
                    double RsInX = mImageLayers[Res].Center.X * mRawScaleX + mRawOffsetX;
                    double RsInY = mImageLayers[Res].Center.Y * mRawScaleY + mRawOffsetY;
                    RsInX -= 0.5 * RsIn.Width;
                    RsInY -= 0.5 * RsIn.Height;
                    // The layer center in raw pixels, less half the layer's size, gives its
                    // top-left corner; both are then scaled to client pixels. Example, using the
                    // base below: a 21 x 11 layer centered at (0,0) starts at raw (89.5, 44.5) and
                    // is drawn at (179, 89) with size 42 x 22.
                    float ScaleX = (float)(RsInX * RawWm1);
                    float ScaleY = (float)(RsInY * RawHm1);
                    float ScaleW = (float)(RawWm1 * RsIn.Width);
                    float ScaleH = (float)(RawHm1 * RsIn.Height);
                    g.DrawImage(mImageLayers[Res].RawImage, ScaleX, ScaleY, ScaleW, ScaleH);
                }
                g.Dispose();
                if (mImageLayers[Res].Kind == SteamGaugeLayerKind.Rotating)
                {
                    // In coordinates of raw image on (-Width/2..Width/2), (-Height/2..Height/2)
                    double PelX = mImageLayers[Res].Pivot.X * mRawScaleX + mRawOffsetX;
                    double PelY = mImageLayers[Res].Pivot.Y * mRawScaleY + mRawOffsetY;
                    mImageLayers[Res].ScaledPivot.X = (float)(PelX * RawWm1);
                    mImageLayers[Res].ScaledPivot.Y = (float)(PelY * RawHm1);

                    // Angle of half a pixel at the image edge, converted to a fraction of the scale range
                    double Bigger = Math.Max(mImageLayers[Res].ScaledImage.Width, mImageLayers[Res].ScaledImage.Height);
                    // Example: a longer side of 200 px gives atan(0.5/200), about 0.143 degrees.
                    // With a 270-degree sweep on a 100-unit scale, that is about 0.053 units.
                    float fract = (float)(Math.Atan(0.5 / Bigger) * 180 / Math.PI);
                    float View = Math.Abs(mImageLayers[Res].PhiMax - mImageLayers[Res].PhiMin);
                    fract = fract * AxisRange / View;
                    mSettledLimit = Math.Min(fract, mSettledLimit);
                }
                if (mImageLayers[Res].Kind == SteamGaugeLayerKind.Sliding)
                {
                    double ix1 = mImageLayers[Res].SliderMin.X * mRawScaleX + mRawOffsetX;
                    double iy1 = mImageLayers[Res].SliderMin.Y * mRawScaleY + mRawOffsetY;
                    mImageLayers[Res].ScaledSliderMin.X = (float)(ix1 * RawWm1);
                    mImageLayers[Res].ScaledSliderMin.Y = (float)(iy1 * RawHm1);
                    double ix2 = mImageLayers[Res].SliderMax.X * mRawScaleX + mRawOffsetX;
                    double iy2 = mImageLayers[Res].SliderMax.Y * mRawScaleY + mRawOffsetY;
                    mImageLayers[Res].ScaledSliderMax.X = (float)(ix2 * RawWm1);
                    mImageLayers[Res].ScaledSliderMax.Y = (float)(iy2 * RawHm1);
                    double Bigger = Math.Max(mImageLayers[Res].ScaledImage.Width, mImageLayers[Res].ScaledImage.Height);
                    float nick = (Math.Abs(mImageLayers[Res].ScaledSliderMax.X - mImageLayers[Res].ScaledSliderMin.X));
                    float dy = (Math.Abs(mImageLayers[Res].ScaledSliderMax.Y - mImageLayers[Res].ScaledSliderMin.Y));
                    float Longer = Math.Max(nick,dy);
                    // Example: a slider path 150 px long on a 100-unit scale gives 0.5/150 * 100,
                    // about 0.33 units.
                    float fract = (float)(0.5/Longer * AxisRange);      // half a pixel along the slider path
                    mSettledLimit = Math.Min(fract, mSettledLimit);
                }
                // free the raw bitmap now that the scaled image exists
                mImageLayers[Res].FreeRawImage();
            }
            // Insure all image layers get their raw bitmaps freed
            Res = 0;
            // Runs over every layer, not only the active ones.
            while (Res < mImageLayers.Count)
            {
                mImageLayers[Res++].FreeRawImage();
            }
            mScaled = true;
        }

        protected override void ResizingCompleted()
        {
            ApplyAspectLimits();
            PrepareCachedImages();
        }

        /// <summary>Set flag to insure all cached images are properly scaled. Since window resizes
        /// are typically much slower than gauge update rates, this otherwise minor monitoring process
        /// ends up being quite CPU intensive, so we minimize the recalculation to just when its
        /// absolutely needed.</summary>
        private void ResizeGauge(object sender, EventArgs e)
        {
            // Ignored while UpdateScale is changing the size itself.
            if (mForcingSize) return;
            ApplyAspectLimits();
            PrepareCachedImages();
        }
        /// <summary>Converts a raw pointer value into a rotation angle in degrees using the
        /// active axis and scale groups and the layer's angular range.</summary>
        /// <param name="Layer">Index of the rotating layer</param>
        /// <param name="Value">A raw input value, which could
        /// be outside the desired axis group or within it. NaN or Infinite values are
        /// treated as the scale minimum.</param>
        /// <param name="EnforceLimits">==True clamps the result to the layer's angular range;
        /// if false, the pointer may rotate beyond it.</param>
        /// <returns>Rotation angle in degrees</returns>
        private float ScaleRotatingValue(int Layer, double Value, bool EnforceLimits)
        {
            int AxGrp = mState.ActiveAxisGroup;
            int ScaleGroup = mState.ActiveScaleGroup[AxGrp];
            double HMin = mAxisGroups[AxGrp].Scales[ScaleGroup].HardMin;
            double HMax = mAxisGroups[AxGrp].Scales[ScaleGroup].HardMax;
            double PhiMin = mImageLayers[Layer].PhiMin;
            double PhiMax = mImageLayers[Layer].PhiMax;

            if (double.IsNaN(Value) || double.IsInfinity(Value))
                Value = HMin;
            // Linear map from HardMin..HardMax onto PhiMin..PhiMax in degrees. Example: scale
            // 0..100 with PhiMin -135 and PhiMax 135: 25 gives -67.5, and without limits 150 gives
            // 270, past the sweep.
            double Scaler = (Value - HMin) / (HMax - HMin);
            if (EnforceLimits)
            {
                Scaler = Math.Max(0.0, Math.Min(1.0, Scaler));
            }
            double rslt = PhiMin + Scaler * (PhiMax - PhiMin);
            return (float)rslt;
        }
        /// <summary>Reads raw pointer data out from the axis and scale groups to produce an x,y
        /// shifting location for a linearly sliding indicator over the axis scale.</summary>
        /// <param name="Layer">Index of the sliding layer</param>
        /// <param name="Value">A raw input value, which could
        /// be outside the desired axis group or within it. NaN or Infinite values are
        /// treated as the scale minimum.</param>
        /// <returns>Offset from the slider's minimum position</returns>
        private PointF ScaleSlidingValue(int Layer, double Value)
        {
            int AxGrp = mState.ActiveAxisGroup;
            int ScaleGroup = mState.ActiveScaleGroup[AxGrp];
            double HMin = mAxisGroups[AxGrp].Scales[ScaleGroup].HardMin;
            double HMax = mAxisGroups[AxGrp].Scales[ScaleGroup].HardMax;

            if (double.IsNaN(Value) || double.IsInfinity(Value))
                Value = HMin;
            float Scaler = (float)((Value - HMin) / (HMax - HMin));
            Scaler = Math.Max(0.0f, Math.Min(1.0f, Scaler));
            // Hard limits no matter how you slice it on these bozo things.
            
            // Point B is 'on' the axis line some scaled distance from A
            PointF A = mImageLayers[Layer].ScaledSliderMin;
            PointF B = mImageLayers[Layer].ScaledSliderMax;

            // Example: Scaler 0.25 with A (10,100) and B (10,20) gives an offset of (0,-20).
            float DeltaX = Scaler * (B.X - A.X);
            float DeltaY = Scaler * (B.Y - A.Y);

            return new PointF(DeltaX, DeltaY);
        }
        /// <summary>Caches the rotated pointer image at the current pointer value</summary>
        /// <param name="Layer">Index of the rotating layer</param>
        private void CacheRotatingPointer(int Layer)
        {
            Size Sz = mImageLayers[Layer].ScaledImage.Size;
            this.mImageLayers[Layer].FinalPointerImage = new Bitmap(Sz.Width, Sz.Height);
            Graphics g = System.Drawing.Graphics.FromImage(this.mImageLayers[Layer].FinalPointerImage);
            // Rendered at the target value, since DrawGauge uses this image only when the animated
            // value equals the target.
            float Rotation = ScaleRotatingValue(Layer, this.mPointerValues[Layer], mImageLayers[Layer].HardStops);
            System.Drawing.Drawing2D.Matrix M1 = new System.Drawing.Drawing2D.Matrix();
            M1.RotateAt(Rotation, mImageLayers[Layer].ScaledPivot, System.Drawing.Drawing2D.MatrixOrder.Append);
            g.Transform = M1;

            // Draw the pointer onto our FinalPointerImage canvas...
            g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
            g.DrawImage(mImageLayers[Layer].ScaledImage, 0, 0, Sz.Width, Sz.Height);
        }
        /// <summary>Caches the shifted pointer image at the current pointer value</summary>
        /// <param name="Layer">Index of the sliding layer</param>
        private void CacheSlidingPointer(int Layer)
        {
            Size Sz = mImageLayers[Layer].ScaledImage.Size;
            this.mImageLayers[Layer].FinalPointerImage = new Bitmap(Sz.Width, Sz.Height);
            Graphics g = System.Drawing.Graphics.FromImage(this.mImageLayers[Layer].FinalPointerImage);
            PointF XlateXY = ScaleSlidingValue(Layer,this.mPointerValues[Layer]);
            System.Drawing.Drawing2D.Matrix M1 = new System.Drawing.Drawing2D.Matrix();
            M1.Translate(XlateXY.X, XlateXY.Y);
            g.Transform = M1;

            // Draw the pointer onto our FinalPointerImage canvas...
            g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
            g.DrawImage(mImageLayers[Layer].ScaledImage, 0, 0, Sz.Width, Sz.Height);
        }

        /// <summary>Renders steam gauge as Paint event handler for the host control</summary>
        /// <param name="sender">Host controller object which triggered the event -- not used</param>
        /// <param name="e">Event arguments, including the graphics object to draw into</param>
        private void DrawGauge(object sender, PaintEventArgs e)
        {
            // Make sure images are scaled and layers selected properly.
            // This assumes we won't overflow the GDI...
            PrepareCachedImages();
            for (int i = 0; i < mActiveLayers.Length; i++)
            {
                int j = mActiveLayers[i];
                // A skipped layer is already painted into the shared bitmap of the static layer
                // that follows it.
                if (mImageLayers[j].SkipRendering) continue;
                bool Forced;    // test for animation skipping and using Final image.
                System.Drawing.Drawing2D.InterpolationMode InterpMode = System.Drawing.
                    Drawing2D.InterpolationMode.NearestNeighbor;
                Size sz = mImageLayers[j].ScaledImage.Size; // get scaled image
                Image Img = mImageLayers[j].ScaledImage;
                try
                {
                    switch (mImageLayers[j].Kind)
                    {
                        case SteamGaugeLayerKind.Rotating:      // pivot about its center
                            // Establish the orientation of the gauge and axis/scale options
                            PointF Pivot = mImageLayers[j].ScaledPivot;
                            // A pointer at rest is drawn from FinalPointerImage, rendered once at
                            // the target value. While moving, it is rotated on the fly with
                            // bilinear filtering, and the cached image is dropped so it is rebuilt
                            // once the pointer stops.
                            Forced = mAnimatedValues[j] == mPointerValues[j];
                            if (!Forced)
                            {
                                mImageLayers[j].FinalPointerImage = null;
                            }
                            else if (mImageLayers[j].FinalPointerImage == null)
                            {
                                CacheRotatingPointer(j);
                            }
                            if (!Forced || mImageLayers[j].FinalPointerImage == null)
                            {
                                float Rotation = ScaleRotatingValue(j, mAnimatedValues[j],
                                    mImageLayers[j].HardStops);
                                System.Drawing.Drawing2D.Matrix Xform = new System.Drawing.
                                    Drawing2D.Matrix();
                                Xform.RotateAt(Rotation, Pivot, System.Drawing.Drawing2D.MatrixOrder.Append);
                                e.Graphics.Transform = Xform;
                                InterpMode = System.Drawing.Drawing2D.InterpolationMode.Bilinear;
                            }
                            else
                            {
                                e.Graphics.Transform = new System.Drawing.Drawing2D.Matrix();
                                Img = mImageLayers[j].FinalPointerImage;
                            }
                            break;
                        case SteamGaugeLayerKind.Base:      // always display these
                        case SteamGaugeLayerKind.Mandatory:
                        case SteamGaugeLayerKind.Optional:
                            // Static layers reset the transform so a previous pointer's rotation
                            // or shift does not carry over.
                            e.Graphics.Transform = new System.Drawing.Drawing2D.Matrix();
                            break;
                        case SteamGaugeLayerKind.Sliding:     // object moves from point A to point B (configured)
                            Forced = mAnimatedValues[j] == mPointerValues[j];
                            if (!Forced)
                            {
                                mImageLayers[j].FinalPointerImage = null;
                            }
                            else if (mImageLayers[j].FinalPointerImage == null)
                            {
                                CacheSlidingPointer(j);
                            }
                            if (!Forced || mImageLayers[j].FinalPointerImage == null)
                            {
                                PointF Xlate = ScaleSlidingValue(j, mAnimatedValues[j]);
                                System.Drawing.Drawing2D.Matrix Xform = new System.Drawing.Drawing2D.Matrix();
                                Xform.Translate(Xlate.X, Xlate.Y);
                                e.Graphics.Transform = Xform;
                                InterpMode = System.Drawing.Drawing2D.InterpolationMode.Bilinear;
                            }
                            else
                            {
                                e.Graphics.Transform = new System.Drawing.Drawing2D.Matrix();
                                Img = mImageLayers[j].FinalPointerImage;
                            }
                            break;
                    }
                    e.Graphics.InterpolationMode = InterpMode;
                    e.Graphics.DrawImage(Img, 0, 0, sz.Width, sz.Height);
                }
                catch (Exception err)
                {
                    // Paint errors are kept for GetAndClearLastException instead of propagating,
                    // and the remaining layers are still drawn. Inner exceptions are appended in
                    // nesting order.
                    mLastException = err.ToString();
                    while (err.InnerException != null)
                    {
                        mLastException = string.Format("{0}\n------ Inner Exception -----\n{1}",
                            mLastException, err.InnerException); 
                        err = err.InnerException;
                    }
                }
            }
        }     // DrawGauge
                
        /// <summary>Positions the title gauge so its out of the way</summary>
        protected override void AlignGaugeTitle()
        {
            if (mGaugeTitle != null)
            {
                // Wider gauges put the title 4 px to the right, centered vertically; others put it
                // 4 px below, centered horizontally. Both positions are in the parent's
                // coordinates because the label is a sibling control.
                if (Width > Height)
                {
                    int Vert = 0;
                    if (mGaugeTitle.Height < this.Height)
                        Vert = (int)Math.Round(0.5 * (this.Height - mGaugeTitle.Height));
                    mGaugeTitle.Location = new Point(Location.X + Width + 4, Location.Y + Vert);
                }
                else
                {
                    int Horz = 0;
                    if (mGaugeTitle.Width < this.Width)
                        Horz = (int)Math.Round(0.5 * (this.Width - mGaugeTitle.Width));
                    mGaugeTitle.Location = new Point(Location.X + Horz, Location.Y + Height + 4);
                }
            }
        }     // AlignGaugeTitle
    }
}
