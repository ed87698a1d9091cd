using System;
using System.Linq;
using AyanamshName = Calculator202x.Calculator.AyanamshName;
using Calculation = Calculator202x.Calculator.Calculation;
using NodeMode = Calculator202x.Calculator.NodeMode;
using HoroCalc202x;
using Xunit;
using static HoroCalc202x.CalcManager;

namespace HoroCalc202x.Tests
{
    public class DignityTests
    {
        private static BasicAstroFactors Delhi(DateTime local)
        {
            return Charts.Make(local, 5.5, 28.6139, 77.2090);
        }

        /// <summary>
        /// 25 March 1990, noon, Mumbai, with a custom ayanamsha that puts the Sun at the given
        /// sidereal longitude. The tropical Sun is near 4° then, so 0° and 3°20′ come out exact.
        /// </summary>
        private static BasicAstroFactors SunAt(double longitude)
        {
            var calc = new Calculation(Charts.Birth(new DateTime(1990, 3, 25, 12, 0, 0), 5.5, 19.076, 72.8777), NodeMode.Mean, AyanamshName.CUSTOM);
            // The custom ayanamsha starts at 0, so this first reading is the tropical Sun.
            calc.CustomAyanamshVal = calc.GetPlanetPos(PlanetEnu.Sun) - longitude;
            calc.Calculate();
            return new BasicAstroFactors(calc);
        }

        [Fact]
        public void MarsInSeventhWithNothingCancellingIsManglik()
        {
            // Sagittarius rising, Mars in Gemini: no own or friendly sign, no Jupiter, Venus,
            // Moon, Sun, Mercury, Saturn or Rahu with it or aspecting it.
            var basics = Delhi(new DateTime(1985, 6, 9, 20, 0, 0));

            Assert.Equal(House.Seventh, basics.GetPlanetHouse(PlanetEnu.Mars));
            Assert.Equal(CalcManager.Manglik.Present, basics.GetManglikStatus(CalculationMode.North));
        }

        [Fact]
        public void CancellationCombinationsListTheChartsCancellingPlacements()
        {
            // Scorpio rising (7th lord Venus), Mars and Venus in Aquarius in the 4th, the Moon in
            // Leo in the 10th, a kendra, and opposite Mars.
            var basics = Delhi(new DateTime(1985, 1, 10, 5, 0, 0));

            var codes = new HoroCalc202x.Manglik(basics, new Person(), CalculationMode.North)
                .GetCancellationCombinations().Select(c => c.Code);

            Assert.Equal(new[] { "VENLORD7", "MARW/ASPVEN", "MOONINKENDRA", "MARSASPJUP/MOON" }, codes);
            Assert.Equal(CalcManager.Manglik.Cancelled, basics.GetManglikStatus(CalculationMode.North));
        }

        [Fact]
        public void ShadbalaGivesPlausibleTotalsAndRanks()
        {
            var s = new Shadbala(Charts.Mumbai1990());
            s.Compute();

            var planets = Enumerable.Range((int)PlanetEnu.Sun, 7).Select(i => (PlanetEnu)i).ToList();
            foreach (var p in planets)
                Assert.InRange(s.GetTotal(p), 250, 700);
            // Ranks 1..7 in order of total, equal totals sharing a rank and skipping the next.
            var ranked = planets.OrderByDescending(s.GetTotal).ToList();
            for (int i = 0; i < ranked.Count; i++)
            {
                bool tie = i > 0 && s.GetTotal(ranked[i]) == s.GetTotal(ranked[i - 1]);
                Assert.Equal(tie ? s.GetPlanetRank(ranked[i - 1]) : i + 1, s.GetPlanetRank(ranked[i]));
            }

            // 27 Dec 1989: Jupiter opposite the Sun moves fastest, Saturn beside it slowest.
            s = new Shadbala(Charts.Make(new DateTime(1989, 12, 27), 5.5, 19.076, 72.8777));
            s.Compute();
            Assert.InRange(s.GetChesta(PlanetEnu.Jupiter), 55, 60);
            Assert.InRange(s.GetChesta(PlanetEnu.Saturn), 0, 5);
        }

        [Fact]
        public void ShadbalaHoraGoesToTheLordOfTheBirthHora()
        {
            // Friday, sunrise 06:55 in Sydney: 14:00 is in the 8th hora, Venus's.
            var s = new Shadbala(Charts.Make(new DateTime(2001, 7, 20, 14, 0, 0), 10, -33.8688, 151.2093));
            s.Compute();

            foreach (var p in Enumerable.Range((int)PlanetEnu.Sun, 7).Select(i => (PlanetEnu)i))
                Assert.Equal(p == PlanetEnu.Venus ? 60 : 0, s.GetKaala(p).Hora);
        }

