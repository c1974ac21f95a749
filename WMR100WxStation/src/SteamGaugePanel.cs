/*
 * Hosts a user-arranged set of gauge controls on one panel and keeps two parallel arrays in step:
 * the live controls in mGauges and their saved descriptions in mState.Gauges, matched by index. A
 * panel is built from XML by Initialize or grown one gauge at a time by AddGauge, and GetXmlState
 * writes the current layout back to XML. Callers then push station readings through UpdateData,
 * sky data through UpdateAlmanac, and step pointer motion with UpdateAnimation. Each gauge's Tag
 * holds its current index, which is how removal requests find the right array slot, so every add
 * or remove renumbers tags.
 */
using System;
using System.IO;

using System.Xml.Serialization;
using System.Drawing;
using System.Windows.Forms;

using DalleRo;

namespace WMR100WxStation {
  internal class SteamGaugePanel : Panel {

    /// <summary>
    /// Raised when any hosted gauge reports a layout change or after a gauge has removed itself, so
    /// the owner can react to the changed layout.
    /// </summary>
    public EventHandler LayoutChanged;
    /// <summary>
    /// Where the next added gauge is placed; AddGauge steps it diagonally after each add so new
    /// gauges do not stack exactly.
    /// </summary>
    Point NewGaugeLocation = new Point (50, 50);
    /// <summary>
    /// Subfolder under the current working directory where AddGauge looks for gauge spec files.
    /// </summary>
    private string GaugeTopDir = "SteamGauges";

    // the whole idea here is to be able to create multiple panels
    // on the "SteamGauges" tab, independently in terms of their contents
    // and their layout, and independently of the contents of other Panels

    public SteamGaugePanel(
        SteamGaugeSpecFiles[] GaugeSpecFiles,
        WMR100DataRecord InitialData,
        WxUnits DataUnits,
        WxUnits DisplayUnits) {
      // The temperature array length sets how many channel names exist, so a null array is
      // rejected up front rather than failing later.
      if (InitialData.Temperatures == null)
        throw new ArgumentException (
          "Initial data contains null temperature array");
      mSpecFiles = GaugeSpecFiles;

      // Default label colours are stored as ARGB integers in mState so they travel with the
      // serialized state.
      mState.LabelTextColor = Color.FromArgb (255, Color.White).ToArgb ();
      mState.LabelColor = Color.FromArgb (40, Color.Black).ToArgb ();

      // A clone is kept so later changes to the caller's record do not alter the panel's copy.
      mData = InitialData.Clone ();
      mDataUnits = DataUnits;
      mDisplayUnits = DisplayUnits;

      // Default names are "Ch 0", "Ch 1" and so on, one per temperature slot in the initial data;
      // this length stays fixed for the panel's lifetime.
      mTempChannelNames = new string[mData.Temperatures.Length];
      for (int i = 0; i < mTempChannelNames.Length; i++)
        mTempChannelNames[i] = string.Format ("Ch {0}", i);
      // Keeps mState.Size equal to the panel size so GetXmlState saves the current size.
      Resize += new EventHandler (Resized);
    }

    /// <summary>
    /// Copies only as many names as both arrays hold, so a shorter list keeps the remaining
    /// defaults and a longer one has its extras ignored; all gauge titles are then rebuilt.
    /// </summary>
    public void SetChannelNames (string[] Names) {
      if (Names == null)
        return;
      int count = Math.Min (Names.Length, mTempChannelNames.Length);
      for (int i = 0; i < count; i++)
        mTempChannelNames[i] = (string)Names[i].Clone ();
      UpdateGaugeLabels (-1);
    }

    /// <summary>
    /// The flag is kept so gauges created later by Initialize inherit it, and is pushed to any
    /// Almanac gauges already present.
    /// </summary>
    public bool HighAccuracyEphemeris {
      get {
        return mHighAccuracyEphemeris;
      }
      set {
        mHighAccuracyEphemeris = value;
        if (mGauges != null)
          for (int i = 0; i < mGauges.Length; i++) {
            // The kind is read from mState.Gauges because the two arrays share indices.
            SteamGaugeKind kind = mState.Gauges[i].Kind;
            if (kind == SteamGaugeKind.Almanac)
              ((AlmanacLabel)mGauges[i]).HighAccuracyEphemeris = value;
          }
      }
    }

