/*
 * Holds a table of x,y points and interpolates linearly between them. Load parses the table from
 * comma-separated text, and ToString writes it back using the formats given to the constructor.
 * Validate accepts only finite values with strictly increasing x. A failed load leaves the table
 * null, so Interpolate throws until a good table is loaded.
 */
using System;
using System.Globalization;

namespace WMR100WxStation
{
    class PiecewiseLinear
    {
        private double [] mX;
        private double [] mY;
        private string mFormatX;
        private string mFormatY;

        public PiecewiseLinear(string xFormat, string yFormat)
        {
            mFormatX = xFormat;
            mFormatY = yFormat;
            mX = mY = null;
        }

        /// <summary>
        /// Expects "x1,y1,x2,y2,...". For example, "0,0,10,5" gives two points. An odd number of
        /// fields, or fewer than two, is rejected.
        /// </summary>
        public bool Load(string XyData)
        {
            mX = mY = null;
            string[] fields = XyData.Split(',');
            if (fields.Length < 2 || fields.Length%2 != 0)
            {
                return false;
            }
            int nData = fields.Length >> 1;
            mX = new double[nData];
            mY = new double[nData];
            int pc = 0;
            bool ok = true;
            // Parsing stops after the pair in which the first failure occurs.
            for (int i = 0; i < nData && ok != false; ++i)
            {
                ok &= Double.TryParse(fields[pc++], NumberStyles.Float, 
                    CultureInfo.InvariantCulture, out mX[i]);
                ok &= Double.TryParse(fields[pc++], NumberStyles.Float, 
                    CultureInfo.InvariantCulture, out mY[i]);
            }
            if (ok)
            {
                ok = Validate();
            }
            if (!ok)
            {
                mX = mY = null;
            }
            return ok;

        }
        public override string ToString()
        {
            if (mX == null || mY == null || mX.Length != mY.Length)
            {
                // This fallback text is returned when no table has been loaded.
                return "0.00,0.00";
            }
            string outp = "";
            for (int i = 0; i < mX.Length; ++i)
            {
                outp += "," + mX[i].ToString(mFormatX, CultureInfo.InvariantCulture) + 
                    "," + mY[i].ToString(mFormatY, CultureInfo.InvariantCulture);
            }
            // Removes the leading comma that the loop adds before the first pair.
            return outp.Substring(1);
        }
        public double Interpolate(double x)
        {
            if (Double.IsNaN(x))
            {
                return Double.NaN;
            }
            if (Double.IsInfinity (x))
            {
                return x;
            }
            if (mX == null || mY == null)
            {
                throw new InvalidOperationException ("Attempt to interpolate w/o lookup table");
            }
            int idx = 0;
            // Finds the first point whose x is at or above the requested x.
            for (; idx < mX.Length && mX[idx] < x; ++idx) { }
            // Past the last x, the result is clamped to the last y.
            if (idx >= mX.Length)
            {
                return mY[mY.Length - 1];
            }
            // At or below the first x, the result is clamped to the first y.
            if (idx <= 0)
            {
                return mY[0];
            }
            double dx = mX[idx] - mX[idx - 1];
            double fraction = (x - mX[idx - 1]);
            double dy = mY[idx] - mY[idx - 1];
            // For example, with points (0,0) and (10,5) and x=4: idx=1, dx=10, fraction=4, dy=5,
            // so the answer is 0+20/10 = 2.
            double answer = mY[idx-1] + (dy*fraction)/dx;
            return answer;

        }
        private bool badNumber (double x)
        {
            return Double.IsNaN(x) || Double.IsInfinity(x);
        }
        private bool Validate ()
        {
            if (mX == null || mY == null)
            {
                return false;
            }
            if (mX.Length != mY.Length)
            {
                return false;
            }
            for (int k = 0; k < mX.Length; ++k)
            {
                if (badNumber(mX[k]) || badNumber(mY[k]))
                {
                    return false;
                }
            }
            // Strictly increasing x keeps dx above zero in Interpolate.
            for (int k = 1; k < mX.Length; ++k)
            {
                if (mX[k] <= mX[k - 1])
                {
                    return false;
                }
            }
            return true;
        }
    }
}
