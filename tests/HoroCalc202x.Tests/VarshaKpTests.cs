/*
 * Checks the year chart built from the Mumbai 1990 natal chart for year 36 and its three period
 * lists, then the ordering of the KP sub-sub longitudes and the sub and sub-sub lords found at
 * 21°.
 */
using System;
using System.Linq;
using HoroCalc202x;
using Xunit;
using static HoroCalc202x.CalcManager;

namespace HoroCalc202x.Tests
{
    public class VarshaKpTests
    {
        [Fact]
        public void VarshaphalaGivesTheYearChartAndItsPeriods()
        {
            var basics = Charts.Mumbai1990();
            var varsha = new Varshafala(basics, 36);

            // The year chart is the solar return nearest the anniversary; year 0 is the birth.
            DateTime birth = basics.CalcBase.BirthDetails.GetBirthDate();
            DateTime start = varsha.BasicsVarsha.CalcBase.BirthDetails.GetBirthDate();
            // The year chart's start must lie within four days either side of the 36th birthday,
            // and its Sun within 0.05° of the natal Sun.
            Assert.InRange((start - birth.AddYears(36)).TotalDays, -4, 4);
            Assert.InRange(Functions.Expunger360(varsha.BasicsVarsha.GetPlanetPos(PlanetEnu.Sun) - basics.GetPlanetPos(PlanetEnu.Sun) + 180) - 180, -0.05, 0.05);
            // For year 0 the start is exactly the birth moment.
            Assert.Equal(birth, new Varshafala(basics, 0).BasicsVarsha.CalcBase.BirthDetails.GetBirthDate());

            var mudda = varsha.GetMuddaVimShot();
            // Nine Mudda periods run back to back from the year start, and their spans add to
            // 365.2564 days.
            Assert.Equal(9, mudda.Count);
            Assert.Equal(start, mudda[0].Start);
            for (int i = 1; i < mudda.Count; i++)
            {
                Assert.Equal(mudda[i - 1].End, mudda[i].Start);
            }
            Assert.Equal(365.2564, mudda.Sum(m => m.Span), 6);

            var order = new[] { PlanetEnu.Moon, PlanetEnu.Sun, PlanetEnu.Jupiter, PlanetEnu.Mars, PlanetEnu.Mercury, PlanetEnu.Saturn, PlanetEnu.Venus, PlanetEnu.Rahu };
            var yogini = varsha.GetMuddaYogini();
            Assert.Equal(8, yogini.Count);
            // The eight Yogini periods follow the listed order cyclically from whichever planet
            // opens them: if Mars (index 3) opens, the sixth period is (3 + 5) % 8 = 0, the Moon.
            int first = Array.IndexOf(order, yogini[0].Planet);
            Assert.True(first >= 0);
            for (int i = 0; i < 8; i++)
            {
                Assert.Equal(order[(first + i) % 8], yogini[i].Planet);
            }
            var patyayini = varsha.GetPatyayini();
            for (int i = 1; i < 8; i++)
            {
                Assert.Equal(yogini[i - 1].End, yogini[i].Start);
                Assert.Equal(patyayini[i - 1].End, patyayini[i].Start);
            }
            // Patyayini periods also run back to back, and the eighth ends 365.2564 days after the
            // start to within a second.
            Assert.Equal(start.AddDays(365.2564), patyayini[7].End, TimeSpan.FromSeconds(1));
        }

        [Fact]
        public void KpSubLordsAndSubSubLongitudes()
        {
            // Ketu's part of Ketu's sub of Ashwini: 13°20' x 7/120 x 7/120.
            Assert.Equal(13.333333333333334 * 7 / 120 * 7 / 120, Krishnamurthy.GetLongiFromSubSub(1), 6);
            // Each of the 27 × 81 = 2187 sub-sub starts must lie strictly after the one before it.
            for (int n = 2; n <= 27 * 81; n++)
            {
                Assert.True(Krishnamurthy.GetLongiFromSubSub(n) > Krishnamurthy.GetLongiFromSubSub(n - 1), "sub-sub " + n);
            }

            // 21° is Bharani (Venus), 7°40' in: past the Venus, Sun, Moon, Mars and Rahu subs
            // (6°46'40"), inside Jupiter's (1°46'40" long); 0°53'20" into it, past Jupiter,
            // Saturn, Mercury and Ketu (0°52'27"), inside Venus.
            var kp = new Krishnamurthy(Charts.Mumbai1990());
            Assert.Equal(PlanetEnu.Jupiter, kp.GetSubLord(21));
            Assert.Equal(PlanetEnu.Venus, kp.GetSubSubLord(21));
        }
    }
}
