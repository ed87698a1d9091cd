/*
 * Turns the longitudes held by a Calculator202x calculation into chart positions and looks up
 * fixed correspondences for them. A position from CalcBase is divided by 30 (signs) or by 360/27
 * (nakshatras), and any fraction is rounded up to a 1-based index that is cast to an enum. Houses
 * are counted from the ascendant's sign, and pads split one nakshatra's span into quarters. The
 * remaining methods are switch or if-chain tables that map signs, nakshatras and planets to lords,
 * nadi, name letters, directions, karakas and pairwise relationships. Inputs no table matches get
 * a sentinel such as Ascendant, None, Unknown, an empty string or the enum default, not an
 * exception.
 */
using System;
using Calculator202x;

namespace HoroCalc202x
{
    public partial class CalcManager
    {
        /// <summary>
        /// Static and mutable, so the same list instance is shared by every caller; adding or
        /// removing an item changes the kendra set for all code that reads it.
        /// </summary>
        public static System.Collections.Generic.List<House> HouseKendras = new System.Collections.Generic.List<House>()
        {
            House.First, House.Fourth, House.Seventh, House.Tenth
        };

        /// <summary>
        /// Shared mutable list like HouseKendras, holding the two trikona houses.
        /// </summary>
        public static System.Collections.Generic.List<House> HouseTrikona = new System.Collections.Generic.List<House>()
        {
            House.Fifth, House.Ninth
        };

        public partial class BasicAstroFactors
        {
            /// <summary>
            /// Source calculation for every position lookup in this class; GetPlanetDirection also
            /// reads its birth details, Rahu/Ketu mode and ayanamsa type to build a second
            /// calculation.
            /// </summary>
            public Calculator202x.Calculator.Calculation CalcBase;
            private int _TithiNum;
            private double _SignNum;
            private double _LagnaNum;
            private double _NakshatraNum;
            private DateTime _SunRiseTime;
            private DateTime _SunSetTime;

            /// <summary>
            /// Stores the given calculation as it is; the constructor does no null check, so a null
            /// only fails later when a lookup uses CalcBase.
            /// </summary>
            public BasicAstroFactors(Calculator202x.Calculator.Calculation CalcBase)
            {
                this.CalcBase = CalcBase;
            }

