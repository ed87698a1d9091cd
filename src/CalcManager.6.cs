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
        }
    }
}
