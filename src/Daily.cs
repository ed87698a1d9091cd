using System;
using static HoroCalc202x.CalcManager;

namespace HoroCalc202x
{
    /// <summary>
    /// Periods of the chart's day: chogadias, horas and Rahu kaal. Every clock value is decimal
    /// hours of local civil time, 0 up to 24.
    /// </summary>
    public class Daily
    {
        private double rise;
        private double set;
        private double dayLen;
        private double nightLen;
        private int weekday;

        /// <summary>
        /// Chogadia lords in the order Sun, Moon, Mars, Mercury, Jupiter, Venus, Saturn.
        /// </summary>
        private static readonly Chogadia[] ChogadiaOfLord =
        {
            Chogadia.Udveg, Chogadia.Amrit, Chogadia.Rog, Chogadia.Labh, Chogadia.Shubh, Chogadia.Char, Chogadia.Kaal
        };

        /// <summary>
        /// Rahu kaal's eighth of the day, Sunday to Saturday.
        /// </summary>
        private static readonly int[] RahuKaalSegment = { 8, 2, 7, 5, 6, 4, 3 };

        /// <summary>
        /// Reads sunrise and sunset once; the night is the rest of the 24 hours.
        /// </summary>
        public Daily(BasicAstroFactors b)
        {
            rise = Functions.TimeToDec(b.SunriseTime);
            set = Functions.TimeToDec(b.SunsetTime);
            dayLen = set - rise;
            nightLen = 24 - dayLen;
            weekday = (int)b.CalcBase.BirthDetails.GetBirthDate().DayOfWeek;
        }
        /// <summary>
        /// 1..8 are the day's eighths, 9..16 the night's.
        /// </summary>
        public double GetChogadiaSpan(int i)
        {
            return i <= 8 ? dayLen / 8 : nightLen / 8;
        }
        /// <summary>
        /// Day chogadias count from sunrise, night ones from sunset, wrapping past midnight.
        /// </summary>
        public double GetChogadiaStart(int i)
        {
            if (i <= 8)
                return rise + (i - 1) * dayLen / 8;
            return Wrap24(set + (i - 9) * nightLen / 8);
        }
        /// <summary>
        /// The day's lords step 5 places through the weekday order, the night's 4, starting from
        /// the weekday lord by day and the 5th from it by night.
        /// </summary>
        public static Chogadia GetChogadiaName(int i, DayOfWeek d)
        {
            int idx = i <= 8 ? ((int)d + 5 * (i - 1)) % 7 : ((int)d + 4 * (i - 8)) % 7;
            return ChogadiaOfLord[idx];
        }
        /// <summary>
        /// 1..12 are the day's twelfths, 13..24 the night's.
        /// </summary>
        public double GetHoraSpan(int i)
        {
            return i <= 12 ? dayLen / 12 : nightLen / 12;
        }
        /// <summary>
        /// Day horas count from sunrise, night ones from sunset, wrapping past midnight.
        /// </summary>
        public double GetHoraStart(int i)
        {
            if (i <= 12)
                return rise + (i - 1) * dayLen / 12;
            return Wrap24(set + (i - 13) * nightLen / 12);
        }
        /// <summary>
        /// Chaldean order from the weekday lord: Sun, Venus, Mercury, Moon, Saturn, Jupiter, Mars.
        /// </summary>
        public static Hora GetHoraName(int i, DayOfWeek d)
        {
            return (Hora)(((int)d + 5 * (i - 1)) % 7 + 1);
        }
        /// <summary>
        /// Start of the day's Rahu kaal, which lasts one eighth of the day.
        /// </summary>
        public double GetRahuKaalStart()
        {
            return rise + (RahuKaalSegment[weekday] - 1) * dayLen / 8;
        }
        private static double Wrap24(double t)
        {
            return t - 24 * Math.Floor(t / 24);
        }
    }
}