    /// <summary>
    /// Copies each live gauge's internal state, size and location into mState before serializing,
    /// so the XML reflects what is on screen; Initialize accepts the returned text to rebuild the
    /// panel.
    /// </summary>
    public string GetXmlState () {

      if (mState.Gauges != null) {
        for (int i = 0; i < mState.Gauges.Length; i++) {
          mState.Gauges[i].InternalGaugeState = mGauges[i].XmlState;
          mState.Gauges[i].Size = mGauges[i].Size;
          mState.Gauges[i].Location = mGauges[i].Location;
        }
      }
      XmlSerializer serializer = new XmlSerializer (typeof (SteamGaugePanelState));
      MemoryStream stream = new MemoryStream ();
      serializer.Serialize (stream, mState);
      // Rewinds the stream so the reader starts at the serialized text instead of its end.
      stream.Seek (0, SeekOrigin.Begin);
      StreamReader reader = new StreamReader (stream);
      string SerializedState = reader.ReadToEnd ();
      reader.Close ();
      return SerializedState;
    }

    /// <summary>
    /// Empties both the control collection and the two parallel arrays; a null gauge array is what
    /// every other method treats as having no gauges.
    /// </summary>
    public void ClearAllGauges () {
      Controls.Clear ();
      mGauges = null;
      mState.Gauges = null;
    }

    /// <summary>
    /// True when at least one gauge is an Almanac or AdvancedAlmanac, so the caller knows whether
    /// almanac data needs to be computed for UpdateAlmanac.
    /// </summary>
    public bool NeedsAlmanacData {
      get {
        if (mState.Gauges == null)
          return false;
        bool NeedsAlmanac = false;
        for (int i = 0; i < mState.Gauges.Length; i++) {
          SteamGaugeKind kind = mState.Gauges[i].Kind;
          if (kind == SteamGaugeKind.Almanac || kind == SteamGaugeKind.AdvancedAlmanac) {
            NeedsAlmanac = true;
            break;
          }
        }
        return NeedsAlmanac;
      }
    }

    /// <summary>
    /// Narrower than NeedsAlmanacData: only AdvancedAlmanac gauges count, since only they take the
    /// celestial body list.
    /// </summary>
    public bool NeedsAdvancedAlmanacData {
      get {
        if (mState.Gauges == null)
          return false;
        bool NeedsAdvancedAlmanac = false;
        for (int i = 0; i < mState.Gauges.Length; i++) {
          SteamGaugeKind kind = mState.Gauges[i].Kind;
          if (kind == SteamGaugeKind.AdvancedAlmanac) {
            NeedsAdvancedAlmanac = true;
            break;
          }
        }
        return NeedsAdvancedAlmanac;
      }
    }

    /// <summary>
    /// Replaces every current gauge with those described in the XML produced by GetXmlState,
    /// recreating each control from its saved kind, location, size and internal state.
    /// </summary>
    public void Initialize (string XmlState) {
      ClearAllGauges ();
      MemoryStream stream = new MemoryStream ();
      StreamWriter writer = new StreamWriter (stream);
      writer.Write (XmlState);
      writer.Flush ();
      stream.Seek (0, SeekOrigin.Begin);
      XmlSerializer serializer = new XmlSerializer (typeof (SteamGaugePanelState));
      SteamGaugePanelState panelState = (SteamGaugePanelState)serializer.Deserialize (stream);
      stream.Close ();
      // A zero value is a fully transparent black once converted back to a colour, which is
      // treated as no colours having been chosen.
      if (panelState.LabelTextColor == 0) {
        // in this case no colors have been set by the control panel, assign defaults
        panelState.LabelTextColor = Color.White.ToArgb ();
        panelState.LabelColor = Color.FromArgb (80, Color.Black).ToArgb ();
      }
      // mState must be replaced before Size is set, because the resize handler writes the size
      // back into mState.
      mState = panelState;
      // Layout is suspended while all gauges are added and resumed once at the end.
      SuspendLayout ();
      Size = mState.Size;

      if (mState.Gauges != null) {
        mGauges = new GenericSteamGauge[mState.Gauges.Length];
        Color LabelTextColor = Color.FromArgb (mState.LabelTextColor);
        Color LabelColor = Color.FromArgb (mState.LabelColor);
        for (int i = 0; i < mState.Gauges.Length; i++) {
          switch (mState.Gauges[i].Kind) {
            case SteamGaugeKind.Almanac:
              mGauges[i] = new AlmanacLabel ();
              ((AlmanacLabel)mGauges[i]).HighAccuracyEphemeris = mHighAccuracyEphemeris;
              mGauges[i].Location = mState.Gauges[i].Location;
              mGauges[i].Size = mState.Gauges[i].Size;
              break;
            case SteamGaugeKind.AdvancedAlmanac:
              mGauges[i] = new AdvancedAlmanacLabel ();
              mGauges[i].Location = mState.Gauges[i].Location;
              mGauges[i].Size = mState.Gauges[i].Size;
              break;
            // Dial gauges rebuild from their own saved XML state, while the two almanac kinds only
            // need location and size.
            default:
              SteamGaugeState GaugeState = new SteamGaugeState ();
              GaugeState.FromXml (mState.Gauges[i].InternalGaugeState);
              mGauges[i] = new SteamGauge (GaugeState, mState.Gauges[i].Location,
                mState.Gauges[i].Size);
              break;
          }
          mGauges[i].TitleBackColor = LabelColor;
          mGauges[i].TitleForeColor = LabelTextColor;
          // The Tag records the array index so GaugeWantsRemoval can find this gauge later.
          mGauges[i].Tag = i;
          mGauges[i].RemoveMe += new EventHandler (GaugeWantsRemoval);
          mGauges[i].LayoutChanged += new EventHandler (GaugeLayoutChanged);
          Controls.Add (mGauges[i]);
        }
        // -1 rebuilds titles for every gauge at once after all are created.
        UpdateGaugeLabels (-1);
      }
      ResumeLayout ();
    }

