using System;
using System.Collections.Generic;

namespace HoroCalc202x
{
    public partial class CalcManager
    {
        public partial class BasicAstroFactors
        {
            /// <summary>
            /// Sidereal longitude in decimal degrees, as the engine gives it for the chart's current
            /// time. Ayanamsh gives the ayanamsha itself.
            /// </summary>
            public double GetPlanetPos(PlanetEnu p)
            {
                return CalcBase.GetPlanetPos(p);
            }
            /// <summary>
            /// Same as Functions.GetNakshatra, except that Abhijit (276°40′ to 280°53′20″, both ends
            /// inclusive) is returned when it is asked for.
            /// </summary>
            public static Nakshatras GetNakshatra(double l, bool includeAbhijit)
            {
                if (includeAbhijit && l >= 276.666666666667 && l <= 280.8888888889)
                    return Nakshatras.Abhijit;
                return Functions.GetNakshatra(l);
            }

            #region Panchanga of the Moon

            /// <summary>
            /// The Moon's nakshatra, 1..27. Abhijit is never returned.
            /// </summary>
            public Nakshatras Nakshatra
            {
                get
                {
                    _NakshatraNum = (int)GetPlanetNakshatra(PlanetEnu.Moon);
                    return (Nakshatras)(int)_NakshatraNum;
                }
            }
            /// <summary>
            /// 1..15 Shukla Pratipada to Purnima, 16..29 Krishna Pratipada to Chaturdashi, 30
            /// Amavasya: one tithi for every 12° the Moon is ahead of the Sun.
            /// </summary>
            public int TithiNum
            {
                get
                {
                    double e = Normalise360(GetPlanetPos(PlanetEnu.Moon) - GetPlanetPos(PlanetEnu.Sun));
                    _TithiNum = Math.Min((int)(e / 12) + 1, 30);
                    return _TithiNum;
                }
            }
            /// <summary>
            /// The nitya yoga, 1..27: one for every 13°20′ of the Sun and Moon's summed longitude.
            /// </summary>
            public YogaSS Yoga
            {
                get
                {
                    double s = Normalise360(GetPlanetPos(PlanetEnu.Sun) + GetPlanetPos(PlanetEnu.Moon));
                    return (YogaSS)Math.Min((int)(s / (360 / 27.0)) + 1, 27);
                }
            }
            /// <summary>
            /// The Moon sign (rashi).
            /// </summary>
            public Sign Sign
            {
                get
                {
                    _SignNum = (int)GetPlanetSign(PlanetEnu.Moon);
                    return (Sign)(int)_SignNum;
                }
            }
            /// <summary>
            /// From the Moon sign. Sagittarius and Capricorn change class at 15° of the sign.
            /// </summary>
            public Vasya Vasya
            {
                get
                {
                    Sign s = this.Sign;
                    // Degree in the sign measured from the same sign GetPlanetSign gives, so a cusp
                    // reads as 30° of the earlier sign.
                    double d = GetPlanetPos(PlanetEnu.Moon) - 30 * ((int)s - 1);
                    switch (s)
                    {
                        case Sign.Gemini:
                        case Sign.Virgo:
                        case Sign.Libra:
                        case Sign.Aquarius:
                            return Vasya.Manav;
                        case Sign.Cancer:
                        case Sign.Pisces:
                            return Vasya.Jalchar;
                        case Sign.Leo:
                            return Vasya.Vanachar;
                        case Sign.Scorpio:
                            return Vasya.Keet;
                        case Sign.Sagittarius:
                            return d < 15 ? Vasya.Manav : Vasya.Chatuspad;
                        case Sign.Capricorn:
                            return d < 15 ? Vasya.Chatuspad : Vasya.Jalchar;
                    }
                    // Aries and Taurus, and 0° exactly, which GetPlanetSign casts to 0.
                    return Vasya.Chatuspad;
                }
            }
            /// <summary>
            /// The Yoni enum is in nakshatra order, so the Moon's nakshatra gives it directly.
            /// </summary>
            public Yoni Yoni
            {
                get
                {
                    return (Yoni)(int)Nakshatra;
                }
            }
            /// <summary>
            /// Deva, Manushya or Rakshasha by the Moon's nakshatra.
            /// </summary>
            public Gana Gana
            {
                get
                {
                    switch ((int)Nakshatra)
                    {
                        case 1: case 5: case 7: case 8: case 13: case 15: case 17: case 22: case 27:
                            return Gana.Deva;
                        case 2: case 4: case 6: case 11: case 12: case 20: case 21: case 25: case 26:
                            return Gana.Manushya;
                    }
                    return Gana.Rakshasha;
                }
            }
            /// <summary>
            /// From the Moon sign. The South mode uses the same table as the North.
            /// </summary>
            public Varna GetVarna(CalculationMode m)
            {
                switch (this.Sign)
                {
                    case Sign.Cancer:
                    case Sign.Scorpio:
                    case Sign.Pisces:
                        return Varna.Brahmin;
                    case Sign.Taurus:
                    case Sign.Virgo:
                    case Sign.Capricorn:
                        return Varna.Vaishya;
                    case Sign.Gemini:
                    case Sign.Libra:
                    case Sign.Aquarius:
                        return Varna.Shudra;
                }
                // Aries, Leo and Sagittarius, and 0° exactly (the start of Aries).
                return Varna.Kshatriya;
            }
            /// <summary>
            /// Bhu-shayana: counted inclusively from the Sun's nakshatra, the Moon's is the 5th, 7th,
            /// 9th, 12th, 19th or 26th.
            /// </summary>
            public bool IsEarthSleeping()
            {
                int c = (((int)GetPlanetNakshatra(PlanetEnu.Moon) - (int)GetPlanetNakshatra(PlanetEnu.Sun) + 27) % 27) + 1;
                return c == 5 || c == 7 || c == 9 || c == 12 || c == 19 || c == 26;
            }