            /// <summary>
            /// Sign index is the ceiling of longitude / 30: 45 gives 1.5, which becomes 2. An exact
            /// multiple such as 30 stays at 1, so a boundary degree belongs to the earlier sign,
            /// and 0 gives 0.
            /// </summary>
            public Sign GetPlanetSign(PlanetEnu PlanetName)
            {
                double tSign = GetPlanetPos(PlanetName) / 30;
                // The int cast truncates, so the value differs from itself only when it has a
                // fractional part; only then is it bumped to the next whole number.
                if (((int)tSign) != tSign)
                    tSign = ((int)tSign) + 1;
                return (Sign)(int)tSign;
            }
            /// <summary>
            /// Same ceiling rule as GetPlanetSign, but it works on a raw degree value instead of a
            /// planet's position.
            /// </summary>
            public static Sign GetDegreeSign(double Degrees)
            {
                // Functions.Expunger360 runs before dividing because the caller's degrees are not
                // taken from a calculation, unlike the input of GetPlanetSign.
                Degrees = Functions.Expunger360<double>(Degrees);
                double tSign = Degrees / 30;
                if (((int)tSign) != tSign)
                    tSign = ((int)tSign) + 1;
                return (Sign)(int)tSign;
            }
            /// <summary>
            /// House number is the planet's sign index minus the ascendant's sign index plus one:
            /// with the ascendant in sign 3 and the planet in sign 5, the result is house 3.
            /// </summary>
            public House GetPlanetHouse(PlanetEnu tPlanet)
            {
                Sign LagnaSign = GetPlanetSign(PlanetEnu.Ascendant);
                // The raw difference can be zero or negative (planet in sign 2 with the ascendant
                // in sign 11 gives -8), so the result depends on Functions.Expunger12 before the
                // cast to House.
                return (House)Functions.Expunger12<double>((int)GetPlanetSign(tPlanet) - (int)LagnaSign + 1);
            }
            /// <summary>
            /// Mars, Venus, Mercury, Jupiter and Saturn each rule two signs, while Moon and Sun
            /// rule one each.
            /// </summary>
            public PlanetEnu GetSignLord(Sign tSign)
            {
                switch (tSign)
                {
                    case Sign.Aries:
                    case Sign.Scorpio:
                        return PlanetEnu.Mars;
                    case Sign.Taurus:
                    case Sign.Libra:
                        return PlanetEnu.Venus;
                    case Sign.Gemini:
                    case Sign.Virgo:
                        return PlanetEnu.Mercury;
                    case Sign.Cancer:
                        return PlanetEnu.Moon;
                    case Sign.Leo:
                        return PlanetEnu.Sun;
                    case Sign.Sagittarius:
                    case Sign.Pisces:
                        return PlanetEnu.Jupiter;
                    case Sign.Capricorn:
                    case Sign.Aquarius:
                        return PlanetEnu.Saturn;
                }
                // Ascendant is the fallback for any Sign value the switch does not list, because
                // it is never a sign lord.
                return PlanetEnu.Ascendant;
            }
            /// <summary>
            /// Nakshatra lords repeat in a cycle of nine, in the same order GetVimSotPlanetLord
            /// uses: 1, 10 and 19 give Ketu, and 9, 18 and 27 give Mercury.
            /// </summary>
            public PlanetEnu GetNakshatraLord(Nakshatras NakshatraNum)
            {
                int lordIndex = Convert.ToInt32(NakshatraNum);
                // Subtracting 9 until the value is at most 9 folds indices 10 to 27 into 1 to 9;
                // for example 14 becomes 5, which is Mars.
                while (lordIndex > 9)
                    lordIndex -= 9;
                switch (lordIndex)
                {
                    case 1:
                        return PlanetEnu.Ketu;
                    case 2:
                        return PlanetEnu.Venus;
                    case 3:
                        return PlanetEnu.Sun;
                    case 4:
                        return PlanetEnu.Moon;
                    case 5:
                        return PlanetEnu.Mars;
                    case 6:
                        return PlanetEnu.Rahu;
                    case 7:
                        return PlanetEnu.Jupiter;
                    case 8:
                        return PlanetEnu.Saturn;
                    case 9:
                        return PlanetEnu.Mercury;
                }
                // Reached only for an index of zero or below, since every positive value folds
                // into 1 to 9.
                return PlanetEnu.Ascendant;
            }
            /// <summary>
            /// Returns upper-case labels for the five listed Vasya values.
            /// </summary>
            public string ConvertVasyaToText(Vasya vasya)
            {
                switch (vasya)
                {
                    case Vasya.Chatuspad:
                        return "CHATUSPAD";
                    case Vasya.Jalchar:
                        return "JALCHAR";
                    case Vasya.Keet:
                        return "KEET";
                    case Vasya.Manav:
                        return "MANAV";
                    case Vasya.Vanachar:
                        return "VANACHAR";
                }
                // Any Vasya value the switch does not list gives an empty string.
                return "";
            }
            /// <summary>
            /// Splits the nakshatras into three groups of nine, each group sharing one Nadi.
            /// </summary>
            public Nadi GetNadi(Nakshatras Nak)
            {
                switch (Nak)
                {
                    case Nakshatras.Ashwini:
                    case Nakshatras.Ardra:
                    case Nakshatras.Punarvasu:
                    case Nakshatras.UttaraPhalguni:
                    case Nakshatras.Hasta:
                    case Nakshatras.Jyestha:
                    case Nakshatras.Mool:
                    case Nakshatras.Shatbhisha:
                    case Nakshatras.PurvaBhadrapad:
                        return Nadi.Aadi;
                    case Nakshatras.Bharani:
                    case Nakshatras.Mrigshiras:
                    case Nakshatras.Pushya:
                    case Nakshatras.PurvaPhalguni:
                    case Nakshatras.Chitra:
                    case Nakshatras.Anuradha:
                    case Nakshatras.Purvashada:
                    case Nakshatras.Dhanistha:
                    case Nakshatras.UttaraBhadrapad:
                        return Nadi.Madhya;
                    case Nakshatras.Kruttika:
                    case Nakshatras.Rohini:
                    case Nakshatras.Ashlesha:
                    case Nakshatras.Magha:
                    case Nakshatras.Swati:
                    case Nakshatras.Vishaka:
                    case Nakshatras.Uttarashada:
                    case Nakshatras.Shravana:
                    case Nakshatras.Revati:
                        return Nadi.Anta;
                }
                // Nakshatras outside the three groups, such as Abhijit, give Nadi.None.
                return Nadi.None;
            }
            /// <summary>
            /// Switches on the numeric enum value, so the result depends on nakshatra 1 through 27
            /// being declared in order; each nakshatra maps to one FirstLetters value.
            /// </summary>
            public FirstLetters GetFirstLetters(Nakshatras Nak)
            {
                switch ((int)Nak)
                {
                    case 1:
                        return FirstLetters.Chu;
                    case 2:
                        return FirstLetters.Li;
                    case 3:
                        return FirstLetters.Aa;
                    case 4:
                        return FirstLetters.O;
                    case 5:
                        return FirstLetters.Vay;
                    case 6:
                        return FirstLetters.Koo;
                    case 7:
                        return FirstLetters.Kay;
                    case 8:
                        return FirstLetters.Hoo;
                    case 9:
                        return FirstLetters.Dee;
                    case 10:
                        return FirstLetters.Maa;
                    case 11:
                        return FirstLetters.Mo;
                    case 12:
                        return FirstLetters.Tay;
                    case 13:
                        return FirstLetters.Pu;
                    case 14:
                        return FirstLetters.Pay;
                    case 15:
                        return FirstLetters.Ru;
                    case 16:
                        return FirstLetters.Thee;
                    case 17:
                        return FirstLetters.Naa;
                    case 18:
                        return FirstLetters.No;
                    case 19:
                        return FirstLetters.Yay;
                    case 20:
                        return FirstLetters.Bu;
                    case 21:
                        return FirstLetters.Bay;
                    case 22:
                        return FirstLetters.Ju;
                    case 23:
                        return FirstLetters.Go;
                    case 24:
                        return FirstLetters.Saa;
                    case 25:
                        return FirstLetters.Say;
                    case 26:
                        return FirstLetters.Du;
                    case 27:
                        return FirstLetters.De;
                }
                // Any value outside 1 to 27 gives the zero value of FirstLetters.
                return default(FirstLetters);
            }
            /// <summary>
            /// Decides Direct or Retrograde by comparing the present longitude with a second
            /// longitude; a smaller present value means Direct, and an equal or larger one means
            /// Retrograde.
            /// </summary>
            public DirRetro GetPlanetDirection(PlanetEnu plName)
            {
                if (plName == PlanetEnu.Ascendant)
                {
                    // For the ascendant, a second calculation is built from the same birth
                    // details, Rahu/Ketu mode and ayanamsa type, so that only the time differs.
                    Calculator202x.Calculator.Calculation copyCalc = new Calculator202x.Calculator.Calculation(this.CalcBase.BirthDetails, this.CalcBase.RahuKetuMode, this.CalcBase.AyanType);
                    // Moves that second chart's birth time two hours later; the ascendant is then
                    // called Direct if its longitude increases over those two hours.
                    copyCalc.BirthDetails.SetBirthDate(copyCalc.BirthDetails.GetBirthDate().AddHours(2));
                    copyCalc.Calculate();
                    // Compares this chart's GetPlanetPos against the recalculated chart's position
                    // for the same point.
                    if (GetPlanetPos(plName) < copyCalc.GetPlanetPos(plName))
                        return DirRetro.Direct;
                    else
                        return DirRetro.Retrograde;
                }
                else
                {
                    // For any other planet, the comparison value is read from the
                    // Calculator202x.Calculator.PlanetEnu entry 13 places after the planet's own
                    // value, so the code depends on that enum keeping this offset.
                    if (CalcBase.GetPlanetPos(plName) < CalcBase.GetPlanetPos((Calculator202x.Calculator.PlanetEnu)((int)plName + 13)))
                        return DirRetro.Direct;
                    else
                        return DirRetro.Retrograde;
                }
            }
            /// <summary>
            /// Groups the signs in threes by the planet's sign: Aries, Leo and Sagittarius give
            /// East; Taurus, Virgo and Capricorn give South; Gemini, Libra and Aquarius give West;
            /// Cancer, Scorpio and Pisces give North.
            /// </summary>
            public Direction GetPlanetDirectionEWNS(PlanetEnu pl)
            {
                switch (GetPlanetSign(pl))
                {
                    case Sign.Aries:
                    case Sign.Leo:
                    case Sign.Sagittarius:
                        return Direction.East;
                    case Sign.Taurus:
                    case Sign.Virgo:
                    case Sign.Capricorn:
                        return Direction.South;
                    case Sign.Gemini:
                    case Sign.Libra:
                    case Sign.Aquarius:
                        return Direction.West;
                    case Sign.Cancer:
                    case Sign.Scorpio:
                    case Sign.Pisces:
                        return Direction.North;
                }
                // A sign index outside the twelve cases, such as 0 from an exact 0 degree
                // position, falls back to East.
                return Direction.East;
            }
            /// <summary>
            /// Builds an unpadded "degrees:minutes:seconds" string, where degrees and minutes are
            /// truncated toward zero by int casts.
            /// </summary>
            public static string GetDegreesText(double Degree)
            {
                // Functions.STRFract reads the value from its string form; the result is scaled by
                // 60 to give minutes, and the same step repeats on the minutes to give seconds.
                double minutes = Functions.STRFract(Degree.ToString());
                minutes = minutes * 60;
                double seconds = Functions.STRFract(minutes.ToString());
                // Convert.ToInt32 rounds seconds to the nearest whole number with midpoints going
                // to even, while degrees and minutes are truncated.
                seconds = Convert.ToInt32(seconds * 60);
                return ((int)Degree).ToString() + ":" + ((int)minutes).ToString() + ":" + ((int)seconds).ToString();
            }
            /// <summary>
            /// Reduces the value within one nakshatra span of 360/27 (about 13.333 degrees) and
            /// returns its quarter: up to 3.333 gives 1, up to 6.667 gives 2, up to 10 gives 3, and
            /// above 10 gives 4. For example, 5.0 gives pad 2.
            /// </summary>
            public int GetNakshatraPad(double nakVal)
            {
                // 27.0 forces floating-point division; with 27 as an integer, 360 / 27 would give
                // 13 and shift every span.
                nakVal = Functions.ExpungeCustom(nakVal, 360 / 27.0);
                if (nakVal <= 3.33333333333)
                    return 1;
                if (nakVal > 3.33333333 && nakVal <= 6.6666667)
                    return 2;
                if (nakVal > 6.6666667 && nakVal <= 10)
                    return 3;
                if (nakVal > 10)
                    return 4;
                // The four ranges leave no gap between them, so 0 comes back only when every
                // comparison fails, as with NaN.
                return 0;
            }
            /// <summary>
            /// With includeAbhijit, Uttarashada, Abhijit and Shravana use their own start points
            /// and spans instead of equal 13.333 degree spans. Every other nakshatra uses the same
            /// quarter rule as the single-argument overload.
            /// </summary>
            public int GetNakshatraPad(double nakVal, bool includeAbhijit)
            {
                if (!includeAbhijit)
                    return GetNakshatraPad(nakVal);
                // GetNakshatra with true classifies the longitude, and that result decides whether
                // the special spans apply.
                Nakshatras tNaks = GetNakshatra(nakVal, true);
                if (new System.Collections.Generic.List<Nakshatras>()
                { Nakshatras.Abhijit, Nakshatras.Shravana, Nakshatras.Uttarashada }.Contains(tNaks))
                {
                    // The three start points chain together: 266.667 + 10 = 276.667, which is
                    // where Abhijit starts; adding 4.222 gives 280.889, where Shravana starts;
                    // adding 12.444 gives 293.333, which is the end of the 22nd equal span.
                    double span = 0;
                    if (tNaks == Nakshatras.Abhijit)
                    {
                        span = 4.2222222222000032;
                        nakVal -= 276.66666666670000;
                    }
                    else if (tNaks == Nakshatras.Uttarashada)
                    {
                        span = 10.000000000000000;
                        nakVal -= 266.66666666670000;
                    }
                    else if (tNaks == Nakshatras.Shravana)
                    {
                        span = 12.444444444430019;
                        nakVal -= 280.88888888890000;
                    }
                    // Each special span is cut into four equal quarters; a value classed as
                    // Uttarashada at 270 becomes 3.333 against quarters of 2.5, so it gets pad 2.
                    double quarterSpan = span / 4;
                    if (nakVal <= quarterSpan * 1)
                        return 1;
                    if (nakVal <= quarterSpan * 2)
                        return 2;
                    if (nakVal <= quarterSpan * 3)
                        return 3;
                    if (nakVal <= quarterSpan * 4)
                        return 4;
                }
                else
                {
                    // Same folding and thresholds as GetNakshatraPad(double), repeated here rather
                    // than called.
                    nakVal = Functions.ExpungeCustom(nakVal, 360 / 27.0);
                    if (nakVal <= 3.33333333333)
                        return 1;
                    if (nakVal > 3.33333333 && nakVal <= 6.6666667)
                        return 2;
                    if (nakVal > 6.6666667 && nakVal <= 10)
                        return 3;
                    if (nakVal > 10)
                        return 4;
                }
                // Reached when the offset value is past the end of its special span, or when no
                // comparison holds.
                return 0;
            }
            /// <summary>
            /// Nakshatra index is the ceiling of longitude / (360/27): 20 degrees gives 1.5, which
            /// becomes 2. An exact boundary stays with the earlier nakshatra, and 0 gives 0.
            /// </summary>
            public Nakshatras GetPlanetNakshatra(PlanetEnu pl)
            {
                // Reads the position from CalcBase directly, whereas GetPlanetSign goes through
                // this class's GetPlanetPos.
                double tNak = CalcBase.GetPlanetPos(pl) / (360 / 27.0);
                if (((int)tNak) != tNak)
                    return (Nakshatras)(((int)tNak) + 1);
                return (Nakshatras)((int)tNak);
            }
            /// <summary>
            /// Gives one fixed karaka for each of the nine grahas; the ascendant and any other
            /// value give None.
            /// </summary>
            public SthiraKarak GetPlanetSthiraKaraka(PlanetEnu plName)
            {
                switch (plName)
                {
                    case PlanetEnu.Sun:
                        return SthiraKarak.Father;
                    case PlanetEnu.Mercury:
                        return SthiraKarak.Intellect;
                    case PlanetEnu.Venus:
                        return SthiraKarak.Spouse;
                    case PlanetEnu.Mars:
                        return SthiraKarak.Courage;
                    case PlanetEnu.Jupiter:
                        return SthiraKarak.Wealth;
                    case PlanetEnu.Saturn:
                        return SthiraKarak.Longevity;
                    case PlanetEnu.Moon:
                        return SthiraKarak.Mother;
                    case PlanetEnu.Rahu:
                        return SthiraKarak.Desire;
                    case PlanetEnu.Ketu:
                        return SthiraKarak.Emancipation;
                }
                return SthiraKarak.None;
            }
            /// <summary>
            /// The checks run in a fixed order and the first match wins, so an exalted planet is
            /// reported as Exalted even if it would also be in a friend's house. Each check
            /// recomputes the planet's sign.
            /// </summary>
            public PlanetPlacementState GetPlanetPlacementState(PlanetEnu Pl)
            {
                // The Exalted, Debilitated, InFriendHouse, InEnemyHouse and Neutral results depend
                // entirely on these helper predicates; Normal comes back only when all of them are
                // false.
                if (IsPlanetExalted(Pl, GetPlanetSign(Pl)))
                    return PlanetPlacementState.Exalted;
                else if (IsPlanetDebilitated(Pl, GetPlanetSign(Pl)))
                    return PlanetPlacementState.Debilitated;
                else if (IsPlanetInFriendHouse(Pl, GetPlanetSign(Pl)))
                    return PlanetPlacementState.InFriendHouse;
                else if (IsPlanetInEnemyHouse(Pl, GetPlanetSign(Pl)))
                    return PlanetPlacementState.InEnemyHouse;
                else if (IsPlanetInNeutralSign(Pl, GetPlanetSign(Pl)))
                    return PlanetPlacementState.Neutral;
                else
                    return PlanetPlacementState.Normal;
            }
            /// <summary>
            /// Returns the house that one own sign of the planet falls in, counted from ascSign
            /// with the same formula as GetPlanetHouse. For example, when ascSign equals the own
            /// sign, the raw value is 1, which is the first house.
            /// </summary>
            public House GetDefaultHouseLordshipForPlanet(PlanetEnu pl, Sign ascSign)
            {
                // Only one own sign is used per planet, so Mars counts from Aries alone even
                // though GetSignLord also gives it Scorpio; Rahu is given Aquarius and Ketu
                // Scorpio.
                Sign plOwnSign;
                switch (pl)
                {
                    case PlanetEnu.Sun:
                        {
                            plOwnSign = Sign.Leo;
                            break;
                        }
                    case PlanetEnu.Moon:
                        {
                            plOwnSign = Sign.Cancer;
                            break;
                        }
                    case PlanetEnu.Mars:
                        {
                            plOwnSign = Sign.Aries;
                            break;
                        }
                    case PlanetEnu.Mercury:
                        {
                            plOwnSign = Sign.Gemini;
                            break;
                        }
                    case PlanetEnu.Jupiter:
                        {
                            plOwnSign = Sign.Sagittarius;
                            break;
                        }
                    case PlanetEnu.Venus:
                        {
                            plOwnSign = Sign.Taurus;
                            break;
                        }
                    case PlanetEnu.Saturn:
                        {
                            plOwnSign = Sign.Capricorn;
                            break;
                        }
                    case PlanetEnu.Rahu:
                        {
                            plOwnSign = Sign.Aquarius;
                            break;
                        }
                    case PlanetEnu.Ketu:
                        {
                            plOwnSign = Sign.Scorpio;
                            break;
                        }
                    default:
                        // The ascendant and any other non-graha value give the zero House value
                        // without computing anything.
                        return default(House);
                }
                // The difference can be zero or negative, so the same Functions.Expunger12 step
                // used in GetPlanetHouse applies here.
                return (House)Functions.Expunger12(((int)plOwnSign - (int)ascSign + 1));
            }
            /// <summary>
            /// Uses the same nine-lord order as GetNakshatraLord, but does no folding, so only 1 to
            /// 9 map to a lord.
            /// </summary>
            public PlanetEnu GetVimSotPlanetLord(long TaraNum)
            {
                switch (TaraNum)
                {
                    case 1:
                        return PlanetEnu.Ketu;
                    case 2:
                        return PlanetEnu.Venus;
                    case 3:
                        return PlanetEnu.Sun;
                    case 4:
                        return PlanetEnu.Moon;
                    case 5:
                        return PlanetEnu.Mars;
                    case 6:
                        return PlanetEnu.Rahu;
                    case 7:
                        return PlanetEnu.Jupiter;
                    case 8:
                        return PlanetEnu.Saturn;
                    case 9:
                        return PlanetEnu.Mercury;
                }
                // Any number outside 1 to 9, including 10 and above, gives Ascendant.
                return PlanetEnu.Ascendant;
            }
            /// <summary>
            /// Reads the result as pl1's view of pl2, and the table is not symmetric: Sun to
            /// Mercury is Neutral, but Mercury to Sun is Friendly.
            /// </summary>
            public PlanetRelationships GetPlanetRelationshipPermanent(PlanetEnu pl1, PlanetEnu pl2)
            {
                // One linear chain of 72 checks, eight for each of the nine grahas, checked in
                // order until one pair matches.
                if (pl1 == PlanetEnu.Sun && pl2 == PlanetEnu.Moon)
                    return PlanetRelationships.Friendly;
                if (pl1 == PlanetEnu.Sun && pl2 == PlanetEnu.Mars)
                    return PlanetRelationships.Friendly;
                if (pl1 == PlanetEnu.Sun && pl2 == PlanetEnu.Mercury)
                    return PlanetRelationships.Neutral;
                if (pl1 == PlanetEnu.Sun && pl2 == PlanetEnu.Jupiter)
                    return PlanetRelationships.Friendly;
                if (pl1 == PlanetEnu.Sun && pl2 == PlanetEnu.Venus)
                    return PlanetRelationships.Enemic;
                if (pl1 == PlanetEnu.Sun && pl2 == PlanetEnu.Saturn)
                    return PlanetRelationships.Enemic;
                if (pl1 == PlanetEnu.Sun && pl2 == PlanetEnu.Rahu)
                    return PlanetRelationships.Neutral;
                if (pl1 == PlanetEnu.Sun && pl2 == PlanetEnu.Ketu)
                    return PlanetRelationships.Neutral;
                if (pl1 == PlanetEnu.Moon && pl2 == PlanetEnu.Sun)
                    return PlanetRelationships.Friendly;
                if (pl1 == PlanetEnu.Moon && pl2 == PlanetEnu.Mars)
                    return PlanetRelationships.Neutral;
                if (pl1 == PlanetEnu.Moon && pl2 == PlanetEnu.Mercury)
                    return PlanetRelationships.Friendly;
                if (pl1 == PlanetEnu.Moon && pl2 == PlanetEnu.Jupiter)
                    return PlanetRelationships.Neutral;
                if (pl1 == PlanetEnu.Moon && pl2 == PlanetEnu.Venus)
                    return PlanetRelationships.Neutral;
                if (pl1 == PlanetEnu.Moon && pl2 == PlanetEnu.Saturn)
                    return PlanetRelationships.Neutral;
                if (pl1 == PlanetEnu.Moon && pl2 == PlanetEnu.Rahu)
                    return PlanetRelationships.Neutral;
                if (pl1 == PlanetEnu.Moon && pl2 == PlanetEnu.Ketu)
                    return PlanetRelationships.Enemic;
                if (pl1 == PlanetEnu.Mars && pl2 == PlanetEnu.Sun)
                    return PlanetRelationships.Friendly;
                if (pl1 == PlanetEnu.Mars && pl2 == PlanetEnu.Moon)
                    return PlanetRelationships.Friendly;
                if (pl1 == PlanetEnu.Mars && pl2 == PlanetEnu.Mercury)
                    return PlanetRelationships.Enemic;
                if (pl1 == PlanetEnu.Mars && pl2 == PlanetEnu.Jupiter)
                    return PlanetRelationships.Friendly;
                if (pl1 == PlanetEnu.Mars && pl2 == PlanetEnu.Venus)
                    return PlanetRelationships.Neutral;
                if (pl1 == PlanetEnu.Mars && pl2 == PlanetEnu.Saturn)
                    return PlanetRelationships.Neutral;
                if (pl1 == PlanetEnu.Mars && pl2 == PlanetEnu.Rahu)
                    return PlanetRelationships.Neutral;
                if (pl1 == PlanetEnu.Mars && pl2 == PlanetEnu.Ketu)
                    return PlanetRelationships.Enemic;
                if (pl1 == PlanetEnu.Mercury && pl2 == PlanetEnu.Sun)
                    return PlanetRelationships.Friendly;
                if (pl1 == PlanetEnu.Mercury && pl2 == PlanetEnu.Moon)
                    return PlanetRelationships.Enemic;
                if (pl1 == PlanetEnu.Mercury && pl2 == PlanetEnu.Mars)
                    return PlanetRelationships.Neutral;
                if (pl1 == PlanetEnu.Mercury && pl2 == PlanetEnu.Jupiter)
                    return PlanetRelationships.Neutral;
                if (pl1 == PlanetEnu.Mercury && pl2 == PlanetEnu.Venus)
                    return PlanetRelationships.Friendly;
                if (pl1 == PlanetEnu.Mercury && pl2 == PlanetEnu.Saturn)
                    return PlanetRelationships.Neutral;
                if (pl1 == PlanetEnu.Mercury && pl2 == PlanetEnu.Rahu)
                    return PlanetRelationships.Friendly;
                if (pl1 == PlanetEnu.Mercury && pl2 == PlanetEnu.Ketu)
                    return PlanetRelationships.Neutral;
                if (pl1 == PlanetEnu.Jupiter && pl2 == PlanetEnu.Sun)
                    return PlanetRelationships.Friendly;
                if (pl1 == PlanetEnu.Jupiter && pl2 == PlanetEnu.Moon)
                    return PlanetRelationships.Friendly;
                if (pl1 == PlanetEnu.Jupiter && pl2 == PlanetEnu.Mars)
                    return PlanetRelationships.Friendly;
                if (pl1 == PlanetEnu.Jupiter && pl2 == PlanetEnu.Mercury)
                    return PlanetRelationships.Enemic;
                if (pl1 == PlanetEnu.Jupiter && pl2 == PlanetEnu.Venus)
                    return PlanetRelationships.Enemic;
                if (pl1 == PlanetEnu.Jupiter && pl2 == PlanetEnu.Saturn)
                    return PlanetRelationships.Neutral;
                if (pl1 == PlanetEnu.Jupiter && pl2 == PlanetEnu.Rahu)
                    return PlanetRelationships.Neutral;
                if (pl1 == PlanetEnu.Jupiter && pl2 == PlanetEnu.Ketu)
                    return PlanetRelationships.Neutral;
                if (pl1 == PlanetEnu.Venus && pl2 == PlanetEnu.Sun)
                    return PlanetRelationships.Enemic;
                if (pl1 == PlanetEnu.Venus && pl2 == PlanetEnu.Moon)
                    return PlanetRelationships.Enemic;
                if (pl1 == PlanetEnu.Venus && pl2 == PlanetEnu.Mars)
                    return PlanetRelationships.Neutral;
                if (pl1 == PlanetEnu.Venus && pl2 == PlanetEnu.Mercury)
                    return PlanetRelationships.Friendly;
                if (pl1 == PlanetEnu.Venus && pl2 == PlanetEnu.Jupiter)
                    return PlanetRelationships.Neutral;
                if (pl1 == PlanetEnu.Venus && pl2 == PlanetEnu.Saturn)
                    return PlanetRelationships.Friendly;
                if (pl1 == PlanetEnu.Venus && pl2 == PlanetEnu.Rahu)
                    return PlanetRelationships.Enemic;
                if (pl1 == PlanetEnu.Venus && pl2 == PlanetEnu.Ketu)
                    return PlanetRelationships.Friendly;
                if (pl1 == PlanetEnu.Saturn && pl2 == PlanetEnu.Sun)
                    return PlanetRelationships.Enemic;
                if (pl1 == PlanetEnu.Saturn && pl2 == PlanetEnu.Moon)
                    return PlanetRelationships.Enemic;
                if (pl1 == PlanetEnu.Saturn && pl2 == PlanetEnu.Mars)
                    return PlanetRelationships.Enemic;
                if (pl1 == PlanetEnu.Saturn && pl2 == PlanetEnu.Mercury)
                    return PlanetRelationships.Friendly;
                if (pl1 == PlanetEnu.Saturn && pl2 == PlanetEnu.Jupiter)
                    return PlanetRelationships.Neutral;
                if (pl1 == PlanetEnu.Saturn && pl2 == PlanetEnu.Venus)
                    return PlanetRelationships.Friendly;
                if (pl1 == PlanetEnu.Saturn && pl2 == PlanetEnu.Rahu)
                    return PlanetRelationships.Friendly;
                if (pl1 == PlanetEnu.Saturn && pl2 == PlanetEnu.Ketu)
                    return PlanetRelationships.Neutral;
                if (pl1 == PlanetEnu.Rahu && pl2 == PlanetEnu.Sun)
                    return PlanetRelationships.Enemic;
                if (pl1 == PlanetEnu.Rahu && pl2 == PlanetEnu.Moon)
                    return PlanetRelationships.Neutral;
                if (pl1 == PlanetEnu.Rahu && pl2 == PlanetEnu.Mars)
                    return PlanetRelationships.Enemic;
                if (pl1 == PlanetEnu.Rahu && pl2 == PlanetEnu.Mercury)
                    return PlanetRelationships.Friendly;
                if (pl1 == PlanetEnu.Rahu && pl2 == PlanetEnu.Jupiter)
                    return PlanetRelationships.Neutral;
                if (pl1 == PlanetEnu.Rahu && pl2 == PlanetEnu.Venus)
                    return PlanetRelationships.Enemic;
                if (pl1 == PlanetEnu.Rahu && pl2 == PlanetEnu.Saturn)
                    return PlanetRelationships.Friendly;
                if (pl1 == PlanetEnu.Rahu && pl2 == PlanetEnu.Ketu)
                    return PlanetRelationships.Friendly;
                if (pl1 == PlanetEnu.Ketu && pl2 == PlanetEnu.Sun)
                    return PlanetRelationships.Neutral;
                if (pl1 == PlanetEnu.Ketu && pl2 == PlanetEnu.Moon)
                    return PlanetRelationships.Enemic;
                if (pl1 == PlanetEnu.Ketu && pl2 == PlanetEnu.Mars)
                    return PlanetRelationships.Enemic;
                if (pl1 == PlanetEnu.Ketu && pl2 == PlanetEnu.Mercury)
                    return PlanetRelationships.Neutral;
                if (pl1 == PlanetEnu.Ketu && pl2 == PlanetEnu.Jupiter)
                    return PlanetRelationships.Neutral;
                if (pl1 == PlanetEnu.Ketu && pl2 == PlanetEnu.Venus)
                    return PlanetRelationships.Friendly;
                if (pl1 == PlanetEnu.Ketu && pl2 == PlanetEnu.Saturn)
                    return PlanetRelationships.Neutral;
                if (pl1 == PlanetEnu.Ketu && pl2 == PlanetEnu.Rahu)
                    return PlanetRelationships.Friendly;
                // A planet paired with itself, or any pair involving the ascendant, matches no
                // check and gives Unknown.
                return PlanetRelationships.Unknown;
            }
        }
    }
}