    /// <summary>
    /// Math.IEEERemainder returns a value between -divisor/2 and divisor/2, so adding the divisor
    /// moves negatives up; for x = 210 and divisor 360 the remainder is -150, which becomes 210.
    /// </summary>
    private double PosMod (double x, double divisor) {
      double rem = Math.IEEERemainder (x, divisor);
      while (rem < 0)
        rem += divisor;
      return rem;
    }

    /// <summary>
    /// Stores clones of the current, daily minimum and daily maximum records, then sets each
    /// gauge's pointers from the fields its kind needs, converted from data units to display units;
    /// unavailable readings are sent as NaN. Nothing is stored when there are no gauges.
    /// </summary>
    public void UpdateData (WMR100DataRecord NewData, WMR100ValidityRecord Valid,
                            WMR100DataRecord NewMin, WMR100DataRecord NewMax) {

      if (mGauges == null)
        return;
      mData = NewData.Clone ();
      mDailyMin = NewMin.Clone ();
      mDailyMax = NewMax.Clone ();

      for (int i = 0; i < mGauges.Length; i++) {
        int Channel = mState.Gauges[i].Channel;
        // A gauge's channel counts only if it indexes the temperature array and that slot is
        // flagged valid; && stops before indexing the flags when the channel is out of range.
        bool ChannelValid = Channel >= 0 && Channel < mData.Temperatures.Length;
        ChannelValid = ChannelValid && Valid.Temperatures[Channel];
        SteamGauge gauge = null;
        if (mGauges[i] != null) {
          // Almanac kinds are not SteamGauge controls, so gauge is cast only for the dial kinds.
          if (mState.Gauges[i].Kind != SteamGaugeKind.Almanac &&
              mState.Gauges[i].Kind != SteamGaugeKind.AdvancedAlmanac)
            gauge = (SteamGauge)mGauges[i];
          double val;
          switch (mState.Gauges[i].Kind) {
            case SteamGaugeKind.Clock:
              DateTime RawUnixTime = WxDateUnit.Convert (NewData.StationClock,
                                                         mDataUnits.UseLocalTime,
                                                         mDataUnits.UtcOffset,
                                                         mDisplayUnits.UseLocalTime,
                                                         mDisplayUnits.UtcOffset);
              // Time of day is taken from the converted station clock by subtracting the start of
              // its date.
              TimeSpan CurrentTod = RawUnixTime - RawUnixTime.Date;
              // 30 degrees per hour puts one full turn in 12 hours; at 14:30 TotalHours * 30 is
              // 435, which PosMod brings to 75 degrees. Minutes and seconds use 6 degrees each, a
              // full turn per hour and per minute.
              gauge.SetPointerValue (0, PosMod (CurrentTod.TotalHours * 30, 360)); // hours
              gauge.SetPointerValue (1, PosMod (CurrentTod.TotalMinutes * 6, 360)); // min
              gauge.SetPointerValue (2, PosMod (CurrentTod.TotalSeconds * 6, 360)); // sec
              break;
            case SteamGaugeKind.Barometer:
              if (!Valid.Barometer) {
                gauge.SetPointerValue (0, double.NaN);
                break;
              }
              switch (mState.Gauges[i].Option) {
                case 0: // qnh
                default:
                  // Barometer readings are always converted to millibars rather than to the
                  // display pressure unit.
                  val = WxPressureUnit.Convert (mData.QnhBarometer,
                                                mDataUnits.Pressure,
                                                PressureUnit.mb);
                  break;
                case 1:
                  val = WxPressureUnit.Convert (mData.QnhBarometer,
                                                mDataUnits.Pressure,
                                                PressureUnit.mb);
                  break;
                case 2: // station
                  val = WxPressureUnit.Convert (mData.StationBarometer,
                                                mDataUnits.Pressure,
                                                PressureUnit.mb);
                  break;
              }
              gauge.SetPointerValue (0, val);
              break;
            case SteamGaugeKind.Temp:
              if (ChannelValid) {
                val = WxTemperatureUnit.Convert (mData.Temperatures[Channel].Temperature,
                                                 mDataUnits.Temperature,
                                                 mDisplayUnits.Temperature);
                gauge.SetPointerValue (0, val);
              }
              else
                gauge.SetPointerValue (0, double.NaN);
              break;
            case SteamGaugeKind.DewPt:
              if (ChannelValid) {
                double DewPt = WxTemperatureUnit.Convert (mData.Temperatures[Channel].DewPoint,
                                                 mDataUnits.Temperature,
                                                 mDisplayUnits.Temperature);
                gauge.SetPointerValue (0, DewPt);
              }
              else
                gauge.SetPointerValue (0, double.NaN);
              break;
            case SteamGaugeKind.TempDewPt:
              if (ChannelValid) {
                double Temp = WxTemperatureUnit.Convert (mData.Temperatures[Channel].Temperature,
                                                         mDataUnits.Temperature,
                                                         mDisplayUnits.Temperature);
                double DewPt = WxTemperatureUnit.Convert (mData.Temperatures[Channel].DewPoint,
                                                          mDataUnits.Temperature,
                                                          mDisplayUnits.Temperature);
                // Pointer 0 shows dew point and pointer 1 temperature on this gauge.
                gauge.SetPointerValue (0, DewPt);
                gauge.SetPointerValue (1, Temp);
              }
              else {
                gauge.SetPointerValue (0, double.NaN);
                gauge.SetPointerValue (1, double.NaN);
              }
              break;
            case SteamGaugeKind.MinMaxTemp:
              if (ChannelValid) {
                double NewTemp = WxTemperatureUnit.Convert (mData.Temperatures[Channel].Temperature,
                                                            mDataUnits.Temperature,
                                                            mDisplayUnits.Temperature);
                double NewMinTemp = WxTemperatureUnit.Convert (mDailyMin.Temperatures[Channel].Temperature,
                                                               mDataUnits.Temperature,
                                                               mDisplayUnits.Temperature);
                double NewMaxTemp = WxTemperatureUnit.Convert (mDailyMax.Temperatures[Channel].Temperature,
                                                               mDataUnits.Temperature,
                                                               mDisplayUnits.Temperature);
                // Pointer 2 is the current temperature, 1 the daily maximum and 0 the daily
                // minimum, all for the same channel.
                gauge.SetPointerValue (2, NewTemp);
                gauge.SetPointerValue (1, NewMaxTemp);
                gauge.SetPointerValue (0, NewMinTemp);
              }
              else {
                gauge.SetPointerValue (0, double.NaN);
                gauge.SetPointerValue (1, double.NaN);
                gauge.SetPointerValue (2, double.NaN);
              }
              break;
            case SteamGaugeKind.RH:
              if (ChannelValid)
                gauge.SetPointerValue (0, mData.Temperatures[Channel].RH);
              else
                gauge.SetPointerValue (0, double.NaN);
              break;
            case SteamGaugeKind.WindDirection:
              if (Valid.Wind)
                gauge.SetPointerValue (0, mData.Direction);
              else
                gauge.SetPointerValue (0, double.NaN);
              break;
            case SteamGaugeKind.WindSpeed:
              if (Valid.Wind) {
                double window = WxSpeedUnit.Convert (mData.AverageSpeed,
                                                     mDataUnits.Wind,
                                                     mDisplayUnits.Wind);
                double gust = WxSpeedUnit.Convert (mData.GustSpeed,
                                                   mDataUnits.Wind,
                                                   mDisplayUnits.Wind);
                // Pointer 0 carries average speed and pointer 1 gust speed.
                gauge.SetPointerValue (0, window);
                gauge.SetPointerValue (1, gust);
              }
              else {
                gauge.SetPointerValue (0, double.NaN);
                gauge.SetPointerValue (1, double.NaN);
              }
              break;
            case SteamGaugeKind.UV:
              if (Valid.Uv)
                gauge.SetPointerValue (0, mData.Uv);
              else
                gauge.SetPointerValue (0, double.NaN);
              break;
            case SteamGaugeKind.Rain:
              if (Valid.Rain) {
                double RainToday = WxLengthUnit.Convert (mData.RainThisDay,
                                                         mDataUnits.Rain,
                                                         mDisplayUnits.Rain);
                gauge.SetPointerValue (0, RainToday);
              }
              else
                gauge.SetPointerValue (0, double.NaN);
              break;
            case SteamGaugeKind.RainRate:
              if (Valid.Rain) {
                double RainToday = WxLengthUnit.Convert (mData.RainThisDay,
                                                         mDataUnits.Rain,
                                                         mDisplayUnits.Rain);
                double RainRate = WxSpeedUnit.Convert (mData.RainRate,
                                                       mDataUnits.RainRate,
                                                       mDisplayUnits.RainRate);
                // Pointer 1 shows today's rain total and pointer 0 the rain rate, each converted
                // with its own unit pair.
                gauge.SetPointerValue (1, RainToday);
                gauge.SetPointerValue (0, RainRate);
              }
              else {
                gauge.SetPointerValue (0, double.NaN);
                gauge.SetPointerValue (1, double.NaN);
              }
              break;
          }
        }
      }
    }

