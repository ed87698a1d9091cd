/*
 * Evaluates a set of astrological checks on a chart. Each check is a nested class derived from
 * ElementScore, and its constructor does all the work: it reads planet nakshatras, signs, houses,
 * positions, the yoga or the tithi from a CalcManager.BasicAstroFactors argument, then fills the
 * overridden Score, ResultID, ConditionMet, ElementType and AffectsMaxScore properties before
 * returning. The checks share no state and need no call order, so a caller constructs whichever it
 * wants and reads the properties afterwards. In most checks a matching rule gives ResultID "BAD"
 * with Score equal to DEFSCORE, set to -5, and no match gives "GOOD" with 0. VishwaBala instead
 * grades a weighted sum into bands, and the two Tribala checks add or subtract 5 per count taken
 * from a second argument's Moon sign.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace HoroCalc202x.Muhurtha
{
    /// <summary>
    /// Holds no state of its own and its constructor is empty. Every check is a public nested class
    /// constructed on its own, so none of them needs an ElementsMarriage instance.
    /// </summary>
    public class ElementsMarriage
    {
        public ElementsMarriage()
        {

        }
        /// <summary>
        /// Flags the chart when the Moon's nakshatra number equals one of eight offset positions
        /// counted from other bodies' nakshatras; unlike most checks here, it writes a result only
        /// when a rule matches.
        /// </summary>
        public class Latta : ElementScore
        {
            public override int Score { get; set; }
            public override MuhuElem ElementType { get; set; }
            public override bool AffectsMaxScore { get; set; }
            public override int DEFSCORE { get; set; }
            public override bool ConditionMet { get; set; }
            public override string ResultID { get; set; }
            public Latta(CalcManager.BasicAstroFactors muhurtha)
            {
                DEFSCORE = -5;
                bool isCondMet = false;
                // The int casts let fixed offsets be added to a nakshatra's enum value. Each
                // result is compared directly with the Moon's enum value, so both sides of every
                // comparison use the same numbering.
                int moonNakNum = (int)muhurtha.GetPlanetNakshatra(CalcManager.PlanetEnu.Moon);
                int sunNakNum = (int)muhurtha.GetPlanetNakshatra(CalcManager.PlanetEnu.Sun);
                int satNakNum = (int)muhurtha.GetPlanetNakshatra(CalcManager.PlanetEnu.Saturn);
                int jupNakNum = (int)muhurtha.GetPlanetNakshatra(CalcManager.PlanetEnu.Jupiter);
                int marsNakNum = (int)muhurtha.GetPlanetNakshatra(CalcManager.PlanetEnu.Mars);
                int mercNakNum = (int)muhurtha.GetPlanetNakshatra(CalcManager.PlanetEnu.Mercury);
                int rahNakNum = (int)muhurtha.GetPlanetNakshatra(CalcManager.PlanetEnu.Rahu);
                int venNakNum = (int)muhurtha.GetPlanetNakshatra(CalcManager.PlanetEnu.Venus);
                int ketNakNum = (int)muhurtha.GetPlanetNakshatra(CalcManager.PlanetEnu.Ketu);
                // Each test adds a fixed offset to another body's nakshatra number, passes the sum
                // through Expunger with 27 and compares the result with the Moon's number. The
                // tests are independent ifs: any match sets isCondMet and no later test clears it,
                // so their order does not change the outcome.
                if (moonNakNum == Functions.Expunger<int>(sunNakNum + 13, 27))
                {
                    isCondMet = true;

                }
                if (moonNakNum == Functions.Expunger<int>(satNakNum + 9, 27))
                {
                    isCondMet = true;

                }
                if (moonNakNum == Functions.Expunger<int>(jupNakNum + 7, 27))
                {
                    isCondMet = true;

                }
                if (moonNakNum == Functions.Expunger<int>(marsNakNum + 4, 27))
                {
                    isCondMet = true;

                }
                // Mercury, Rahu, Venus and Ketu use subtracted offsets, so the value handed to
                // Expunger can be zero or negative; a Mercury nakshatra number of 3 gives 3 - 6 =
                // -3 before the reduction.
                if (moonNakNum == Functions.Expunger<int>(mercNakNum - 6, 27))
                {
                    isCondMet = true;

                }
                if (moonNakNum == Functions.Expunger<int>(rahNakNum - 8, 27))
                {
                    isCondMet = true;

                }
                if (moonNakNum == Functions.Expunger<int>(venNakNum - 4, 27))
                {
                    isCondMet = true;

                }
                // The Ketu rule applies only while the Moon's position from GetPlanetPos is at
                // most 180, with 180 itself included; above that, Ketu is never considered,
                // whatever its nakshatra.
                if (muhurtha.GetPlanetPos(CalcManager.PlanetEnu.Moon) <= 180)
                {
                    if (moonNakNum == Functions.Expunger<int>(ketNakNum - 21, 27))
                    {
                        isCondMet = true;

                    }

                }
                // Only the matching path assigns results. With no match, ResultID stays null,
                // Score keeps its default of 0 and ConditionMet stays false, so a caller gets no
                // "GOOD" from this check.
                if (isCondMet)
                {
                    ResultID = "BAD";
                    Score = DEFSCORE;
                    ConditionMet = true;
                }
                // ElementType and AffectsMaxScore are set after the result on both paths, so the
                // element is identified even when no rule matched.
                this.ElementType = MuhuElem.LattaDosh;
                this.AffectsMaxScore = false;
            }
        }
        /// <summary>
        /// Pairs the Moon's nakshatra with the Sun's through a fixed table: eleven Moon nakshatras
        /// each list six Sun nakshatras that give "BAD". Any other pairing, including every Moon
        /// nakshatra not listed, gives "GOOD".
        /// </summary>
        public class Paat : ElementScore
        {
            public override int Score { get; set; }
            public override MuhuElem ElementType { get; set; }
            public override bool AffectsMaxScore { get; set; }
            public override int DEFSCORE { get; set; }
            public override bool ConditionMet { get; set; }
            public override string ResultID { get; set; }
            public Paat(CalcManager.BasicAstroFactors muhurtha)
            {
                DEFSCORE = -5;
                bool isCondMet = false;
                // The enum values are compared directly here, so unlike Latta, no offsets or
                // numeric order matter.
                CalcManager.Nakshatras moon = muhurtha.GetPlanetNakshatra(CalcManager.PlanetEnu.Moon);
                CalcManager.Nakshatras sun = muhurtha.GetPlanetNakshatra(CalcManager.PlanetEnu.Sun);
                if (moon == CalcManager.Nakshatras.Rohini)
                {
                    if ((sun == CalcManager.Nakshatras.Ardra)||(sun == CalcManager.Nakshatras.Punarvasu) || (sun == CalcManager.Nakshatras.PurvaPhalguni)||(sun == CalcManager.Nakshatras.Chitra)||(sun == CalcManager.Nakshatras.Mool)||(sun == CalcManager.Nakshatras.Shatbhisha))
                    {
                        isCondMet = true;

                    }
                }
                // For Mrigshiras, and below for Mool and Uttarashada, the list includes the Moon's
                // own nakshatra, so the Sun and Moon sharing that nakshatra also counts as a
                // match.
                if (moon == CalcManager.Nakshatras.Mrigshiras)
                {
                    if ((sun == CalcManager.Nakshatras.Mrigshiras) || (sun == CalcManager.Nakshatras.Ardra) || (sun == CalcManager.Nakshatras.Magha)||(sun == CalcManager.Nakshatras.Hasta)||(sun == CalcManager.Nakshatras.Jyestha)||(sun == CalcManager.Nakshatras.Dhanistha))
                    {
                        isCondMet = true;

                    }
                }
                if (moon == CalcManager.Nakshatras.Magha)
                {
                    if ((sun == CalcManager.Nakshatras.Ashwini) || (sun == CalcManager.Nakshatras.Mrigshiras) || (sun == CalcManager.Nakshatras.Pushya) || sun == CalcManager.Nakshatras.Hasta || sun == CalcManager.Nakshatras.Jyestha||sun==CalcManager.Nakshatras.Revati)
                    {
                        isCondMet = true;

                    }
                }
                if (moon == CalcManager.Nakshatras.UttaraPhalguni)
                {
                    if ((sun == CalcManager.Nakshatras.Kruttika) || (sun == CalcManager.Nakshatras.Ardra)||(sun == CalcManager.Nakshatras.PurvaPhalguni)||(sun == CalcManager.Nakshatras.UttaraBhadrapad)||(sun == CalcManager.Nakshatras.Vishaka)||(sun == CalcManager.Nakshatras.PurvaBhadrapad))
                    {
                        isCondMet = true;

                    }
                }
                if (moon == CalcManager.Nakshatras.Hasta)
                {
                    if ((sun == CalcManager.Nakshatras.Bharani) || (sun == CalcManager.Nakshatras.Mrigshiras) || (sun == CalcManager.Nakshatras.Magha) || (sun == CalcManager.Nakshatras.Swati) || (sun == CalcManager.Nakshatras.Shatbhisha)||(sun==CalcManager.Nakshatras.PurvaBhadrapad))
                    {
                        isCondMet = true;

                    }
                }
                if (moon == CalcManager.Nakshatras.Swati)
                {
                    if ((sun == CalcManager.Nakshatras.Kruttika) || (sun == CalcManager.Nakshatras.Pushya) || (sun == CalcManager.Nakshatras.Hasta) || (sun == CalcManager.Nakshatras.Shravana) || (sun == CalcManager.Nakshatras.Dhanistha) || (sun == CalcManager.Nakshatras.Revati))
                    {
                        isCondMet = true;

                    }
                }
                if (moon == CalcManager.Nakshatras.Anuradha)
                {
                    if ((sun == CalcManager.Nakshatras.Ashwini) || (sun == CalcManager.Nakshatras.Ardra) || (sun == CalcManager.Nakshatras.PurvaPhalguni) || (sun == CalcManager.Nakshatras.Purvashada)||(sun == CalcManager.Nakshatras.Uttarashada)||(sun == CalcManager.Nakshatras.PurvaBhadrapad))
                    {
                        isCondMet = true;

                    }
                }
                if (moon == CalcManager.Nakshatras.Mool)
                {
                    if ((sun == CalcManager.Nakshatras.Rohini) ||(sun == CalcManager.Nakshatras.Ashlesha)||sun == CalcManager.Nakshatras.Jyestha||sun == CalcManager.Nakshatras.Mool ||(sun == CalcManager.Nakshatras.Dhanistha)||(sun==CalcManager.Nakshatras.UttaraBhadrapad))
                    {
                        isCondMet = true;

                    }
                }
                if (moon == CalcManager.Nakshatras.Uttarashada)
                {
                    if ((sun == CalcManager.Nakshatras.Bharani) || (sun == CalcManager.Nakshatras.Punarvasu) || (sun == CalcManager.Nakshatras.Vishaka) || (sun == CalcManager.Nakshatras.Anuradha) || (sun == CalcManager.Nakshatras.Uttarashada)|| (sun == CalcManager.Nakshatras.Shatbhisha))
                    {
                        isCondMet = true;

                    }
                }
                if (moon == CalcManager.Nakshatras.UttaraBhadrapad)
                {
                    if ((sun == CalcManager.Nakshatras.Bharani) || (sun == CalcManager.Nakshatras.PurvaPhalguni) || (sun == CalcManager.Nakshatras.UttaraPhalguni) || (sun == CalcManager.Nakshatras.Vishaka) || (sun == CalcManager.Nakshatras.Mool) ||(sun==CalcManager.Nakshatras.Shatbhisha))
                    {
                        isCondMet = true;

                    }
                }
                if (moon == CalcManager.Nakshatras.Revati)
                {
                    if ((sun == CalcManager.Nakshatras.Ashwini) ||(sun == CalcManager.Nakshatras.Magha) || (sun == CalcManager.Nakshatras.PurvaPhalguni)|| (sun == CalcManager.Nakshatras.Swati) || (sun == CalcManager.Nakshatras.Jyestha)||(sun==CalcManager.Nakshatras.Dhanistha))
                    {
                        isCondMet = true;

                    }
                }
                // ConditionMet is true on both branches here, so for this check it marks that the
                // check ran, not that a match was found; ResultID and Score carry the verdict.
                if (isCondMet)
                {
                    ResultID = "BAD";
                    ConditionMet = true;
                    Score = DEFSCORE;
                }
                else
                {
                    ResultID = "GOOD";
                    ConditionMet = true;
                    Score = 0;
                }
                this.ElementType = MuhuElem.PattaDosh;
                this.AffectsMaxScore = false;
            }
        }
        /// <summary>
        /// Checks whether the Moon shares its nakshatra with another body; any of eight bodies
        /// sharing it gives "BAD".
        /// </summary>
        public class Yuti : ElementScore
        {
            public override int Score { get; set; }
            public override MuhuElem ElementType { get; set; }
            public override bool AffectsMaxScore { get; set; }
            public override int DEFSCORE { get; set; }
            public override bool ConditionMet { get; set; }
            public override string ResultID { get; set; }
            public Yuti(CalcManager.BasicAstroFactors muhurtha)
            {
                DEFSCORE = -5;
                // The Moon's nakshatra is read once and reused, while each other body's nakshatra
                // is read inline inside the conditions.
                CalcManager.Nakshatras moon = muhurtha.GetPlanetNakshatra(CalcManager.PlanetEnu.Moon);
                // The first group tests Sun, Mars, Saturn, Rahu, Ketu and Venus. Bodies are
                // compared by nakshatra enum value, not by position, so two bodies anywhere within
                // the same nakshatra match.
                if ((muhurtha.GetPlanetNakshatra(CalcManager.PlanetEnu.Sun) == moon) || (muhurtha.GetPlanetNakshatra(CalcManager.PlanetEnu.Mars) == moon) || (muhurtha.GetPlanetNakshatra(CalcManager.PlanetEnu.Saturn) == moon) || (muhurtha.GetPlanetNakshatra(CalcManager.PlanetEnu.Rahu) == moon) || (muhurtha.GetPlanetNakshatra(CalcManager.PlanetEnu.Ketu) == moon) || (muhurtha.GetPlanetNakshatra(CalcManager.PlanetEnu.Venus) == moon))
                {
                    ResultID = "BAD";
                    ConditionMet = true;
                    Score = DEFSCORE;
                }
                else if ((moon == muhurtha.GetPlanetNakshatra(CalcManager.PlanetEnu.Mercury)) || (moon == muhurtha.GetPlanetNakshatra(CalcManager.PlanetEnu.Jupiter)))
                {

                    // Mercury and Jupiter sit in a separate branch but produce the same ResultID,
                    // ConditionMet and Score as the first group, so a shared nakshatra with any of
                    // the eight bodies counts alike.
                    ResultID = "BAD";
                    ConditionMet = true;
                    Score = DEFSCORE;
                }
                else
                {
                    // Reached only when none of the eight bodies shares the Moon's nakshatra.
                    ResultID = "GOOD";
                    ConditionMet = true;
                    Score = 0;
                }

                ElementType = MuhuElem.YutiDosha;
                AffectsMaxScore = false;
            }
        }
        /// <summary>
        /// Looks up the one nakshatra paired with the Moon's and scores "BAD" when any body in the
        /// Sun-to-Ketu range of PlanetEnu occupies it.
        /// </summary>
        public class Vedha : ElementScore
        {
            public override int Score { get; set; }
            public override MuhuElem ElementType { get; set; }
            public override bool AffectsMaxScore { get; set; }
            public override int DEFSCORE { get; set; }
            public override bool ConditionMet { get; set; }
            public override string ResultID { get; set; }
            public Vedha(CalcManager.BasicAstroFactors muhurtha)
            {
                DEFSCORE = -5;
                CalcManager.Nakshatras moon = muhurtha.GetPlanetNakshatra(CalcManager.PlanetEnu.Moon);
                // The table has 28 keys, Abhijit among them, and every pairing is mutual, such as
                // Ashwini to PurvaPhalguni and PurvaPhalguni back to Ashwini. No nakshatra maps to
                // itself. If the Moon's nakshatra is not a key, the indexer in the loop throws
                // KeyNotFoundException.
                Dictionary<CalcManager.Nakshatras, CalcManager.Nakshatras> vedhaDict = new Dictionary<CalcManager.Nakshatras, CalcManager.Nakshatras>
                {
                    {CalcManager.Nakshatras.Ashwini,CalcManager.Nakshatras.PurvaPhalguni },
                    { CalcManager.Nakshatras.Bharani,CalcManager.Nakshatras.Anuradha },
                    { CalcManager.Nakshatras.Kruttika,CalcManager.Nakshatras.Vishaka },
                    { CalcManager.Nakshatras.Rohini,CalcManager.Nakshatras.Abhijit },
                    { CalcManager.Nakshatras.Mrigshiras,CalcManager.Nakshatras.Uttarashada },
                    { CalcManager.Nakshatras.Ardra,CalcManager.Nakshatras.Purvashada },
                    { CalcManager.Nakshatras.Punarvasu,CalcManager.Nakshatras.Mool },
                    { CalcManager.Nakshatras.Pushya,CalcManager.Nakshatras.Jyestha },
                    { CalcManager.Nakshatras.Ashlesha,CalcManager.Nakshatras.Dhanistha },
                    { CalcManager.Nakshatras.Magha,CalcManager.Nakshatras.Shravana },
                    { CalcManager.Nakshatras.PurvaPhalguni,CalcManager.Nakshatras.Ashwini },
                    { CalcManager.Nakshatras.UttaraPhalguni,CalcManager.Nakshatras.Revati },
                    { CalcManager.Nakshatras.Hasta,CalcManager.Nakshatras.UttaraBhadrapad },
                    { CalcManager.Nakshatras.Chitra,CalcManager.Nakshatras.PurvaBhadrapad},
                    { CalcManager.Nakshatras.Swati,CalcManager.Nakshatras.Shatbhisha },
                    { CalcManager.Nakshatras.Vishaka,CalcManager.Nakshatras.Kruttika },
                    { CalcManager.Nakshatras.Anuradha,CalcManager.Nakshatras.Bharani },
                    { CalcManager.Nakshatras.Jyestha,CalcManager.Nakshatras.Pushya },
                    { CalcManager.Nakshatras.Mool,CalcManager.Nakshatras.Punarvasu },
                    { CalcManager.Nakshatras.Purvashada,CalcManager.Nakshatras.Ardra },
                    { CalcManager.Nakshatras.Uttarashada,CalcManager.Nakshatras.Mrigshiras },
                    { CalcManager.Nakshatras.Abhijit,CalcManager.Nakshatras.Rohini },
                    { CalcManager.Nakshatras.Shravana,CalcManager.Nakshatras.Magha },
                    { CalcManager.Nakshatras.Dhanistha,CalcManager.Nakshatras.Ashlesha },
                    { CalcManager.Nakshatras.Shatbhisha,CalcManager.Nakshatras.Swati },
                    { CalcManager.Nakshatras.PurvaBhadrapad,CalcManager.Nakshatras.Chitra },
                    { CalcManager.Nakshatras.UttaraBhadrapad,CalcManager.Nakshatras.Hasta },
                    { CalcManager.Nakshatras.Revati,CalcManager.Nakshatras.UttaraPhalguni }

                };
                // Walks every PlanetEnu value from Sun to Ketu in numeric order, so whatever lies
                // between them in the enum is included. There is no early exit, and a second match
                // just rewrites the same values. If the Moon is in the range, testing it changes
                // nothing, because no pair maps a nakshatra to itself.
                for (CalcManager.PlanetEnu i = CalcManager.PlanetEnu.Sun; i <= CalcManager.PlanetEnu.Ketu; i++)
                {
                    if (muhurtha.GetPlanetNakshatra(i) == vedhaDict[moon])
                    {
                        ResultID = "BAD";
                        ConditionMet = true;
                        Score = DEFSCORE;
                    }

                }
                // ResultID starts as null, so it differs from "BAD" unless the loop matched; this
                // is how GOOD is chosen without a separate flag.
                if (ResultID != "BAD")
                {
                    ResultID = "GOOD";
                    ConditionMet = true;
                    Score = 0;
                }
                ElementType = MuhuElem.VedhaDosha;
                AffectsMaxScore = false;
            }
        }
        /// <summary>
        /// Scores "BAD" when any body from Sun to Ketu sits in the seventh house, or in the house
        /// derived below from the Moon's house.
        /// </summary>
        public class Jamitra : ElementScore
        {
            public override int Score { get; set; }
            public override MuhuElem ElementType { get; set; }
            public override bool AffectsMaxScore { get; set; }
            public override int DEFSCORE { get; set; }
            public override bool ConditionMet { get; set; }
            public override string ResultID { get; set; }
            public Jamitra(CalcManager.BasicAstroFactors muhurtha)
            {
                DEFSCORE = -5;
                // The house is taken from the Moon's house plus 6, reduced by ExpungeCustom with
                // 12, so it stays inside the twelve houses. It is then cast back to House, so the
                // result must be a valid House value.
                CalcManager.House seventhFrmMoon = (CalcManager.House)Functions.ExpungeCustom((int)muhurtha.GetPlanetHouse(CalcManager.PlanetEnu.Moon) + 6, 12);
                // Each body's house is read once and tested against both targets; as in Vedha,
                // repeated matches leave the same result.
                for (CalcManager.PlanetEnu i = CalcManager.PlanetEnu.Sun; i <= CalcManager.PlanetEnu.Ketu; i++)
                {
                    CalcManager.House h = muhurtha.GetPlanetHouse(i);
                    // Either condition alone is enough. If the Moon lies in the enum range it is
                    // tested too, so the Moon itself in the seventh house gives "BAD".
                    if (h == CalcManager.House.Seventh || h == seventhFrmMoon)
                    {
                        ResultID = "BAD";
                        ConditionMet = true;
                        Score = DEFSCORE;
                    }

                }
                // As in Vedha, the null starting value of ResultID lets this branch pick GOOD only
                // when no body matched.
                if (ResultID != "BAD")
                {
                    ResultID = "GOOD";
                    ConditionMet = true;
                    Score = 0;
                }
                ElementType = MuhuElem.JamitraDosha;
                AffectsMaxScore = false;
            }
        }
        /// <summary>
        /// Judges only the Sun's position after ExpungeCustom reduces it with 30, flagging four
        /// bands each one unit wide.
        /// </summary>
        public class MrityuPanchak : ElementScore
        {
            public override int Score { get; set; }
            public override MuhuElem ElementType { get; set; }
            public override bool AffectsMaxScore { get; set; }
            public override int DEFSCORE { get; set; }
            public override bool ConditionMet { get; set; }
            public override string ResultID { get; set; }
            public MrityuPanchak(CalcManager.BasicAstroFactors muhurtha)
            {
                DEFSCORE = -5;
                double sunPos = muhurtha.GetPlanetPos(CalcManager.PlanetEnu.Sun);
                // The reduced value replaces sunPos, and every band below lies between 1 and 29,
                // so the bands are read against this reduced value, not the raw position.
                sunPos = Functions.ExpungeCustom(sunPos, 30);
                // Each band is half-open, and the bands start 9 apart, at 1, 10, 19 and 28. A
                // reduced value of 10.5 gives "BAD". Values of 11.0 and 2.0 give "GOOD" because
                // upper bounds are excluded, and 0.5 also gives "GOOD".
                if ((sunPos >= 1 && sunPos < 2) || (sunPos >= 10 && sunPos < 11) || (sunPos >= 19 && sunPos < 20) || (sunPos >= 28 && sunPos < 29))
                {
                    ResultID = "BAD";
                    ConditionMet = true;
                    Score = DEFSCORE;
                }
                else
                {
                    ResultID = "GOOD";
                    ConditionMet = true;
                    Score = 0;
                }


                ElementType = MuhuElem.MrityuPanchakDosha;
                AffectsMaxScore = false;
            }
        }
        /// <summary>
        /// Applies only under nine listed yogas. It then counts nakshatras from the Moon's to the
        /// Sun's, inclusive, and scores an odd count as "BAD".
        /// </summary>
        public class Ekargala : ElementScore
        {
            public override int Score { get; set; }
            public override MuhuElem ElementType { get; set; }
            public override bool AffectsMaxScore { get; set; }
            public override int DEFSCORE { get; set; }
            public override bool ConditionMet { get; set; }
            public override string ResultID { get; set; }
            public Ekargala(CalcManager.BasicAstroFactors muhurtha)
            {
                DEFSCORE = -5;
               
                // Any yoga outside these nine skips the count entirely and falls to the GOOD
                // branch at the end.
                if((muhurtha.Yoga == CalcManager.YogaSS.Vyaghata) || (muhurtha.Yoga == CalcManager.YogaSS.Ganda) || (muhurtha.Yoga == CalcManager.YogaSS.Vyatipata) || (muhurtha.Yoga == CalcManager.YogaSS.Vishkumbha) || (muhurtha.Yoga == CalcManager.YogaSS.Shoola) || (muhurtha.Yoga == CalcManager.YogaSS.Vaidhriti) || (muhurtha.Yoga == CalcManager.YogaSS.Vajra) || (muhurtha.Yoga == CalcManager.YogaSS.Parigha) || (muhurtha.Yoga == CalcManager.YogaSS.Atiganda))
                {
                    int moonNak = (int)muhurtha.GetPlanetNakshatra(CalcManager.PlanetEnu.Moon);
                    int sunNak = (int)muhurtha.GetPlanetNakshatra(CalcManager.PlanetEnu.Sun);
                    int finalNum = 0;
                    // The count includes both ends: Moon 3 and Sun 5 give 5 - 3 + 1 = 3, and equal
                    // nakshatras give 1.
                    if (sunNak >= moonNak)
                    {
                        finalNum = sunNak - moonNak + 1;
                    }
                    else
                    {
                        // When the Sun's number is lower, the count wraps by adding 28: Moon 20
                        // and Sun 4 give 4 + 28 - 20 + 1 = 13.
                        finalNum = sunNak + 28 - moonNak + 1;
                    }
                    // Odd counts score "BAD", so Moon 3 with Sun 5 (count 3) and the
                    // shared-nakshatra case (count 1) are both flagged, while Moon 4 with Sun 5
                    // (count 2) is "GOOD".
                    if (finalNum % 2 != 0)
                    {
                        ResultID = "BAD";
                        ConditionMet = true;
                        Score = DEFSCORE;
                    }
                    else
                    {
                        ResultID = "GOOD";
                        ConditionMet = true;
                        Score = 0;
                    }


                }
                else
                {
                    // Other yogas set the same GOOD values as an even count, so the result does
                    // not show which path was taken.
                    ResultID = "GOOD";
                    ConditionMet = true;
                    Score = 0;
                }
                ElementType = MuhuElem.EkargalDosha;
                AffectsMaxScore = false;
               
            }
        }
        /// <summary>
        /// Uses the same inclusive Moon-to-Sun nakshatra count as Ekargala, but on every chart
        /// regardless of yoga, and against a fixed set of thirteen counts.
        /// </summary>
        public class Upagraha : ElementScore
        {
            public override int Score { get; set; }
            public override MuhuElem ElementType { get; set; }
            public override bool AffectsMaxScore { get; set; }
            public override int DEFSCORE { get; set; }
            public override bool ConditionMet { get; set; }
            public override string ResultID { get; set; }
            public Upagraha(CalcManager.BasicAstroFactors muhurtha)
            {
                DEFSCORE = -5;
                int moonNak = (int)muhurtha.GetPlanetNakshatra(CalcManager.PlanetEnu.Moon);
                int sunNak = (int)muhurtha.GetPlanetNakshatra(CalcManager.PlanetEnu.Sun);
                int finalNum = 0;
                // The count is the same as Ekargala's: a shared nakshatra gives 1, and the wrap
                // adds 28 when the Sun's number is below the Moon's.
                if (sunNak >= moonNak)
                {
                    finalNum = sunNak - moonNak + 1;
                }
                else
                {
                    finalNum = sunNak + 28 - moonNak + 1;
                }
                // The listed counts fall through to one BAD block; any other count, including 1,
                // leaves ResultID null. Example: Moon 10 and Sun 16 give 7, which is listed; Moon
                // 10 and Sun 12 give 3, which is not.
                switch (finalNum)
                {
                    case 5:
                    case 7:
                    case 8:
                    case 10:
                    case 14:
                    case 15:
                    case 18:
                    case 19:
                    case 21:
                    case 22:
                    case 23:
                    case 24:
                    case 25:
                        ResultID = "BAD";
                        ConditionMet = true;
                        Score = DEFSCORE;
                        break;
                }
                // The switch has no default, so this null check is what assigns GOOD to every
                // unlisted count.
                if (ResultID != "BAD")
                {
                    ResultID = "GOOD";
                    ConditionMet = true;
                    Score = 0;
                }
                ElementType = MuhuElem.UpagrahaDosha;
                AffectsMaxScore = false;

            }
        }
        /// <summary>
        /// Scores "BAD" when the Moon's sign is among the signs paired with the Sun's sign in a
        /// fixed table.
        /// </summary>
        public class KrantiSamya : ElementScore
        {
            public override int Score { get; set; }
            public override MuhuElem ElementType { get; set; }
            public override bool AffectsMaxScore { get; set; }
            public override int DEFSCORE { get; set; }
            public override bool ConditionMet { get; set; }
            public override string ResultID { get; set; }
            public KrantiSamya(CalcManager.BasicAstroFactors muhurtha)
            {
                DEFSCORE = -5;
                // Keyed by the Sun's sign, with the Moon signs to flag as values. Nine signs are
                // keys; Cancer, Libra and Aquarius are not, so a Sun in one of those always gives
                // "GOOD". Capricorn is the only key with two partners, Taurus and Scorpio, and
                // each of those maps back to Capricorn.
                Dictionary<CalcManager.Sign, List<CalcManager.Sign>> krantiDict = new Dictionary<CalcManager.Sign, List<CalcManager.Sign>>
                {
                    {CalcManager.Sign.Leo,new List<CalcManager.Sign>{CalcManager.Sign.Aries } },
                    {CalcManager.Sign.Aries,new List<CalcManager.Sign>{CalcManager.Sign.Leo } },
                    {CalcManager.Sign.Taurus,new List<CalcManager.Sign>{CalcManager.Sign.Capricorn } },
                    {CalcManager.Sign.Capricorn,new List<CalcManager.Sign>{CalcManager.Sign.Taurus,CalcManager.Sign.Scorpio } },
                    {CalcManager.Sign.Virgo,new List<CalcManager.Sign>{CalcManager.Sign.Pisces } },
                    {CalcManager.Sign.Pisces,new List<CalcManager.Sign>{CalcManager.Sign.Virgo } },
                    {CalcManager.Sign.Scorpio,new List<CalcManager.Sign>{CalcManager.Sign.Capricorn } },
                    {CalcManager.Sign.Sagittarius,new List<CalcManager.Sign>{CalcManager.Sign.Gemini } },
                    {CalcManager.Sign.Gemini,new List<CalcManager.Sign>{CalcManager.Sign.Sagittarius } }
                };

                // Key presence is tested first, so the indexer on the next line cannot throw;
                // GetPlanetSign is called again for the lookup rather than cached.
                if (krantiDict.Keys.Contains(muhurtha.GetPlanetSign(CalcManager.PlanetEnu.Sun)))
                {
                    if (krantiDict[muhurtha.GetPlanetSign(CalcManager.PlanetEnu.Sun)].Contains(muhurtha.GetPlanetSign(CalcManager.PlanetEnu.Moon)))
                    {
                        ResultID = "BAD";
                        ConditionMet = true;
                        Score = DEFSCORE;
                    }
                    else
                    {
                        ResultID = "GOOD";
                        ConditionMet = true;
                        Score = 0;
                    }
                }
                else
                {
                    ResultID = "GOOD";
                    ConditionMet = true;
                    Score = 0;
                }
                ElementType = MuhuElem.KrantiSamyam;
                AffectsMaxScore = false;



            }
        }
        /// <summary>
        /// Flags the chart when the tithi number, after values above 15 are reduced by 15, equals
        /// the number set for the Sun's sign.
        /// </summary>
        public class DagdhaTithi : ElementScore
        {
            public override int Score { get; set; }
            public override MuhuElem ElementType { get; set; }
            public override bool AffectsMaxScore { get; set; }
            public override int DEFSCORE { get; set; }
            public override bool ConditionMet { get; set; }
            public override string ResultID { get; set; }
            public DagdhaTithi(CalcManager.BasicAstroFactors muhurtha)
            {
                DEFSCORE = -5;
                CalcManager.Sign sun = muhurtha.GetPlanetSign(CalcManager.PlanetEnu.Sun);
                int tNum = muhurtha.TithiNum;
                // Values above 15 are reduced once, so 17 becomes 2 and 25 becomes 10, and the
                // same table then serves both halves of the count.
                if (tNum > 15)
                {
                    tNum = tNum - 15;
                }
                bool isCondMet = false;
                // The six pairs name twelve signs, each pair tied to one even tithi from 2 to 12.
                // Example: Sun in Leo with TithiNum 25 reduces to 10 and gives "BAD"; Sun in Leo
                // with TithiNum 12 gives "GOOD".
                switch (sun)
                {
                    case CalcManager.Sign.Sagittarius:
                    case CalcManager.Sign.Pisces:
                        if (tNum == 2)
                        {
                            isCondMet = true;
                        }
                        break;
                    case CalcManager.Sign.Taurus:
                    case CalcManager.Sign.Aquarius:
                        if (tNum == 4)
                        {
                            isCondMet = true;
                        }
                        break;
                    case CalcManager.Sign.Aries:
                    case CalcManager.Sign.Cancer:
                        if (tNum == 6)
                        {
                            isCondMet = true;
                        }
                        break;
                    case CalcManager.Sign.Gemini:
                    case CalcManager.Sign.Virgo:
                        if (tNum == 8)
                        {
                            isCondMet = true;
                        }
                        break;
                    case CalcManager.Sign.Leo:
                    case CalcManager.Sign.Scorpio:
                        if (tNum == 10)
                        {
                            isCondMet = true;
                        }
                        break; 
                    case CalcManager.Sign.Libra:
                    case CalcManager.Sign.Capricorn:
                        if (tNum == 12)
                        {
                            isCondMet = true;
                        }
                        break;

                }
                if (isCondMet)
                {
                    ResultID = "BAD";
                    ConditionMet = true;
                    Score = DEFSCORE;
                }
                else
                {
                    ResultID = "GOOD";
                    ConditionMet = true;
                    Score = 0;
                }
                ElementType = MuhuElem.DagdhaTithi;
                AffectsMaxScore = false;
            }
        }
        /// <summary>
        /// Depends on the Sun's sign alone: Pisces or Sagittarius gives "BAD", and every other sign
        /// gives "GOOD".
        /// </summary>
        public class KharMaas:ElementScore
        {
            public override int DEFSCORE { get; set; }
            public override int Score { get; set; }
            public override MuhuElem ElementType { get; set; }
            public override bool AffectsMaxScore { get; set; }
            public override bool ConditionMet { get; set; }
            public override string ResultID { get; set; }
            public KharMaas(CalcManager.BasicAstroFactors muhuBasics)
            {
                DEFSCORE = -5;
                // GetPlanetSign is called once per comparison; both calls read the same Sun sign.
                if((muhuBasics.GetPlanetSign(CalcManager.PlanetEnu.Sun)==CalcManager.Sign.Pisces)||(muhuBasics.GetPlanetSign(CalcManager.PlanetEnu.Sun) == CalcManager.Sign.Sagittarius))
                {
                    this.ResultID = "BAD";
                    this.ConditionMet = true;
                    this.Score = this.DEFSCORE;
                    
                }
                else
                {
                    ResultID = "GOOD";
                    ConditionMet = true;
                    Score = 0;
                }
                this.ElementType = MuhuElem.KharMaas;
                this.AffectsMaxScore = false;
            }
        }
        /// <summary>
        /// Adds a fixed weight for each body standing in one of its favoured houses and grades the
        /// total into bands. This is the only check here that sets AffectsMaxScore to true and the
        /// only one with a positive DEFSCORE.
        /// </summary>
        public class VishwaBala : ElementScore
        {
            public override int DEFSCORE { get; set; }
            public override int Score { get; set; }
            public override MuhuElem ElementType { get; set; }
            public override bool AffectsMaxScore { get; set; }
            public override bool ConditionMet { get; set; }
            /// <summary>
            /// Keeps the raw weighted total, so callers can still see it after Score has been
            /// mapped onto a band.
            /// </summary>
            public double Bala { get; set; }
            public override string ResultID { get; set; }
            public VishwaBala(CalcManager.BasicAstroFactors muhurtha)
            {
                // DEFSCORE is 20, the top band's score, but it is not read below; each band
                // assigns its Score directly.
                DEFSCORE = 20;
                double currBalaValue = 0;
                // Lists favoured house numbers per body. The loop indexes this dictionary for
                // every PlanetEnu from Sun to Ketu, so any value in that range that is not one of
                // these nine keys would throw KeyNotFoundException.
                Dictionary<CalcManager.PlanetEnu, List<int>> BalaPower = new Dictionary<CalcManager.PlanetEnu, List<int>>
                {
                    {CalcManager.PlanetEnu.Sun,new List<int>{3,6,8,11} },
                    {CalcManager.PlanetEnu.Moon,new List<int>{2,3,11} },
                    {CalcManager.PlanetEnu.Mars,new List<int>{3,6,11} },
                    {CalcManager.PlanetEnu.Mercury,new List<int>{1,2,3,4,5,6,9,10,11} },
                    {CalcManager.PlanetEnu.Jupiter,new List<int>{1,2,3,4,5,6,9,10,11} },
                    {CalcManager.PlanetEnu.Venus,new List<int>{1,2,3,4,5,9,10,11 } },
                    {CalcManager.PlanetEnu.Saturn,new List<int>{3,6,8,11} },
                    {CalcManager.PlanetEnu.Rahu,new List<int>{3,6,8,11} },
                    {CalcManager.PlanetEnu.Ketu,new List<int>{3,6,8,11} }
                };
                for (CalcManager.PlanetEnu i = CalcManager.PlanetEnu.Sun; i <= CalcManager.PlanetEnu.Ketu; i++)
                {
                    // The house enum is cast to int and looked up in the body's list, so the list
                    // entries are matched against House's numeric values.
                    if (BalaPower[i].Contains((int)muhurtha.GetPlanetHouse(i)))
                    {
                        // Weights are Moon 5, Sun 3.5, Jupiter 3, Mercury and Venus 2 each, and
                        // Mars, Saturn, Rahu and Ketu 1.5 each; all nine together sum to 21.5.
                        if (i == CalcManager.PlanetEnu.Sun)
                        {
                            currBalaValue += 3.5;
                        }
                        else if (i == CalcManager.PlanetEnu.Moon)
                        {
                            currBalaValue += 5;
                        }
                        else if (i == CalcManager.PlanetEnu.Mars)
                        {
                            currBalaValue += 1.5;
                        }
                        else if (i == CalcManager.PlanetEnu.Mercury)
                        {
                            currBalaValue += 2;
                        }
                        else if (i == CalcManager.PlanetEnu.Jupiter)
                        {
                            currBalaValue += 3;
                        }
                        else if (i == CalcManager.PlanetEnu.Venus)
                        {
                            currBalaValue += 2;
                        }
                        else if (i == CalcManager.PlanetEnu.Saturn)
                        {
                            currBalaValue += 1.5;
                        }
                        else if (i == CalcManager.PlanetEnu.Rahu)
                        {
                            currBalaValue += 1.5;
                        }
                        else if (i == CalcManager.PlanetEnu.Ketu)
                        {
                            currBalaValue += 1.5;
                        }
                    }
                }
                this.Bala = currBalaValue;
                // The bands are 15 to 20 inclusive scoring 20, 10 up to 15 scoring 10, and 5 up to
                // 10 scoring 5. Example: Sun in house 3, Moon in 11 and Jupiter in 10, with no
                // other body favoured, give 3.5 + 5 + 3 = 11.5 and score 10.
                if (currBalaValue >= 15 && currBalaValue <= 20)
                {
                    this.ResultID = "20";
                    this.Score = 20;
                }
                else if (currBalaValue >= 10 && currBalaValue < 15)
                {
                    this.ResultID = "10";
                    this.Score = 10;
                }
                else if (currBalaValue >= 5 && currBalaValue < 10)
                {
                    this.ResultID = "5";
                    this.Score = 5;
                }
                else
                {
                    // Every other total, below 5 or above 20, lands here with -10 rather than
                    // DEFSCORE.
                    this.ResultID = "BAD";
                    this.Score = -10;
                }
                // ConditionMet is set on every path, so it carries no verdict for this check.
                this.ConditionMet = true;
                this.ElementType = MuhuElem.VishwaBala;
                this.AffectsMaxScore = true;
            }
        }
        /// <summary>
        /// Compares the chart's Sun and Moon signs with the Moon sign of the second argument and
        /// adds or subtracts 5 for each count.
        /// </summary>
        public class TribalaShuddhiBoy:ElementScore
        {
            public override int DEFSCORE { get; set; }
            public override int Score { get; set; }
            public override MuhuElem ElementType { get; set; }
            public override bool AffectsMaxScore { get; set; }
            public override bool ConditionMet { get; set; }
            public override string ResultID { get; set; }
            public TribalaShuddhiBoy(CalcManager.BasicAstroFactors muhurtha,CalcManager.BasicAstroFactors basicBoy)
            {
                // DEFSCORE is set but not used; Score comes only from the two counts below.
                DEFSCORE = -5;
                int currScore = 0;
                CalcManager.Sign moonBoy = basicBoy.GetPlanetSign(CalcManager.PlanetEnu.Moon);
                int sunMuh = (int)muhurtha.GetPlanetSign(CalcManager.PlanetEnu.Sun);
                int moonMuh = (int)muhurtha.GetPlanetSign(CalcManager.PlanetEnu.Moon);
                // Both counts start from the second argument's Moon sign, passed as an int to
                // GetHouseCount, with the chart's sign as the target.
                int frmSun = Functions.GetHouseCount((int)moonBoy, sunMuh);
                int frmMoon = Functions.GetHouseCount((int)moonBoy, moonMuh);
                List<int> Good = new List<int>
                {
                    3,6,10,11
                };
                List<int> Bad = new List<int>
                {
                    4,8,12
                };
                List<int> GoodM = new List<int>
                {
                    1,3,6,7,10,11
                };
                List<int> BadM = new List<int>
                {
                    4,8,12
                };
                // Because of the else-if, a count in neither list adds nothing; Good and Bad share
                // no values, so at most one of them applies per count.
                if (Good.Contains(frmSun))
                {
                    currScore += 5;
                }
                else if (Bad.Contains(frmSun))
                {
                    currScore -= 5;
                }
                // The Moon lists differ from the Sun's: 1 and 7 count as good here, while the bad
                // counts 4, 8 and 12 are the same.
                if (GoodM.Contains(frmMoon))
                {
                    currScore += 5;
                }
                else if (BadM.Contains(frmMoon))
                {
                    currScore -= 5;
                }
                // Score ranges from -10 to 10 in steps of 5. Example: a Sun count of 3 (+5) with a
                // Moon count of 8 (-5) gives 0 and "NORMAL"; counts of 6 and 1 give 10 and "GOOD".
                this.Score = currScore;
                if (currScore > 0)
                {
                    this.ResultID = "GOOD";
                }
                else if (currScore == 0)
                {
                    this.ResultID = "NORMAL";
                }
                else
                {
                    this.ResultID = "BAD";
                }
                // ConditionMet is true on every path, so only Score and ResultID carry the
                // verdict.
                ConditionMet = true;
                this.ElementType = MuhuElem.TriBalaShuddhiBoy;
                this.AffectsMaxScore = false;
            }
        }
        /// <summary>
        /// Follows the same scheme as TribalaShuddhiBoy, but Jupiter's sign takes the Sun's place.
        /// </summary>
        public class TribalaShuddhiGirl : ElementScore
        {
            public override int DEFSCORE { get; set; }
            public override int Score { get; set; }
            public override MuhuElem ElementType { get; set; }
            public override bool AffectsMaxScore { get; set; }
            public override bool ConditionMet { get; set; }
            public override string ResultID { get; set; }
            /// <summary>
            /// The second parameter supplies the Moon sign used as the reference for this rule.
            /// </summary>
            public TribalaShuddhiGirl(CalcManager.BasicAstroFactors muhurtha, CalcManager.BasicAstroFactors basicGirl)
            {
                // DEFSCORE is not used in the score here either.
                DEFSCORE = -5;
                int currScore = 0;
                CalcManager.Sign moonGirl = basicGirl.GetPlanetSign(CalcManager.PlanetEnu.Moon);
                int jupMuh = (int)muhurtha.GetPlanetSign(CalcManager.PlanetEnu.Jupiter);
                int moonMuh = (int)muhurtha.GetPlanetSign(CalcManager.PlanetEnu.Moon);
                // The first count, to Jupiter's sign, is judged against the Good list of 2, 5, 7, 9 and 11.
                int frmJupiter = Functions.GetHouseCount((int)moonGirl, jupMuh);
                int frmMoon = Functions.GetHouseCount((int)moonGirl, moonMuh);
                List<int> Good = new List<int>
                {
                    2,5,7,9,11
                };
                List<int> Bad = new List<int>
                {
                    4,8,12
                };
                List<int> GoodM = new List<int>
                {
                    1,3,6,7,10,11
                };
                List<int> BadM = new List<int>
                {
                    4,8,12
                };
                if (Good.Contains(frmJupiter))
                {
                    currScore += 5;
                }
                else if (Bad.Contains(frmJupiter))
                {
                    currScore -= 5;
                }
                // The Moon lists and their effect match the boy's check exactly.
                if (GoodM.Contains(frmMoon))
                {
                    currScore += 5;
                }
                else if (BadM.Contains(frmMoon))
                {
                    currScore -= 5;
                }
                // Example: a Jupiter count of 5 (+5) with a Moon count of 1 (+5) gives 10 and
                // "GOOD". Counts of 4 and 3 give 0 and "NORMAL". A Jupiter count of 1 adds
                // nothing, since it is in neither Jupiter list.
                this.Score = currScore;
                if (currScore > 0)
                {
                    this.ResultID = "GOOD";
                }
                else if (currScore == 0)
                {
                    this.ResultID = "NORMAL";
                }
                else
                {
                    this.ResultID = "BAD";
                }
                ConditionMet = true;
                this.ElementType = MuhuElem.TriBalaShuddhiGirl;
                this.AffectsMaxScore = false;
            }
        }

    }
}
