/*
 * Holds one wind observation, with speeds stored in the unit given to the constructor, and formats
 * it as text. MetarString converts speed and gust to the display unit and rounds directions to
 * tens of degrees. It then builds a METAR-style group: calm, variable or a direction, then the
 * speed, an optional gust, the unit text and a variable-range group. MetarLikeString keeps whole
 * degrees and a decimal for low speeds, and it always includes the gust and the range.
 */
namespace WMR100WxStation
{
    using System;
    using System.Globalization;

    public struct WindReport
    {
        public double Speed;
        public double Direction;
        public bool IsGusting;
        public double GustSpeed;
        public double GustDirection;
        public bool IsVariable;
        public double MinDirection;
        public double MaxDirection;
        public double ShortPeriodGust;
        public double ShortPeriodGustDirection;
        /// <summary>
        /// Source unit for every conversion of Speed and GustSpeed.
        /// </summary>
        private SpeedUnit mDataUnit;

        public WindReport(SpeedUnit DataUnits)
        {
            this.mDataUnit = DataUnits;
            this.Speed = this.Direction = this.GustDirection = this.GustSpeed = this.MinDirection = this.MaxDirection = this.ShortPeriodGust = this.ShortPeriodGustDirection = 0.0;
            this.IsGusting = this.IsVariable = false;
        }

        public string MetarString(SpeedUnit DisplayUnits)
        {
            string str = WxSpeedUnit.ToString(DisplayUnits);
            // Below this speed a variable wind is reported as "VRB": 6 in most units, 3 for m/s.
            int num = 6;
            if (DisplayUnits == SpeedUnit.m_per_sec)
            {
                num = 3;
            }
            int num2 = (int) Math.Round(WxSpeedUnit.Convert(this.Speed, this.mDataUnit, DisplayUnits));
            int gust = (int) Math.Round(WxSpeedUnit.Convert(this.GustSpeed, this.mDataUnit, DisplayUnits));
            // Rounds to tens of degrees: 247 gives 24.7, which rounds to 25 and so to 250.
            int num3 = 10 * ((int) Math.Round((double) (this.Direction / 10.0)));
            int num4 = 10 * ((int) Math.Round((double) (this.MinDirection / 10.0)));
            int num5 = 10 * ((int) Math.Round((double) (this.MaxDirection / 10.0)));
            string str2;
            // Calm only when the rounded speed is zero and no gust is flagged, so a gusting zero
            // speed still gets a direction.
            if ((num2 == 0) && !this.IsGusting)
            {
                str2 = "000";
            }
            else if ((num2 < num) && this.IsVariable)
            {
                str2 = "VRB";
            }
            else
            {
                if (num3 == 0)
                {
                    // North is written as 360 because 000 means calm.
                    num3 = 360;
                }
                str2 = num3.ToString("000", CultureInfo.CurrentCulture);
            }
            string str3 = num2.ToString("00", CultureInfo.CurrentCulture);
            string str5 = this.IsGusting ? "G" : "";
            string str4 = this.IsGusting ? gust.ToString("00", CultureInfo.CurrentCulture) : "";
            string str6 = "";
            // A range group is only added when VRB was not used, e.g. 240 to 300 at 12 gives "
            // 240V300".
            if (this.IsVariable && (num2 >= num))
            {
                if (num4 == 0)
                {
                    num4 = 360;
                }
                if (num5 == 0)
                {
                    num5 = 360;
                }
                str6 = " " + num4.ToString("000", CultureInfo.CurrentCulture) + "V" + num5.ToString("000", CultureInfo.CurrentCulture);
            }
            // E.g. direction 250, speed 12 and gust 20 give "25012G20" followed by the unit text.
            return (str2 + str3 + str5 + str4 + str + str6);
        }

        public string MetarLikeString(SpeedUnit DisplayUnits)
        {
            string str = WxSpeedUnit.ToString(DisplayUnits);
            // Rounds to whole degrees, not tens; only the main direction has 0 remapped to 360,
            // not the min and max bounds.
            int num = (int) Math.Round(this.Direction);
            if (num == 0)
            {
                num = 360;
            }
            int num2 = (int) Math.Round(this.MinDirection);
            int num3 = (int) Math.Round(this.MaxDirection);
            double num4 = WxSpeedUnit.Convert(this.Speed, this.mDataUnit, DisplayUnits);
            double num5 = WxSpeedUnit.Convert(this.GustSpeed, this.mDataUnit, DisplayUnits);
            // Speeds under 9.5 keep one decimal (4.26 gives "4.3"), higher speeds use at least two
            // digits, and the gust and range parts are always present.
            return (num.ToString("000", CultureInfo.CurrentCulture) + "º " + num4.ToString((num4 < 9.5) ? "0.0" : "00", CultureInfo.CurrentCulture) + "G" + num5.ToString((num5 < 9.5) ? "0.0" : "00", CultureInfo.CurrentCulture) + str + " " + num2.ToString("000", CultureInfo.CurrentCulture) + "V" + num3.ToString("000", CultureInfo.CurrentCulture));
        }
    }
}