    /// <summary>
    /// Passes almanac results to the almanac kinds only; AdvancedAlmanac gauges also get the body
    /// list, and dial gauges are left untouched.
    /// </summary>
    public void UpdateAlmanac (AlmanacData almanac, CelestialBodyInfo[] Bodies) {
      if (mGauges == null)
        return;
      for (int i = 0; i < mGauges.Length; i++)
        if (mGauges[i] != null)
          switch (mState.Gauges[i].Kind) {
            case SteamGaugeKind.Almanac:
              ((AlmanacLabel)mGauges[i]).UpdateData (almanac);
              break;
            case SteamGaugeKind.AdvancedAlmanac:
              ((AdvancedAlmanacLabel)mGauges[i]).UpdateData (almanac, Bodies);
              break;
          }
    }

    /// <summary>
    /// Advances pointer animation on every gauge and returns true when none still needs steps, or
    /// when there are no gauges.
    /// </summary>
    public bool UpdateAnimation () {
      if (mGauges == null)
        return true;
      bool AllDone = true;
      for (int i = 0; i < mGauges.Length; i++)
        AllDone &= mGauges[i].UpdatePointerAnimation ();
      return AllDone;
    }

    /// <summary>
    /// Rebuilds titles for all gauges when given -1, otherwise only for the one index given.
    /// </summary>
    private void UpdateGaugeLabels (int WhichGauge) {
      if (mGauges == null)
        return;
      int GaugeStart = 0;
      int GaugeEndPlus1 = mGauges.Length;
      if (WhichGauge >= 0) {
        GaugeStart = WhichGauge;
        GaugeEndPlus1 = GaugeStart + 1;
      }
      for (int i = GaugeStart; i < GaugeEndPlus1; i++) {
        int Channel = mState.Gauges[i].Channel;
        // title is the text shown; LargestTitleLine is passed alongside it to SetTitle. Both start
        // from the gauge's channel name.
        string title = mTempChannelNames[Channel];
        string LargestTitleLine = (string)title.Clone ();
        bool HasTitle = false;
        switch (mState.Gauges[i].Kind) {
          case SteamGaugeKind.TempDewPt:
            // When the gauge's spec lacks an optional group named after its kind, a default
            // caption is appended; for channel "Ch 1" this gives "Ch 1\nTemp/DewPt".
            if (!((SteamGauge)mGauges[i]).HasOptionalGroup
                   (mState.Gauges[i].Kind.ToString ())) {
              title += "\nTemp/DewPt";
              LargestTitleLine += "\nTemp\nDewPt\n"; // leave a trailing newline to force some padding
            }
            ((SteamGauge)mGauges[i]).HasOptionalGroup (mDisplayUnits.Temperature.ToString ());
            HasTitle = true;
            break;
          // A temperature gauge on "Ch 0" gets the title "Ch 0\nTemperature" with the shorter "Ch
          // 0\nTemp" as its second text.
          case SteamGaugeKind.Temp:
            if (!((SteamGauge)mGauges[i]).HasOptionalGroup
                   (mState.Gauges[i].Kind.ToString ())) {
              title += "\nTemperature";
              LargestTitleLine += "\nTemp";
            }
            ((SteamGauge)mGauges[i]).HasOptionalGroup (mDisplayUnits.Temperature.ToString ());
            HasTitle = true;
            break;
          case SteamGaugeKind.RH:
            if (!((SteamGauge)mGauges[i]).HasOptionalGroup
                   (mState.Gauges[i].Kind.ToString ())) {
              title += " RH";
              LargestTitleLine += " RH";
            }
            HasTitle = true;
            break;
          case SteamGaugeKind.UV:
            if (!((SteamGauge)mGauges[i]).HasOptionalGroup
                   (mState.Gauges[i].Kind.ToString ())) {
              // UV replaces the channel-based title entirely and gets a title only when the spec
              // lacks a UV group; otherwise its title is left unchanged.
              title = "UV Index";
              LargestTitleLine = "UV\nIndex";
              HasTitle = true;
            }
            break;
          case SteamGaugeKind.MinMaxTemp:
            if (!((SteamGauge)mGauges[i]).HasOptionalGroup
                   (mState.Gauges[i].Kind.ToString ())) {
              title += "\nMin/Max Temp";
              LargestTitleLine += "\nMin/Max\nTemp";
            }
            ((SteamGauge)mGauges[i]).HasOptionalGroup (mDisplayUnits.Temperature.ToString ());
            HasTitle = true;
            break;
          case SteamGaugeKind.DewPt:
            if (!((SteamGauge)mGauges[i]).HasOptionalGroup
                   (mState.Gauges[i].Kind.ToString ())) {
              title += " DewPt";
              LargestTitleLine += "\nDewPt";
            }
            ((SteamGauge)mGauges[i]).HasOptionalGroup (mDisplayUnits.Temperature.ToString ());
            HasTitle = true;
            break;
          case SteamGaugeKind.Rain:
            if (!((SteamGauge)mGauges[i]).HasOptionalGroup (
                                    mState.Gauges[i].Kind.ToString ())) {
              // Rain titles drop the channel name and show the display rain unit instead.
              title = string.Format ("Rain Today\n{0}", WxLengthUnit.ToString (mDisplayUnits.Rain));
              LargestTitleLine = title;
            }
            ((SteamGauge)mGauges[i]).HasOptionalGroup (mDisplayUnits.Temperature.ToString ());
            HasTitle = true;
            break;
          case SteamGaugeKind.RainRate:
            if (!((SteamGauge)mGauges[i]).HasOptionalGroup
                   (mState.Gauges[i].Kind.ToString ())) {
              title = string.Format ("1 hour Rain\nRain Rate\n{0}",
                                         WxSpeedUnit.ToString (mDisplayUnits.RainRate));
              LargestTitleLine = title;
            }
            ((SteamGauge)mGauges[i]).HasOptionalGroup (mDisplayUnits.Temperature.ToString ());
            HasTitle = true;
            break;
        }
        // Kinds not listed above, such as clock, barometer and wind, never get a title set here.
        if (HasTitle)
          ((SteamGauge)mGauges[i]).SetTitle (title, LargestTitleLine);
      }
    }

