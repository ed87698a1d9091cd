using System;
using System.Collections.Generic;
using System.Linq;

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
                return Functions.DecFractToDeg(GetDayMinutes() / 60.0);
            }
            /// <summary>
            /// The rest of the 24 hours, as h.mm.
            /// </summary>
            public double GetNightDuration()
            {
                return Functions.DecFractToDeg((1440 - GetDayMinutes()) / 60.0);
            }
            /// <summary>
            /// Local mean time against zone time, as non-negative m.ss (21 min 12 s gives 21.12):
            /// 4 minutes for every degree between the place and the zone's meridian.
            /// </summary>
            public double GetLTCorrection()
            {
                double lon = CalcBase.BirthDetails.LongDeg + CalcBase.BirthDetails.LongMT / 60.0;
                double minutes = Math.Abs(lon - 15 * CalcBase.BirthDetails.TimeZone) * 4;
                return Functions.DecFractToDeg(Math.Round(minutes * 60) / 60);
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
                return d;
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
            /// Vimshottari dasha years (120 in all), from Krishnamurthy's PlanetData. Other bodies
            /// give 0.
            /// </summary>
            public double GetVimSotPeriods(PlanetEnu p)
            {
                return Krishnamurthy.PlanetData.GetPlanetDashaYears(p);
            }

            #endregion

            #region Dignity, relationships, houses, aspects and vargas

            /// <summary>
            /// True when the planet stands in its exaltation sign (see CheckIfExalted).
            /// </summary>
            public bool IsPlanetExalted(PlanetEnu pl)
            {
                return CheckIfExalted(pl, (int)GetPlanetSign(pl));
            }
            public bool IsPlanetExalted(PlanetEnu pl, Sign sign)
            {
                return CheckIfExalted(pl, (int)sign);
            }
            /// <summary>
            /// The debilitation sign is the 7th from the exaltation sign.
            /// </summary>
            public bool IsPlanetDebilitated(PlanetEnu pl)
            {
                return IsPlanetDebilitated(pl, GetPlanetSign(pl));
            }
            public bool IsPlanetDebilitated(PlanetEnu pl, Sign sign)
            {
                return CheckIfExalted(pl, (int)Functions.Expunger12((int)sign + 6));
            }
            /// <summary>
            /// Absolute longitude of the deepest exaltation, a whole degree. Planets without one,
            /// such as the nodes and the Ascendant, give 0.
            /// </summary>
            public double GetPlanetExaltationDegree(PlanetEnu pl)
            {
                switch (pl)
                {
                    case PlanetEnu.Sun:
                        return 10;
                    case PlanetEnu.Moon:
                        return 33;
                    case PlanetEnu.Mars:
                        return 298;
                    case PlanetEnu.Mercury:
                        return 165;
                    case PlanetEnu.Jupiter:
                        return 95;
                    case PlanetEnu.Venus:
                        return 357;
                    case PlanetEnu.Saturn:
                        return 200;
                }
                return 0;
            }
            /// <summary>
            /// Always 180° from the exaltation degree; 0 where there is no exaltation degree.
            /// </summary>
            public double GetPlanetDebilitationDegree(PlanetEnu pl)
            {
                double exaltation = GetPlanetExaltationDegree(pl);
                if (exaltation == 0)
                    return 0;
                return Functions.Expunger360(exaltation + 180);
            }
            /// <summary>
            /// BPHS moolatrikona ranges, lower bound inclusive and upper bound exclusive, in degrees
            /// within the sign.
            /// </summary>
            public bool IsPlanetMoolTrikona(PlanetEnu pl)
            {
                Sign sign;
                double from, to;
                switch (pl)
                {
                    case PlanetEnu.Sun:
                        sign = Sign.Leo; from = 0; to = 20;
                        break;
                    case PlanetEnu.Moon:
                        sign = Sign.Taurus; from = 3; to = 30;
                        break;
                    case PlanetEnu.Mars:
                        sign = Sign.Aries; from = 0; to = 12;
                        break;
                    case PlanetEnu.Mercury:
                        sign = Sign.Virgo; from = 15; to = 20;
                        break;
                    case PlanetEnu.Jupiter:
                        sign = Sign.Sagittarius; from = 0; to = 10;
                        break;
                    case PlanetEnu.Venus:
                        sign = Sign.Libra; from = 0; to = 15;
                        break;
                    case PlanetEnu.Saturn:
                        sign = Sign.Aquarius; from = 0; to = 20;
                        break;
                    default:
                        return false;
                }
                double degree = GetPlanetKrishamsha(pl);
                return GetPlanetSign(pl) == sign && degree >= from && degree < to;
            }
            /// <summary>
            /// Within the planet's orb of the Sun; Mercury and Venus have a smaller orb when
            /// retrograde. The Sun, nodes, Ascendant and outer planets are never combust.
            /// </summary>
            public bool IsPlanetCombust(PlanetEnu pl)
            {
                double orb;
                switch (pl)
                {
                    case PlanetEnu.Moon:
                        orb = 12;
                        break;
                    case PlanetEnu.Mars:
                        orb = 17;
                        break;
                    case PlanetEnu.Mercury:
                        orb = GetPlanetDirection(pl) == DirRetro.Retrograde ? 12 : 14;
                        break;
                    case PlanetEnu.Jupiter:
                        orb = 11;
                        break;
                    case PlanetEnu.Venus:
                        orb = GetPlanetDirection(pl) == DirRetro.Retrograde ? 8 : 10;
                        break;
                    case PlanetEnu.Saturn:
                        orb = 15;
                        break;
                    default:
                        return false;
                }
                double distance = Math.Abs(GetPlanetPos(pl) - GetPlanetPos(PlanetEnu.Sun));
                return Math.Min(distance, 360 - distance) <= orb;
            }
            /// <summary>
            /// Compound (panchadha) relationship of pl1 towards pl2: the permanent one moved a step
            /// up when pl2 is a temporary friend (2nd, 3rd, 4th, 10th, 11th or 12th sign from pl1)
            /// and a step down otherwise. Unknown stays Unknown.
            /// </summary>
            public PlanetRelationships GetPlanetRelationshipPanchadha(PlanetEnu pl1, PlanetEnu pl2)
            {
                PlanetRelationships permanent = GetPlanetRelationshipPermanent(pl1, pl2);
                if (permanent == PlanetRelationships.Unknown)
                    return PlanetRelationships.Unknown;
                int count = Functions.GetHouseCount((int)GetPlanetSign(pl1), (int)GetPlanetSign(pl2));
                int score = new[] { 2, 3, 4, 10, 11, 12 }.Contains(count) ? 1 : -1;
                if (permanent == PlanetRelationships.Friendly)
                    score++;
                else if (permanent == PlanetRelationships.Enemic)
                    score--;
                switch (score)
                {
                    case 2:
                        return PlanetRelationships.ExtremeFriend;
                    case 1:
                        return PlanetRelationships.Friendly;
                    case 0:
                        return PlanetRelationships.Neutral;
                    case -1:
                        return PlanetRelationships.Enemic;
                }
                return PlanetRelationships.ExtremeEnemy;
            }
            /// <summary>
            /// How the planet regards the lord of the sign, by the permanent relationship. In its
            /// own sign the relationship is Unknown, so the three tests below are all false.
            /// </summary>
            public bool IsPlanetInFriendHouse(PlanetEnu pl, Sign sign)
            {
                return GetPlanetRelationshipPermanent(pl, GetSignLord(sign)) == PlanetRelationships.Friendly;
            }
            public bool IsPlanetInEnemyHouse(PlanetEnu pl, Sign sign)
            {
                return GetPlanetRelationshipPermanent(pl, GetSignLord(sign)) == PlanetRelationships.Enemic;
            }
            public bool IsPlanetInNeutralSign(PlanetEnu pl, Sign sign)
            {
                return GetPlanetRelationshipPermanent(pl, GetSignLord(sign)) == PlanetRelationships.Neutral;
            }
            public bool IsPlanetInFriendSign(PlanetEnu pl)
            {
                return IsPlanetInFriendHouse(pl, GetPlanetSign(pl));
            }
            public bool IsPlanetInEnemySign(PlanetEnu pl)
            {
                return IsPlanetInEnemyHouse(pl, GetPlanetSign(pl));
            }
            /// <summary>
            /// By the compound relationship towards the lord of the sign the planet occupies.
            /// </summary>
            public bool IsPlanetInGreatFriendHouse(PlanetEnu pl)
            {
                return GetPlanetRelationshipPanchadha(pl, GetSignLord(GetPlanetSign(pl))) == PlanetRelationships.ExtremeFriend;
            }
            public bool IsPlanetInGreatEnemyHouse(PlanetEnu pl)
            {
                return GetPlanetRelationshipPanchadha(pl, GetSignLord(GetPlanetSign(pl))) == PlanetRelationships.ExtremeEnemy;
            }
            /// <summary>
            /// True when a planet in the same house is one the planet regards as a permanent friend.
            /// </summary>
            public bool IsPlanetWithFriend(PlanetEnu pl)
            {
                return GetPlanetsWithAPlanet(pl).Exists(x => GetPlanetRelationshipPermanent(pl, x) == PlanetRelationships.Friendly);
            }
            public bool IsPlanetWithEnemy(PlanetEnu pl)
            {
                return GetPlanetsWithAPlanet(pl).Exists(x => GetPlanetRelationshipPermanent(pl, x) == PlanetRelationships.Enemic);
            }
            /// <summary>
            /// True when pl stands in a sign ruled by owner.
            /// </summary>
            public bool IsPlanetInOwnHouseOfAnotherPlanet(PlanetEnu pl, PlanetEnu owner)
            {
                return GetSignLord(GetPlanetSign(pl)) == owner;
            }
            /// <summary>
            /// Sun..Ketu in the house; an empty list when there are none.
            /// </summary>
            public List<PlanetEnu> GetPlanetsInAHouse(House house)
            {
                return GetAllPlanets().FindAll(x => GetPlanetHouse(x) == house);
            }
            /// <summary>
            /// Lord of the sign that is the given house counted from the Lagna sign.
            /// </summary>
            public PlanetEnu GetHouseLord(House house)
            {
                return GetSignLord((Sign)Functions.Expunger12((int)GetPlanetSign(PlanetEnu.Ascendant) + (int)house - 1));
            }
            /// <summary>
            /// Kendras are angles, panapharas succedent and apoklimas cadent.
            /// </summary>
            public HouseTypes GetHouseType(House house)
            {
                if (GetKendras().Contains(house))
                    return HouseTypes.Angle;
                if (GetPanapharas().Contains(house))
                    return HouseTypes.Succedent;
                return HouseTypes.Cadent;
            }
            public bool IsPlanetInKendra(PlanetEnu pl)
            {
                return GetKendras().Contains(GetPlanetHouse(pl));
            }
            public bool IsPlanetInTrikona(PlanetEnu pl)
            {
                return GetTrikonas().Contains(GetPlanetHouse(pl));
            }
            public bool IsSignHavingBenefic(Sign sign)
            {
                return GetBenefics().Exists(x => GetPlanetSign(x) == sign);
            }
            public bool IsSignHavingMalefic(Sign sign)
            {
                return GetMalefics().Exists(x => GetPlanetSign(x) == sign);
            }
            /// <summary>
            /// The Sun, Moon and nodes are never retrograde here, so they are left out.
            /// </summary>
            public bool IsHouseHavingRetroGradePlanet(House house)
            {
                return GetPlanetsInAHouse(house).Exists(x => x != PlanetEnu.Sun && x != PlanetEnu.Moon
                    && x != PlanetEnu.Rahu && x != PlanetEnu.Ketu
                    && GetPlanetDirection(x) == DirRetro.Retrograde);
            }
            /// <summary>
            /// Signs counted inclusively from the aspecting planet (1 = its own sign) that it
            /// aspects. Every planet aspects the 7th; the Ascendant aspects nothing.
            /// </summary>
            private static int[] GetAspectCounts(PlanetEnu pl)
            {
                switch (pl)
                {
                    case PlanetEnu.Mars:
                        return new[] { 4, 7, 8 };
                    case PlanetEnu.Jupiter:
                    case PlanetEnu.Rahu:
                    case PlanetEnu.Ketu:
                        return new[] { 5, 7, 9 };
                    case PlanetEnu.Saturn:
                        return new[] { 3, 7, 10 };
                    case PlanetEnu.Sun:
                    case PlanetEnu.Moon:
                    case PlanetEnu.Mercury:
                    case PlanetEnu.Venus:
                    case PlanetEnu.Uranus:
                    case PlanetEnu.Neptune:
                    case PlanetEnu.Pluto:
                        return new[] { 7 };
                }
                return new int[0];
            }
            /// <summary>
            /// Whole-sign graha drishti of pl1 on pl2. A conjunction is not an aspect.
            /// </summary>
            public bool IsPlanetAspecting(PlanetEnu pl1, PlanetEnu pl2)
            {
                return pl1 != pl2
                    && GetAspectCounts(pl1).Contains(Functions.GetHouseCount((int)GetPlanetSign(pl1), (int)GetPlanetSign(pl2)));
            }
            public bool IsPlanetAspecting(PlanetEnu pl, House house)
            {
                return GetAspectCounts(pl).Contains(Functions.GetHouseCount((int)GetPlanetHouse(pl), (int)house));
            }
            public bool IsHouseAspectedByBenefics(House house)
            {
                return GetBenefics().Exists(x => IsPlanetAspecting(x, house));
            }
            public bool IsHouseAspectedByMalefics(House house)
            {
                return GetMalefics().Exists(x => IsPlanetAspecting(x, house));
            }
            public bool IsPlanetAspectedByBenefic(PlanetEnu pl)
            {
                return GetBenefics().Exists(x => IsPlanetAspecting(x, pl));
            }
            public bool IsPlanetAspectedByMalefic(PlanetEnu pl)
            {
                return GetMalefics().Exists(x => IsPlanetAspecting(x, pl));
            }
            /// <summary>
            /// Friend and enemy are as the aspected planet regards the aspecting one.
            /// </summary>
            public bool IsPlanetAspectedByFriend(PlanetEnu pl)
            {
                return GetAllPlanets().Exists(x => IsPlanetAspecting(x, pl)
                    && GetPlanetRelationshipPermanent(pl, x) == PlanetRelationships.Friendly);
            }
            public bool IsPlanetAspectedByEnemy(PlanetEnu pl)
            {
                return GetAllPlanets().Exists(x => IsPlanetAspecting(x, pl)
                    && GetPlanetRelationshipPermanent(pl, x) == PlanetRelationships.Enemic);
            }
            /// <summary>
            /// Sign of the planet (or Ascendant) in the divisional chart. The sign's span is cut
            /// into equal parts and the part number is counted on from a start sign; Hora and
            /// Trimshamsha use unequal spans, and Lagna keeps GetPlanetSign's cusp rule.
            /// </summary>
            public Sign GetSodashVargaRashi(Shodashvarga varga, PlanetEnu pl)
            {
                double longi = GetPlanetPos(pl);
                longi = longi - 360 * Math.Floor(longi / 360);
                // s is the 0-based sign (Aries = 0), d the degree within it.
                int s = Math.Min((int)(longi / 30), 11);
                double d = longi - 30 * s;
                bool odd = s % 2 == 0;
                // 0 = movable, 1 = fixed, 2 = dual.
                int quality = s % 3;
                int parts, start, step = 1;
                switch (varga)
                {
                    case Shodashvarga.Hora:
                        return odd == (d < 15) ? Sign.Leo : Sign.Cancer;
                    case Shodashvarga.Trimshamsha:
                        if (odd)
                            return d < 5 ? Sign.Aries : d < 10 ? Sign.Aquarius : d < 18 ? Sign.Sagittarius : d < 25 ? Sign.Gemini : Sign.Libra;
                        return d < 5 ? Sign.Taurus : d < 12 ? Sign.Virgo : d < 20 ? Sign.Pisces : d < 25 ? Sign.Capricorn : Sign.Scorpio;
                    case Shodashvarga.Drekkana:
                        parts = 3; start = s; step = 4;
                        break;
                    case Shodashvarga.Chaturthamsha:
                        parts = 4; start = s; step = 3;
                        break;
                    case Shodashvarga.Saptamsha:
                        parts = 7; start = odd ? s : s + 6;
                        break;
                    case Shodashvarga.Navamsha:
                        parts = 9; start = s + new[] { 0, 8, 4 }[quality];
                        break;
                    case Shodashvarga.Dashamamsha:
                        parts = 10; start = odd ? s : s + 8;
                        break;
                    case Shodashvarga.DwaDashamamsha:
                        parts = 12; start = s;
                        break;
                    case Shodashvarga.Shodashmasha:
                        parts = 16; start = 4 * quality;
                        break;
                    case Shodashvarga.Vimshamsha:
                        parts = 20; start = new[] { 0, 8, 4 }[quality];
                        break;
                    case Shodashvarga.Chaturvimshamsha:
                        parts = 24; start = odd ? 4 : 3;
                        break;
                    case Shodashvarga.Saptvimshamsha:
                        // Fire, earth, air and water signs start from Aries, Cancer, Libra and
                        // Capricorn.
                        parts = 27; start = 3 * (s % 4);
                        break;
                    case Shodashvarga.Khavedamsha:
                        parts = 40; start = odd ? 0 : 6;
                        break;
                    case Shodashvarga.Akshavedamsha:
                        parts = 45; start = 4 * quality;
                        break;
                    case Shodashvarga.Shashtiamsha:
                        parts = 60; start = s;
                        break;
                    case Shodashvarga.Ekadashamsha:
                        // No single standard rule: counted on continuously from Aries.
                        parts = 11; start = s * 11;
                        break;
                    default:
                        return GetPlanetSign(pl);
                }
                int k = Math.Min((int)(d / (30.0 / parts)), parts - 1);
                return (Sign)((start + k * step) % 12 + 1);
            }
            public Gender GetPlanetGender(PlanetEnu pl)
            {
                switch (pl)
                {
                    case PlanetEnu.Sun:
                    case PlanetEnu.Mars:
                    case PlanetEnu.Jupiter:
                        return Gender.Male;
                    case PlanetEnu.Moon:
                    case PlanetEnu.Venus:
                        return Gender.Female;
                }
                return Gender.Neutral;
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