        [Fact]
        public void PlanetaryWarIsASmallCorrectionOfOppositeSigns()
        {
            // Jupiter and Saturn 0.015° apart.
            var s = new Shadbala(Charts.Make(new DateTime(2020, 12, 21, 18, 0, 0), 5.5, 28.6139, 77.2090));
            s.Compute();

            double jupiter = s.GetKaala(PlanetEnu.Jupiter).Yuddha, saturn = s.GetKaala(PlanetEnu.Saturn).Yuddha;
            Assert.True(jupiter * saturn < 0);
            Assert.InRange(Math.Abs(jupiter), 0, 60);
            Assert.InRange(Math.Abs(saturn), 0, 60);
        }

        [Fact]
        public void NavamshaFollowsTheNinthPartsOfTheSign()
        {
            // 0°: first part of Aries. 3°20′: the second part starts, Taurus. 95° = 5° Cancer, a
            // movable sign counted from itself: second part, Leo. 41° = 11° Taurus, a fixed sign
            // counted from its 9th (Capricorn): fourth part, Aries. 359° = 29° Pisces, a dual sign
            // counted from its 5th (Cancer): ninth part, Pisces.
            var boundary = SunAt(10 / 3.0);
            Assert.Equal(10 / 3.0, boundary.GetPlanetPos(PlanetEnu.Sun));

            Assert.Equal(Sign.Aries, SunAt(0).GetSodashVargaRashi(Shodashvarga.Navamsha, PlanetEnu.Sun));
            Assert.Equal(Sign.Taurus, boundary.GetSodashVargaRashi(Shodashvarga.Navamsha, PlanetEnu.Sun));
            Assert.Equal(Sign.Leo, SunAt(95).GetSodashVargaRashi(Shodashvarga.Navamsha, PlanetEnu.Sun));
            Assert.Equal(Sign.Aries, SunAt(41).GetSodashVargaRashi(Shodashvarga.Navamsha, PlanetEnu.Sun));
            Assert.Equal(Sign.Pisces, SunAt(359).GetSodashVargaRashi(Shodashvarga.Navamsha, PlanetEnu.Sun));
        }

        [Fact]
        public void MarsJupiterAndSaturnAspectTheirSpecialHouses()
        {
            // Gemini rising: Jupiter in the 1st, Saturn and Rahu in Capricorn in the 8th, Mars in
            // Aquarius in the 9th.
            var basics = Charts.Mumbai1990();
            Func<PlanetEnu, int[]> aspected = pl => Enumerable.Range(1, 12).Where(h => basics.IsPlanetAspecting(pl, (House)h)).ToArray();

            Assert.Equal(new[] { 3, 4, 12 }, aspected(PlanetEnu.Mars));     // 4th, 7th, 8th from the 9th
            Assert.Equal(new[] { 5, 7, 9 }, aspected(PlanetEnu.Jupiter));   // 5th, 7th, 9th from the 1st
            Assert.Equal(new[] { 2, 5, 10 }, aspected(PlanetEnu.Saturn));   // 3rd, 7th, 10th from the 8th
            Assert.True(basics.IsPlanetAspecting(PlanetEnu.Jupiter, PlanetEnu.Mars));   // 9th
            Assert.True(basics.IsPlanetAspecting(PlanetEnu.Saturn, PlanetEnu.Venus));   // 3rd
            Assert.False(basics.IsPlanetAspecting(PlanetEnu.Saturn, PlanetEnu.Rahu));   // same sign
        }

        [Fact]
        public void PanchadhaCombinesPermanentAndTemporaryRelationships()
        {
            // Sun and Mercury in Aries, Mars in Aquarius (11th from them: temporary friend), the
            // Moon in Sagittarius (9th: temporary enemy).
            var basics = Charts.Mumbai1990();

            Assert.Equal(PlanetRelationships.ExtremeFriend, basics.GetPlanetRelationshipPanchadha(PlanetEnu.Sun, PlanetEnu.Mars));
            Assert.Equal(PlanetRelationships.Friendly, basics.GetPlanetRelationshipPanchadha(PlanetEnu.Mercury, PlanetEnu.Mars));
            Assert.Equal(PlanetRelationships.Neutral, basics.GetPlanetRelationshipPanchadha(PlanetEnu.Sun, PlanetEnu.Moon));
            Assert.Equal(PlanetRelationships.Enemic, basics.GetPlanetRelationshipPanchadha(PlanetEnu.Sun, PlanetEnu.Mercury));
            Assert.Equal(PlanetRelationships.ExtremeEnemy, basics.GetPlanetRelationshipPanchadha(PlanetEnu.Mercury, PlanetEnu.Moon));
        }
    }
}