    /// <summary>
    /// Creates one gauge of the given kind and spec option, places it at the cascade position, and
    /// appends it to both parallel arrays. Throws ArgumentException when the kind has no spec entry
    /// or the option is out of range.
    /// </summary>
    public void AddGauge (SteamGaugeKind Kind, int Option, int Channel) {
      int gt = (int)Kind;
      if (gt < 0 || gt >= mSpecFiles.Length)
        throw new ArgumentException ("We don't have that kind of gauge");
      // The kind's integer value indexes mSpecFiles, so spec entries must be ordered like the
      // enum.
      int NumOpts = mSpecFiles[gt].Options == null ? 0 : mSpecFiles[gt].Options.Length;
      bool OptionIsOk = Option >= 0;
      // With 3 options, 0 to 2 are accepted; a kind with no options accepts only 0.
      if (NumOpts > 0)
        OptionIsOk = OptionIsOk && Option < NumOpts;
      else
        OptionIsOk = Option == 0;
      if (!OptionIsOk)
        throw new ArgumentException ("Gauge option is not valid");
      GenericSteamGauge NewGauge = null;
      SteamGauge NewSteamGauge = null;
      PanelGaugeState NewState = new PanelGaugeState ();
      NewState.Channel = Channel;
      NewState.Kind = Kind;
      NewState.Option = Option;
      NewState.Location = NewGaugeLocation;
      NewState.Size = new Size (100, 100);
      switch (Kind) {
        case SteamGaugeKind.Almanac:
          NewGauge = new AlmanacLabel ();
          break;
        case SteamGaugeKind.AdvancedAlmanac:
          NewGauge = new AdvancedAlmanacLabel ();
          break;
        default:
          string subdir = mSpecFiles[gt].Options[Option].Subdir;
          string spec = mSpecFiles[gt].Options[Option].SpecFile;
          // The path is built as current directory, gauge folder, option subfolder and spec file,
          // joined with backslashes.
          string FilePath = string.Format ("{0}\\{1}\\{2}\\{3}",
                                            Directory.GetCurrentDirectory (),
                                            GaugeTopDir,
                                            subdir,
                                            spec);
          NewSteamGauge = new SteamGauge (FilePath);
          NewGauge = NewSteamGauge;
          break;
      }
      NewGauge.Location = NewGaugeLocation;
      NewGauge.Size = new Size (100, 100);
      NewGauge.TitleBackColor = Color.FromArgb (mState.LabelColor);
      NewGauge.TitleForeColor = Color.FromArgb (mState.LabelTextColor);
      NewGauge.RemoveMe += new EventHandler (GaugeWantsRemoval);
      NewGauge.LayoutChanged += new EventHandler (GaugeLayoutChanged);
      // The control is added before optional groups are enabled, inside one suspended layout pass.
      SuspendLayout ();
      Controls.Add (NewGauge);
      if (mSpecFiles[gt].Options != null &&
          mSpecFiles[gt].Options[Option].OptLayers != null)
        for (int i = 0; i < mSpecFiles[gt].Options[Option].OptLayers.Length; i++)
          NewSteamGauge.EnableOptionalGroup (
                    mSpecFiles[gt].Options[Option].OptLayers[i], true);
      switch (Kind) {
        case SteamGaugeKind.WindSpeed:
          // Enables the group named after the display wind unit, so the gauge shows matching
          // units; temperature kinds do the same with the temperature unit.
          NewSteamGauge.EnableOptionalGroup (mDisplayUnits.Wind.ToString (), true);
          break;
        case SteamGaugeKind.Temp:
        case SteamGaugeKind.DewPt:
        case SteamGaugeKind.TempDewPt:
        case SteamGaugeKind.MinMaxTemp:
          NewSteamGauge.EnableOptionalGroup (mDisplayUnits.Temperature.ToString (), true);
          break;
      }
      ResumeLayout ();
      // Captured after the optional groups are enabled, so the saved state includes them.
      NewState.InternalGaugeState = NewGauge.XmlState;
      if (mGauges == null) {
        int tag = 0;
        NewGauge.Tag = tag;
        mGauges = new GenericSteamGauge[1];
        mGauges[0] = NewGauge;
        mState.Gauges = new PanelGaugeState[1];
        mState.Gauges[0] = NewState;
      }
      else {
        // Both arrays grow by one together so indices stay matched, and the new gauge's Tag
        // becomes the last index.
        GenericSteamGauge[] TempGauges = new GenericSteamGauge[mGauges.Length + 1];
        PanelGaugeState[] TempGaugeStates = new PanelGaugeState[mGauges.Length + 1];
        object tag = TempGauges.Length - 1;
        NewGauge.Tag = tag;
        int i;
        for (i = 0; i < mGauges.Length; i++) {
          TempGauges[i] = mGauges[i];
          TempGaugeStates[i] = mState.Gauges[i];
        }
        TempGauges[i] = NewGauge;
        TempGaugeStates[i] = NewState;
        mGauges = TempGauges;
        mState.Gauges = TempGaugeStates;
      }
      // Only the new gauge's title is built; existing titles are left alone.
      UpdateGaugeLabels (mGauges.Length - 1);
      NewGauge.BringToFront ();
      // Both coordinates step by 25 and wrap at 300: from 50 the next gauges go to 75, 100 and so
      // on up to 275, then 0, 25, 50 again.
      int coord = (NewGaugeLocation.X + 25) % 300;
      NewGaugeLocation = new Point (coord, coord);
    }

