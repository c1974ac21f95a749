using System;

namespace DalleRo
{
    /// <summary>
    /// class containing all the constants
    /// </summary>
    public class Cons
    {
        /// <summary>
        /// the value of 2 * PI. Note: the dimension isn't actually meaniningful 
        /// call it either Rad / full revolution or Deg / 360 (Dimensionless / 360)
        /// </summary>
        public const double TwoPi = 2 * Math.PI;
        /// <summary>
        /// the value of (PI / 2). Note: the dimension isn't actually meaniningful 
        /// call it either Rad / quarter revolution or Deg / 90 (Dimensionless / 90)
        /// </summary>
        public const double PiDiv2 = Math.PI / 2.0;

        /// <summary>
        /// The number of deg in 1 radian.
        /// </summary>
        public const double DegPerRad = 180.0 / Math.PI;
        /// <summary>
        /// The number of rad in 1 degree.
        /// </summary>
        public const double RadPerDeg = Math.PI / 180;

        /// <summary>
        /// The number of hours in 1 radian.
        /// </summary>
        public const double HrPerRad = (180 / 15) / Math.PI;
        /// <summary>
        /// The number of radians in 1 hour.
        /// </summary>
        public const double RadPerHr = Math.PI / (180 / 15);

        /// <summary>
        /// The number of arc minutes in 1 radian.
        /// </summary>
        public const double ArcMinPerRad = (180 * 60) / Math.PI;
        /// <summary>
        /// The number of radians in 1 arcminute
        /// </summary>
        public const double RadPerArcMin = Math.PI / (180 * 60);

        /// <summary>
        /// The number of arcseconds in 1 radian.
        /// </summary>
        public const double ArcSecPerRad = (180 * 3600) / Math.PI;
        /// <summary>
        /// The number of radians in 1 arcsecond
        /// </summary>
        public const double RadPerArcSec = Math.PI / (180 * 3600);

        /// <summary>
        /// The number of seconds in 1 day.
        /// </summary>
        public const double SecPerDay = 60.0 * 60.0 * 24.0;
        /// <summary>
        /// The number of days in 1 second.
        /// </summary>
        public const double DayPerSec = 1.0 / (60.0 * 60.0 * 24.0);
    }
}
