using System;
using HoroCalc202x;
using HoroCalc202x.Muhurtha;
using Xunit;
using static HoroCalc202x.CalcManager;

namespace HoroCalc202x.Tests
{
    /// <summary>
    /// Regression cases for corrected calculations: kuta tables, tara count, chart factors, KP sub
    /// starts and Pars Fortuna, Mudda dasha, Panchapakshi night yamas, Paksha bala and muhurta elements.
    /// </summary>
    public class RegressionTests
    {
        // Noon IST in Mumbai on the given day.
        static BasicAstroFactors Noon(int y, int m, int d)
        {
            return Charts.Make(new DateTime(y, m, d, 12, 0, 0), 5.5, 19.076, 72.8777);
        }

        [Fact]
        public void MarriageKutaTables()
        {
            // Both Moons in Pisces.
            Assert.Equal(7, new Marriage(Noon(1990, 1, 3), Noon(1990, 1, 4)).RasiKuta.Score);
            // Boy's Moon in Libra (Venus), girl's in Aquarius (Saturn): friends, but 5/9 signs apart.
            var m = new Marriage(Noon(1990, 1, 19), Noon(1990, 1, 2));
            Assert.Equal(5, m.GrahaMaitriKuta.Score);
            Assert.Equal(0, m.RasiKuta.Score);
            // Boy's Moon in Uttarashada (Mongoose), girl's in Shravana (Monkey).
            Assert.Equal(2, new Marriage(Noon(1990, 1, 26), Noon(1990, 1, 27)).YoniKuta.Score);
            // Boy in Purvashada (20), girl in Pushya (8): the pair 8-20 read the other way.
            Assert.Equal(0, new Marriage(Charts.Mumbai1990(), Noon(1990, 1, 12)).VedhaKuta.Score);
        }

        [Fact]
        public void TaraCountWrapsPastRevati()
        {
            Assert.Equal(Tara.Vipat, Functions.GetTara(Nakshatras.Magha, Nakshatras.Kruttika));
            Assert.False(Functions.IsTaraCompatible(Nakshatras.Magha, Nakshatras.Kruttika));
        }

        [Fact]
        public void ChartFactors()
        {
            // Sun in Cancer.
            Assert.Equal(SunAyan.DakshinaAyan, Noon(1990, 8, 1).GetSunAyan());
            var b = Charts.Mumbai1990();
            Assert.Equal(2, b.GetNakshatraPad(270, true));
            // Mercury in Aries: Mars is neutral to Mercury.
            Assert.Equal(PlanetPlacementState.Neutral, b.GetPlanetPlacementState(PlanetEnu.Mercury));
            // The 4th house is empty, its lord Mercury sits in the 11th, and both benefics and
            // malefics aspect it: +2 - 2.
            Assert.Equal(0, b.GetHouseStrength(House.Fourth));
        }

        [Fact]
        public void KpSubStartsAndParsFortuna()
        {
            Assert.Equal(330, Krishnamurthy.GetLongiFromSub(229));
            Assert.Equal(270, Krishnamurthy.GetLongiFromSub(189));
            for (int n = 3; n <= 249; n++)
            {
                Assert.True(Krishnamurthy.GetLongiFromSub(n) > Krishnamurthy.GetLongiFromSub(n - 1), "sub " + n);
            }

            var b = Charts.Mumbai1990();
            double expected = Functions.Expunger360(b.GetPlanetPos(PlanetEnu.Ascendant) + b.GetPlanetPos(PlanetEnu.Moon) - b.GetPlanetPos(PlanetEnu.Sun));
            Assert.Equal(expected, new Krishnamurthy(b).ParsFortuna, 9);
        }

        [Fact]
        public void MuddaDashaOfAnAshwiniBirthStartsWithKetu()
        {
            var ashwini = Charts.Make(new DateTime(1990, 1, 5, 18, 0, 0), 5.5, 19.076, 72.8777);
            Assert.Equal(PlanetEnu.Ketu, new Varshafala(ashwini, 0).GetMuddaVimShot()[0].Lord);
        }

        [Fact]
        public void PanchapakshiNightYamasFallInTheNight()
        {
            var r = new PanchPakshi.DayReport(6.2, 18.6, 6.25, PanchPakshi.MoonStatus.BrightHalf, DayOfWeek.Monday, PanchPakshi.Bird.Crow);
            for (int i = 5; i < 10; i++)
            {
                Assert.True(r.Activities[i].ActivityMain.Start >= r.SunSet - 1e-9, "start " + i);
                Assert.True(r.Activities[i].ActivityMain.End <= r.SunRise2 + 24 + 1e-9, "end " + i);
            }
        }

        [Fact]
        public void PakshaBalaOfABeneficFallsAsTheMoonWanes()
        {
            Func<BasicAstroFactors, double> paksha = b =>
            {
                var s = new Shadbala(b);
                s.Compute();
                return s.GetKaala(PlanetEnu.Jupiter).Paksha;
            };
            // Moon 200° and 339° ahead of the Sun.
            Assert.True(paksha(Noon(1990, 6, 10)) > paksha(Noon(1990, 6, 21)));
        }

        [Fact]
        public void MuhurtaJamitraAndSunTransit()
        {
            // Moon in Cancer (5th house); Venus and Rahu in Capricorn; 7th and 9th houses empty.
            Assert.Equal("BAD", new ElementsMarriage.Jamitra(Noon(1990, 1, 12)).ResultID);
            // Sun in Libra, 11th from the natal Moon in Sagittarius.
            Assert.Equal("GOOD", new Elements.SunTransit(Noon(1990, 11, 1), Charts.Mumbai1990()).ResultID);
            // Monday's poison ghatis start 2 ghatis (0.8 h) after sunrise and last 1.6 h.
            Assert.Equal("BAD", new Elements.VishGhatiDay(6, DayOfWeek.Monday, 7).ResultID);
        }
    }
}
