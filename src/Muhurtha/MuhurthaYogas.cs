/*
 * Decides which of a set of named favourable and unfavourable yogas hold for the moment described
 * by a BasicAstroFactors instance. The constructor caches the tithi, its type, the weekday of the
 * birth date, the nakshatra and a tithi folded into the range 1–15. Most getters then test those
 * cached values against fixed weekday tables. Others go back to Basics on each read for the Sun's
 * nakshatra or position, the Moon's position and pada, the ascendant sign or the raw TithiNum.
 * Muhurtha.Score reads every one of these properties each time it is evaluated.
 */
using static HoroCalc202x.CalcManager;
using System;
using System.Collections.Generic;
using System.Linq;

namespace HoroCalc202x.Muhurtha
{
    public class MuhurthaYogas
    {
        public BasicAstroFactors Basics { get; set; }
        public CalcManager.Tithi Tithi { get; set; }
        public TithiType TithiType { get; set; }
        public DayOfWeek Day { get; set; }
        /// <summary>
        /// Copied once in the constructor. TithiShunyaNakshatra reads Basics.Nakshatra live
        /// instead, so only the tables that use this copy ignore later changes to Basics.
        /// </summary>
        public Nakshatras Nakshatra { get; set; }
        /// <summary>
        /// The tithi number folded so that one table entry covers the same tithi in either half.
        /// Values above 15 have 15 subtracted once, so 20 becomes 5 and 15 stays 15.
        /// </summary>
        private int ReducedTithi { get; set; }

        public MuhurthaYogas(BasicAstroFactors basics)
        {
            this.Basics = basics;
            // ReducedTithi and TithiType are both derived from this cast value, so the cast must
            // line up with the numbering of CalcManager.Tithi.
            Tithi = (CalcManager.Tithi)Basics.TithiNum;
            // Siddhi, Mrityu, DwiPushkar and TriPushkar key on this type rather than on the tithi
            // number.
            TithiType = Functions.GetTithiType(Tithi);
            // The weekday comes from the calendar date of the birth details, and every weekday
            // table below follows that date.
            Day = Basics.CalcBase.BirthDetails.GetBirthDate().DayOfWeek;
            Nakshatra = basics.Nakshatra;
            ReducedTithi = (int)Tithi;
            // Only one subtraction is made, so 16 gives 1 and 29 gives 14.
            if (ReducedTithi > 15)
            {
                ReducedTithi -= 15;
            }
        }

