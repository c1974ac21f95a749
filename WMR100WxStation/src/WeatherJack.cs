namespace WMR100WxStation
{
  using System;
  using System.Linq;
  using System.Threading;
  using System.IO.Ports;
  using System.Globalization;

  /// <summary>
  /// Polls a serial barometer on a background thread and keeps a moving average of recent station
  /// pressures; readings are shared with callers under mDataLock.
  /// </summary>
  internal class WeatherJack
  {
    //
    // This class interfaces with the WeatherJack barometer.  Part of its function is to maintain
    // an average of recent samples of the barometer.  This average is used in subsequent calculations.
    //
    // This implementation is specific to the WeatherJack barometer.
    //
    // For some reason, this instrument returns pressure minus an offset.
    // The client of this class must supply the offset.
    //
    // Create instance by supplying the device name ("COM3"), the nominal sample interval,
    // and the number of recent samples to include in the pressure average.
    //
    // If an invalid device name is supplied, or there is some other failure to set up
    // communication with the device, the sampling thread started by Start() stops and
    // GetCurrentReadings() will not return valid data.
    //
    // The client must call Start() before calling GetCurrentReadings() below
    // or the readings will not be valid.
    //
    // GetCurrentReadings() makes available the most recently computed set of data, as a function
    // of station pressure, temperature, and supplied atmosphere model.
    //
    // The client may call Shutdown() to stop the thread which communicates with this device.
    //

    private const double mPressureScale = (double)0.13508306;

    private const double mTemperatureScale = (double)0.5;

    private System.IO.Ports.Parity mParity = Parity.None;

    private System.IO.Ports.Handshake mHandshake = System.IO.Ports.Handshake.None;

    private int mBaud = 2400;

    private int mDataBits = 8;

    private System.IO.Ports.StopBits mStopBits = StopBits.One;

    private bool mHardwareFlowControl = false;

    private string mPortName;

    private double mPressureOffsetMb;                            // Offset added internally in WJ firmware to raw pressure readings

    private System.IO.Ports.SerialPort mComPort;

    private int mWriteTimeoutMsec = 1000;

    private int mReadTimeoutMsec = 3500;

    private int mOperationIntervalMsec = 999;                    // See comments in SamplingThread()

    private TimeSpan mSampleInterval;

    private TimeSpan mBatteryCheckInterval;

    private TimeSpan mMemoryClearInterval;

    private int mAverageCount;

    private double mTemperatureCoefficient = 0.145;

    private double mReferenceTemperature = 25f;                  // Reference temperature for sum of temperature coefficient induced pressure errors.

    private Atmosphere mAtm;

    private volatile bool mQuitSamplingThread = false;

    private object mDataLock = new object();

    private double[] mPressureBuffer;

    private bool mBatteryOkay = false;

    private bool mDataValid;

    private bool mWjReset = false;

    private double mWjInternalTemperatureC = -300;

    private DateTime mWriteTimeout;

    private double[] mFir = {0.0146754,
																	-0.0169119,
																	-0.03531279,
																	-0.0272993,
																	0.03415693,
																	0.14098901,
																	0.24530816,
																	0.288789,
																	0.24530816,
																	0.14098901,
																	0.03415693,
																	-0.0272993,
																	-0.03531279,
																	-0.0169119,
																	0.0146754};

    public double[] FIR
    {
      get
      {
        return (double[])mFir.Clone();
      }
    }



    private ThreadStart mThreadStartMethod;
    private Thread mSamplingThread;

    public WeatherJack(string ComPortName,
												TimeSpan SampleInterval,
                        int AverageCount)
    {
      //
      // Don't throw exceptions or do real work in the constructor.
      // Client can handle errors during operation.
      //

      //
      // Setup serial port for communication
      //
      mPortName = ComPortName;
      mComPort = new SerialPort(mPortName, mBaud, mParity, mDataBits, mStopBits);
      // With mHardwareFlowControl false, DTR is held low here, so the device stays in reset until
      // SamplingThread raises DTR after opening the port.
      mComPort.DtrEnable = mHardwareFlowControl;				// Deasserting DTR line causes a reset of the WeatherJack
      mComPort.RtsEnable = mHardwareFlowControl;
      mComPort.Handshake = mHandshake;
      mComPort.ReadTimeout = mReadTimeoutMsec;
      mComPort.WriteTimeout = mWriteTimeoutMsec;

      mSampleInterval = SampleInterval;
      mBatteryCheckInterval = new TimeSpan(0, 11, 0);
      mMemoryClearInterval = new TimeSpan(1, 1, 0);

      // Average count is clamped to 1..10000, so the pressure buffer always has at least one slot
      // and a zero divisor cannot occur in the average.
      if (AverageCount < 1) AverageCount = 1;
      if (AverageCount > 10000) AverageCount = 10000;

      mAverageCount = AverageCount;
      mPressureBuffer = new double[mAverageCount];
      mPressureBuffer.Initialize();
      mTemperatureCoefficient = 0.145;

      mAtm = new Atmosphere();
    }

    // The client must call this method before checking for data validity with GetCurrentReadings below.

    public void Start(out bool Started,
                       out string ErrorMsg)
    {
      Started = false;
      ErrorMsg = null;

      try
      {
        mQuitSamplingThread = false;
        mThreadStartMethod = new ThreadStart(SamplingThread);
        mSamplingThread = new Thread(mThreadStartMethod);
        mSamplingThread.Start();
        Started = true;
      }
      catch (Exception e)
      {
        Started = false;
        ErrorMsg = "Could not communicate with the WeatherJack barometer:\n" +
                    e.ToString();
      }
    }

    public void Shutdown()
    {
      mQuitSamplingThread = true;
      // Blocks until the sampling loop notices the quit flag; a reset pause in the loop can delay
      // this by about 26 seconds.
      mSamplingThread.Join();
      mDataLock = null;
      mComPort = null;
    }

    public void SetAtmosphere(ref Atmosphere Atm)
    {
      mAtm = Atm;
    }

    public static string[] ComPortNames
    {
      get
      {
        return SerialPort.GetPortNames();
      }
    }

    public double PressureOffsetMb
    {
      get
      {
        return mPressureOffsetMb;
      }
      set
      {
        lock (mDataLock)
        {
          mPressureOffsetMb = value;
        }
      }
    }

    public double TemperatureCoefficientMbPerDegC
    {
      get
      {
        return mTemperatureCoefficient;
      }
      set
      {
        lock (mDataLock)
        {
          mTemperatureCoefficient = value;
        }
      }
    }

		// Get the current readings of the base station.
		// Results:
		// Valid goes false for device or connection problems, or while no
		// valid atmosphere settings are available; the readings are then zeroed.
		//
		// Pressures will be returned in mb.

		public void GetCurrentReadings(out bool Valid,
															  out bool BatteryOkay,
                                out bool ResetOccurred,
                                out double StationPressure_mb,
															  out double QNH_mb,
                                  out double SLP_mb,
                                out double TempDegC)
		{
      lock (mDataLock)
      {
        // Readings are valid only when a sample has arrived since the last reset and the
        // atmosphere model has usable sea-level settings.
        Valid = mDataValid && (mAtm != null) && (mAtm.SlpSettingsValid);
        ResetOccurred = mWjReset;
        // The reset flag is reported once and then cleared, so each reset shows up in only one
        // call.
        mWjReset = false;

        if (Valid)
        {
          BatteryOkay = mBatteryOkay;

          // Averaging 
          double sum = 0;
          for (int i = 0; i < mPressureBuffer.Length; )

            sum += mPressureBuffer[i++];
          // Plain mean of the whole buffer; for example with 4 slots holding 1012, 1013, 1013 and
          // 1014 mb the result is 1013 mb.
          StationPressure_mb = sum / mAverageCount;
          TempDegC = mWjInternalTemperatureC;
        }
        else
        {
          BatteryOkay = false;
          StationPressure_mb = 0f;
          TempDegC = -300;
        }
      }

      if (Valid)
      {
        // QNH and SLP are computed outside the lock from the averaged pressure, using whatever
        // atmosphere object is current at that moment.
        QNH_mb = mAtm.QNH(StationPressure_mb);
        SLP_mb = mAtm.SLP(StationPressure_mb);
      }
      else
      {
        QNH_mb = 0f;
        SLP_mb = 0f;
      }
    }

    private void Initialize()
    {
    }

		private int SampleInterval
		{
			get
			{
				if (!WritePort(" GI"))
				{
					return -1;
				}
				string msg = this.ReadPortN(99);
				if (msg == null)
				{
					return -1;
				}
				if (msg.Length != 3)
				{
					return -1;
				}
				int i = -1;
				try
				{
					// The device reports a two-digit count that counts down from 100; the interval
					// is 100 minus that count, so a reply of "95" means 5.
					i = 100 - Int32.Parse(msg.Substring(0, 2), CultureInfo.InvariantCulture);
				}
				catch
				{
					// ignore - returning -1
				}
				return i;
			}
			set
			{
				// Only values 1..99 map to a valid two-digit count; anything else throws before
				// any write.
				int i = 100 - value;
				if (i < 1 || i > 99)
				{
					throw new ArgumentException("Invalid Sample Interval for WeatherJack");
				}
				string s = " SI" + i.ToString("00", CultureInfo.InvariantCulture) + "\r";
				WritePort(s);
			}
		}

		private int NextSample
		{
			get
			{
				if (!WritePort(" GT"))
				{
					return -1;
				}
				string msg = ReadPortN(99);
				if (msg == null)
				{
					return -1;
				}
				if (msg.Length != 3)
				{
					return -1;
				}
				int i = -1;
				try
				{
					i = 100 - Int32.Parse(msg.Substring(0, 2), CultureInfo.InvariantCulture);
				}
				catch
				{
					// ignore - returning -1
				}
				return i;
			}
			set
			{
				int i = 100 - value;
				if (i < 1 || i > 99)
				{
					throw new ArgumentException("Invalid Next Sample for WeatherJack");
				}
				string str = " ST" + i.ToString("00", CultureInfo.InvariantCulture) + "\r";
				WritePort(str);
			}
		}

		private void LogMessage(string msg)
		{
		}

		private string ReadPortN(int MaxBytes)
		{
			char[] Buffer = new char[MaxBytes];
			int k;
      int BytesRead = 0;
      try
			{

        while ((BytesRead < MaxBytes) && (mQuitSamplingThread == false))
        {
          k = mComPort.Read(Buffer, BytesRead, MaxBytes - BytesRead);
          if (k == 0)
            break;

          BytesRead += k;

          // A read ends early on a newline, but only a reply of exactly MaxBytes characters
          // counts, so shorter replies come back as null.
          if (Buffer[BytesRead - 1] == '\n')
            break;
        }
			}
			catch (Exception e)
			{
				LogMessage("Read failure: " + e.ToString());
				BytesRead = 0;
			}
			if (BytesRead != MaxBytes)
			{
				LogMessage("Short Read");
				BytesRead = 0;
			}
			if (BytesRead == 0)
			{
				LogMessage("Read returning null");
			}

      // Any data is discarded once shutdown has been requested, so callers see null rather than a
      // partial reply.
      return ((BytesRead == 0) || (mQuitSamplingThread == true)) ?
                                    null : new string(Buffer, 0, BytesRead);
		}

		// Post condition: mWriteTimeout contains the expected time at which the
		// target device is ready to listen for more serial port data.

		private bool WritePort(string Msg)
		{
			if ((Msg == null) || (Msg.Length == 0))
			{
				return true;
			}

			// For use only within this procedure...
			TimeSpan ts_WjWriteTimeConstant = new TimeSpan(0, 0, 0, 0, 500);	// depends on baud rate = [(byte count/rate)+byte overhead]
			TimeSpan ts_WjInterCharacterDelay = new TimeSpan(0, 0, 0, 0, 10);	// Most device default is 50 msec
			TimeSpan ts_SafetyMargin = new TimeSpan(0, 0, 0, 0, 1000);
			TimeSpan ts_HugeWriteDelay = new TimeSpan(0, 0, 0, 0, 100);
			DateTime sleepUntil;
      DateTime tNow;

      // mWriteTimeout is when the device is expected to be ready for more input; past that time
      // plus one second the link is treated as hung.
      DateTime WriteTimeoutWithMargin = mWriteTimeout + ts_SafetyMargin;

      char[] buffer = Msg.ToCharArray();
			char[] NullBuffer = new char[1]; NullBuffer[0] = (char)' ';
			bool success = true;

			try
			{
        Thread.Sleep(0);                              // This gives up remainder of thread's time slice
        int i = 0;
        while ((i < Msg.Length) && (mQuitSamplingThread == false))
				{
          //
          // At very high baud rates, the interval between individual characters is difficult to
          // achieve with typical thread sleep quantization
          //
          mSamplingThread.Priority = ThreadPriority.Highest;

          try
          {
            tNow = DateTime.Now;
            // Characters are written only before mWriteTimeout; once it has passed, the loop
            // either sends a space to clear a hung link or waits until the margin expires.
            if (tNow >= mWriteTimeout)
            {
              if (tNow > WriteTimeoutWithMargin)
              {
                // Something is hung, send a space to clear it
                mComPort.Write(NullBuffer, 0, 1);
                tNow = DateTime.Now;

                mSamplingThread.Priority = ThreadPriority.Normal;
                mWriteTimeout = tNow + ts_WjWriteTimeConstant;
                WriteTimeoutWithMargin = mWriteTimeout + ts_SafetyMargin;
                sleepUntil = tNow + ts_WjInterCharacterDelay;
              }
              else
              {
                mSamplingThread.Priority = ThreadPriority.Normal;
                sleepUntil = WriteTimeoutWithMargin;
              }
            }
            else
            {

              DateTime t0 = DateTime.Now;
              // The message goes out one character at a time with about 10 ms between characters,
              // and each write moves the ready window 500 ms ahead.
              mComPort.Write(buffer, i++, 1);
              tNow = DateTime.Now;

              mSamplingThread.Priority = ThreadPriority.Normal;

              TimeSpan diff = tNow - t0;

              // A write that blocked over 100 ms makes the device due at once instead of 500 ms
              // later.
              if (diff > ts_HugeWriteDelay)
              // Something must have hung for quite a while
              {
                mWriteTimeout = tNow;
                WriteTimeoutWithMargin = mWriteTimeout + ts_SafetyMargin;
                sleepUntil = tNow + ts_WjInterCharacterDelay;		// One character time

                LogMessage("Huge Write Delay: " + diff.ToString());
              }
              else
              {
                mWriteTimeout = tNow + ts_WjWriteTimeConstant;
                WriteTimeoutWithMargin = mWriteTimeout + ts_SafetyMargin;
                sleepUntil = tNow + ts_WjInterCharacterDelay;		// One character time
              }
            }

            while ((tNow = DateTime.Now) < sleepUntil && (mQuitSamplingThread == false))
            {
              Thread.Sleep(sleepUntil - tNow);
            }
          }
          catch
          {
            // Priority is restored before the outer catch turns any port error into a false
            // return.
            mSamplingThread.Priority = ThreadPriority.Normal;
            throw;
          }
				}
			}
			catch
			{
				success = false;
			}

			return success;
		}

		private void Query(string Cmd,
                        int ExpectedReplyLength,
                        int MaxRetries,
                        out bool Success,
                        out int Retries,
                        out string Reply)
		{
			Success = false;
			Reply = null;
			Retries = 0;

      if (mQuitSamplingThread == true)
        return;

			// MaxRetries counts extra attempts, so 3 means up to four writes and reads.
			for (Retries = 0; Retries <= MaxRetries; Retries++)
			{
        if (!WritePort(Cmd) || (mQuitSamplingThread == true))
          break;

        Reply = ReadPortN(ExpectedReplyLength);
				if ((Reply != null) && (Reply.Length == ExpectedReplyLength))
				{
					Success = true;
					break;
				}

        if (mQuitSamplingThread == true)
          break;
			}

			if (!Success)
			{
				// A partial or wrong-length reply is never handed back.
				Reply = null;		// Don't use contents if not valid
			}
		}

		private void StatusCheck(out bool ComOkay,
														out bool BatteryOkay)
		{
			ComOkay = false;
			BatteryOkay = false;

			int Retries;
			string Reply;

			Query("X", 3, 3, out ComOkay, out Retries, out Reply);
			if (!ComOkay)
			{
				return;
			}

			if ((Reply != null) && (Reply.Length == 3))
			{
				// With a three-character reply this is the first character: 'X' means link and
				// battery are fine, 'L' means link fine with low battery, anything else means no
				// link.
				char c = Reply[Reply.Length - 3];
				switch (c)
				{
				case 'X':
					ComOkay = true;
					BatteryOkay = true;
					break;
				case 'L':
					ComOkay = true;
					break;
				}
			}
			else
			{
				ComOkay = false;
			}
		}

		private void ClearList(out bool ComOkay)
		{
			ComOkay = false;

			int Retries;
			string Reply;

			Query("SC\r", 3, 3, out ComOkay, out Retries, out Reply);
			if (!ComOkay)
			{
				return;
			}

			if ((Reply != null) && (Reply.Length == 3))
			{
				char c = Reply[Reply.Length - 3];
				switch (c)
				{
				case 'X':
					ComOkay = true;
					break;
				}
			}
			else
			{
				ComOkay = false;
			}
		}

		private void CurrentData(out bool Success,
                              out double StationPressureMb,
                              out double TemperatureDegC)
		{
			Success = false;

			StationPressureMb = 0f;
      TemperatureDegC = -300f;

			int Retries;
			string Reply;

			Query("GC", 22, 3, out Success, out Retries, out Reply);
			if (!Success)
			{
				return;
			}

			//
			// The reply holds the pressure count in its first five characters and the
			// temperature count (in units of 0.5 degC) in characters 7 to 11.
			//
			if ((Reply == null) || (Reply.Length != 22))
			{
				Success = false;
				return;
			}

			int p = 0;
			int t = 0;
			try
			{
				p = Int32.Parse(Reply.Substring(0, 5), CultureInfo.InvariantCulture);
				// Characters 7 to 11 hold the temperature as an unsigned 16-bit count; values
				// above 32767 are two's-complement negatives, for example 65526 gives -10, that is
				// -5 degC.
				t = Int32.Parse(Reply.Substring(6, 5), CultureInfo.InvariantCulture);

				if (t > 32767)
        {
          t = t - 65536;
        }

        // Pressure is offset plus 0.13508306 mb per count; for example a count of 1000 with a 900
        // mb offset gives about 1035.08 mb before correction.
        StationPressureMb = mPressureOffsetMb + mPressureScale * p;
        TemperatureDegC = mTemperatureScale * t;
        //
        // Add in the barometer temperature correction (in mb) to the raw reading
        //
        double pressureError = (TemperatureDegC - mReferenceTemperature) * mTemperatureCoefficient;
        StationPressureMb = StationPressureMb + pressureError;
				Success = true;
			}
			catch
			{
				Success = false;
			}
		}

		private void SamplingThread()
		{
			// Strategy:
			// Poll the WJ several times per second to catch all interesting
			// communications.
			// Command the WJ to reset every so often... 
			// The periods mentioned above run async wrt polling period, so
			// need general max frame rate that allows stacking multiple
			// operations in each major interval, and that includes required
			// windows in each such major frame.

			// Makes the first buffer "full" for use in averaging.
			bool FillBuffer = true;

			mWriteTimeout = DateTime.Now;

			// NET requires that the serial port time out is greater than
			// 4x the byte time, or 10 msec.  So choose something slower
			// than that.
			TimeSpan ts_SerialPortAccessInterval = new TimeSpan(0, 0, 0, 0, mOperationIntervalMsec);

			// For dummy initialization of link reset time...
			TimeSpan ts_JustADistantTimeAgo = new TimeSpan(0, 3, 0);

			DateTime tNow = DateTime.Now;
			// Times start one access interval ahead, so the first battery check and sample wait
			// about a second after the start-up pause.
			DateTime LastPortAccess = tNow + ts_SerialPortAccessInterval;
			DateTime tSample = LastPortAccess;
			DateTime tBatteryCheck = LastPortAccess;
			// tResetLink moves three minutes ahead after every good sample, so the link is reset
			// only after three minutes with no good sample.
			DateTime tResetLink = LastPortAccess + ts_JustADistantTimeAgo;
			try
			{
				mComPort.Open();
				// Raising DTR powers the device up out of reset; the one-second sleep gives it
				// time to start before the first command.
				mComPort.DtrEnable = true;

				// Let WJ software initialize for 1 sec. after being powered up by DTR.
				// Sleeping here avoids use of the WindowsBusy flag for first sample.

				Thread.Sleep(1000);

				while (!mQuitSamplingThread)
				{
					tNow = DateTime.Now;

					//
					// Need to reset the link, if desired
					//
					if (tNow > tResetLink)
            // Link has been silent for three minutes
					{
						// WJ requires a 25 sec pause before restoring DTR.
						mComPort.DtrEnable = false;
						Thread.Sleep(25000);
						mComPort.DtrEnable = true;
						// From here down basically identical to the code after the "first sample" sleep above.
              // For unknown reasons, after this reset, the WJ dosn't respond for a couple of seconds.
						Thread.Sleep(1000);

            lock (mDataLock)
            // Invalidate the old data until we get new WJ readings
            {
              // Readings stay invalid after a reset until a new sample arrives, and mWjReset lets
              // the next GetCurrentReadings report the reset.
              mDataValid = false;
              mWjReset = true;
            }

						tResetLink = System.DateTime.Now + ts_JustADistantTimeAgo;
					}

					if (tNow < LastPortAccess)
					{
						Thread.Sleep(LastPortAccess - tNow);
					}
					else
					{
						Thread.Sleep(100);		// Don't spin the port so fast
            // as to intefere with WJ response.
					}
					// Falls through with tNow = time reference for port operations
					if (tNow < LastPortAccess)
					{
						// tNow was taken before the sleep, so this pass is skipped and the next
						// pass re-reads the clock.
						continue;
					}

					//
					// Once each mBatteryCheckInterval, read WeatherJack battery state.
					// 
					if (tNow >= tBatteryCheck)
					{
            bool ComOkay, NewBatteryOkay;
            StatusCheck(out ComOkay, out NewBatteryOkay);
						LastPortAccess = DateTime.Now + ts_SerialPortAccessInterval;
						if (!ComOkay)
						{
							// Retry the battery check at 5 minute intervals
							while (tBatteryCheck < tNow)
							{
								tBatteryCheck += new TimeSpan(0, 5, 0);
							}
						}
						else
						{
							tBatteryCheck += mBatteryCheckInterval;

              lock (mDataLock)
              {
                mBatteryOkay = NewBatteryOkay;
              }

              // A successful battery check uses up this pass; sampling waits for the next one so
              // the two never run back to back.
              continue;
						}
          }

					//
					// Once each mSampleInterval, read current WeatherJack data
					//

					else if (tNow >= tSample)
					{
						bool ComOkay;
						double NewStnPressureMb, NewTemperatureDegC;

            CurrentData(out ComOkay, out NewStnPressureMb, out NewTemperatureDegC);
						tNow = DateTime.Now;
						LastPortAccess = tNow + ts_SerialPortAccessInterval;

            // Missed sample times are skipped rather than run late, keeping the sample schedule on
            // its original grid.
            while (tSample < tNow)
            // Skip any delayed old sample times relative to new ref time
            {
              tSample += mSampleInterval;
            }

						if (ComOkay)
            // New data just read from Barometer is available
						{
							// Let next port access handle next sample
							tResetLink = tNow + ts_JustADistantTimeAgo;

              lock (mDataLock)
              {
                mDataValid = true;                    // Once set, this remains true until session stops
                mWjInternalTemperatureC = NewTemperatureDegC;

                // The first good reading after start or after a failed read fills every slot, so
                // the average is usable at once instead of being dragged toward zero.
                if (FillBuffer)
                // Init buffer with first reading...
                {
                  int i;
                  for (i = 0; i < mPressureBuffer.Length; )

                    mPressureBuffer[i++] = NewStnPressureMb;
                  FillBuffer = false;
                }
                else
                // Buffer filled, so roll and store latest barometer reading
                {
                  // Shifts older readings up one slot and drops the oldest; slot 0 always holds
                  // the newest.
                  Array.Copy(mPressureBuffer, 0, mPressureBuffer, 1, mPressureBuffer.Length - 1);
                  mPressureBuffer[0] = NewStnPressureMb;
                }
              }

              continue;
						}
						else
						{
							// A failed read makes the next good one refill the whole buffer, so
							// the average restarts from fresh data.
							FillBuffer = true;
						}
					}
				}

				// Go away gracefully if Shutdown called.
			}
			catch
			{
        // Any port failure, such as a bad port name, ends sampling; readings then stay invalid.
        mQuitSamplingThread = true;
      }

      try
      {
        mComPort.DtrEnable = false;
        mComPort.Close();
      }
      catch
      {
      }
    }
  }
}
