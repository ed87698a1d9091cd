using System;
using System.Collections.Generic;
using System.Linq;
using HoroCalc202x.Muhurtha;
using Xunit;
using static HoroCalc202x.CalcManager;
using Activity = HoroCalc202x.PanchPakshi.Activity;
using Bird = HoroCalc202x.PanchPakshi.Bird;
using BirdRelationship = HoroCalc202x.PanchPakshi.BirdRelationship;
using Gem = HoroCalc202x.Gemstone.Gem;
using MoonStatus = HoroCalc202x.PanchPakshi.MoonStatus;

namespace HoroCalc202x.Tests
{
    /// <summary>
    /// End-to-end tests of marriage matching, gemstones, numerology, Panchapakshi and muhurta, run
    /// the way a caller runs them; expected values are worked by hand from the rules.
    /// </summary>
    public class FeatureTests
    {
        /// <summary>
        /// Girl of the marriage test: 3 Nov 1992, 21:15 IST, Delhi (Moon 301.6°, Dhanistha,
        /// Aquarius).
        /// </summary>
        static BasicAstroFactors Delhi1992()
        {
            return Charts.Make(new DateTime(1992, 11, 3, 21, 15, 0), 5.5, 28.6139, 77.209);
        }

        static double[] Scores(HoroCalc202x.Marriage m)
        {
            return new HoroCalc202x.Marriage.IGuna[]
            {
                m.VarnaKuta, m.VashyaKuta, m.TaraKuta, m.YoniKuta, m.GrahaMaitriKuta, m.GanaKuta,
                m.RasiKuta, m.NadiKuta, m.RajjuKuta, m.MahendraKuta, m.StreeDeerghaKuta, m.VedhaKuta
            }.Select(k => k.Score).ToArray();
        }

        [Fact]
        public void Marriage_ScoresTheTwelveKutasAndTotalsTheFirstEight()
        {
            // Boy: Moon 256.6° (16.6° Sagittarius, Purvashada 20). Girl: Moon in Aquarius,
            // Dhanistha 23.
            var boy = Charts.Mumbai1990();
            var girl = Delhi1992();
            var match = new HoroCalc202x.Marriage(boy, girl);
            // Varna Kshatriya <= Shudra 1; Vashya Chatuspad (Sag past 15°) x Manav 0.5; Tara: 25th
            // from the girl (7, Naidhana) 1.5; Yoni Monkey x Lion 3; Maitri Jupiter x Saturn 3;
            // Gana Manushya x Rakshasa 0; Rasi 3/11 7; Nadi both Madhya 0; total 16. Rajju Waist
            // x Head 1; Mahendra 4th 1; Stree Deergha 4th (not past 7) 0; Vedha 20-23 none 1.
            Assert.Equal(new double[] { 1, 0.5, 1.5, 3, 3, 0, 7, 0, 1, 1, 0, 1 }, Scores(match));
            Assert.Equal(16, match.Total);
            Assert.Equal(36, match.MaxTotal);
            Assert.Equal(CalcManager.Manglik.Cancelled, match.ManglikBoy);
            Assert.Equal(CalcManager.Manglik.Present, match.ManglikGirl);
            match.ComputeManglikNoVenus();
            Assert.Equal(boy.GetManglikStatusNoVenus(CalculationMode.North), match.ManglikBoy);
            Assert.Equal(girl.GetManglikStatusNoVenus(CalculationMode.North), match.ManglikGirl);

            // A chart with itself: every table's same-value cell, the same nadi and rajju fail,
            // the count of 28 misses Mahendra and passes Stree Deergha.
            var self = new HoroCalc202x.Marriage(girl, girl);
            Assert.Equal(new double[] { 1, 2, 3, 4, 5, 6, 7, 0, 0, 0, 1, 1 }, Scores(self));
            Assert.Equal(28, self.Total);
        }

        [Fact]
        public void Gemstone_LeoAscendantGivesItsSignGemsOrTheNodeInTheAreasHouse()
        {
            // 15 Jun 1998, Mumbai: the mean Rahu is in Leo all day; take the middle of the hours
            // that Leo rises, so Rahu sits in the 1st house and Ketu in the 7th.
            var leo = Enumerable.Range(0, 96)
                .Select(q => Charts.Make(new DateTime(1998, 6, 15).AddMinutes(15 * q), 5.5, 19.076, 72.8777))
                .Where(b => b.GetPlanetSign(PlanetEnu.Ascendant) == Sign.Leo).ToList();
            var chart = leo[leo.Count / 2];
            Assert.Equal(House.First, chart.GetPlanetHouse(PlanetEnu.Rahu));
            var gems = new Gemstone(chart, new Person(), CalculationMode.North);
            var modes = new[]
            {
                Gemstone.Mode.Mind, Gemstone.Mode.Body, Gemstone.Mode.Income, Gemstone.Mode.Child, Gemstone.Mode.Luck,
                Gemstone.Mode.Family
            };
            Assert.Equal(new[] { Gem.Ruby, Gem.Ruby, Gem.Emerald, Gem.YellowSapphire, Gem.Coral, Gem.YellowSapphire },
                modes.Select(m => gems.GetGemstone(m, false)));
            // Rahu in the 1st takes Mind and Body, Ketu in the 7th takes Family.
            Assert.Equal(new[] { Gem.Hessonite, Gem.Hessonite, Gem.Emerald, Gem.YellowSapphire, Gem.Coral, Gem.CatsEye },
                modes.Select(m => gems.GetGemstone(m, true)));
        }