        /// <summary>
        /// Each tithi type has exactly one matching weekday here. A Rikta tithi on Saturday also
        /// makes Riktabad true, so in Score the two net +10 - 7 = 3.
        /// </summary>
        public bool Siddhi
        {
            get
            {
                if ((TithiType == TithiType.Nanda && Day == DayOfWeek.Friday) ||
                    (TithiType == TithiType.Bhadra && Day == DayOfWeek.Wednesday) ||
                    (TithiType == TithiType.Jaya && Day == DayOfWeek.Tuesday) ||
                    (TithiType == TithiType.Rikta && Day == DayOfWeek.Saturday) ||
                    (TithiType == TithiType.Purna && Day == DayOfWeek.Thursday))
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Nanda and Bhadra each match two weekdays and the other types match one. No pair here
        /// overlaps a Siddhi pair, so Mrityu and Siddhi are never true together.
        /// </summary>
        public bool Mrityu
        {
            get
            {
                if ((TithiType == TithiType.Nanda && Day == DayOfWeek.Sunday) ||
                    (TithiType == TithiType.Nanda && Day == DayOfWeek.Tuesday) ||
                    (TithiType == TithiType.Bhadra && Day == DayOfWeek.Monday) ||
                    (TithiType == TithiType.Bhadra && Day == DayOfWeek.Friday) ||
                    (TithiType == TithiType.Jaya && Day == DayOfWeek.Wednesday) ||
                    (TithiType == TithiType.Rikta && Day == DayOfWeek.Thursday) ||
                    (TithiType == TithiType.Purna && Day == DayOfWeek.Saturday))
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Matches on the folded tithi, so tithi 12 and tithi 27 both count on a Sunday. Several
        /// pairs recur in other tables; Sunday with 12 is also an Adham, Kakracha and Hutashan
        /// pair. Score subtracts 7 for each table that matches, so that Sunday costs 28.
        /// </summary>
        public bool DagdhaTithi
        {
            get
            {
                if ((ReducedTithi == 12 && Day == DayOfWeek.Sunday) ||
                    (ReducedTithi == 11 && Day == DayOfWeek.Monday) ||
                    (ReducedTithi == 5 && Day == DayOfWeek.Tuesday) ||
                    (ReducedTithi == 3 && Day == DayOfWeek.Wednesday) ||
                    (ReducedTithi == 6 && Day == DayOfWeek.Thursday) ||
                    (ReducedTithi == 8 && Day == DayOfWeek.Friday) ||
                    (ReducedTithi == 9 && Day == DayOfWeek.Saturday))
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Uses exactly the same seven day/tithi pairs as Vishakhya. The two are therefore always
        /// true together, and Score subtracts 14 for such a day.
        /// </summary>
        public bool VishaTithi
        {
            get
            {
                if ((ReducedTithi == 4 && Day == DayOfWeek.Sunday) ||
                    (ReducedTithi == 6 && Day == DayOfWeek.Monday) ||
                    (ReducedTithi == 7 && Day == DayOfWeek.Tuesday) ||
                    (ReducedTithi == 2 && Day == DayOfWeek.Wednesday) ||
                    (ReducedTithi == 8 && Day == DayOfWeek.Thursday) ||
                    (ReducedTithi == 9 && Day == DayOfWeek.Friday) ||
                    (ReducedTithi == 7 && Day == DayOfWeek.Saturday))
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// One nakshatra per weekday, checked against the nakshatra cached at construction rather
        /// than re-read from Basics.
        /// </summary>
        public bool DagdhaNakshatra
        {
            get
            {
                if ((Nakshatra == Nakshatras.Bharani && Day == DayOfWeek.Sunday) ||
                    (Nakshatra == Nakshatras.Chitra && Day == DayOfWeek.Monday) ||
                    (Nakshatra == Nakshatras.Uttarashada && Day == DayOfWeek.Tuesday) ||
                    (Nakshatra == Nakshatras.Dhanistha && Day == DayOfWeek.Wednesday) ||
                    (Nakshatra == Nakshatras.UttaraPhalguni && Day == DayOfWeek.Thursday) ||
                    (Nakshatra == Nakshatras.Jyestha && Day == DayOfWeek.Friday) ||
                    (Nakshatra == Nakshatras.Revati && Day == DayOfWeek.Saturday))
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Contains every Kakracha pair plus Sunday with 7 and Wednesday with 1, so whenever
        /// Kakracha is true Adham is true as well.
        /// </summary>
        public bool Adham
        {
            get
            {
                if ((Day == DayOfWeek.Sunday && ReducedTithi == 7) ||
                    (Day == DayOfWeek.Sunday && ReducedTithi == 12) ||
                    (Day == DayOfWeek.Monday && ReducedTithi == 11) ||
                    (Day == DayOfWeek.Tuesday && ReducedTithi == 10) ||
                    (Day == DayOfWeek.Wednesday && ReducedTithi == 1) ||
                    (Day == DayOfWeek.Wednesday && ReducedTithi == 9) ||
                    (Day == DayOfWeek.Thursday && ReducedTithi == 8) ||
                    (Day == DayOfWeek.Friday && ReducedTithi == 7) ||
                    (Day == DayOfWeek.Saturday && ReducedTithi == 6))
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// One nakshatra per weekday, checked against the cached Nakshatra.
        /// </summary>
        public bool Yamghant
        {
            get
            {
                if ((Day == DayOfWeek.Sunday && Nakshatra == Nakshatras.Magha) ||
                    (Day == DayOfWeek.Monday && Nakshatra == Nakshatras.Vishaka) ||
                    (Day == DayOfWeek.Tuesday && Nakshatra == Nakshatras.Ardra) ||
                    (Day == DayOfWeek.Wednesday && Nakshatra == Nakshatras.Mool) ||
                    (Day == DayOfWeek.Thursday && Nakshatra == Nakshatras.Kruttika) ||
                    (Day == DayOfWeek.Friday && Nakshatra == Nakshatras.Rohini) ||
                    (Day == DayOfWeek.Saturday && Nakshatra == Nakshatras.Hasta))
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Tuesday and Saturday both match folded tithi 7.
        /// </summary>
        public bool Vishakhya
        {
            get
            {
                if ((Day == DayOfWeek.Sunday && ReducedTithi == 4) ||
                    (Day == DayOfWeek.Monday && ReducedTithi == 6) ||
                    (Day == DayOfWeek.Tuesday && ReducedTithi == 7) ||
                    (Day == DayOfWeek.Wednesday && ReducedTithi == 2) ||
                    (Day == DayOfWeek.Thursday && ReducedTithi == 8) ||
                    (Day == DayOfWeek.Friday && ReducedTithi == 9) ||
                    (Day == DayOfWeek.Saturday && ReducedTithi == 7))
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Apart from Sunday with 12, the folded tithi rises by one per weekday, from 6 on Monday
        /// to 11 on Saturday.
        /// </summary>
        public bool Hutashan
        {
            get
            {
                if ((Day == DayOfWeek.Sunday && ReducedTithi == 12) ||
                    (Day == DayOfWeek.Monday && ReducedTithi == 6) ||
                    (Day == DayOfWeek.Tuesday && ReducedTithi == 7) ||
                    (Day == DayOfWeek.Wednesday && ReducedTithi == 8) ||
                    (Day == DayOfWeek.Thursday && ReducedTithi == 9) ||
                    (Day == DayOfWeek.Friday && ReducedTithi == 10) ||
                    (Day == DayOfWeek.Saturday && ReducedTithi == 11))
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// The folded tithi falls by one per weekday, from 12 on Sunday down to 6 on Saturday.
        /// </summary>
        public bool Kakracha
        {
            get
            {
                if ((Day == DayOfWeek.Sunday && ReducedTithi == 12) ||
                    (Day == DayOfWeek.Monday && ReducedTithi == 11) ||
                    (Day == DayOfWeek.Tuesday && ReducedTithi == 10) ||
                    (Day == DayOfWeek.Wednesday && ReducedTithi == 9) ||
                    (Day == DayOfWeek.Thursday && ReducedTithi == 8) ||
                    (Day == DayOfWeek.Friday && ReducedTithi == 7) ||
                    (Day == DayOfWeek.Saturday && ReducedTithi == 6))
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Needs all three of weekday, folded tithi and nakshatra to match. Its day/nakshatra pairs
        /// are exactly the AmritSiddhi pairs, so Vajra is only true when AmritSiddhi is true, and
        /// Score then nets +10 - 7 = 3.
        /// </summary>
        public bool Vajra
        {
            get
            {
                if ((Day == DayOfWeek.Sunday && ReducedTithi == 5 && Nakshatra == Nakshatras.Hasta) ||
                    (Day == DayOfWeek.Monday && ReducedTithi == 6 && Nakshatra == Nakshatras.Mrigshiras) ||
                    (Day == DayOfWeek.Tuesday && ReducedTithi == 7 && Nakshatra == Nakshatras.Ashwini) ||
                    (Day == DayOfWeek.Wednesday && ReducedTithi == 8 && Nakshatra == Nakshatras.Anuradha) ||
                    (Day == DayOfWeek.Thursday && ReducedTithi == 9 && Nakshatra == Nakshatras.Pushya) ||
                    (Day == DayOfWeek.Friday && ReducedTithi == 10 && Nakshatra == Nakshatras.Revati) ||
                    (Day == DayOfWeek.Saturday && ReducedTithi == 11 && Nakshatra == Nakshatras.Rohini))
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Nested gates: the Bhadra tithi type first, then Sunday, Tuesday or Saturday, then one of
        /// three nakshatras. New lists are built on each read. Its nakshatra list shares no entry
        /// with TriPushkar's, so at most one of the two is true.
        /// </summary>
        public bool DwiPushkar
        {
            get
            {
                if (TithiType == CalcManager.TithiType.Bhadra)
                {
                    if (new List<DayOfWeek>() { DayOfWeek.Sunday, DayOfWeek.Tuesday, DayOfWeek.Saturday }.Contains(Day))
                    {
                        if (new List<Nakshatras>() { Nakshatras.Dhanistha, Nakshatras.Chitra, Nakshatras.Mrigshiras }.Contains(Nakshatra))
                        {
                            return true;
                        }
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Uses the same tithi-type and weekday gate as DwiPushkar, with six qualifying nakshatras
        /// instead of three.
        /// </summary>
        public bool TriPushkar
        {
            get
            {
                if (TithiType == CalcManager.TithiType.Bhadra)
                {
                    if (new List<DayOfWeek>() { DayOfWeek.Sunday, DayOfWeek.Tuesday, DayOfWeek.Saturday }.Contains(Day))
                    {
                        if (new List<Nakshatras>() { Nakshatras.Vishaka, Nakshatras.UttaraPhalguni,
                            Nakshatras.PurvaBhadrapad, Nakshatras.Punarvasu, Nakshatras.Kruttika, Nakshatras.Uttarashada }.Contains(Nakshatra))
                        {
                            return true;
                        }
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Day equals exactly one weekday, so only one of the blocks below can return true. Each
        /// list holds the nakshatras that qualify on that day: Sunday has seven and Saturday three.
        /// </summary>
        public bool SarvarthSiddhi
        {
            get
            {
                if (Day == DayOfWeek.Sunday)
                {
                    if (new List<Nakshatras>() { Nakshatras.Hasta, Nakshatras.Mool, Nakshatras.UttaraPhalguni,
                            Nakshatras.Uttarashada, Nakshatras.UttaraBhadrapad, Nakshatras.Pushya, Nakshatras.Ashwini }.Contains(Nakshatra))
                    {
                        return true;
                    }
                }
                if (Day == DayOfWeek.Monday)
                {
                    if (new List<Nakshatras>() { Nakshatras.Shravana, Nakshatras.Rohini, Nakshatras.Mrigshiras,
                        Nakshatras.Pushya, Nakshatras.Anuradha }.Contains(Nakshatra))
                    {
                        return true;
                    }
                }
                if (Day == DayOfWeek.Tuesday)
                {
                    if (new List<Nakshatras>() { Nakshatras.Ashwini, Nakshatras.UttaraBhadrapad,
                        Nakshatras.Kruttika, Nakshatras.Ashlesha }.Contains(Nakshatra))
                    {
                        return true;
                    }
                }
                if (Day == DayOfWeek.Wednesday)
                {
                    if (new List<Nakshatras>() { Nakshatras.Rohini, Nakshatras.Anuradha,
                        Nakshatras.Hasta, Nakshatras.Kruttika, Nakshatras.Mrigshiras }.Contains(Nakshatra))
                    {
                        return true;
                    }
                }
                if (Day == DayOfWeek.Thursday)
                {
                    if (new List<Nakshatras>() { Nakshatras.Revati, Nakshatras.Anuradha, Nakshatras.Ashwini,
                        Nakshatras.Punarvasu, Nakshatras.Pushya }.Contains(Nakshatra))
                    {
                        return true;
                    }
                }
                if (Day == DayOfWeek.Friday)
                {
                    if (new List<Nakshatras>() { Nakshatras.Revati, Nakshatras.Anuradha, Nakshatras.Ashwini,
                        Nakshatras.Punarvasu, Nakshatras.Shravana }.Contains(Nakshatra))
                    {
                        return true;
                    }
                }
                if (Day == DayOfWeek.Saturday)
                {
                    if (new List<Nakshatras>() { Nakshatras.Shravana, Nakshatras.Rohini, Nakshatras.Swati }.Contains(Nakshatra))
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// One nakshatra per weekday. These pairs also form the day/nakshatra part of Vajra.
        /// </summary>
        public bool AmritSiddhi
        {
            get
            {
                if ((Day == DayOfWeek.Sunday && Nakshatra == Nakshatras.Hasta) ||
                    (Day == DayOfWeek.Monday && Nakshatra == Nakshatras.Mrigshiras) ||
                    (Day == DayOfWeek.Tuesday && Nakshatra == Nakshatras.Ashwini) ||
                    (Day == DayOfWeek.Wednesday && Nakshatra == Nakshatras.Anuradha) ||
                    (Day == DayOfWeek.Thursday && Nakshatra == Nakshatras.Pushya) ||
                    (Day == DayOfWeek.Friday && Nakshatra == Nakshatras.Revati) ||
                    (Day == DayOfWeek.Saturday && Nakshatra == Nakshatras.Rohini))
                {
                    return true;
                }
                return false;
            }
        }

        public bool VidalYoga
        {
            get
            {
                // Nakshatra indices above Uttarashada (21) are shifted up by one. This leaves an empty slot at
                // 22 so the count runs over a 28-position circle instead of 27.
                int surya = (int)Basics.GetPlanetNakshatra(PlanetEnu.Sun);
                // The Moon side uses the cached Nakshatra, while the Sun's nakshatra is fetched
                // from Basics on every read.
                int moonNak = (int)Nakshatra;
                if (surya > (int)Nakshatras.Uttarashada)
                {
                    surya = surya + 1;
                }
                if (moonNak > (int)Nakshatras.Uttarashada)
                {
                    moonNak = moonNak + 1;
                }
                // Counts from the Moon's nakshatra to the Sun's, inclusive. Negatives wrap by 28
                // and then 1 is added, so equal nakshatras give a count of 1.
                int diff = surya - moonNak;
                if (diff < 0)
                {
                    diff = diff + 28;
                }
                diff = diff + 1;
                // Example: Sun index 10 and Moon index 5 give 5 + 1 = 6, and 6 % 7 = 6, so the
                // yoga holds. Sun 2 and Moon 5 give -3 + 28 + 1 = 26, and 26 % 7 = 5, so it does
                // not. The matching counts are 3, 10, 17, 24 and 6, 13, 20, 27.
                int circle = diff % 7;
                if (circle == 3 || circle == 6)
                {
                    return true;
                }
                return false;
            }
        }

        public bool AadalYoga
        {
            get
            {
                // Uses the same shifted 28-slot count from the Moon to the Sun as VidalYoga.
                int surya = (int)Basics.GetPlanetNakshatra(PlanetEnu.Sun);
                int moonNak = (int)Nakshatra;
                if (surya > (int)Nakshatras.Uttarashada)
                {
                    surya = surya + 1;
                }
                if (moonNak > (int)Nakshatras.Uttarashada)
                {
                    moonNak = moonNak + 1;
                }
                int diff = surya - moonNak;
                if (diff < 0)
                {
                    diff = diff + 28;
                }
                diff = diff + 1;
                // The matching counts are 2, 9, 16, 23 and 7, 14, 21, 28, which leave remainders 2
                // and 0 mod 7. VidalYoga's counts leave 3 and 6, so the two yogas never hold
                // together. Example: Sun 8 and Moon 2 give 6 + 1 = 7, a match.
                switch (diff)
                {
                    case 2:
                    case 7:
                    case 9:
                    case 14:
                    case 16:
                    case 21:
                    case 23:
                    case 28:
                        return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Dhanistha counts only when the Moon's pada is 3 or 4, while the other four nakshatras
        /// listed count in any pada. Because &amp;&amp; short-circuits, the pada is only computed
        /// when the nakshatra is Dhanistha.
        /// </summary>
        public bool Panchaka
        {
            get
            {
                if ((Nakshatra == Nakshatras.Dhanistha &&
                    ((Basics.GetNakshatraPad(Basics.GetPlanetPos(PlanetEnu.Moon)) == 3) ||
                    Basics.GetNakshatraPad(Basics.GetPlanetPos(PlanetEnu.Moon)) == 4)) ||
                    Nakshatra == Nakshatras.Shatbhisha ||
                    Nakshatra == Nakshatras.PurvaBhadrapad ||
                    Nakshatra == Nakshatras.UttaraBhadrapad ||
                    Nakshatra == Nakshatras.Revati)
                {
                    return true;
                }
                return false;
            }
        }

        public bool Ravi
        {
            get
            {
                // Unlike VidalYoga and AadalYoga, no empty slot is inserted: raw indices are used
                // and negatives wrap by 27.
                Nakshatras surya = Basics.GetPlanetNakshatra(PlanetEnu.Sun);
                int moonNak = (int)Nakshatra;
                int diff = (int)surya - moonNak;
                if (diff < 0)
                {
                    diff = diff + 27;
                }
                diff = diff + 1;
                // Example: Sun index 12 and Moon index 3 give 9 + 1 = 10, a match. A count of 1,
                // meaning the same nakshatra, never matches.
                switch (diff)
                {
                    case 4:
                    case 6:
                    case 9:
                    case 10:
                    case 13:
                    case 20:
                        return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Each band is one degree wide and repeats every 9 degrees of the Sun position returned by
        /// ExpungeCustom with 30. The bands do not overlap, so the order of the checks does not
        /// change the result, and Agni's last band is open-ended from 29. Positions in no band,
        /// such as 0.5 or 3.2, give None. Example: 13.4 falls in 13–14 and returns Nripa.
        /// </summary>
        public Baana Baana
        {
            get
            {
                double surya = Functions.ExpungeCustom(Basics.GetPlanetPos(PlanetEnu.Sun), 30);
                if ((surya >= 8 && surya < 9) ||
                    (surya >= 17 && surya < 18) ||
                    (surya >= 26 && surya < 27))
                {
                    return Baana.Roga;
                }
                if ((surya >= 2 && surya < 3) ||
                    (surya >= 11 && surya < 12) ||
                    (surya >= 20 && surya < 21) ||
                    surya >= 29)
                {
                    return Baana.Agni;
                }
                if ((surya >= 4 && surya < 5) ||
                    (surya >= 13 && surya < 14) ||
                    (surya >= 22 && surya < 23))
                {
                    return Baana.Nripa;
                }
                if ((surya >= 6 && surya < 7) ||
                    (surya >= 15 && surya < 16) ||
                    (surya >= 24 && surya < 25))
                {
                    return Baana.Chora;
                }
                if ((surya >= 1 && surya < 2) ||
                    (surya >= 10 && surya < 11) ||
                    (surya >= 19 && surya < 20) ||
                    (surya >= 28 && surya < 29))
                {
                    return Baana.Mrityu;
                }
                return Baana.None;
            }
        }

        public bool Samvartak
        {
            get
            {
                // Tests the raw Basics.TithiNum rather than ReducedTithi, so 16 and 22 do not
                // qualify. It also re-reads the weekday from the birth date instead of using Day,
                // which gives the same value.
                if (Basics.TithiNum == 1)
                {
                    if (Basics.CalcBase.BirthDetails.GetBirthDate().DayOfWeek == DayOfWeek.Wednesday)
                    {
                        return true;
                    }
                }
                if (Basics.TithiNum == 7)
                {
                    if (Basics.CalcBase.BirthDetails.GetBirthDate().DayOfWeek == DayOfWeek.Sunday)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        public bool TithiShunyaNakshatra
        {
            get
            {
                // Keyed on the raw TithiNum and on Basics.Nakshatra read live. Only tithis 1 to 13
                // appear; 4 and 10 have no entry, and no tithi above 13 ever matches.
                if ((Basics.TithiNum == 1 && Basics.Nakshatra == Nakshatras.Uttarashada) ||
                    (Basics.TithiNum == 2 && Basics.Nakshatra == Nakshatras.Anuradha) ||
                    (Basics.TithiNum == 3 && (Basics.Nakshatra == Nakshatras.Uttarashada || Basics.Nakshatra == Nakshatras.UttaraPhalguni || Basics.Nakshatra == Nakshatras.UttaraBhadrapad)) ||
                    (Basics.TithiNum == 5 && Basics.Nakshatra == Nakshatras.Magha) ||
                    (Basics.TithiNum == 6 && Basics.Nakshatra == Nakshatras.Rohini) ||
                    (Basics.TithiNum == 7 && (Basics.Nakshatra == Nakshatras.Hasta || Basics.Nakshatra == Nakshatras.Mool)) ||
                    (Basics.TithiNum == 8 && Basics.Nakshatra == Nakshatras.PurvaBhadrapad) ||
                    (Basics.TithiNum == 9 && Basics.Nakshatra == Nakshatras.Kruttika) ||
                    (Basics.TithiNum == 11 && Basics.Nakshatra == Nakshatras.Rohini) ||
                    (Basics.TithiNum == 12 && Basics.Nakshatra == Nakshatras.Ashlesha) ||
                    (Basics.TithiNum == 13 && (Basics.Nakshatra == Nakshatras.Chitra || Basics.Nakshatra == Nakshatras.Swati)))
                {
                    return true;
                }
                return false;
            }
        }

        public bool TithiShunyaLagnas
        {
            get
            {
                // The ascendant sign is read from Basics on each access. Only the odd raw tithis 1
                // to 13 have entries, with two signs each.
                Sign lagna = Basics.GetPlanetSign(PlanetEnu.Ascendant);
                if ((Basics.TithiNum == 1 && (lagna == Sign.Libra || lagna == Sign.Capricorn)) ||
                    (Basics.TithiNum == 3 && (lagna == Sign.Leo || lagna == Sign.Capricorn)) ||
                    (Basics.TithiNum == 5 && (lagna == Sign.Gemini || lagna == Sign.Virgo)) ||
                    (Basics.TithiNum == 7 && (lagna == Sign.Sagittarius || lagna == Sign.Cancer)) ||
                    (Basics.TithiNum == 9 && (lagna == Sign.Cancer || lagna == Sign.Leo)) ||
                    (Basics.TithiNum == 11 && (lagna == Sign.Sagittarius || lagna == Sign.Pisces)) ||
                    (Basics.TithiNum == 13 && (lagna == Sign.Taurus || lagna == Sign.Pisces)))
                {
                    return true;
                }
                return false;
            }
        }

        public bool Rahukala
        {
            get
            {
                // A new Daily is built from the same Basics on every read, so the Rahu kaal start
                // is recalculated each time.
                Daily daily = new Daily(Basics);
                // Gives the birth time as decimal hours; seconds are dropped, and dividing by 60.0
                // keeps the fraction of the minutes from being truncated. Example: 8:15 gives
                // 8.25.
                double time = Basics.CalcBase.BirthDetails.GetBirthDate().Hour + (Basics.CalcBase.BirthDetails.GetBirthDate().Minute / 60.0);
                double start = daily.GetRahuKaalStart();
                // The window is 1.5 hours long and inclusive at both ends. With a start of 7.5,
                // times from 7:30 to 9:00 match, so 8.25 does.
                if (time >= start && time <= start + 1.5)
                {
                    return true;
                }
                return false;
            }
        }

        public bool Punyakala
        {
            get
            {
                // True within 0.15 of either end of the 0–30 range, so 29.9 and 0.1 match while
                // 0.2 does not.
                double surya = Functions.ExpungeCustom(Basics.GetPlanetPos(PlanetEnu.Sun), 30);
                if (surya >= 29.85 || surya <= 0.15)
                {
                    return true;
                }
                return false;
            }
        }

        public bool NakshatraGandanta
        {
            get
            {
                // Uses the Moon's full longitude, not a value reduced to 30, and tests 0.8-degree
                // bands around 0/360, 120 and 240. The edges differ by branch: any value up to 0.8
                // inclusive, negatives included; strictly between 359.2 and 360; and from above
                // 119.2 or 239.2 up to 120.8 or 240.8 inclusive.
                double moon = Basics.GetPlanetPos(PlanetEnu.Moon);
                bool gandanta = false;
                if (moon <= 0 + 0.8)
                {
                    gandanta = true;
                }
                else if (moon > 360 - 0.8 && moon < 360)
                {
                    gandanta = true;
                }
                else if (moon > 120 - 0.8 && moon <= 120 + 0.8)
                {
                    gandanta = true;
                }
                else if (moon > 240 - 0.8 && moon <= 240 + 0.8)
                {
                    gandanta = true;
                }
                if (gandanta)
                {
                    return true;
                }
                return false;
            }
        }

        public bool Riktabad
        {
            get
            {
                // Recomputes the tithi type from the raw TithiNum instead of reading the cached
                // TithiType, which gives the same result while Basics.TithiNum is unchanged.
                // Unlike Siddhi and Mrityu, it holds on any weekday.
                if (Functions.GetTithiType((CalcManager.Tithi)Basics.TithiNum) == CalcManager.TithiType.Rikta)
                {
                    return true;
                }
                return false;
            }
        }
    }
}