    /// <summary>
    /// Ignores a null array or an out-of-range index. Removing the last gauge sets both arrays to
    /// null; otherwise both are copied without that slot.
    /// </summary>
    public void RemoveGauge (int Index) {
      if (mGauges == null)
        return;
      if (Index < 0 || Index >= mGauges.Length)
        return;
      if (mGauges[Index] != null) {
        // The title is deleted before the control leaves the collection.
        mGauges[Index].DeleteTitle ();
        Controls.Remove (mGauges[Index]);
      }
      if (mGauges.Length < 2) {
        mGauges = null;
        mState.Gauges = null;
        return;
      }
      GenericSteamGauge[] TempGauges = new GenericSteamGauge[mGauges.Length - 1];
      PanelGaugeState[] TempStates = new PanelGaugeState[mGauges.Length - 1];
      int gp = 0;
      for (int gi = 0; gi < mGauges.Length; gi++)
        if (gi != Index) {
          TempGauges[gp] = mGauges[gi];
          TempStates[gp] = mState.Gauges[gi];
          gp++;
        }
      mGauges = TempGauges;
      mState.Gauges = TempStates;
      object tag;
      // Tags are renumbered to the new positions; removing index 1 of 4 makes the old 2 and 3
      // become 1 and 2, keeping later removal requests correct.
      for (int gi = 0; gi < mGauges.Length; gi++) {
        tag = gi;
        mGauges[gi].Tag = tag;
      }
    }

