/*
 * Scores single muhurtha factors: each nested class is built once from a BasicAstroFactors for the
 * chosen moment, sometimes with a second one for the birth chart, or from plain values such as a
 * tithi number, a weekday and directions. Its constructor fills Score, ResultID, ConditionMet,
 * ElementType and AffectsMaxScore, and there are no further methods to call. Classes in the
 * Standard region test the moment against a caller-supplied list or a fixed rule, and all of them
 * set AffectsMaxScore to true. Most GENERIC classes apply a fixed bonus or penalty and set
 * AffectsMaxScore to false; Bhadra sets it true and JourneyDir leaves it unset. JourneyDir reuses
 * MoonGoodForJourney, YoginiNiwas and DishaShulDay to tally the four cardinal directions, and
 * since no object shares state with another they can be built in any order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using static HoroCalc202x.CalcManager;

namespace HoroCalc202x.Muhurtha
{
    /// <summary>
    /// Has no members of its own and serves only as a container, so each element is reached as
    /// Elements.Tithi, Elements.Nakshatra and so on.
    /// </summary>
    public class Elements
    {
        #region Standard
        /// <summary>
        /// Awards DEFSCORE 15 when the moment's TithiNum appears in the supplied list and 0
        /// otherwise. Inside Elements this nested name hides CalcManager.Tithi, which is why code
        /// here that needs the other type writes CalcManager.Tithi in full.
        /// </summary>
        public class Tithi :ElementScore
        {
            /// <summary>
            /// Auto-properties start at 0, false or null, and whenever a constructor below has no
            /// branch that assigns Score, its miss case relies on that default of 0.
            /// </summary>
            public override int Score { get; set; }

            public override MuhuElem ElementType { get; set; }

            public override bool AffectsMaxScore { get; set; }
            /// <summary>
            /// Holds the full award for this element; the constructor sets it before the comparison
            /// so that the matching branch can copy it into Score.
            /// </summary>
            public override int DEFSCORE { get; set; }
            /// <summary>
            /// Stays at its default false on a miss, because only the matching branch assigns it.
            /// </summary>
            public override bool ConditionMet { get; set; }
            /// <summary>
            /// Set to GOOD or BAD here; other classes in this file also use MODERATE, direction
            /// names or digit strings, and several leave it null on a miss.
            /// </summary>
            public override string ResultID { get; set; }

            /// <summary>
            /// The tithis list is searched with List.Contains, so an empty list always gives BAD
            /// and duplicate entries change nothing; a null list throws when Contains is called on
            /// it.
            /// </summary>
            public Tithi(List<int> tithis, BasicAstroFactors muhurtha)
            {
                DEFSCORE = 15;
                if (tithis.Contains(muhurtha.TithiNum))
                {
                    Score = DEFSCORE;
                    ConditionMet = true;
                    ResultID = "GOOD";
                }
                else
                {
                    Score = 0;
                    ResultID = "BAD";
                }
                ElementType = MuhuElem.Tithi;
                AffectsMaxScore = true;
            }
        }

        /// <summary>
        /// Same shape as Tithi, but matches the moment's Nakshatra value against a list of
        /// Nakshatras, awarding 15 or 0.
        /// </summary>
        public class Nakshatra : ElementScore
        {
            public override int DEFSCORE { get; set; }
            public override int Score { get; set; }

            public override MuhuElem ElementType { get; set; }

            public override bool AffectsMaxScore { get; set; }
            public override bool ConditionMet { get; set; }
            public override string ResultID { get; set; }

            /// <summary>
            /// Comparison uses enum equality through List.Contains, so the list must hold the exact
            /// Nakshatras members; an empty list gives BAD for every moment.
            /// </summary>
            public Nakshatra(List<Nakshatras> nakshatras, BasicAstroFactors muhurtha)
            {
                DEFSCORE = 15;
                if (nakshatras.Contains(muhurtha.Nakshatra))
                {
                    Score = DEFSCORE;
                    ConditionMet = true;
                    ResultID = "GOOD";
                }
                else
                {
                    Score = 0;
                    ResultID = "BAD";
                }
                ElementType = MuhuElem.Nakshatra;
                AffectsMaxScore = true;
            }

        }

        /// <summary>
        /// Unlike Tithi and Nakshatra, a miss here still earns part of the award instead of 0.
        /// </summary>
        public class Weekday : ElementScore
        {
            public override int DEFSCORE { get; set; }
            public override int Score { get; set; }

            public override MuhuElem ElementType { get; set; }

            public override bool AffectsMaxScore { get; set; }
            public override bool ConditionMet { get; set; }
            public override string ResultID { get; set; }

            public Weekday(List<DayOfWeek> days, BasicAstroFactors muhurtha)
            {
                DEFSCORE = 15;
                // The weekday is taken from the date held in muhurtha's CalcBase.BirthDetails
                // rather than from a separate parameter.
                if (days.Contains(muhurtha.CalcBase.BirthDetails.GetBirthDate().DayOfWeek))
                {
                    Score = DEFSCORE;
                    ConditionMet = true;
                    ResultID = "GOOD";
                }
                else
                {
                    // Example: a date falling on a Tuesday with days holding only Monday and
                    // Thursday gives Score 7 and ResultID BAD, a little under half of the 15 a
                    // listed day would earn.
                    Score = 7;
                    ResultID = "BAD";
                }
                ElementType = MuhuElem.Day;
                AffectsMaxScore = true;

            }
        }

        /// <summary>
        /// Compares the Moon's sign in the two charts through Functions.GetHouseCount and maps the
        /// result onto score bands of -15, 5 or 15, or 0 for a value outside them. ConditionMet is
        /// set true in every band, so it does not tell good from bad here; Score and ResultID do.
        /// </summary>
        public class MoonStrength : ElementScore
        {
            public override int DEFSCORE { get; set; }
            public override int Score { get; set; }

            public override MuhuElem ElementType { get; set; }

            public override bool AffectsMaxScore { get; set; }
            public override bool ConditionMet { get; set; }
            public override string ResultID { get; set; }

            public MoonStrength(BasicAstroFactors muhurtha, BasicAstroFactors birth)
            {
                DEFSCORE = 15;
                // GetHouseCount receives the Moon's sign in the natal chart first and the Moon's
                // sign at the moment second, so swapping the arguments changes which house is
                // counted.
                int hc = Functions.GetHouseCount((int)birth.GetPlanetSign(PlanetEnu.Moon), (int)muhurtha.GetPlanetSign(PlanetEnu.Moon));
                // The cases 1 to 12 each appear once across the first three groups, so the default
                // branch runs only when GetHouseCount returns a value outside that range, giving
                // Score 0 with ResultID MODERATE.
                switch (hc)
                {
                    case 4:
                    case 8:
                    case 12:
                        // The only negative band: 4, 8 or 12 subtracts 15, the same size as the
                        // full award of any 15-point Standard element.
                        Score = -15;
                        ResultID = "BAD";
                        break;
                    case 2:
                    case 5:
                    case 9:
                        Score = 5;
                        ResultID = "MODERATE";
                        break;
                    case 3:
                    case 6:
                    case 10:
                    case 11:
                    case 1:
                    case 7:
                        Score = DEFSCORE;
                        ResultID = "GOOD";
                        break;
                    default:
                        Score = 0;
                        ResultID = "MODERATE";
                        break;
                }
                ConditionMet = true;
                ElementType = MuhuElem.MoonStrength;
                AffectsMaxScore = true;

            }
        }

        /// <summary>
        /// Matches the sign returned for PlanetEnu.Ascendant at the moment against the allowed Sign
        /// list, awarding 15 or 0.
        /// </summary>
        public class Lagna : ElementScore
        {
            public override int DEFSCORE { get; set; }
            public override int Score { get; set; }

            public override MuhuElem ElementType { get; set; }

            public override bool AffectsMaxScore { get; set; }
            public override bool ConditionMet { get; set; }
            public override string ResultID { get; set; }

            /// <summary>
            /// An empty lagnas list makes every moment BAD; Sign values are compared directly, not
            /// cast to int as MonthSolar does.
            /// </summary>
            public Lagna(List<Sign> lagnas, BasicAstroFactors muhurtha)
            {
                DEFSCORE = 15;
                if (lagnas.Contains(muhurtha.GetPlanetSign(PlanetEnu.Ascendant)))
                {
                    Score = DEFSCORE;
                    ConditionMet = true;
                    ResultID = "GOOD";
                }
                else
                {
                    Score = 0;
                    ResultID = "BAD";
                }
                ElementType = MuhuElem.Lagna;
                AffectsMaxScore = true;

            }
        }

        /// <summary>
        /// Hands the compatibility test to Functions.IsTaraCompatible and turns its answer into +10
        /// or -5, so this element can lower the total as well as raise it.
        /// </summary>
        public class TaraStrength : ElementScore
        {
            public override int DEFSCORE { get; set; }
            public override int Score { get; set; }

            public override MuhuElem ElementType { get; set; }

            public override bool AffectsMaxScore { get; set; }
            public override bool ConditionMet { get; set; }
            public override string ResultID { get; set; }

            public TaraStrength(BasicAstroFactors muhuBasics, BasicAstroFactors birthBasics)
            {
                DEFSCORE = 10;
                // The birth nakshatra is passed first and the moment's second; nothing here shows
                // whether the test is symmetric, so keep this order when editing.
                if (Functions.IsTaraCompatible(birthBasics.Nakshatra, muhuBasics.Nakshatra))
                {
                    Score = DEFSCORE;
                    ConditionMet = true;
                    ResultID = "GOOD";
                }
                else
                {
                    // Apart from MoonStrength's -15 band, this is the only negative miss value
                    // among the Standard elements.
                    Score = -5;
                    ResultID = "BAD";
                }
                ElementType = MuhuElem.TaraStrength;
                AffectsMaxScore = true;
            }
        }

        /// <summary>
        /// Compares the Sun's sign at the moment, cast to int, with the integers in MonthNum. There
        /// is no else branch: on a miss Score stays 0, ConditionMet false and ResultID null, where
        /// the other Standard elements set BAD.
        /// </summary>
        public class MonthSolar : ElementScore
        {
            public override int DEFSCORE { get; set; }
            public override int Score { get; set; }

            public override MuhuElem ElementType { get; set; }

            public override bool AffectsMaxScore { get; set; }
            public override bool ConditionMet { get; set; }
            public override string ResultID { get; set; }

            public MonthSolar(List<int> MonthNum, BasicAstroFactors muhuBasics)
            {
                DEFSCORE = 15;
                // Because of the cast, MonthNum must hold the integer values of the Sign enum,
                // whatever numbering that enum uses; a list built on another numbering would not
                // match.
                if (MonthNum.Contains((int)muhuBasics.GetPlanetSign(PlanetEnu.Sun)))
                {
                    Score = DEFSCORE;
                    ConditionMet = true;
                    ResultID = "GOOD";
                }
                ElementType = MuhuElem.MonthSolar;
                AffectsMaxScore = true;
            }
        }

        /// <summary>
        /// Awards 10 when GetSunAyan reports SunAyan.Uttarayan, and 0 with BAD for any other value
        /// the method returns.
        /// </summary>
        public class Uttarayan : ElementScore
        {
            public override int DEFSCORE { get; set; }
            public override int Score { get; set; }

            public override MuhuElem ElementType { get; set; }

            public override bool AffectsMaxScore { get; set; }
            public override bool ConditionMet { get; set; }
            public override string ResultID { get; set; }

            public Uttarayan(BasicAstroFactors muhuBasics)
            {
                DEFSCORE = 10;
                if (muhuBasics.GetSunAyan() == SunAyan.Uttarayan)
                {
                    Score = DEFSCORE;
                    ConditionMet = true;
                    ResultID = "GOOD";
                }
                else
                {
                    Score = 0;

                    ResultID = "BAD";
                }
                ElementType = MuhuElem.Uttarayan;
                AffectsMaxScore = true;
            }
        }
        #endregion

        #region GENERIC
        /// <summary>
        /// Takes a CalcManager.Tithi value instead of a BasicAstroFactors and awards 10 when
        /// Functions.GetTithiType classifies it as TithiType.Bhadra; on a miss ResultID stays null.
        /// It is the one GENERIC class that sets AffectsMaxScore to true. BhadraBad runs the same
        /// classification and subtracts 10, so for one tithi the two scores are equal and opposite.
        /// </summary>
        public class Bhadra : ElementScore
        {
            public override int DEFSCORE { get; set; }
            public override int Score { get; set; }

            public override MuhuElem ElementType { get; set; }

            public override bool AffectsMaxScore { get; set; }
            public override bool ConditionMet { get; set; }
            public override string ResultID { get; set; }

            public Bhadra(CalcManager.Tithi tithi)
            {
                DEFSCORE = 10;
                if (Functions.GetTithiType(tithi) == TithiType.Bhadra)
                {
                    Score = DEFSCORE;
                    ConditionMet = true;
                    ResultID = "GOOD";
                }
                else
                    Score = 0;
                ElementType = MuhuElem.Bhadra;
                AffectsMaxScore = true;
            }
        }

        public class MoonGoodForJourney : ElementScore
        {
            public override int DEFSCORE { get; set; }
            public override int Score { get; set; }

            public override MuhuElem ElementType { get; set; }

            public override bool AffectsMaxScore { get; set; }
            public override bool ConditionMet { get; set; }
            /// <summary>
            /// Copied from matched at the end of the constructor; JourneyDir reads this flag rather
            /// than Score or ConditionMet.
            /// </summary>
            public bool IsGood { get; set; }
            public override string ResultID { get; set; }

            /// <summary>
            /// Only the four cardinal Moon directions are tested. Any other moonDir leaves matched
            /// false, Score 0 and ResultID null. For each Moon direction, two of the four journey
            /// directions count as good.
            /// </summary>
            public MoonGoodForJourney(Direction moonDir, Direction journeyDir)
            {
                DEFSCORE = 10;
                // matched starts false and is only ever set true, and moonDir can equal only one
                // of the four tested values, so at most one branch writes ResultID.
                bool matched = false;
                if (moonDir == Direction.North)
                {
                    if (journeyDir == Direction.West || journeyDir == Direction.South)
                    {
                        ResultID = "NORTH";
                        matched = true;
                    }
                }
                if (moonDir == Direction.South)
                {
                    if (journeyDir == Direction.East || journeyDir == Direction.North)
                    {
                        ResultID = "SOUTH";
                        matched = true;
                    }
                }
                if (moonDir == Direction.East)
                {
                    if (journeyDir == Direction.North || journeyDir == Direction.West)
                    {
                        ResultID = "EAST";
                        matched = true;
                    }
                }
                if (moonDir == Direction.West)
                {
                    if (journeyDir == Direction.East || journeyDir == Direction.South)
                    {
                        ResultID = "WEST";
                        matched = true;
                    }
                }
                // Example: moonDir East with journeyDir West sets ResultID EAST and Score 10;
                // moonDir East with journeyDir South leaves Score 0 and ResultID null.
                if (matched)
                {
                    Score = DEFSCORE;
                    ConditionMet = true;
                }
                else
                    Score = 0;
                IsGood = matched;
                ElementType = MuhuElem.MoonGoodForJourney;
                AffectsMaxScore = false;
            }
        }

        /// <summary>
        /// Pairs tithi numbers into eight groups, each naming two journey directions that count as
        /// matched. A match sets IsBad true and also gives Score the positive DEFSCORE of 20;
        /// JourneyDir reads only IsBad and subtracts one for it.
        /// </summary>
        public class YoginiNiwas : ElementScore
        {
            public override int DEFSCORE { get; set; }
            public override int Score { get; set; }

            public override MuhuElem ElementType { get; set; }

            public override bool AffectsMaxScore { get; set; }
            public override bool ConditionMet { get; set; }
            public bool IsBad { get; set; }
            public override string ResultID { get; set; }

            /// <summary>
            /// Each group is tested by its own if rather than else-if, but no tithi value appears
            /// in two groups, so at most one can set ResultID.
            /// </summary>
            public YoginiNiwas(int tithi, Direction journeyDir)
            {
                DEFSCORE = 20;
                bool matched = false;
                // Tithi is compared as a plain int with no reduction by 15, so 0 and 16 to 29
                // never match and 30 falls in the group with 8; any unmatched tithi leaves Score 0
                // and ResultID null.
                if (tithi == 1 || tithi == 9)
                {
                    if (journeyDir == Direction.West || journeyDir == Direction.North)
                    {
                        ResultID = "1";
                        matched = true;
                    }
                }
                if (tithi == 3 || tithi == 11)
                {
                    if (journeyDir == Direction.NorthWest || journeyDir == Direction.NorthEast)
                    {
                        ResultID = "3";
                        matched = true;
                    }
                }
                if (tithi == 5 || tithi == 13)
                {
                    if (journeyDir == Direction.North || journeyDir == Direction.East)
                    {
                        ResultID = "5";
                        matched = true;
                    }
                }
                if (tithi == 4 || tithi == 12)
                {
                    if (journeyDir == Direction.NorthEast || journeyDir == Direction.SouthEast)
                    {
                        ResultID = "4";
                        matched = true;
                    }
                }
                if (tithi == 6 || tithi == 14)
                {
                    if (journeyDir == Direction.East || journeyDir == Direction.South)
                    {
                        ResultID = "6";
                        matched = true;
                    }
                }
                if (tithi == 7 || tithi == 15)
                {
                    if (journeyDir == Direction.SouthEast || journeyDir == Direction.SouthWest)
                    {
                        ResultID = "7";
                        matched = true;
                    }
                }
                if (tithi == 2 || tithi == 10)
                {
                    if (journeyDir == Direction.South || journeyDir == Direction.West)
                    {
                        ResultID = "2";
                        matched = true;
                    }
                }
                if (tithi == 8 || tithi == 30)
                {
                    if (journeyDir == Direction.SouthWest || journeyDir == Direction.NorthWest)
                    {
                        ResultID = "8";
                        matched = true;
                    }
                }
                // Example: tithi 11 with journeyDir NorthEast matches the group for 3 and 11,
                // giving ResultID 3, Score 20 and IsBad true; tithi 11 with North gives Score 0
                // and IsBad false.
                if (matched)
                {
                    Score = DEFSCORE;
                    ConditionMet = true;
                }
                else
                    Score = 0;
                IsBad = matched;
                ElementType = MuhuElem.YoginiNivas;
                AffectsMaxScore = false;
            }
        }

        /// <summary>
        /// Flags weekday and direction pairs with a penalty: DEFSCORE is -15, so a match lowers
        /// Score and sets IsBad. The tests form an else-if chain, so the first matching pair fixes
        /// ResultID.
        /// </summary>
        public class DishaShulDay : ElementScore
        {
            public override int DEFSCORE { get; set; }
            public override int Score { get; set; }

            public override MuhuElem ElementType { get; set; }

            public override bool AffectsMaxScore { get; set; }
            public override bool ConditionMet { get; set; }
            public bool IsBad { get; set; }
            public override string ResultID { get; set; }

            public DishaShulDay(DayOfWeek day, Direction dir)
            {
                DEFSCORE = -15;
                bool matched = false;
                // Example: Thursday with South fails the first two tests and matches the third,
                // giving ResultID South and Score -15; Sunday with SouthWest and Sunday with West
                // both report WEST. The ResultID strings mix casing, such as EAST beside SouthEast
                // and South, so code comparing them must use the exact text. No branch tests
                // North, so North always gives Score 0.
                if ((day == DayOfWeek.Monday || day == DayOfWeek.Saturday) && dir == Direction.East)
                {
                    ResultID = "EAST";
                    matched = true;
                }
                else if ((day == DayOfWeek.Monday || day == DayOfWeek.Thursday) && dir == Direction.SouthEast)
                {
                    ResultID = "SouthEast";
                    matched = true;
                }
                else if (day == DayOfWeek.Thursday && dir == Direction.South)
                {
                    ResultID = "South";
                    matched = true;
                }
                else if ((day == DayOfWeek.Sunday || day == DayOfWeek.Friday) && (dir == Direction.SouthWest || dir == Direction.West))
                {
                    ResultID = "WEST";
                    matched = true;
                }
                else if (day == DayOfWeek.Tuesday && dir == Direction.NorthWest)
                {
                    ResultID = "NORTHWEST";
                    matched = true;
                }
                else if (day == DayOfWeek.Wednesday && dir == Direction.NorthEast)
                {
                    ResultID = "NORTHEAST";
                    matched = true;
                }
                if (matched)
                {
                    Score = DEFSCORE;
                    ConditionMet = true;
                }
                else
                    Score = 0;
                IsBad = matched;
                ElementType = MuhuElem.DishaShulaDay;
                AffectsMaxScore = false;
            }
        }

        /// <summary>
        /// Pairs four nakshatras with one cardinal direction each and applies a -15 penalty on a
        /// match; any other nakshatra, or one of the four with a different direction, gives Score 0
        /// and ResultID null. JourneyDir does not consult this class.
        /// </summary>
        public class NakshatraShul : ElementScore
        {
            public override int DEFSCORE { get; set; }
            public override int Score { get; set; }

            public override MuhuElem ElementType { get; set; }

            public override bool AffectsMaxScore { get; set; }
            public override bool ConditionMet { get; set; }
            public bool IsBad { get; set; }
            public override string ResultID { get; set; }

            public NakshatraShul(Nakshatras nak, Direction dir)
            {
                DEFSCORE = -15;
                bool matched = false;
                if (nak == Nakshatras.Jyestha && dir == Direction.East)
                {
                    ResultID = "EAST";
                    matched = true;
                }
                else if (nak == Nakshatras.PurvaBhadrapad && dir == Direction.South)
                {
                    ResultID = "SOUTH";
                    matched = true;
                }
                else if (nak == Nakshatras.Rohini && dir == Direction.West)
                {
                    ResultID = "WEST";
                    matched = true;
                }
                else if (nak == Nakshatras.UttaraPhalguni && dir == Direction.North)
                {
                    ResultID = "NORTH";
                    matched = true;
                }
                if (matched)
                {
                    Score = DEFSCORE;
                    ConditionMet = true;
                }
                else
                    Score = 0;
                IsBad = matched;
                ElementType = MuhuElem.NakshatraShula;
                AffectsMaxScore = false;
            }
        }

        /// <summary>
        /// Builds a time window from sunrise, an offset chosen by weekday and a fixed width, then
        /// penalises by 10 when time falls inside it. sunRise and time are compared directly, so
        /// both must be on the same decimal-hour scale.
        /// </summary>
        public class VishGhatiDay : ElementScore
        {
            public override int DEFSCORE { get; set; }
            public override int Score { get; set; }

            public override MuhuElem ElementType { get; set; }

            public override bool AffectsMaxScore { get; set; }
            public override bool ConditionMet { get; set; }
            public override string ResultID { get; set; }

            /// <summary>
            /// sunRise is a parameter rather than being read from a BasicAstroFactors, so the
            /// caller decides which sunrise anchors the window.
            /// </summary>
            public VishGhatiDay(double sunRise, DayOfWeek day, double time)
            {
                DEFSCORE = -10;
                int GhatiValue = 0;
                // Sunday and Saturday share the same offset. The ifs are independent, but for any
                // defined DayOfWeek exactly one applies; an undefined value leaves GhatiValue 0
                // and the window starting at sunrise itself.
                if (day == DayOfWeek.Sunday)
                    GhatiValue = 20;
                if (day == DayOfWeek.Monday)
                    GhatiValue = 2;
                if (day == DayOfWeek.Tuesday)
                    GhatiValue = 12;
                if (day == DayOfWeek.Wednesday)
                    GhatiValue = 10;
                if (day == DayOfWeek.Thursday)
                    GhatiValue = 7;
                if (day == DayOfWeek.Friday)
                    GhatiValue = 5;
                if (day == DayOfWeek.Saturday)
                    GhatiValue = 20;

                // The product is computed as an int and stored as a double, so the division by 60
                // below is floating-point. Example: Sunday gives 20 * 24 = 480, so start is
                // sunRise + 8.
                double offsetMinutes = GhatiValue * 24;
                // Example: Monday sets GhatiValue to 2, so offsetMinutes = 48 and start =
                // sunRise + 0.8, in decimal hours like sunRise and time.
                double start = sunRise + offsetMinutes / 60;
                // The window is 4 ghatis, a fixed 1.6 hours wide, and both ends are inclusive, so a
                // time exactly on start or on end counts as inside.
                double end = start + 1.6;
                // The window is not wrapped past 24, so a start near the end of the day can only
                // match a time value above 24.
                if (time >= start && time <= end)
                {
                    ResultID = "BAD";
                    Score = DEFSCORE;
                    ConditionMet = true;
                }
                else
                {
                    Score = 0;
                }
                ElementType = MuhuElem.VishGhatiDay;
                AffectsMaxScore = false;
            }
        }

        /// <summary>
        /// Builds a window from the Sun-Moon elongation and a per-tithi multiplier m, converts both
        /// ends to hours with Functions.GhatiToHours, and penalises by 10 when the clock time of
        /// the moment falls inside. On a miss only ElementType and AffectsMaxScore are assigned, so
        /// Score stays 0, ConditionMet false and ResultID null.
        /// </summary>
        public class VishGhatiTithi : ElementScore
        {
            public override int DEFSCORE { get; set; }
            public override int Score { get; set; }

            public override MuhuElem ElementType { get; set; }

            public override bool AffectsMaxScore { get; set; }
            public override bool ConditionMet { get; set; }
            public override string ResultID { get; set; }

            public VishGhatiTithi(BasicAstroFactors muhuBasics)
            {
                DEFSCORE = -10;
                double MoonPos = muhuBasics.GetPlanetPos(PlanetEnu.Moon);
                double SunPos = muhuBasics.GetPlanetPos(PlanetEnu.Sun);
                // Time is the hour plus the minutes as a fraction, taken from the date in
                // CalcBase.BirthDetails, and seconds are dropped. Dividing by 60d forces
                // floating-point division; an int division of Minute by 60 would always give 0.
                double Time = (muhuBasics.CalcBase.BirthDetails.GetBirthDate().Hour) + (muhuBasics.CalcBase.BirthDetails.GetBirthDate().Minute / 60d);

                int tithi = muhuBasics.TithiNum;
                int m = 0;

                // Elongation is wrapped into range by adding 360 once, then values above 180 lose
                // 180, so for positions within 0 to 360 the result lies between 0 and 180.
                // Example: Moon 30 and Sun 300 give -270, which becomes 90.
                double elongation = MoonPos - SunPos;
                if (elongation < 0)
                    elongation = elongation + 360;
                if (elongation > 180)
                    elongation = elongation - 180;
                // Tithis 16 to 30 are reduced by 15 so the fifteen multipliers serve both halves;
                // for example, 17 becomes 2 and uses m 5. A tithi of 0 or above 30 leaves m at 0,
                // which collapses the window to start at 0 and end at the hour value of 4 ghatis.
                if (tithi > 15)
                    tithi = tithi - 15;
                if (tithi == 1)
                    m = 15;
                if (tithi == 2)
                    m = 5;
                if (tithi == 3)
                    m = 8;
                if (tithi == 4)
                    m = 7;
                if (tithi == 5)
                    m = 6;
                if (tithi == 6)
                    m = 5;
                if (tithi == 7)
                    m = 4;
                if (tithi == 8)
                    m = 8;
                if (tithi == 9)
                    m = 7;
                if (tithi == 10)
                    m = 10;
                if (tithi == 11)
                    m = 3;
                if (tithi == 12)
                    m = 13;
                if (tithi == 13)
                    m = 14;
                if (tithi == 14)
                    m = 7;
                if (tithi == 15)
                    m = 8;

                // The end of the window is the start plus 4 ghatis. Example: elongation 90 with m 5
                // gives start = 7.5 and end = 11.5, both in ghatis before they are converted to
                // hours.
                double endGhati = ((elongation * m) / 60);

                endGhati = endGhati + 4;

                // The start repeats the same product as endGhati before the 4 is added. Both values
                // pass through GhatiToHours so that they can be compared with Time in hours.
                double start = ((elongation * m) / 60);

                start = Functions.GhatiToHours(start);

                double end = Functions.GhatiToHours(endGhati);

                // Both bounds are inclusive, as in VishGhatiDay.
                if (Time >= start && Time <= end)
                {
                    ResultID = "BAD";
                    Score = DEFSCORE;
                    ConditionMet = true;
                }
                ElementType = MuhuElem.VishGhatiTithi;
                AffectsMaxScore = false;
            }
        }

        /// <summary>
        /// Casts TithiNum straight to CalcManager.Tithi, so the enum's underlying values have to
        /// line up with TithiNum's numbering for the classification to match Bhadra's; a match
        /// subtracts 10.
        /// </summary>
        public class BhadraBad : ElementScore
        {
            public override int DEFSCORE { get; set; }
            public override int Score { get; set; }

            public override MuhuElem ElementType { get; set; }

            public override bool AffectsMaxScore { get; set; }
            public override bool ConditionMet { get; set; }
            public override string ResultID { get; set; }

            public BhadraBad(BasicAstroFactors muhuBasics)
            {
                DEFSCORE = -10;
                if (Functions.GetTithiType((CalcManager.Tithi)muhuBasics.TithiNum) == TithiType.Bhadra)
                {
                    ResultID = "BAD";
                    ConditionMet = true;
                    Score = DEFSCORE;
                }
                else
                    Score = 0;
                ElementType = MuhuElem.BhadraBad;
                AffectsMaxScore = false;
            }
        }

        /// <summary>
        /// Penalises by 15 when IsPlanetCombust reports either Jupiter or Venus; the ||
        /// short-circuits, so Venus is not queried once Jupiter is found combust.
        /// </summary>
        public class JupVenCombust : ElementScore
        {
            public override int DEFSCORE { get; set; }
            public override int Score { get; set; }

            public override MuhuElem ElementType { get; set; }

            public override bool AffectsMaxScore { get; set; }
            public override bool ConditionMet { get; set; }
            public override string ResultID { get; set; }

            public JupVenCombust(BasicAstroFactors muhuBasics)
            {
                DEFSCORE = -15;
                if (muhuBasics.IsPlanetCombust(PlanetEnu.Jupiter) || muhuBasics.IsPlanetCombust(PlanetEnu.Venus))
                {
                    ResultID = "BAD";
                    ConditionMet = true;
                    Score = DEFSCORE;
                }
                else
                    Score = 0;

                ElementType = MuhuElem.JupVenCombus;
                AffectsMaxScore = false;
            }
        }

        /// <summary>
        /// Turns the yes or no answer of IsEarthSleeping into a -10 penalty or 0; the rule itself
        /// lives entirely inside that method.
        /// </summary>
        public class EarthSleeping : ElementScore
        {
            public override int DEFSCORE { get; set; }
            public override int Score { get; set; }

            public override MuhuElem ElementType { get; set; }

            public override bool AffectsMaxScore { get; set; }
            public override bool ConditionMet { get; set; }
            public override string ResultID { get; set; }

            public EarthSleeping(BasicAstroFactors muhuBasics)
            {
                DEFSCORE = -10;
                if (muhuBasics.IsEarthSleeping())
                {
                    ResultID = "BAD";
                    ConditionMet = true;
                    Score = DEFSCORE;
                }
                else
                    Score = 0;

                ElementType = MuhuElem.EarthSleeping;
                AffectsMaxScore = false;
            }
        }

        /// <summary>
        /// Penalises by 10 only when Jupiter's sign at the moment is exactly Sign.Capricorn; every
        /// other sign gives 0 and ResultID null.
        /// </summary>
        public class JupiterInCapricorn : ElementScore
        {
            public override int DEFSCORE { get; set; }
            public override int Score { get; set; }

            public override MuhuElem ElementType { get; set; }

            public override bool AffectsMaxScore { get; set; }
            public override bool ConditionMet { get; set; }
            public override string ResultID { get; set; }

            public JupiterInCapricorn(BasicAstroFactors muhuBasics)
            {
                DEFSCORE = -10;
                if (muhuBasics.GetPlanetSign(PlanetEnu.Jupiter) == Sign.Capricorn)
                {
                    ResultID = "BAD";
                    ConditionMet = true;
                    Score = DEFSCORE;
                }
                else
                    Score = 0;

                ElementType = MuhuElem.JupiterInCapricorn;
                AffectsMaxScore = false;
            }
        }

        /// <summary>
        /// Reads the house of each of nine bodies plus the house holding the first-house lord, and
        /// applies a single -10 penalty if any of them sits in a house listed for it. Several
        /// offending placements still cost only 10, since the test is one combined condition.
        /// </summary>
        public class LagnaShuddhi : ElementScore
        {
            public override int DEFSCORE { get; set; }
            public override int Score { get; set; }

            public override MuhuElem ElementType { get; set; }

            public override bool AffectsMaxScore { get; set; }
            public override bool ConditionMet { get; set; }
            public override string ResultID { get; set; }

            public LagnaShuddhi(BasicAstroFactors muhuBasics)
            {
                DEFSCORE = -10;
                int Sun = (int)muhuBasics.GetPlanetHouse(PlanetEnu.Sun);
                int Moon = (int)muhuBasics.GetPlanetHouse(PlanetEnu.Moon);
                int Mars = (int)muhuBasics.GetPlanetHouse(PlanetEnu.Mars);
                int Mercury = (int)muhuBasics.GetPlanetHouse(PlanetEnu.Mercury);
                int Jupiter = (int)muhuBasics.GetPlanetHouse(PlanetEnu.Jupiter);
                int Venus = (int)muhuBasics.GetPlanetHouse(PlanetEnu.Venus);
                int Saturn = (int)muhuBasics.GetPlanetHouse(PlanetEnu.Saturn);
                int Rahu = (int)muhuBasics.GetPlanetHouse(PlanetEnu.Rahu);
                int Ketu = (int)muhuBasics.GetPlanetHouse(PlanetEnu.Ketu);
                // The result of GetHouseLord(House.First) is passed to GetPlanetHouse, and the
                // lord in house 6 or 8 triggers the penalty. The lord can be one of the nine
                // bodies above, so the same position may be tested under two different lists.
                int lord = (int)muhuBasics.GetPlanetHouse(muhuBasics.GetHouseLord(House.First));
                // Example: house 3 appears only in the Venus list, so Venus in house 3 alone is
                // enough to set BAD, while any other body in house 3 never triggers it.
                if (Sun == 1 || Sun == 7 ||
                    Moon == 1 || Moon == 6 || Moon == 7 || Moon == 8 ||
                    Mars == 1 || Mars == 7 || Mars == 8 || Mars == 10 ||
                    Mercury == 7 || Mercury == 8 ||
                    Jupiter == 7 || Jupiter == 8 ||
                    Venus == 3 || Venus == 6 || Venus == 7 || Venus == 8 ||
                    Saturn == 1 || Saturn == 7 || Saturn == 12 ||
                    Rahu == 1 || Rahu == 7 ||
                    Ketu == 1 || Ketu == 7 ||
                    lord == 6 || lord == 8)
                {
                    ResultID = "BAD";
                    ConditionMet = true;
                    Score = DEFSCORE;
                }
                else
                    Score = 0;

                ElementType = MuhuElem.LagnaShuddhi;
                AffectsMaxScore = false;
            }
        }

        /// <summary>
        /// Compares the Sun's sign at the moment with the natal Moon's sign using the same forward
        /// count as the other transit classes, rewarding 5 for favourable positions.
        /// </summary>
        public class SunTransit : ElementScore
        {
            public override int DEFSCORE { get; set; }
            public override int Score { get; set; }

            public override MuhuElem ElementType { get; set; }

            public override bool AffectsMaxScore { get; set; }
            public override bool ConditionMet { get; set; }
            public override string ResultID { get; set; }

            public SunTransit(BasicAstroFactors muhuBasics, BasicAstroFactors birthBasics)
            {
                DEFSCORE = 5;
                int Moon = (int)birthBasics.GetPlanetSign(PlanetEnu.Moon);
                int Sun = (int)muhuBasics.GetPlanetSign(PlanetEnu.Sun);
                int hc = 0;

                // Both branches count forward from the natal Moon's sign to the Sun's sign with
                // wraparound, counting the starting sign as 1. Example: natal Moon 10 and Sun 2
                // give 12 - 8 + 1 = 5; equal signs give 1. For two values at most 11 apart the
                // result lies between 1 and 12.
                if (Moon > Sun)
                {
                    hc = 12 - (Moon - Sun) + 1;
                }
                else
                {
                    hc = (Sun - Moon) + 1;
                }

                // Only houses 3, 6, 10 and 11 score. In every other case Score stays 0,
                // ConditionMet stays false and ResultID stays null.
                if (hc == 11 || hc == 3 || hc == 6 || hc == 10)
                {
                    ResultID = "GOOD";
                    Score = DEFSCORE;
                    ConditionMet = true;
                }

                ElementType = MuhuElem.SunTransit;
                AffectsMaxScore = false;
            }
        }

        /// <summary>
        /// Uses the same forward count from the natal Moon to the Moon at the moment; positions 1,
        /// 3, 6, 7, 10 and 11 earn 5, and any other leaves Score 0, ConditionMet false and ResultID
        /// null. MoonStrength compares the same two signs through Functions.GetHouseCount with its
        /// own bands.
        /// </summary>
        public class MoonTransit : ElementScore
        {
            public override int DEFSCORE { get; set; }
            public override int Score { get; set; }

            public override MuhuElem ElementType { get; set; }

            public override bool AffectsMaxScore { get; set; }
            public override bool ConditionMet { get; set; }
            public override string ResultID { get; set; }

            public MoonTransit(BasicAstroFactors muhuBasics, BasicAstroFactors birthBasics)
            {
                DEFSCORE = 5;
                int natalMoonSign = (int)birthBasics.GetPlanetSign(PlanetEnu.Moon);
                int moonSign = (int)muhuBasics.GetPlanetSign(PlanetEnu.Moon);
                int hc = 0;

                // Example: natal Moon 12 and Moon 6 give 12 - 6 + 1 = 7, which scores.
                if (natalMoonSign > moonSign)
                {
                    hc = 12 - (natalMoonSign - moonSign) + 1;
                }
                else
                {
                    hc = (moonSign - natalMoonSign) + 1;
                }

                if (hc == 1 || hc == 3 || hc == 6 || hc == 7 || hc == 10 || hc == 11)
                {
                    ResultID = "GOOD";
                    Score = DEFSCORE;
                    ConditionMet = true;
                }

                ElementType = MuhuElem.MoonTransit;
                AffectsMaxScore = false;
            }
        }

        /// <summary>
        /// Rewards Mars at positions 3, 6 or 11 counted from the natal Moon. Unlike the Sun and
        /// Moon transits, the miss branch also sets ConditionMet true and ResultID BAD, so
        /// ConditionMet is true after every construction and only Score and ResultID separate the
        /// outcomes.
        /// </summary>
        public class MarsTransit : ElementScore
        {
            public override int DEFSCORE { get; set; }
            public override int Score { get; set; }

            public override MuhuElem ElementType { get; set; }

            public override bool AffectsMaxScore { get; set; }
            public override bool ConditionMet { get; set; }
            public override string ResultID { get; set; }

            public MarsTransit(BasicAstroFactors muhuBasics, BasicAstroFactors birthBasics)
            {
                DEFSCORE = 5;
                int Moon = (int)birthBasics.GetPlanetSign(PlanetEnu.Moon);
                int Mars = (int)muhuBasics.GetPlanetSign(PlanetEnu.Mars);
                int hc = 0;

                if (Moon > Mars)
                {
                    hc = 12 - (Moon - Mars) + 1;
                }
                else
                {
                    hc = (Mars - Moon) + 1;
                }

                if (hc == 3 || hc == 6 || hc == 11)
                {
                    ResultID = "GOOD";
                    Score = DEFSCORE;
                    ConditionMet = true;
                }
                else
                {
                    ResultID = "BAD";
                    Score = 0;
                    ConditionMet = true;
                }
                ElementType = MuhuElem.MarsTransit;
                AffectsMaxScore = false;
            }
        }

        /// <summary>
        /// Runs the same logic as MarsTransit, statement for statement; only ElementType differs,
        /// so the same Mars test can be recorded under MuhuElem.MarsTransitGirl.
        /// </summary>
        public class MarsTransitGirl : ElementScore
        {
            public override int DEFSCORE { get; set; }
            public override int Score { get; set; }

            public override MuhuElem ElementType { get; set; }

            public override bool AffectsMaxScore { get; set; }
            public override bool ConditionMet { get; set; }
            public override string ResultID { get; set; }

            public MarsTransitGirl(BasicAstroFactors muhuBasics, BasicAstroFactors birthBasics)
            {
                DEFSCORE = 5;
                int Moon = (int)birthBasics.GetPlanetSign(PlanetEnu.Moon);
                int Mars = (int)muhuBasics.GetPlanetSign(PlanetEnu.Mars);
                int hc = 0;

                if (Moon > Mars)
                {
                    hc = 12 - (Moon - Mars) + 1;
                }
                else
                {
                    hc = (Mars - Moon) + 1;
                }

                if (hc == 3 || hc == 6 || hc == 11)
                {
                    ResultID = "GOOD";
                    Score = DEFSCORE;
                    ConditionMet = true;
                }
                else
                {
                    ResultID = "BAD";
                    Score = 0;
                    ConditionMet = true;
                }
                ElementType = MuhuElem.MarsTransitGirl;
                AffectsMaxScore = false;
            }
        }

        /// <summary>
        /// Rewards Saturn at positions 3, 6 or 11 from the natal Moon with 5; on a miss it leaves
        /// ConditionMet false and ResultID null, where MarsTransit records BAD.
        /// </summary>
        public class SaturnTransit : ElementScore
        {
            public override int DEFSCORE { get; set; }
            public override int Score { get; set; }

            public override MuhuElem ElementType { get; set; }

            public override bool AffectsMaxScore { get; set; }
            public override bool ConditionMet { get; set; }
            public override string ResultID { get; set; }

            public SaturnTransit(BasicAstroFactors muhuBasics, BasicAstroFactors birthBasics)
            {
                DEFSCORE = 5;
                int Moon = (int)birthBasics.GetPlanetSign(PlanetEnu.Moon);
                int Saturn = (int)muhuBasics.GetPlanetSign(PlanetEnu.Saturn);
                int hc = 0;

                if (Moon > Saturn)
                {
                    hc = 12 - (Moon - Saturn) + 1;
                }
                else
                {
                    hc = (Saturn - Moon) + 1;
                }

                if (hc == 3 || hc == 6 || hc == 11)
                {
                    ResultID = "GOOD";
                    Score = DEFSCORE;
                    ConditionMet = true;
                }

                ElementType = MuhuElem.SaturnTransit;
                AffectsMaxScore = false;
            }
        }

        /// <summary>
        /// Applies the same 3, 6 and 11 rule as SaturnTransit to Rahu's sign at the moment.
        /// </summary>
        public class RahuTransit : ElementScore
        {
            public override int DEFSCORE { get; set; }
            public override int Score { get; set; }

            public override MuhuElem ElementType { get; set; }

            public override bool AffectsMaxScore { get; set; }
            public override bool ConditionMet { get; set; }
            public override string ResultID { get; set; }

            public RahuTransit(BasicAstroFactors muhuBasics, BasicAstroFactors birthBasics)
            {
                DEFSCORE = 5;
                int Moon = (int)birthBasics.GetPlanetSign(PlanetEnu.Moon);
                int Rahu = (int)muhuBasics.GetPlanetSign(PlanetEnu.Rahu);
                int hc = 0;

                if (Moon > Rahu)
                {
                    hc = 12 - (Moon - Rahu) + 1;
                }
                else
                {
                    hc = (Rahu - Moon) + 1;
                }

                if (hc == 3 || hc == 6 || hc == 11)
                {
                    ResultID = "GOOD";
                    Score = DEFSCORE;
                    ConditionMet = true;
                }

                ElementType = MuhuElem.RahuTransit;
                AffectsMaxScore = false;
            }
        }

        /// <summary>
        /// Applies the same 3, 6 and 11 rule to Ketu. Example: natal Moon 4 and Ketu 2 give 12 - 2
        /// + 1 = 11, a GOOD result.
        /// </summary>
        public class KetuTransit : ElementScore
        {
            public override int DEFSCORE { get; set; }
            public override int Score { get; set; }

            public override MuhuElem ElementType { get; set; }

            public override bool AffectsMaxScore { get; set; }
            public override bool ConditionMet { get; set; }
            public override string ResultID { get; set; }

            public KetuTransit(BasicAstroFactors muhuBasics, BasicAstroFactors birthBasics)
            {
                DEFSCORE = 5;
                int Moon = (int)birthBasics.GetPlanetSign(PlanetEnu.Moon);
                int Ketu = (int)muhuBasics.GetPlanetSign(PlanetEnu.Ketu);
                int hc = 0;

                if (Moon > Ketu)
                {
                    hc = 12 - (Moon - Ketu) + 1;
                }
                else
                {
                    hc = (Ketu - Moon) + 1;
                }

                if (hc == 3 || hc == 6 || hc == 11)
                {
                    ResultID = "GOOD";
                    Score = DEFSCORE;
                    ConditionMet = true;
                }

                ElementType = MuhuElem.KetuTransit;
                AffectsMaxScore = false;
            }
        }

        /// <summary>
        /// Positions 2, 4, 6, 8, 10 and 11 score 5 for Mercury; 1, 3, 5, 7, 9 and 12 leave Score 0,
        /// ConditionMet false and ResultID null.
        /// </summary>
        public class MercuryTransit : ElementScore
        {
            public override int DEFSCORE { get; set; }
            public override int Score { get; set; }

            public override MuhuElem ElementType { get; set; }

            public override bool AffectsMaxScore { get; set; }
            public override bool ConditionMet { get; set; }
            public override string ResultID { get; set; }

            public MercuryTransit(BasicAstroFactors muhuBasics, BasicAstroFactors birthBasics)
            {
                DEFSCORE = 5;
                int Moon = (int)birthBasics.GetPlanetSign(PlanetEnu.Moon);
                int Mercury = (int)muhuBasics.GetPlanetSign(PlanetEnu.Mercury);
                int hc = 0;

                if (Moon > Mercury)
                {
                    hc = 12 - (Moon - Mercury) + 1;
                }
                else
                {
                    hc = (Mercury - Moon) + 1;
                }

                if (hc == 2 || hc == 4 || hc == 6 ||
                   hc == 8 || hc == 10 || hc == 11)
                {
                    ResultID = "GOOD";
                    Score = DEFSCORE;
                    ConditionMet = true;
                }

                ElementType = MuhuElem.MercuryTransit;
                AffectsMaxScore = false;
            }
        }

        /// <summary>
        /// Jupiter scores at 2, 5, 7, 9 and 11, and a miss leaves ConditionMet false and ResultID
        /// null. Example: natal Moon 1 and Jupiter 5 give 5 - 1 + 1 = 5, GOOD.
        /// </summary>
        public class JupiterTransit : ElementScore
        {
            public override int DEFSCORE { get; set; }
            public override int Score { get; set; }

            public override MuhuElem ElementType { get; set; }

            public override bool AffectsMaxScore { get; set; }
            public override bool ConditionMet { get; set; }
            public override string ResultID { get; set; }

            public JupiterTransit(BasicAstroFactors muhuBasics, BasicAstroFactors birthBasics)
            {
                DEFSCORE = 5;
                int Moon = (int)birthBasics.GetPlanetSign(PlanetEnu.Moon);
                int Jupiter = (int)muhuBasics.GetPlanetSign(PlanetEnu.Jupiter);
                int hc = 0;

                if (Moon > Jupiter)
                {
                    hc = 12 - (Moon - Jupiter) + 1;
                }
                else
                {
                    hc = (Jupiter - Moon) + 1;
                }

                if (hc == 2 || hc == 5 || hc == 7 ||
                    hc == 9 || hc == 11)
                {
                    ResultID = "GOOD";
                    Score = DEFSCORE;
                    ConditionMet = true;
                }

                ElementType = MuhuElem.JupiterTransit;
                AffectsMaxScore = false;
            }
        }

        /// <summary>
        /// Venus scores at nine of the twelve positions; 6, 7 and 10 give BAD with Score 0. Both
        /// branches set ConditionMet true.
        /// </summary>
        public class VenusTransitBoy : ElementScore
        {
            public override int DEFSCORE { get; set; }
            public override int Score { get; set; }

            public override MuhuElem ElementType { get; set; }

            public override bool AffectsMaxScore { get; set; }
            public override bool ConditionMet { get; set; }
            public override string ResultID { get; set; }

            public VenusTransitBoy(BasicAstroFactors muhuBasics, BasicAstroFactors birthBasics)
            {
                DEFSCORE = 5;
                int Moon = (int)birthBasics.GetPlanetSign(PlanetEnu.Moon);
                int Venus = (int)muhuBasics.GetPlanetSign(PlanetEnu.Venus);
                int hc = 0;

                if (Moon > Venus)
                {
                    hc = 12 - (Moon - Venus) + 1;
                }
                else
                {
                    hc = (Venus - Moon) + 1;
                }

                if (hc == 1 || hc == 2 || hc == 3 || hc == 4 || hc == 5 ||
                    hc == 8 || hc == 9 || hc == 11 || hc == 12)
                {
                    ResultID = "GOOD";
                    Score = DEFSCORE;
                    ConditionMet = true;
                }
                else
                {
                    ResultID = "BAD";
                    Score = 0;
                    ConditionMet = true;
                }

                ElementType = MuhuElem.VenusTransitBoy;
                AffectsMaxScore = false;
            }
        }

        /// <summary>
        /// Uses the same rule and branches as VenusTransitBoy; only ElementType differs.
        /// </summary>
        public class VenusTransit : ElementScore
        {
            public override int DEFSCORE { get; set; }
            public override int Score { get; set; }

            public override MuhuElem ElementType { get; set; }

            public override bool AffectsMaxScore { get; set; }
            public override bool ConditionMet { get; set; }
            public override string ResultID { get; set; }

            public VenusTransit(BasicAstroFactors muhuBasics, BasicAstroFactors birthBasics)
            {
                DEFSCORE = 5;
                int Moon = (int)birthBasics.GetPlanetSign(PlanetEnu.Moon);
                int Venus = (int)muhuBasics.GetPlanetSign(PlanetEnu.Venus);
                int hc = 0;

                if (Moon > Venus)
                {
                    hc = 12 - (Moon - Venus) + 1;
                }
                else
                {
                    hc = (Venus - Moon) + 1;
                }

                if (hc == 1 || hc == 2 || hc == 3 || hc == 4 || hc == 5 ||
                    hc == 8 || hc == 9 || hc == 11 || hc == 12)
                {
                    ResultID = "GOOD";
                    Score = DEFSCORE;
                    ConditionMet = true;
                }
                else
                {
                    ResultID = "BAD";
                    Score = 0;
                    ConditionMet = true;
                }

                ElementType = MuhuElem.VenusTransit;
                AffectsMaxScore = false;
            }
        }

        /// <summary>
        /// Does not score: DEFSCORE is 0 and ConditionMet is always true. Its output is
        /// SafeDirection with a matching ResultID, chosen from the Sun's sign as an int in groups
        /// of three.
        /// </summary>
        public class Rahumukh : ElementScore
        {
            /// <summary>
            /// A public field rather than a property; when the Sun's sign falls outside 1 to 12 no
            /// branch assigns it, so it keeps the Direction enum's default value and ResultID stays
            /// null.
            /// </summary>
            public Direction SafeDirection;
            public override int DEFSCORE { get; set; }
            public override int Score { get; set; }

            public override MuhuElem ElementType { get; set; }

            public override bool AffectsMaxScore { get; set; }
            public override bool ConditionMet { get; set; }
            public override string ResultID { get; set; }

            public Rahumukh(BasicAstroFactors muhuBasics)
            {
                DEFSCORE = 0;
                int Sun = (int)muhuBasics.GetPlanetSign(PlanetEnu.Sun);

                // A new list is allocated for each test; the four groups cover 1 to 12 once each,
                // so for those values exactly one branch runs.
                if (new List<int>() { 5, 6, 7 }.Contains(Sun))
                {
                    SafeDirection = Direction.SouthEast;
                    ResultID = "SOUTHEAST";
                }
                else if (new List<int>() { 2, 3, 4 }.Contains(Sun))
                {
                    SafeDirection = Direction.SouthWest;
                    ResultID = "SOUTHWEST";
                }
                else if (new List<int>() { 11, 12, 1 }.Contains(Sun))
                {
                    SafeDirection = Direction.NorthWest;
                    ResultID = "NORTHWEST";
                }
                else if (new List<int>() { 8, 9, 10 }.Contains(Sun))
                {
                    SafeDirection = Direction.NorthEast;
                    ResultID = "NORTHEAST";
                }

                ConditionMet = true;
                Score = DEFSCORE;
                ElementType = MuhuElem.RahuMukh;
                AffectsMaxScore = false;
            }
        }

        /// <summary>
        /// Penalises by 15 across a span set by the Sun's sign and TithiNum: sign 4 only from tithi
        /// 11 upward, signs 5, 6 and 7 for any tithi, and sign 8 only up to tithi 11. A miss leaves
        /// Score 0, ConditionMet false and ResultID null.
        /// </summary>
        public class Harishayan : ElementScore
        {
            public override int DEFSCORE { get; set; }
            public override int Score { get; set; }

            public override MuhuElem ElementType { get; set; }

            public override bool AffectsMaxScore { get; set; }
            public override bool ConditionMet { get; set; }
            public override string ResultID { get; set; }

            public Harishayan(BasicAstroFactors muhuBasics)
            {
                DEFSCORE = -15;
                int Sun = (int)muhuBasics.GetPlanetSign(PlanetEnu.Sun);

                bool matched = false;

                // Example: Sun sign 8 with TithiNum 11 matches because the test is <=, while
                // TithiNum 12 does not; Sun sign 4 with TithiNum 11 matches through the first
                // branch. Both tests use the raw TithiNum with no reduction by 15.
                if (Sun == 4 && muhuBasics.TithiNum >= 11)
                    matched = true;
                else if (Sun == 5 || Sun == 6 || Sun == 7 || (Sun == 8 && muhuBasics.TithiNum <= 11))
                    matched = true;

                if (matched)
                {
                    ResultID = "BAD";
                    ConditionMet = true;
                    Score = DEFSCORE;
                }

                ElementType = MuhuElem.HariShayan;
                AffectsMaxScore = false;
            }
        }
        /// <summary>
        /// Tallies the four cardinal directions by building the three direction classes once per
        /// direction. Each tally gains one when MoonGoodForJourney reports IsGood and loses one for
        /// each IsBad from YoginiNiwas and DishaShulDay, so it ends between -2 and 1. Only DEFSCORE
        /// and the four counters are assigned; Score, ElementType, AffectsMaxScore, ConditionMet
        /// and ResultID keep their defaults.
        /// </summary>
        public class JourneyDir : ElementScore
        {
            /// <summary>
            /// The counters start at 0 and are changed only by the constructor; intercardinal
            /// directions are never tallied.
            /// </summary>
            public int East;
            public int West;
            public int South;
            public int North;

            public override int DEFSCORE { get; set; }
            public override int Score { get; set; }

            public override MuhuElem ElementType { get; set; }

            public override bool AffectsMaxScore { get; set; }
            public override bool ConditionMet { get; set; }
            public override string ResultID { get; set; }

            public JourneyDir(BasicAstroFactors muhu)
            {
                DEFSCORE = 0;
                // GetPlanetDirectionEWNS is called once per direction with the same argument. If
                // it returns anything other than the four cardinal directions, MoonGoodForJourney
                // matches nothing and no tally gains.
                var moonNorth = new MoonGoodForJourney(muhu.GetPlanetDirectionEWNS(PlanetEnu.Moon), Direction.North);
                if (moonNorth.IsGood) North++;
                var moonSouth = new MoonGoodForJourney(muhu.GetPlanetDirectionEWNS(PlanetEnu.Moon), Direction.South);
                if (moonSouth.IsGood) South++;
                var moonEast = new MoonGoodForJourney(muhu.GetPlanetDirectionEWNS(PlanetEnu.Moon), Direction.East);
                if (moonEast.IsGood) East++;
                var moonWest = new MoonGoodForJourney(muhu.GetPlanetDirectionEWNS(PlanetEnu.Moon), Direction.West);
                if (moonWest.IsGood) West++;

                // YoginiNiwas receives the raw TithiNum, so tithis 16 to 29 never lower a tally
                // here. Example: TithiNum 1 marks West and North as bad, dropping those two
                // counters by one.
                var yoginiNorth = new YoginiNiwas(muhu.TithiNum, Direction.North);
                if (yoginiNorth.IsBad) North--;
                var yoginiSouth = new YoginiNiwas(muhu.TithiNum, Direction.South);
                if (yoginiSouth.IsBad) South--;
                var yoginiEast = new YoginiNiwas(muhu.TithiNum, Direction.East);
                if (yoginiEast.IsBad) East--;
                var yoginiWest = new YoginiNiwas(muhu.TithiNum, Direction.West);
                if (yoginiWest.IsBad) West--;

                // The weekday again comes from the CalcBase.BirthDetails of the moment object.
                // DishaShulDay has no branch for North, so that tally is never lowered here;
                // Monday or Saturday lowers East, Thursday lowers South, and Sunday or Friday
                // lowers West.
                var shulNorth = new DishaShulDay(muhu.CalcBase.BirthDetails.GetBirthDate().DayOfWeek, Direction.North);
                if (shulNorth.IsBad) North--;
                var shulSouth = new DishaShulDay(muhu.CalcBase.BirthDetails.GetBirthDate().DayOfWeek, Direction.South);
                if (shulSouth.IsBad) South--;
                var shulEast = new DishaShulDay(muhu.CalcBase.BirthDetails.GetBirthDate().DayOfWeek, Direction.East);
                if (shulEast.IsBad) East--;
                var shulWest = new DishaShulDay(muhu.CalcBase.BirthDetails.GetBirthDate().DayOfWeek, Direction.West);
                if (shulWest.IsBad) West--;
            }
        }
        #endregion
    }
}