        [Fact]
        public void Numerology_ReducesToOneDigitAndLooksUpTheOneSidedTable()
        {
            Assert.Equal(new long[] { 7, 9, 2, 1, 0 }, new long[] { 1987, 9, 38, 1000000, 0 }.Select(Numerology.Reduceto9));
            var pairs = new (long, long, Numerology.Compatibility)[]
            {
                (2, 8, Numerology.Compatibility.Enemies),
                (8, 2, Numerology.Compatibility.Neutral),
                (1, 5, Numerology.Compatibility.Enemies),
                (5, 1, Numerology.Compatibility.Neutral),
                (3, 9, Numerology.Compatibility.Friends),
                (29, 11, Numerology.Compatibility.Friends),  // 29 -> 2, 11 -> 2
                (1987, 16, Numerology.Compatibility.Friends),  // 7 and 7
                (0, 5, Numerology.Compatibility.Neutral)       // 0 is not reduced and matches no row
            };
            foreach (var (a, b, expected) in pairs)
            {
                Assert.Equal(expected, Numerology.GetNumberCompatibility(a, b));
            }
        }

        [Fact]
        public void PanchPakshi_BirthBirdBirdRelationsAndDayReport()
        {
            // Moon in Purvashada on tithi 19 (Krishna Chaturthi): the dark-half bird of that group.
            var chart = Charts.Mumbai1990();
            Assert.Equal(Bird.Owl, PanchPakshi.GetPanchaPakshi(chart.Nakshatra, chart.TithiNum));
            Assert.Equal(MoonStatus.DarkHalf, PanchPakshi.GetMoonStatus(chart.TithiNum));
            Assert.Equal(MoonStatus.BrightHalf, PanchPakshi.GetMoonStatus(15));
            Assert.Equal(BirdRelationship.Friend, PanchPakshi.GetBirdRelationship(Bird.Vulture, Bird.Owl, MoonStatus.BrightHalf));
            Assert.Equal(BirdRelationship.Enemy, PanchPakshi.GetBirdRelationship(Bird.Vulture, Bird.Owl, MoonStatus.DarkHalf));
            Assert.Equal(BirdRelationship.Neutral, PanchPakshi.GetBirdRelationship(Bird.Crow, Bird.Crow, MoonStatus.DarkHalf));

            // Sunday, bright half, sunrise 6, sunset 18, next sunrise 6: ten yamas of 2.4 h.
            var report = new PanchPakshi.DayReport(6, 18, 6, MoonStatus.BrightHalf, DayOfWeek.Sunday, Bird.Vulture);
            Assert.Equal(Bird.Vulture, report.Ruling);
            Assert.Equal(Bird.Owl, report.Immune);
            Assert.Equal(10, report.Activities.Count);
            Assert.Equal(new[] { 6, 8.4, 10.8, 13.2, 15.6, 18, 20.4, 22.8, 25.2, 27.6 },
                report.Activities.Select(a => Math.Round(a.ActivityMain.Start, 6)));
            // Day: Sunday's first bird is the Vulture itself, so it starts Eating and walks the
            // day order. Night: the first bird is Crow, the Vulture is 2 on in Crow, Owl,
            // Vulture..., so it starts 2 on in Eating, Ruling, Dying, Walking, Sleeping.
            var activities = new[]
            {
                Activity.Eating, Activity.Walking, Activity.Ruling, Activity.Sleeping, Activity.Dying,
                Activity.Dying, Activity.Walking, Activity.Sleeping, Activity.Eating, Activity.Ruling
            };
            Assert.Equal(activities, report.Activities.Select(a => a.ActivityMain.Activity));

            // The first yama's sub-periods: birds from the Vulture on, shares of 2.4 h.
            var sub = report.Activities[0].ActivitiesSub;
            Assert.Equal(new[] { Bird.Vulture, Bird.Owl, Bird.Crow, Bird.Rooster, Bird.Peacock },
                sub.Select(s => s.Bird));
            Assert.Equal(6 + 2.4 * 0.20833, sub[0].End, 6);
            Assert.Equal(8.4, sub[4].End, 3);
        }

        [Fact]
        public void Muhurta_ScoreAddsTheFactorsTenPerGoodYogaAndLessSevenPerBadOne()
        {
            // Monday 25 Nov 2024, 10:00 at Mumbai: tithi 25 (Purna), Moon 152.5° in Uttara
            // Phalguni (12), Virgo; Sun 219.2° (9.2° Scorpio, no baana) in Anuradha (17).
            var moment = Charts.Make(new DateTime(2024, 11, 25, 10, 0, 0), 5.5, 19.076, 72.8777);
            var natal = Charts.Mumbai1990(); // Moon in Purvashada (20), Sagittarius
            var muhurta = new HoroCalc202x.Muhurtha.Muhurtha(moment) { Yogas = new MuhurthaYogas(moment) };
            muhurta.Elements.Add(new Elements.Tithi(new List<int> { 5, 10, 15, 20, 25, 30 }, moment));
            muhurta.Elements.Add(new Elements.Weekday(new List<DayOfWeek> { DayOfWeek.Thursday }, moment));
            muhurta.Elements.Add(new Elements.TaraStrength(moment, natal));
            muhurta.Elements.Add(new Elements.MoonStrength(moment, natal));
            // Tithi listed 15; Monday not listed 7; star 12 is the 20th from 20, tara 2 (Sampat)
            // 10; Virgo is the 10th sign from Sagittarius 15.
            Assert.Equal(new[] { 15, 7, 10, 15 }, muhurta.Elements.Select(e => e.Score));
            // The Sun's star is the 6th from the Moon's: Ravi (+10) and Vidal (6 mod 7 = 6, -7);
            // no tithi-weekday, star-weekday or other yoga holds.
            Assert.True(muhurta.Yogas.Ravi);
            Assert.True(muhurta.Yogas.VidalYoga);
            Assert.Equal(15 + 7 + 10 + 15 + 10 - 7, muhurta.Score);
        }
    }
}