    /// <summary>
    /// Passes the flag to every gauge; with no gauges it does nothing.
    /// </summary>
    public void EnableLayout (bool Enabled) {
      if (mGauges == null)
        return;
      for (int i = 0; i < mGauges.Length; i++)
        mGauges[i].LayoutEnabled = Enabled;
    }

    /// <summary>
    /// Backed by the ARGB integer in mState so the colour is saved with the layout; setting it
    /// stores the value even when no gauges exist yet and then recolours every title.
    /// </summary>
    public Color GaugeLabelBackColor {
      get {
        Color value = Color.FromArgb (mState.LabelColor);
        return value;
      }
      set {
        mState.LabelColor = value.ToArgb ();
        if (mGauges == null)
          return;
        int i = 0;
        while (i < mGauges.Length)
          mGauges[i++].TitleBackColor = value;
      }
    }

    /// <summary>
    /// Same pattern as GaugeLabelBackColor, for the title text colour.
    /// </summary>
    public Color GaugeLabelForeColor {
      get {
        Color value = Color.FromArgb (mState.LabelTextColor);
        return value;
      }
      set {
        mState.LabelTextColor = value.ToArgb ();
        if (mGauges == null)
          return;
        int i = 0;
        while (i < mGauges.Length)
          mGauges[i++].TitleForeColor = value;
      }
    }
    /// <summary>
    /// The sender's Tag gives its current index, which RemoveGauge keeps current; owners are then
    /// told the layout changed.
    /// </summary>
    private void GaugeWantsRemoval (Object sender, EventArgs args) {
      Control control = (Control)sender;
      int index = (int)control.Tag;
      RemoveGauge (index);
      if (LayoutChanged != null)
        LayoutChanged (this, new EventArgs ());
    }

