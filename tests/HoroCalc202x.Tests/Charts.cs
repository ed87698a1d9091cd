/*
 * Turns a local birth time, time-zone offset and decimal latitude and longitude into the library's
 * birth record. It then wraps that record in a mean-node, Lahiri calculation and its chart
 * factors, and Mumbai1990 gives one fixed chart for the test classes to reuse.
 */
using System;
using Calculator202x.Calculator;
using HoroCalc202x;

namespace HoroCalc202x.Tests
{
    /// <summary>
    /// Builds charts the way a caller does: BirthDetailsStru, Calculation, BasicAstroFactors.
    /// </summary>
    public static class Charts
    {
        public static Calculation.BirthDetailsStru Birth(DateTime local, double zone, double lat, double lon)
        {
            var birth = new Calculation.BirthDetailsStru();
            birth.SetBirthDate(local);
            birth.TimeZone = zone;
            birth.LatDeg = (int)lat;
            // Whole degrees are truncated toward zero and the remainder is rounded to minutes:
            // 19.076 gives 19° 5′ (0.076 × 60 = 4.56), and -33.8688 gives -33° and -52′, both
            // carrying the sign.
            birth.LatMT = (int)Math.Round((lat - (int)lat) * 60);
            birth.LongDeg = (int)lon;
            birth.LongMT = (int)Math.Round((lon - (int)lon) * 60);
            return birth;
        }

        public static CalcManager.BasicAstroFactors Make(DateTime local, double zone, double lat, double lon)
        {
            return new CalcManager.BasicAstroFactors(new Calculation(Birth(local, zone, lat, lon), NodeMode.Mean, AyanamshName.LAHIRI));
        }

        /// <summary>
        /// 14 May 1990, 08:30 IST, Mumbai.
        /// </summary>
        public static CalcManager.BasicAstroFactors Mumbai1990()
        {
            return Make(new DateTime(1990, 5, 14, 8, 30, 0), 5.5, 19.076, 72.8777);
        }
    }
}
