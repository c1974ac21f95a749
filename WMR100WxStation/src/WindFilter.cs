namespace WMR100WxStation
{
  using System;
  using System.Linq;

  internal class WindFilter
  {
    // FIR coefficients for lowpass filter

    private static double[] h = new double[] {
	-0.0033739472,
	 0.0047378599,
	 0.0070137799,
	 0.011085814,
	 0.016546451,
	 0.023164965,
	 0.030701867,
	 0.038850591,
	 0.047231935,
	 0.055410168,
	 0.062927308,
	 0.069332711,
	 0.074228121,
	 0.077299738,
	 0.07834654,
	 0.077299738,
	 0.074228121,
	 0.069332711,
	 0.062927308,
	 0.055410168,
	 0.047231935,
	 0.038850591,
	 0.030701867,
	 0.023164965,
	 0.016546451,
	 0.011085814,
	 0.0070137799,
	 0.0047378599,
	-0.0033739472};

    public static int PreloadCount
    {
      get
      {
        // For the 29-tap filter this is 28.
        return h.Length - 1;
      }
    }

    //
    // This type of filtering can be applied for a scalar direction such as wind
    // direction. First the directions are unwrapped in an additive fashion. Then
    // the filtering algorithm is applied, then the directions are wrapped to
    // the valid range.
    //
    public static double[] DirectionFilter(double[] x)
    {
      // Reference: Discrete Time Signal Processing, 2nd ed by Oppenheim etal, p187

      double[] xUnwrapped = UnwrapDirection(x);
      double[] y = Filter(xUnwrapped);
      double[] yWrapped = WrapDirection(y);

      return yWrapped;
    }

    //
    // This kind of filtering can be applied when the filtered result should not
    // be less than the input during the "valley" between two gusts, nor should
    // the peak gust value drop off too quickly. We do this in two steps:
    // 1. First a windowed maximum filter is applied to the input which provides
    // a more or less consistent "gust period". 2. Second, duplicate the window
    // maximum input array and apply a low pass filter (which provides "something
    // like" a low pass filter). Finally the output of the filter is the
    // greater of the original signal or the filtered signal.
    //

    public static double[] GustFilter(double[] x)
    {
      //                last 12 samples in array + current sample
      const int gustWindowSize = 12;

      if (x == null)
      {
        return null;
      }

      if (x.Length == 0)
      {
        return x;
      }

      int count = x.Length;
      double[] result = new double[count];

      // Apply a "gust" filter. A gust filter is relative to a certain interval
      // fixed in time. We determine the maximum over a fixed time interval and
      // use that for all the values in that interval.
      //
      // Sample | 1 2 3 4 5 6 | 7 8 9 10 11 12 | | Interval 1 | Interval 2
      //
      // ... etc.
      //
      int i, begin, j;
      double currentGust;
      for (i = 0; i < count; i++)
      {
        //
        // Define the "start" of this interval. Note that x(i) is included
        // in the interval
        //
        begin = i - gustWindowSize + 1;
        if (begin < 0)
        {
          begin = 0;
        }

        //
        // Compute the maximum for the WindowSize samples sharing the same
        // gust period
        //
        currentGust = x[i];
        // The loop walks down to begin, so at most 12 samples enter the maximum and
        // x[begin] itself is included.
        for (j = i - 1; j >= begin; j--)
        {
          currentGust = Math.Max(currentGust, x[j]);
        }

        // Store the gust filter index i
        result[i] = currentGust;
      }

      // Copy the filtered results in gust so that in a (slower) second filter we
      // can simulate an asymmetric attack/decay behavior
      x = (double[])result.Clone();

      double gustFilter = x[0];
      result[0] = x[0];
      for (i = 1; i < count; i++)
      {
        // Rises at once to any higher value but decays only 10% of the way toward a lower one each
        // step; from 10 falling to 0 it gives 9, 8.1, 7.29.
        gustFilter = Math.Max(0.1 * x[i] + (1 - 0.1) * gustFilter, x[i]);
        result[i] = gustFilter;
      }

      return result;
    }

    //
    // This is a low pass FIR filter. It ignores previous values and only looks
    // at current and future values in x. Input vector x should already have
    // length added to account for data invalidation due to the FIR process. i.e
    // If x is the unfiltered input vector, we create:
    //
    // X = [x(0), x(0), x(0) ... x(n), xn(n), xn(n)]
    //
    // For an FIR filter of length 2*n+1. The result will be filtered with values
    // at the end discarded (because they don't have a later value to play the
    // role of xn(n)). At the beginning though, we have plenty of samples before
    // x(0) so we use x(0).

    public static double[] Filter(double[] x)
    {
      int length = h.Length;
      // For 29 taps the delay is 14, so output i draws on inputs up to 14 samples ahead.
      int delay = (int)Math.Floor((double)length / 2);

      //
      // Try not to create new large arrays every loop
      //
      double[] result = new double[x.Length];
      double[] testWindow = new double[length];

      double hSum = 0;
      int i = 0;
      while (i < length)
      {
        hSum = hSum + h[i];
        i = i + 1;
      }
      // Dividing by the tap sum gives unit DC gain, so a constant input comes out unchanged.
      double hSumInverse = 1 / hSum;

      for (i = 0; i < testWindow.Length; )
      {
        // The window starts filled with x[0], so the first outputs lean toward the first sample;
        // an empty input throws here.
        testWindow[i++] = x[0];
      }

      i = 0;

      while (i < x.Length)
      {
        double sum = 0;
        int j;
        for (j = 0; j < length; j++)
          sum += h[j] * testWindow[j];

        result[i] = hSumInverse * sum;

        Array.Copy(testWindow, 0, testWindow, 1, length - 1);

        // Copy to index i + delay
        int index = i + delay;
        // Past the end of the input no new sample enters, so the last outputs are averaged over a
        // window that drains older samples without new ones.
        if (index < x.Length)
        {
          testWindow[0] = x[index];
        }

        i++;
      }

      return result;
    }

    //
    // This is a low pass FIR filter. It ignores previous values and only looks
    // at current and future values in x. Input vector x should already have
    // length added to account for data invalidation due to the FIR process. i.e
    // If x is the unfiltered input vector, we create:
    //
    // X = [x(0), x(0), x(0) ... x(n), xn(n), xn(n)]
    //
    // For an FIR filter of length 2*n+1. The result will be filtered with values
    // at the end discarded (because they don't have a later value to play the
    // role of xn(n)). At the beginning though, we have plenty of samples before
    // x(0) so we use x(0).

    public static double[] FilterAndClipNegativeValues(double[] x)
    {
      double[] result = Filter(x);

      for (int i = 0; i < result.Length; i++)
      {
        if (result[i] < 0)
        {
          // Negative side lobes in the taps can push smoothed speeds below zero, for example right
          // after a drop to calm.
          result[i] = 0;
        }
      }

      return result;
    }

    // For use by direction filtering
    private static double[] UnwrapDirection(double[] x)
    {
      //
      // This function will remove the jump from 359 to 0 that may happen in a
      // sequence of test values. We assume that all the directions are in the
      // range of [0, 360)
      //
      if (x == null)
      {
        return null;
      }

      if (x.Length == 0)
      {
        return x;
      }

      int count = x.Length;
      double[] result = new double[count];

      result[0] = x[0];
      double lastDirection = x[0];
      double delta = 0;

      for (int i = 1; i < count; i++)
      {
        //
        // Note: we are altering our internal method of "thinking" about
        // directions independently of reality. Hopefully we will come back
        // to reality before we return this result.
        //

        // Adjust the input by delta to put it in our local frame of reference
        double currentDirection = x[i] + delta;

        // Find out what diff our local frame would have us take. Note that we
        // want this value to be accurate for whatever our local frame is.
        double d = currentDirection - lastDirection;

        //
        // If the diff is "too large" then it is likely we have gone over N
        // or N +
        //
        if (d > 180)
        {
          // A jump over 180 degrees is taken as crossing north; for example 350 followed by 10
          // becomes 350 then 370.
          delta -= 360;
        }
        else if (d < -180)
        {
          delta += 360;
        }

        // Now we need to make sure that the output array has the wrapped
        // value.
        lastDirection = result[i] = x[i] + delta;
      }

      //
      // We know that the values may no longer be in the range that we had
      // been expecting. We still need to return a consistent result though
      //
      return result;
    }

    // For use by direction filtering
    private static double[] WrapDirection(double[] x)
    {
      //
      // Wraps an additive "pseudo directions" to make sure it is
      // in the direction space.
      //
      if (x == null)
      {
        return null;
      }

      if (x.Length == 0)
      {
        return x;
      }

      int count = x.Length;
      double[] result = new double[count];

      for (int i = 0; i < count; i++)
      {
        // Adjust to force inside range
        result[i] = x[i] % 360;

        // Add 360 to non-positive values to put the direction in the
        // range (0, 360].
        if (result[i] <= 0)
        {
          result[i] = result[i] + 360;
        }
      }

      return result;
    }
  }
}
