using System;
using HoroCalc202x;
using Xunit;
using static HoroCalc202x.CalcManager;

namespace HoroCalc202x.Tests
{
    public class ChartTests
    {
        /// <summary>
        /// Wednesday 27 April 1988, 15:50 IST, New Delhi (28°37′N, 77°13′E). Sidereal (Lahiri)
        /// longitudes from a standard ephemeris: Sun 13.7, Moon 141.7, Mercury 21.5, Venus 56.7,
        /// Mars 290.0, Jupiter 17.7, Saturn 248.6, mean Rahu 327.3, Ascendant 154.4; no body
        /// within 2° of a sign cusp, the Moon 8.3° into its nakshatra. Sunrise 05:44, sunset 18:54.
        /// </summary>
        private static BasicAstroFactors Delhi1988()
        {
            return Charts.Make(new DateTime(1988, 4, 27, 15, 50, 0), 5.5, 28.6139, 77.2090);
        }

        private static double Hours(DateTime t)
        {
            return t.Hour + t.Minute / 60.0 + t.Second / 3600.0;
        }

        [Fact]
        public void ChartGivesSignsHousesAndMoonNakshatra()
        {
            var b = Delhi1988();

            Assert.Equal(Sign.Virgo, b.GetPlanetSign(PlanetEnu.Ascendant));
            var expected = new (PlanetEnu pl, Sign sign, House house)[]
            {
                // House = sign counted from Virgo (6) as the first.
                (PlanetEnu.Sun, Sign.Aries, House.Eighth),
                (PlanetEnu.Moon, Sign.Leo, House.Twelfth),
                (PlanetEnu.Mercury, Sign.Aries, House.Eighth),
                (PlanetEnu.Venus, Sign.Taurus, House.Ninth),
                (PlanetEnu.Mars, Sign.Capricorn, House.Fifth),
                (PlanetEnu.Jupiter, Sign.Aries, House.Eighth),
                (PlanetEnu.Saturn, Sign.Sagittarius, House.Fourth),
                (PlanetEnu.Rahu, Sign.Aquarius, House.Sixth),
                (PlanetEnu.Ketu, Sign.Leo, House.Twelfth),
            };
            foreach (var e in expected)
            {
                Assert.Equal(e.sign, b.GetPlanetSign(e.pl));
                Assert.Equal(e.house, b.GetPlanetHouse(e.pl));
            }
            // 141.7 / 13.333 = 10.6, so the 11th mansion.
            Assert.Equal(Nakshatras.PurvaPhalguni, b.GetPlanetNakshatra(PlanetEnu.Moon));
        }

        [Fact]
        public void TransitFindsTheSunEnteringTaurusAfterTheBirth()
        {
            var b = Delhi1988();
            DateTime birth = b.CalcBase.BirthDetails.GetBirthDate();

            var r = new Transit(PlanetEnu.Sun, 30, 1, b).GetResult();

            Assert.InRange(r.GetPlanetPos(PlanetEnu.Sun), 30 - 1 / 60.0, 30 + 1 / 60.0);
            DateTime found = r.CalcBase.BirthDetails.GetBirthDate();
            Assert.True(found > birth);
            // The ephemeris puts the Sun at 30° (Lahiri) about 12:20 IST on 14 May 1988.
            Assert.Equal(new DateTime(1988, 5, 14), found.Date);
            // The base chart keeps its own time.
            Assert.Equal(birth, b.CalcBase.BirthDetails.GetBirthDate());

            // Backwards: the Sun at 19.3° goes back to 0.05°; the first step passes 0°.
            r = new Transit(PlanetEnu.Sun, 0.05, 1, Charts.Make(new DateTime(1990, 5, 4), 5.5, 19.076, 72.8777)).GetResult();
            Assert.InRange(r.GetPlanetPos(PlanetEnu.Sun), 0.05 - 1 / 60.0, 0.05 + 1 / 60.0);
        }

        [Fact]
        public void PanchangaAndPeriodOfTheDayFollowPositionsAndSunrise()
        {
            var b = Delhi1988();
            double sun = b.GetPlanetPos(PlanetEnu.Sun);
            double moon = b.GetPlanetPos(PlanetEnu.Moon);

            Assert.Equal((int)(moon / (40 / 3.0)) + 1, (int)b.Nakshatra);
            double elong = moon - sun < 0 ? moon - sun + 360 : moon - sun;
            Assert.Equal((int)(elong / 12) + 1, b.TithiNum);
            double sum = (sun + moon) % 360;
            Assert.Equal((int)(sum / (40 / 3.0)) + 1, (int)b.Yoga);

            double rise = Hours(b.SunriseTime);
            double set = Hours(b.SunsetTime);
            Assert.InRange(rise, 5 + 41 / 60.0, 5 + 47 / 60.0);
            Assert.InRange(set, 18 + 51 / 60.0, 18 + 57 / 60.0);

            // 15:50 is 15.833 h (read as the text "15.50" it would be 15.5 h, a period earlier).
            double born = 15 + 50 / 60.0;
            int chogadia = (int)((born - rise) / ((set - rise) / 8));
            var wednesdayDay = new[]
            {
                Chogadia.Labh, Chogadia.Amrit, Chogadia.Kaal, Chogadia.Shubh,
                Chogadia.Rog, Chogadia.Udveg, Chogadia.Char, Chogadia.Labh
            };
            Assert.Equal(wednesdayDay[chogadia], b.GetChogadia());

            int hora = (int)((born - rise) / ((set - rise) / 12));
            // Chaldean order from Wednesday's lord, Mercury.
            var fromMercury = new[]
            {
                Hora.Mercury, Hora.Moon, Hora.Saturn, Hora.Jupiter, Hora.Mars, Hora.Sun, Hora.Venus
            };
            Assert.Equal(fromMercury[hora % 7], b.GetHora());
        }

        [Fact]
        public void DayDurationReadsAsMinutesThroughMinToDec()
        {
            var b = Delhi1988();
            double minutes = (b.SunsetTime - b.SunriseTime).TotalMinutes;

            Assert.InRange(Functions.MinToDec(b.GetDayDuration()), minutes - 0.5 - 1e-6, minutes + 0.5 + 1e-6);
        }

        [Fact]
        public void RahuKaalStartsInTheWeekdaysEighthOfTheDay()
        {
            // Wednesday: the 5th eighth of the day; Monday 25 April: the 2nd.
            var wed = Delhi1988();
            var mon = Charts.Make(new DateTime(1988, 4, 25, 9, 0, 0), 5.5, 28.6139, 77.2090);
            foreach (var (b, k) in new[] { (wed, 5), (mon, 2) })
            {
                double rise = Hours(b.SunriseTime);
                double set = Hours(b.SunsetTime);
                Assert.Equal(rise + (k - 1) * (set - rise) / 8, new Daily(b).GetRahuKaalStart(), 6);
            }
        }
    }
}