    /// <summary>
    /// Latest station record, kept as a clone; daily minimum and maximum are set only by
    /// UpdateData.
    /// </summary>
    private WMR100DataRecord mData;
    private WMR100DataRecord mDailyMin;
    private WMR100DataRecord mDailyMax;

    /// <summary>
    /// Units the incoming records use, and units the gauges should show; every reading is converted
    /// from the first to the second.
    /// </summary>
    private WxUnits mDataUnits;
    private WxUnits mDisplayUnits;
    private AlmanacLabel mAlmanacLabel;
    /// <summary>
    /// One display name per temperature channel, used as the base of gauge titles.
    /// </summary>
    private string[] mTempChannelNames;
    private bool mHighAccuracyEphemeris;

    /// <summary>
    /// Serializable description of the panel: size, label colours and one entry per gauge,
    /// index-matched to mGauges.
    /// </summary>
    private SteamGaugePanelState mState;
    private GenericSteamGauge[] mGauges;
    /// <summary>
    /// Spec file sets indexed by the integer value of SteamGaugeKind.
    /// </summary>
    private SteamGaugeSpecFiles[] mSpecFiles;

    /// <summary>
    /// Wired in the constructor; copying the size here is what lets GetXmlState save the panel's
    /// current size.
    /// </summary>
    public void Resized (object sender, EventArgs args) {
      mState.Size = Size;
    }

    /// <summary>
    /// Forwards any gauge's layout change to the panel's own LayoutChanged listeners.
    /// </summary>
    private void GaugeLayoutChanged (object sender, EventArgs args) {
      if (LayoutChanged != null)
        LayoutChanged (this, new EventArgs ());
    }

  }
}