            #endregion

            #region Sunrise, sunset and the day

            /// <summary>
            /// Sunrise on the chart's date at its place, in the chart's local civil time.
            /// </summary>
            public DateTime SunriseTime
            {
                get
                {
                    _SunRiseTime = GetSunEvent(true);
                    return _SunRiseTime;
                }
            }
            /// <summary>
            /// Sunset on the chart's date at its place, in the chart's local civil time.
            /// </summary>
            public DateTime SunsetTime
            {
                get
                {
                    _SunSetTime = GetSunEvent(false);
                    return _SunSetTime;
                }
            }
            /// <summary>
            /// True when the birth lies from sunrise up to (not including) sunset.
            /// </summary>
            public bool IsDayBirth()
            {
                TimeSpan birth = CalcBase.BirthDetails.GetBirthDate().TimeOfDay;
                return SunriseTime.TimeOfDay <= birth && birth < SunsetTime.TimeOfDay;
            }
            /// <summary>
            /// Sunrise to sunset as h.mm (12 h 34 m gives 12.34), the form Shadbala reads through
            /// Functions.MinToDec.
            /// </summary>
            public double GetDayDuration()
            {
                return MinutesToHMM(GetDayMinutes());
            }
            /// <summary>
            /// The rest of the 24 hours, as h.mm.
            /// </summary>
            public double GetNightDuration()
            {
                return MinutesToHMM(1440 - GetDayMinutes());
            }
            /// <summary>
            /// Local mean time against zone time, as non-negative m.ss (21 min 12 s gives 21.12):
            /// 4 minutes for every degree between the place and the zone's meridian.
            /// </summary>
            public double GetLTCorrection()
            {
                double lon = CalcBase.BirthDetails.LongDeg + CalcBase.BirthDetails.LongMT / 60.0;
                double minutes = Math.Abs(lon - 15 * CalcBase.BirthDetails.TimeZone) * 4;
                int s = (int)Math.Round(minutes * 60);
                return s / 60 + (s % 60) / 100.0;
            }
            /// <summary>
            /// The lord of the weekday, Sunday the Sun to Saturday Saturn.
            /// </summary>
            public PlanetEnu GetWeekdayLord(DayOfWeek d)
            {
                switch (d)
                {
                    case DayOfWeek.Monday:
                        return PlanetEnu.Moon;
                    case DayOfWeek.Tuesday:
                        return PlanetEnu.Mars;
                    case DayOfWeek.Wednesday:
                        return PlanetEnu.Mercury;
                    case DayOfWeek.Thursday:
                        return PlanetEnu.Jupiter;
                    case DayOfWeek.Friday:
                        return PlanetEnu.Venus;
                    case DayOfWeek.Saturday:
                        return PlanetEnu.Saturn;
                }
                return PlanetEnu.Sun;
            }

            #endregion

            #region Motion, declination and periods

