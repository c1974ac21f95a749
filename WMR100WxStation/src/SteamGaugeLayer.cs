/*
 * Parses one comma-separated layer specification into position data for a gauge layer, loads the
 * layer's bitmap lazily from disk, and keeps bitmap and coordinates in one of two orientations,
 * upright or a quarter turn clockwise. Load fills Number and Kind, then Center and whichever of
 * Extent, Pivot with its angle range, or slider end points the kind uses, and checks that the
 * image file exists. SetOrientation turns the stored points about an orientation center at once.
 * The RawImage getter turns the cached bitmap only when it is next read, so both end up in the
 * same frame. FreeRawImage drops the bitmap, so the next read reloads it and applies the current
 * orientation again.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Globalization;
using System.IO;

namespace WMR100WxStation
{
    // Class to specify, build, and render a layer depicting a parameter: temperature, wind speed, etc, on
    // a steampunk gauge
    public class SteamGaugeLayer
    {

        /// <summary>
        /// Holds the whole specification text only after a successful Load; each Load clears it
        /// first.
        /// </summary>
        private string Specification;
        public int Number;
        public string RawImagePath;
        /// <summary>
        /// Cached bitmap, loaded on the first RawImage read and released by FreeRawImage.
        /// </summary>
        private Image mRawImage;
        public Image ScaledImage;
        public Image FinalPointerImage;
        public SteamGaugeLayerKind Kind;
        public PointF Center;
        public SizeF Extent;
        public PointF Pivot;
        /// <summary>
        /// The constructor sets both angles to NaN, and Load replaces them only for rotating
        /// layers, from the fifth and sixth numbers.
        /// </summary>
        public float PhiMin;
        public float PhiMax;
        /// <summary>
        /// True for kind letter R and false for W; both letters give a Rotating layer.
        /// </summary>
        public bool HardStops;
        public PointF SliderMin;
        public PointF SliderMax;
        public PointF ScaledPivot;
        public PointF ScaledSliderMin;
        public PointF ScaledSliderMax;
        /// <summary>
        /// Orientation the cached bitmap has right now; it can lag behind mClientOrientation until
        /// RawImage is read.
        /// </summary>
        private OrientationKind mRawImageOrientation;
        /// <summary>
        /// Orientation requested through SetOrientation; the stored points are already in this
        /// frame.
        /// </summary>
        private OrientationKind mClientOrientation;
        /// <summary>
        /// Point that the layer's coordinates turn about; its X and Y swap with each quarter turn.
        /// </summary>
        private PointF mOrientationCenter;
        public bool SkipRendering;

        /// <summary>
        /// NaN marks Center, Pivot, the angles and the slider points as not loaded; Load replaces
        /// only those the layer's kind uses.
        /// </summary>
        public SteamGaugeLayer ()
        {
            // Everything is invalid ...
            Number = -1;
            mRawImage = null;
            ScaledImage = null;
            Kind = SteamGaugeLayerKind.Base;
            Center = new PointF (float.NaN, float.NaN);
            Pivot = Center;
            PhiMin = PhiMax = float.NaN;
            SliderMin = Center;
            SliderMax = Center;
            return;
        }

        /// <summary>
        /// Expects the fields Number, image file name and one kind letter, followed by numbers
        /// whose count depends on the kind: B and S take 4 (7 fields), M and V take 2 (5 fields), R
        /// and W take 6 (9 fields). Example: "3,needle.png,R,100,100,50,50,-135,135" gives Number
        /// 3, a rotating layer with hard stops, Center (100,100), Pivot (50,50) and angles -135 to
        /// 135. Returns false on any mismatch, and fields set before the failure keep their new
        /// values.
        /// </summary>
        public bool Load (string Specification, PointF OrientationCenter)
        {
            bool Success = false;

            this.Specification = null;
            String[] Parts = Specification.Split (new char[] { ',' });
            if (Parts == null || Parts.Length < 5)
            {
                Success = false;
            }
            else
            {
                bool Done;

                Success = Int32.TryParse (Parts[0], NumberStyles.Integer, CultureInfo.InvariantCulture, out Number);
                // The kind field must be exactly one character, so an empty field or a word fails.
                if (Parts[2].Length != 1)
                {
                    Success = false;
                }
                else
                {
                    switch (Char.ToUpperInvariant (Parts[2][0]))
                    {
                        case 'B':
                            Kind = SteamGaugeLayerKind.Base;
                            Success = (Parts.Length == 7);
                            break;
                        case 'M':
                            Kind = SteamGaugeLayerKind.Mandatory;
                            Success = (Parts.Length == 5);
                            break;
                        case 'V':
                            Kind = SteamGaugeLayerKind.Optional;
                            Success = (Parts.Length == 5);
                            break;
                        case 'R':
                            Kind = SteamGaugeLayerKind.Rotating;
                            HardStops = true;
                            Success = (Parts.Length == 9);
                            break;
                        case 'W':
                            Kind = SteamGaugeLayerKind.Rotating;
                            HardStops = false;
                            Success = (Parts.Length == 9);
                            break;
                        case 'S':
                            Kind = SteamGaugeLayerKind.Sliding;
                            Success = (Parts.Length == 7);
                            break;
                        default:
                            Success = false;
                            break;

                    }
                    if (Success)
                    {
                        // All kinds use the center of rotation (sliding origin)
                        float[] Floats = new float[6];
                        // The array holds the six numbers of the longest form, and parsing stops
                        // at the first number that fails, which leaves Success false.
                        Floats.Initialize ();
                        Done = false;
                        for (int i = 3; (i < Parts.Length) && !Done; i++)
                        {
                            Success = Single.TryParse (Parts[i], NumberStyles.Float, CultureInfo.InvariantCulture, out Floats[i - 3]);
                            Done = !Success;
                        }
                        if (Success)
                        {
                            Center.X = Floats[0];
                            Center.Y = Floats[1];
                            // An empty OrientationCenter, that is (0,0), falls back to the layer's
                            // own Center as the point to turn about.
                            mOrientationCenter = (OrientationCenter.IsEmpty) ? Center : OrientationCenter;
                            switch (Kind)
                            {
                                case SteamGaugeLayerKind.Base:
                                    // Image occupies this rectangle ...
                                    Extent.Width = Floats[2];
                                    Extent.Height = Floats[3];
                                    break;
                                case SteamGaugeLayerKind.Rotating:
                                    // Second pair of parameters define the pivot point ...
                                    Pivot.X = Floats[2];
                                    Pivot.Y = Floats[3];
                                    PhiMin = Floats[4];
                                    PhiMax = Floats[5];
                                    break;
                                case SteamGaugeLayerKind.Sliding:
                                    // First pair of parameters define the min. point,
                                    // second pair the max. point
                                    SliderMin.X = Floats[0];
                                    SliderMin.Y = Floats[1];
                                    SliderMax.X = Floats[2];
                                    SliderMax.Y = Floats[3];
                                    break;

                            }
                            try
                            {
                                // The path is built from the process's current directory, not from
                                // a configured working folder, so loading depends on where the
                                // program was started.
                                // GetFullPath gives the system's separators, which Image.FromFile needs on Mono.
                                RawImagePath = Path.GetFullPath (Directory.GetCurrentDirectory () + "\\" + Parts[1]);
                                if (!File.Exists (RawImagePath))
                                {
                                    Success = false;
                                }
                                // Drops any bitmap from an earlier Load, so the next RawImage read
                                // loads the new file.
                                FreeRawImage ();
                            }
                            catch
                            {
                                // Path or directory errors count as a failed load instead of
                                // propagating to the caller.
                                Success = false;
                            }
                        }
                    }
                }
            }
            if (Success)
            {
                this.Specification = Specification;
            }
            return Success;
        }

        public Image RawImage
        {
            get
            {
                if (mRawImage == null)
                {
                    // A file read fresh from disk is taken as upright, so the client orientation
                    // below is applied again after every reload.
                    mRawImage = Image.FromFile (RawImagePath);
                    mRawImageOrientation = OrientationKind.Rot0;
                }
                if (mRawImageOrientation == mClientOrientation)
                {
                    return mRawImage;
                }
                // Change the rendering orientation ...
                RotateFlipType HowTo;
                // The bitmap is turned in place once for each change of orientation; later reads
                // return it directly.
                bool ItsPossible = HowToGetThere (mRawImageOrientation, mClientOrientation, out HowTo);
                if (!ItsPossible)
                {
                    throw new ArgumentException ("Impossible to get to that orientation");
                }
                mRawImage.RotateFlip (HowTo);
                mRawImageOrientation = mClientOrientation;
                return mRawImage;
            }
        }

        /// <summary>
        /// Turns a point by a quarter turn about Center and swaps the center's coordinates, since
        /// the canvas's width and height trade places. Rotate90 turns clockwise on screen (y down),
        /// as RotateFlip turns the bitmap. Example with Rotate90 and Center (10,20): P (15,20) gives
        /// offset (5,0), new offset (0,5), new center (20,10), result (20,15).
        /// </summary>
        private PointF RotateFlipPoint (PointF P, PointF Center, RotateFlipType WhichWay)
        {
            PointF Result = new PointF ();
            bool ModeOk = true;
            float X = P.X - Center.X;
            float Y = P.Y - Center.Y;
            float NewX = X;
            float NewY = Y;
            float CenterX = Center.X;
            float CenterY = Center.Y;

            switch (WhichWay)
            {
                case RotateFlipType.Rotate90FlipNone:
                    NewY = X;
                    NewX = -Y;
                    CenterX = Center.Y;
                    CenterY = Center.X;
                    break;
                case RotateFlipType.RotateNoneFlipNone:
                    break;
                case RotateFlipType.Rotate270FlipNone:
                    NewY = -X;
                    NewX = Y;
                    CenterX = Center.Y;
                    CenterY = Center.X;
                    break;
                default:
                    ModeOk = false;
                    break;
            }
            // The result is built before the mode check, but an unsupported mode still throws.
            // Rotate270 with Center (10,20) and P (15,20): offset (5,0) becomes (0,-5), the new
            // center is (20,10), and the result is (20,5).
            Result.X = CenterX + NewX;
            Result.Y = CenterY + NewY;
            if (!ModeOk)
            {
                throw new ArgumentException ("This rotate-flip mode is not supported");
            }
            return Result;
        }

        public OrientationKind Orientation
        {
            get
            {
                return mClientOrientation;
            }
        }

        /// <summary>
        /// Turns the layer's points at once, while the bitmap follows on the next RawImage read.
        /// Throws ArgumentException for any change HowToGetThere cannot express, leaving the points
        /// and mClientOrientation unchanged.
        /// </summary>
        public void SetOrientation (OrientationKind WhichWay)
        {
            if (mClientOrientation == WhichWay)
            {
                return;
            }
            RotateFlipType HowTo;
            bool ItsPossible = HowToGetThere (mClientOrientation, WhichWay, out HowTo);
            if (ItsPossible)
            {
                switch (HowTo)
                {
                    case RotateFlipType.RotateNoneFlipNone:
                        break;
                    case RotateFlipType.Rotate90FlipNone:
                    case RotateFlipType.Rotate270FlipNone:
                        // Rotate by +/- 90 degrees, pivot coordinates along with it
                        Pivot = RotateFlipPoint (Pivot, mOrientationCenter, HowTo);
                        SliderMin = RotateFlipPoint (SliderMin, mOrientationCenter, HowTo);
                        SliderMax = RotateFlipPoint (SliderMax, mOrientationCenter, HowTo);
                        // Center is turned last so earlier calls still use the unchanged
                        // mOrientationCenter, which then swaps with the frame like the points.
                        Center = RotateFlipPoint (Center, mOrientationCenter, HowTo);
                        mOrientationCenter = new PointF (mOrientationCenter.Y, mOrientationCenter.X);
                        // Width and height trade places, so a Base layer's rectangle turns with
                        // the frame.
                        Extent = new SizeF (Extent.Height, Extent.Width);
                        break;
                    default:
                        ItsPossible = false;
                        break;
                }
            }
            if (!ItsPossible)
            {
                throw new ArgumentException ("This orientation is not supported");
            }
            mClientOrientation = WhichWay;
        }


        /// <summary>
        /// Links only Rot0 and RotCW90: upright to clockwise is Rotate90, and the way back is its
        /// inverse, Rotate270. Equal orientations return true with no turn, and any other pair
        /// returns false with How left as RotateNoneFlipNone.
        /// </summary>
        private bool HowToGetThere (OrientationKind FromOrientation, OrientationKind ToOrientation, out RotateFlipType How)
        {
            How = RotateFlipType.RotateNoneFlipNone;
            if (FromOrientation == ToOrientation)
            {
                return true;
            }
            bool Possible = false;
            switch (FromOrientation)
            {
                case OrientationKind.Rot0:
                    switch (ToOrientation)
                    {
                        case OrientationKind.Rot0:
                            How = RotateFlipType.RotateNoneFlipNone;
                            Possible = true;
                            break;
                        case OrientationKind.RotCW90:
                            How = RotateFlipType.Rotate90FlipNone;
                            Possible = true;
                            break;
                    }
                    break;
                case OrientationKind.RotCW90:
                    switch (ToOrientation)
                    {
                        case OrientationKind.Rot0:
                            How = RotateFlipType.Rotate270FlipNone;
                            Possible = true;
                            break;
                        case OrientationKind.RotCW90:
                            How = RotateFlipType.RotateNoneFlipNone;
                            Possible = true;
                            break;
                    }
                    break;
            }
            return Possible;
        }

        /// <summary>
        /// Does nothing when no bitmap is cached; afterwards the next RawImage read reloads from
        /// RawImagePath.
        /// </summary>
        public void FreeRawImage ()
        {
            if (mRawImage != null)
            {
                mRawImage.Dispose ();
                mRawImage = null;
            }
            return;
        }

        /// <summary>
        /// True only for Rotating and Sliding layers, the kinds that carry a pivot or slider end
        /// points.
        /// </summary>
        public bool IsPointer
        {
            get
            {
                return ((Kind == SteamGaugeLayerKind.Rotating) || (Kind == SteamGaugeLayerKind.Sliding));
            }
        }

    }
}
