using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace WMR100WxStation
{
    //
    // A small collection of classes to display a scalar value as a "steam gauge".
    //
    public abstract class GenericSteamGauge : PictureBox
    {
        public EventHandler RemoveMe;
        public EventHandler LayoutChanged;
        protected bool mLayoutChanged;
        protected bool mLayoutEnabled;
        protected Color mTitleBackColor = Color.Transparent;
        protected Color mTitleForeColor = Color.Black;
        protected Color mLayoutBackColor = Color.DimGray;
        protected Color mNormalBackColor = Color.Transparent;
        protected Label mGaugeTitle = null;
        protected int mMinPixelSize = 100;
        protected MenuItem mRemoveMenu = null;

        // These are variables used during layout support.
        protected Point MouseMoveReference;
        protected Point MinCursorLoc, MaxCursorLoc;
        protected bool MovingPb, SizingPb;
        protected bool SizingJump;
        protected Point MinLoc, MaxLoc;
        protected Size MinSize, MaxSize;

        public GenericSteamGauge()
        {
            this.ContextMenu = new ContextMenu();
        }

        public virtual string XmlState
        {
            get { return ""; }
        }

        public virtual bool LayoutEnabled
        {
            set
            {
                // Setting the same value again returns early, so mouse handlers are never
                // subscribed twice.
                if (value == mLayoutEnabled)
                    return;
                mLayoutEnabled = value;
                if (mLayoutEnabled)
                {
                    this.MouseUp += pb_MouseUp;
                    this.MouseDown += pb_MouseDown;
                    this.MouseLeave += pb_MouseLeave;
                    this.MouseMove += pb_MouseMove;
                    // In layout mode the context menu is emptied so a right-click starts a resize
                    // instead. Leaving layout mode rebuilds the menu.
                    this.ContextMenu.MenuItems.Clear();
                    this.BackColor = mLayoutBackColor;
                    if (mGaugeTitle != null)
                        mGaugeTitle.BackColor = mLayoutBackColor;
                }
                else
                {
                    this.MouseUp -= pb_MouseUp;
                    this.MouseDown -= pb_MouseDown;
                    this.MouseLeave -= pb_MouseLeave;
                    this.MouseMove -= pb_MouseMove;
                    this.BackColor = mNormalBackColor;
                    if (mGaugeTitle != null)
                        mGaugeTitle.BackColor = mTitleBackColor;
                    BuildContextMenu();
                }
            }
            get { return mLayoutEnabled; }
        }

        public virtual bool UpdatePointerAnimation()
        {
            return false;
        }

        public virtual Color TitleBackColor
        {
            set
            {
                mTitleBackColor = value;
                // While layout mode is on, the title keeps the layout color. The stored color is
                // applied when layout mode ends.
                if (!mLayoutEnabled && mGaugeTitle != null)
                    mGaugeTitle.BackColor = value;
            }
            get { return mTitleBackColor; }
        }

        public virtual Color TitleForeColor
        {
            set
            {
                mTitleForeColor = value;
                if (!mLayoutEnabled && mGaugeTitle != null)
                    mGaugeTitle.ForeColor = value;
            }
            get { return mTitleForeColor; }
        }

        //
        // This function builds the right-click context menu.  
        // Derived classes should override to add more items.
        //
        protected virtual void BuildContextMenu()
        {
            this.ContextMenu.MenuItems.Clear();
            // The remove item is created once and reused on every rebuild, so its Click handler is
            // attached only once.
            if (mRemoveMenu == null)
            {
                mRemoveMenu = new MenuItem("Remove This Gauge...");
                mRemoveMenu.Click += RemoveGaugeClick;
            }
            this.ContextMenu.MenuItems.Add(mRemoveMenu);
        }

        //
        // Allow controlling parents to delete the title
        //
        public virtual void DeleteTitle()
        {
            if (mGaugeTitle != null)
            {
                // This requires a parent, because the title label lives in the parent's controls.
                this.Parent.Controls.Remove(mGaugeTitle);
                mGaugeTitle = null;
            }
        }

        //
        // Resize the gauge so that its aspect ratio stays within the allowed limits
        //
        protected virtual void ApplyAspectLimits()
        {
            double MinAspect;
            double MaxAspect;
            AspectRatioLimits(out MinAspect, out MaxAspect);

            // set minimum allowable window size
            Size MinSize = new Size();
            // With MinAspect above 1, the width is the fixed minimum and the height is derived.
            // For example, 100 and aspect 2 give 100x50, while aspect 0.5 takes the else branch
            // and gives 50x100.
            if (MinAspect > 1) // this is the easy case by far.  assuming nobody gives us zero or negative aspect is pretty safe.
            {
                MinSize.Width = mMinPixelSize;
                MinSize.Height = (int) Math.Floor(mMinPixelSize / MinAspect);
            }
            else // the gauge may be narrower than it is tall
            {
                MinSize.Height = mMinPixelSize;
                MinSize.Width = (int) Math.Floor(mMinPixelSize * MinAspect);
            }
            this.MinimumSize = MinSize;

            // Adjust aspect ratio
            float myaspect = (float) this.Width/(float) this.Height;
            // The tolerance is about one and a half pixels of width expressed as aspect, so a
            // width of 300 allows 0.005. Tiny rounding mismatches then do not trigger a resize.
            float epsilon = 1.5f/this.Width; // error tolerance
            bool needResize = false;
            float AdjAspect = 1;
            if (myaspect - MinAspect < -epsilon)
            {
                needResize = true;
                AdjAspect = (float) MinAspect;
            }
            else if (myaspect - MaxAspect > epsilon)
            {
                needResize = true;
                AdjAspect = (float) MaxAspect;
            }
            if (needResize)
            {
                Size sz = this.Size;
                // When the gauge is too wide, the width shrinks to fit the height. Otherwise the
                // height is recomputed from the width.
                if (myaspect > AdjAspect)
                {
                    sz.Width = (int) Math.Round(sz.Height*AdjAspect);
                }
                else
                {
                    sz.Height = (int) Math.Round(sz.Width/AdjAspect);
                }

                // If we go too small, abort
                Size minsz = this.MinimumSize;
                // The corrected size is never allowed below MinimumSize, even if that leaves the
                // aspect outside its limits.
                sz.Width = Math.Max(minsz.Width, sz.Width);
                sz.Height = Math.Max(this.MinimumSize.Height, sz.Height);
                this.Size = sz;
            }
        }

        //
        // Do any sort of cleanup at the conclusion of a resizing operation.
        // Nothing to do for base class
        //
        protected virtual void ResizingCompleted()
        {
        }

        //
        // Center the title appropriately
        //
        protected virtual void AlignGaugeTitle()
        {
        }

        //
        // Resize fonts upon changing size
        //
        protected virtual void ResizeGaugeTitle()
        {
        }

        //
        // Supply maximum and minimum allowable aspect ratios for the gauge.
        // The default allows any reasonable value.  Derived classes should
        // do something which makes more sense.
        //
        protected virtual void AspectRatioLimits(out double minAspect, out double maxAspect)
        {
            minAspect = 0.05;
            maxAspect = 20;
        }

        //
        // This function processes the right-click context menu.
        protected virtual void RemoveGaugeClick(object sender, EventArgs args)
        {
            DialogResult ans = MessageBox.Show("Remove this gauge?",
                "Confirm Removal",
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Question);
            // The event is raised only after a Yes answer and only if someone subscribed.
            if ((ans == DialogResult.Yes) && (RemoveMe != null))
                RemoveMe(this, args);
        }

        protected virtual void pb_MouseDown(object sender, MouseEventArgs e)
        {
            // A new press clears the flag, so LayoutChanged reports only drags made after it.
            mLayoutChanged = false;
            switch (e.Button)
            {
                case MouseButtons.Left:
                    // Setup object for move operation
                    MouseMoveReference = e.Location; // record mouse position within the pb
                    Point hp = Parent.PointToScreen(new Point(0, 0)); // home position of parent in screen frame
                    MinLoc = new Point(3, 3); // Restrict pb from moving off the exposed working area
                    // The gauge stays 3 pixels inside the parent on every side. If the gauge is
                    // wider than the parent less 6, MaxLoc falls below MinLoc.
                    MaxLoc = new Point(Parent.Width - 3 - Width, Parent.Height - 3 - Height);
                    // Cursor bounds are the parent's screen origin plus the allowed location plus
                    // the grab offset. For example, with the parent at (500, 300), MinLoc (3, 3)
                    // and a grab at (20, 10), the cursor is held at or beyond (523, 313).
                    MinCursorLoc = new Point(hp.X + MinLoc.X + MouseMoveReference.X, hp.Y + MinLoc.Y + MouseMoveReference.Y);
                    MaxCursorLoc = new Point(hp.X + MaxLoc.X + MouseMoveReference.X, hp.Y + MaxLoc.Y + MouseMoveReference.Y);
                    MovingPb = true; // allow mouse-move processing
                    break;
                case MouseButtons.Right:

                    // Setup object for resize operation
                    MouseMoveReference = new Point(Width - 1, Height - 1); // locate within the bottom right corner of pb

                    // minimum size is dictated by aspect ratio, so it's not set here.

                    // largest allowable is bounded by the size of the parent
                    MaxSize = new Size(Parent.Width - Location.X, Parent.Height - Location.Y);

                    // Adjust aspect ratio
                    float z = MaxSize.Width/(float) MaxSize.Height;
                    double MinAspect;
                    double MaxAspect;
                    AspectRatioLimits(out MinAspect, out MaxAspect);
                    // The room is trimmed to the aspect limits. For example, 400x100 of room
                    // (aspect 4) with a MaxAspect of 2 gives a width of 200.
                    if (z > MaxAspect)
                    {
                        MaxSize.Width = (int) Math.Round(MaxSize.Height*MaxAspect);
                    }
                    else if (z < MinAspect)
                    {
                        MaxSize.Height = (int) Math.Round(MaxSize.Width/MinAspect);
                    }

                    // Calculate cursor limits
                    Point pt = this.PointToScreen(new Point(0, 0));
                    // The lowest cursor position is the gauge's screen origin plus MinSize, less 1
                    // for the corner pixel.
                    MinCursorLoc = new Point(pt.X + MinSize.Width - 1, pt.Y + MinSize.Height - 1);
                    MaxCursorLoc = Parent.PointToScreen(new Point(Parent.Width - 1, Parent.Height - 1));

                    // SizingJump makes the next MouseMove do the cursor warp instead of a resize.
                    SizingJump = true;
                    SizingPb = true;
                    break;
            }
        }

        protected virtual void pb_MouseUp(object sender, MouseEventArgs e)
        {
            MovingPb = false;
            SizingPb = false;
            ResizingCompleted();
            this.Refresh();

            // Pass the event up
            if (mLayoutChanged && (LayoutChanged != null))
                LayoutChanged(this, new EventArgs());
            mLayoutChanged = false;
        }

        protected virtual void pb_MouseLeave(object sender, EventArgs e)
        {
            // The sizing state is read before it is cleared, so ResizingCompleted runs only for a
            // resize that was in progress.
            bool WasSizing = SizingPb;
            MovingPb = false;
            SizingPb = false;
            if (WasSizing)
                ResizingCompleted();

            // Pass the event up
            if (mLayoutChanged && (LayoutChanged != null))
                LayoutChanged(this, new EventArgs());
            mLayoutChanged = false;
        }


        protected virtual void pb_MouseMove(object sender, MouseEventArgs e)
        {
            if (MovingPb)
            {
                // Move the window
                int dx = e.Location.X - MouseMoveReference.X; // amount to move
                int dy = e.Location.Y - MouseMoveReference.Y;
                Point test = new Point(Location.X + dx, Location.Y + dy);
                // The new location is clamped into MinLoc..MaxLoc. If clamping happened, the
                // cursor is clamped too so the grab point on the gauge stays under it.
                Point newloc = new Point(Math.Max(MinLoc.X, Math.Min(MaxLoc.X, test.X)),
                    Math.Max(MinLoc.Y, Math.Min(MaxLoc.Y, test.Y)));
                bool MouseAdjusted = ((test.X != newloc.X) || (test.Y != newloc.Y));
                this.SuspendLayout();
                this.Location = newloc;
                mLayoutChanged = true;

                if (MouseAdjusted)
                {
                    // Ensure we keep our grip on the window region
                    Point p = Cursor.Position;
                    Cursor.Position = new Point(Math.Max(MinCursorLoc.X, Math.Min(MaxCursorLoc.X, p.X)),
                                                Math.Max(MinCursorLoc.Y, Math.Min(MaxCursorLoc.Y, p.Y)));
                }

                AlignGaugeTitle();
                this.ResumeLayout();
            }
            else if (SizingPb)
            {
                if (SizingJump)
                {
                    // Currently, setting the cursor's location always forces a mousemove event.
                    // This will lead to calling this function recursively indefinately, and 
                    // the bottom triangle doesn't hold while dragging the bottom right corner around.
                    // So, there is a certain dance which resolves this.
                    this.SuspendLayout();
                    // The first move after a right-click only warps the cursor to the bottom-right
                    // pixel. Later moves then report positions relative to that corner. Setting
                    // the cursor raises another MouseMove, which is why SizingJump is cleared
                    // right after.
                    Point p = new Point(Size.Width - 1, Size.Height - 1);
                    Cursor.Position = this.PointToScreen(p);
                    this.ResumeLayout();
                    SizingJump = false;
                }
                else
                {
                    // Resize

                    // Dragging the mouse around could invalidate the picture aspect ratio
                    // Fix it.
                    bool MouseAdjusted = false;
                    // The cursor is parked on the pixel at Width-1, Height-1, so adding 1 to the
                    // mouse position gives the size it points at. For example, a mouse at (199,
                    // 99) asks for 200x100.
                    Size test = new Size(e.Location.X + 1, e.Location.Y + 1);
                    double ar = test.Width/(double) test.Height;
                    double MinAspect;
                    double MaxAspect;
                    AspectRatioLimits(out MinAspect, out MaxAspect);

                    // The requested aspect is clamped into the allowed range. If clamping changes
                    // it, the size is rebuilt from whichever edge moved less.
                    double ni = Math.Max(MinAspect, Math.Min(MaxAspect, ar));
                    if (ar != ni)
                    {
                        int dw = test.Width - Size.Width;
                        int dh = test.Height - Size.Height;
                        // If the mouse has not moved relative to the current size, there is
                        // nothing to correct. Returning early also avoids a resize loop.
                        if ((0 == dw) && (0 == dh))
                            return;
                        // Aspect correction runs only when width and height change in the same
                        // direction (both grow or both shrink). Opposite drags skip it and rely on
                        // the min/max clamp below.
                        if (dw*dh >= 0)
                        {
                            // pushing in or out -> both advance or bring back at same rate
                            int pw = (int) (dh*ni);
                            int ph = (int) (dw/ni);
                            if (Math.Abs(pw) < Math.Abs(dw))
                            {
                                dw = pw;
                            }
                            if (Math.Abs(ph) < Math.Abs(dh))
                            {
                                dh = ph;
                            }

                            // choose the resize value based upon the greater shift in one direction than the other
                            // can't do both.
                            if ((0 != dw) && (Math.Abs(dw) < Math.Abs(dh)))
                            {
                                test.Width = Size.Width + dw;
                                test.Height = (int) Math.Round(test.Width/ni);
                            }
                            else
                            {
                                test.Height = Size.Height + dh;
                                test.Width = (int) Math.Round(test.Height*ni);
                            }
                            MouseAdjusted = true;
                        }
                    }

                    // Don't resize beyond screen or beyond minimum size
                    Size newsize = test;
                    // The final size is held between MinSize and MaxSize regardless of the aspect
                    // fix above.
                    newsize = new Size(Math.Max(MinSize.Width, Math.Min(MaxSize.Width, newsize.Width)),
                        Math.Max(MinSize.Height, Math.Min(MaxSize.Height, newsize.Height)));
                    MouseAdjusted = MouseAdjusted || (test.Width != newsize.Width) ||
                                    (test.Height != newsize.Height);

                    this.SuspendLayout();
                    this.Size = newsize;
                    mLayoutChanged = true;

                    // When the size was clamped or reshaped, the cursor is put back on the new
                    // corner so it keeps matching the gauge edge.
                    if (MouseAdjusted)
                    {
                        Point p = new Point(newsize.Width - 1, newsize.Height - 1);
                        Cursor.Position = this.PointToScreen(p);
                    }

                    ResizeGaugeTitle();
                    this.ResumeLayout();
                    this.Refresh();
                }
            }
        }
    } // end of GenericSteamGauge

    //
    // Make all the steam gauges have another layer which is a generic way of displaying
    // textual data.  We'll sharply limit the number of rows to start, as this is really just
    // to offer extra context, it won't function as the means to display a realtime stream of text
    // and syntax colorization is not particularly needed.
    //
    // Derived classes must deal with all paint functions, build a special context menu,
    // define their xml state, and other smaller bits.
    //
    // 
    public class SteamGaugeText : GenericSteamGauge
    {
        protected string mTitle;
        protected string[] mRowNames;
        protected string[,] mRowData;
        protected float mMinFontSize = 8.5f; // limits
        protected float mMaxFontSize = 24.0f;
        protected Font mBaseFont = new Font("Trebuchet MS", 12.0f, FontStyle.Bold);
        protected Font mTitleFont = new Font("Trebuchet MS", 18.0f, FontStyle.Bold | FontStyle.Underline);
        protected FontStyle mBaseStyle = FontStyle.Bold;
        protected FontStyle mTitleStyle = FontStyle.Bold | FontStyle.Underline;
        protected int mMargin = 8; // between left/top/right sides and text

        public SteamGaugeText()
        {
            // The panel starts with the title background color; TitleBackColor keeps both in step
            // afterwards.
            this.BackColor = mTitleBackColor;
            this.BorderStyle = BorderStyle.FixedSingle;
            BuildContextMenu();
            this.Paint += DrawLabels;
        }

        //
        // This routine can't be called until after the derived class constructor
        // has sized the arrays.  So, put it in another name which LayoutGaugeSeries
        // must call after constructing these classes.
        //
        // Yes, this all makes C++ sense, but all the joy associated with writing in C#
        // is reduced by virtual class constructors.
        //
        protected virtual void Initialize()
        {
            // There is one data column per row name. mRowNames must be set before this runs.
            mRowData = new string[mRowNames.Length,1];
            // Every cell is made an empty string, so measuring and drawing never see null data.
            for (int j = 0; j < mRowData.Length; mRowData[j++, 0] = "") ;
        }

        public override Color TitleBackColor
        {
            set
            {
                base.TitleBackColor = value;
                // This is also stored as the normal color, so leaving layout mode restores it.
                mNormalBackColor = value;
                this.BackColor = value;
            }
            get { return base.TitleBackColor; }
        }

        public override Color TitleForeColor
        {
            set
            {
                base.TitleForeColor = value;
                // The title text is painted by DrawLabels, so a repaint is needed for the new
                // color to show.
                this.Refresh();
            }
            get { return base.TitleForeColor; }
        }

        //
        // Generic way to paint the content.  Differences occur in the way the title is handled.
        // Some differences also exist in how the context menus are built, but that may be abstracted
        protected virtual void DrawLabels(object sender, PaintEventArgs args)
        {
            //
            // Draw the title centered at the top, then list all the data rows with their labels.
            //
            // The trick here is that we want to stay within the bounds of the area we were
            // dropped into.  That makes everything wierd and wacky.  We also want to use as
            // much of the space as possible.  The font sizes need to be resized appropriately
            // if we go outside of the graph bounds.
            //
            // The first time through, even this routine doesn't have a clue as to the size
            // of the text to write.  (That being so, if someone knows exactly how big the
            // text is and how big the win32 font was, then I could crop out all these hacks.)
            // So, we ensure that we go outside the bounds at least once due to our crude
            // logic.
            //
            // Since I don't want to replicate the graphics on/off screen buffering stuff, 
            // this text may flicker when resizing particularly.
            //
            if ((this.Parent == null) || !this.Visible)
                return;
            float width = this.Size.Width - 2*mMargin;
            float height = this.Size.Height - 2*mMargin;
            Graphics g = args.Graphics;
            g.InterpolationMode = InterpolationMode.HighQualityBicubic;
            SizeF dim = g.MeasureString(mTitle, mTitleFont); // isolate so that we can do the size fit if it exceeds bounds

            // here, we "generally" can't tell if we exceeded the bounds.
            float Namewidth;
            float Rowheight;
            float Totalheight;
            float[] Infowidth;
            MeasureSizes(g, mBaseFont, out Totalheight, out Rowheight, out Namewidth, out Infowidth);

            // This counts columns of row data, which is 1 after Initialize.
            int nrows = mRowData.GetLength(1);
            float minfontallowedwidth = 8;
            // Font scaling is tried at most six times. After that, drawing goes ahead with the
            // last fonts even if the text does not fit.
            for (int i = 0; i < 6; i++) // start the search 
            {
                float bottom = dim.Height + Rowheight + 3*mMargin;
                // The total width is the name column plus one margin per gap plus every data
                // column width, widened below to at least the title width.
                float right = Namewidth + (nrows + 2)*mMargin;
                for (int j = 0; j < Infowidth.Length; right = right + Infowidth[j++]) ;
                right = Math.Max(dim.Width, right);

                // OK, now some criteria for when we fit: one edge hits the wall.
                bool fits = (bottom <= height) && (right <= width);

                // but these criteria may be too restrictive, in that we won't use all the space allowed.
                fits &= (bottom >= height - minfontallowedwidth) || (right >= width - minfontallowedwidth);
                // if the smallest dimension is off measurements by 8.5, we've usedenough real estate in height
                // 8.5 is the smallest allowed width setting when stats are on.
                // if in the worst case, we see complications from a single stat wraping into two in a reduction
                // of the stats font size then in the next evaluation of "fits" or not, it will still
                // reject the text as not long enough, and then try yet again to squeeze us out.

                // We should never enter the scaling, except on initial evaluation.  In fact, we should
                // only enter this code once in window creation.  Having a frequently activated label
                // can make the title size weird to deal with after that.

                if (fits)
                    break;

                float scale = 1.0f; // start a scale size
                if (right > width)
                    // too wide
                    scale = width/right;
                if (bottom > height)
                    scale = Math.Min(scale, height/bottom);
                // A scale of 1 means the text fits but is too small. The fonts then grow by the
                // smaller of the two spare ratios, with 0.999 leaving a hair of slack.
                if (Math.Abs(scale - 1.0) < Double.Epsilon)
                {
                    float xscale = 0.999f*width/right;
                    float yscale = 0.999f*height/bottom;
                    scale = Math.Min(xscale, yscale);
                }
                // If we are too small, we may rescale several times in the course of the first sizeing.
                // Reinvoking this function over and over again may miss some fonts
                mTitleFont = new Font(mTitleFont.FontFamily, mTitleFont.Size*scale, FontStyle.Bold | FontStyle.Underline);
                mBaseFont = new Font(mBaseFont.FontFamily, mBaseFont.Size*scale, FontStyle.Bold);

                // And redo the other variables
                dim = g.MeasureString(mTitle, mTitleFont); // isolate so that we can do the size fit if it exceeds bounds
                MeasureSizes(g, mBaseFont, out Totalheight, out Rowheight, out Namewidth, out Infowidth);
            }

            // And, now, finall, do the paint
            Brush brush = new SolidBrush(mTitleForeColor);
            // The title is centered horizontally within the width inside the margins.
            float x = 0.5f*(width - dim.Width);
            PointF DrawPoint = new PointF(x, (float) mMargin);
            g.DrawString(mTitle, mTitleFont, brush, DrawPoint);
            // Rows start one margin below the title.
            float y = dim.Height + 2*mMargin;
            for (int i = 0; i < mRowNames.Length; i++)
            {
                x = mMargin;
                if ((mRowNames[i] != null) && (mRowNames[i].Length > 0))
                {
                    g.DrawString(mRowNames[i], mBaseFont, brush, x, y);
                }
                x = x + Namewidth + mMargin;

                for (int j = 0; j < mRowData.GetLength(1); j++)
                {
                    if ((mRowData[i, j] != null) && (mRowData[i, j].Length > 0))
                    {
                        g.DrawString(mRowData[i, j], mBaseFont, brush, x, y);
                    }
                    // Each data column advances by the widest entry in that column plus a margin,
                    // so columns line up across rows.
                    x = x + Infowidth[j] + mMargin;
                }
                y = y + Totalheight;
            }
        }

        //
        // Figure out how much space all this paint function requires
        //
        protected virtual void MeasureSizes(Graphics g, Font font, out float RowHeight, out float TotalHeight,
            out float NameWidth, out float[] InfoWidth)
        {
            // isolate so that we can do the size fit if it exceeds bounds
            float NameWd = 0;
            // There is one width slot per data column, each holding the widest entry in that
            // column.
            float[] InfoWd = new float[mRowData.GetLength(1)];
            InfoWd.Initialize();
            float maxHeight = 0;
            for (int i = 0; i < mRowNames.Length; i++)
            {
                // Row names are always measured with mBaseFont, while data uses the font passed
                // in.
                SizeF dim = g.MeasureString(mRowNames[i], mBaseFont);
                maxHeight = Math.Max(maxHeight, dim.Height);
                NameWd = Math.Max(NameWd, dim.Width);
                for (int j = 0; j < InfoWd.Length; j++)
                {
                    dim = g.MeasureString(mRowData[i, j], font);
                    maxHeight = Math.Max(maxHeight, dim.Height);
                    InfoWd[j] = Math.Max(InfoWd[j], dim.Width);
                }
            }
            RowHeight = maxHeight;
            // The block height is the tallest row times the number of rows. For example, 5 rows of
            // 20 px give 100.
            TotalHeight = maxHeight*mRowNames.Length;
            NameWidth = NameWd;
            InfoWidth = InfoWd;
        }
    }
    // end of SteamGaugeText

} // end of namespace