            /// <summary>
            /// Signed degrees per hour, negative when retrograde: the change over the next hour,
            /// from a separate calculation so that CalcBase keeps its time.
            /// </summary>
            public double GetPlanetSpeed(PlanetEnu p)
            {
                Calculator202x.Calculator.Calculation copyCalc = new Calculator202x.Calculator.Calculation(CalcBase.BirthDetails, CalcBase.RahuKetuMode, CalcBase.AyanType);
                if (copyCalc.AyanType == Calculator202x.Calculator.AyanamshName.CUSTOM)
                    copyCalc.CustomAyanamshVal = CalcBase.CustomAyanamshVal;
                copyCalc.BirthDetails.SetBirthDate(copyCalc.BirthDetails.GetBirthDate().AddHours(1));
                copyCalc.Calculate();
                double d = Normalise360(copyCalc.GetPlanetPos(p) - GetPlanetPos(p));
                if (d > 180)
                    d -= 360;
                return d / 1.0;
            }
            /// <summary>
            /// Degree within the sign, 0 up to 30.
            /// </summary>
            public double GetPlanetKrishamsha(PlanetEnu p)
            {
                double pos = GetPlanetPos(p);
                return pos - 30 * Math.Floor(pos / 30);
            }
            /// <summary>
            /// Size of the declination in degrees (never negative), from the sayana longitude with
            /// an obliquity of 23.45° and the ecliptic latitude ignored. The class gives its side.
            /// </summary>
            public double GetPlanetDeclination(PlanetEnu p)
            {
                return Math.Abs(GetDeclinationSigned(p));
            }
            /// <summary>
            /// North or South of the equator, Zero on it.
            /// </summary>
            public DeclinationClass GetPlanetDeclinationClass(PlanetEnu p)
            {
                double dec = GetDeclinationSigned(p);
                if (Math.Abs(dec) < 1e-9)
                    return DeclinationClass.Zero;
                return dec > 0 ? DeclinationClass.North : DeclinationClass.South;
            }
            /// <summary>
            /// Vimshottari dasha years (120 in all); the same values as Krishnamurthy's PlanetData.
            /// Other bodies give 0.
            /// </summary>
            public double GetVimSotPeriods(PlanetEnu p)
            {
                switch (p)
                {
                    case PlanetEnu.Ketu:
                        return 7;
                    case PlanetEnu.Venus:
                        return 20;
                    case PlanetEnu.Sun:
                        return 6;
                    case PlanetEnu.Moon:
                        return 10;
                    case PlanetEnu.Mars:
                        return 7;
                    case PlanetEnu.Rahu:
                        return 18;
                    case PlanetEnu.Jupiter:
                        return 16;
                    case PlanetEnu.Saturn:
                        return 19;
                    case PlanetEnu.Mercury:
                        return 17;
                }
                return 0;
            }

            #endregion

            #region Private helpers

            /// <summary>
            /// Brings an angle into [0, 360).
            /// </summary>
            private static double Normalise360(double a)
            {
                a = a - 360 * Math.Floor(a / 360);
                return a >= 360 ? 0 : a;
            }
            private static double MinutesToHMM(int m)
            {
                return m / 60 + (m % 60) / 100.0;
            }
            private int GetDayMinutes()
            {
                return (int)Math.Round((SunsetTime - SunriseTime).TotalMinutes);
            }
            private double GetDeclinationSigned(PlanetEnu p)
            {
                double tropical = Functions.Expunger360(GetPlanetPos(p) + GetPlanetPos(PlanetEnu.Ayanamsh));
                return Math.Asin(Math.Sin(23.45 * Math.PI / 180) * Math.Sin(tropical * Math.PI / 180)) * 180 / Math.PI;
            }
            /// <summary>
            /// Upper limb with refraction (-0.833°). Declination and equation of time are taken at
            /// the local solar noon of the chart's date (low-precision solar formulas, good to about
            /// a minute). Polar day or night gives 06:00 or 18:00.
            /// </summary>
            private DateTime GetSunEvent(bool rise)
            {
                var bd = CalcBase.BirthDetails;
                DateTime date = bd.GetBirthDate().Date;
                double lat = (bd.LatDeg + bd.LatMT / 60.0) * Math.PI / 180;
                double lon = bd.LongDeg + bd.LongMT / 60.0;
                // Days from J2000.0 at the local solar noon, in universal time.
                double n = (date - new DateTime(2000, 1, 1, 12, 0, 0)).TotalDays + 0.5 - lon / 360;
                double g = (357.529 + 0.98560028 * n) * Math.PI / 180;
                double q = 280.459 + 0.98564736 * n;
                double l = (q + 1.915 * Math.Sin(g) + 0.020 * Math.Sin(2 * g)) * Math.PI / 180;
                double eps = (23.439 - 0.00000036 * n) * Math.PI / 180;
                double ra = Math.Atan2(Math.Cos(eps) * Math.Sin(l), Math.Cos(l)) * 180 / Math.PI;
                double dec = Math.Asin(Math.Sin(eps) * Math.Sin(l));
                // Equation of time in hours (apparent minus mean solar time).
                double eot = Normalise360(q - ra);
                if (eot > 180)
                    eot -= 360;
                eot /= 15;
                double noon = 12 - lon / 15 - eot + bd.TimeZone;
                double cosH = (Math.Sin(-0.833 * Math.PI / 180) - Math.Sin(lat) * Math.Sin(dec)) / (Math.Cos(lat) * Math.Cos(dec));
                if (cosH < -1 || cosH > 1 || double.IsNaN(cosH))
                    return date.AddHours(rise ? 6 : 18);
                double h = Math.Acos(cosH) * 180 / Math.PI / 15;
                double t = rise ? noon - h : noon + h;
                return date.AddSeconds(Math.Round(t * 3600));
            }

            #endregion
        }
    }
}
