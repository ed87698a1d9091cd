/*
 * Turns chart enums into display text, derives a few secondary values, and decides a three-valued
 * manglik status for a chart. The string methods are pure switches over enum values, and all but
 * GetStringForNak share one fallback rule: any value without a case comes back as an empty string.
 * The derived-value methods read the current chart through GetPlanetSign, GetPlanetPos and the
 * one-argument GetPlanetNakshatra, and add arithmetic or a fixed table on top. Both manglik
 * methods run in two phases. First they test whether Mars sits in certain houses counted from
 * reference points, and only then do they test a list of cancelling conditions. No state is stored
 * between calls, so the methods can be called in any order once the chart's basic factors are
 * available.
 */
using System;
using System.Linq;


namespace HoroCalc202x
{
    public partial class CalcManager
    {
        /// <summary>
        /// Other astrological values derived from basic calculation,
        /// like sign of each planet, house, etc.
        /// </summary>
        public partial class BasicAstroFactors
        {       
            /// <summary>
            /// Gets aspect string.
            /// </summary>
            public string GetStringForAspectDegree(CalcManager.AspectDegree val)            
            {
                // Maps each aspect to a fixed three-letter code for compact output. None returns
                // an empty string, and so does the default arm, so an aspect added to the enum
                // without a case here shows as empty instead of throwing.
                switch (val)
                {
                    case CalcManager.AspectDegree.BiQuintile:
                        return "BQT";
                    case CalcManager.AspectDegree.Conjunction:
                        return "CNJ";
                    case CalcManager.AspectDegree.None:
                        return "";
                    case CalcManager.AspectDegree.Opposition:
                        return "OPP";
                    case CalcManager.AspectDegree.Quincunx:
                        return "QNC";
                    case CalcManager.AspectDegree.Quintile:
                        return "QNT";
                    case CalcManager.AspectDegree.SemiSextile:
                        return "SSX";
                    case CalcManager.AspectDegree.SemiSquare:
                        return "SSQ";
                    case CalcManager.AspectDegree.Sesquiquadrate:
                        return "SQQ";
                    case CalcManager.AspectDegree.Sextile:
                        return "SXT";
                    case CalcManager.AspectDegree.Square:
                        return "SQU";
                    case CalcManager.AspectDegree.Trine:
                        return "TRN";
                    default:
                        return "";
                }
            }  // GetStringForAspectDegree


            /// <summary>
            /// Gets the sign <paramref name="housesToCount"/> from the planet.
            /// </summary>
            public CalcManager.Sign GetSignCountingHouseFromPlanet(CalcManager.PlanetEnu pl, int housesToCount)
            {
                // Adds housesToCount to the numeric value of the planet's sign and passes the sum
                // through Functions.Expunger12 before casting it back to Sign. For example, a sign
                // value of 11 with housesToCount 3 gives the sum 14, which is handed to
                // Expunger12. The result therefore depends on the Sign enum's numeric order lining
                // up with the zodiac order.
                return (CalcManager.Sign)Functions.Expunger12<int>(((int)(this.GetPlanetSign(pl)) + housesToCount));
            }



            /// <summary>
            /// Gets the short string of the planet.
            /// </summary>
            public string GetStringPlanetNameShort(CalcManager.PlanetEnu pl)
            {
                // Returns the abbreviated label for a planet. A planet value without a case
                // returns an empty string, so a new enum member shows up blank in output until it
                // is added here.
                switch (pl)
                {
                    case CalcManager.PlanetEnu.Ascendant:
                        return "Asc";
                    case CalcManager.PlanetEnu.Ayanamsh:
                        return "Ayan";
                    case CalcManager.PlanetEnu.Jupiter:
                        return "Jup";
                    case CalcManager.PlanetEnu.Ketu:
                        return "Ket";
                    case CalcManager.PlanetEnu.Mars:
                        return "Mar";
                    case CalcManager.PlanetEnu.Mercury:
                        return "Mer";
                    case CalcManager.PlanetEnu.Moon:
                        // Moon and Ayanamsh ("Ayan") are the two four-letter labels; every other
                        // case is three letters. Layouts that align columns by width cannot assume
                        // a fixed length.
                        return "Moon";
                    case CalcManager.PlanetEnu.Neptune:
                        return "Nep";
                    case CalcManager.PlanetEnu.Pluto:
                        return "Plu";
                    case CalcManager.PlanetEnu.Rahu:
                        return "Rah";
                    case CalcManager.PlanetEnu.Saturn:
                        return "Sat";
                    case CalcManager.PlanetEnu.Sun:
                        return "Sun";
                    case CalcManager.PlanetEnu.Uranus:
                        return "Ura";
                    case CalcManager.PlanetEnu.Venus:
                        return "Ven";
                    default:
                        return "";
                }
            }  // GetStringPlanetNameShort


            /// <summary>
            /// Gets the full string of the planet.
            /// </summary>
            public string GetStringPlanetNameFull(CalcManager.PlanetEnu pl)
            {
                // Each full name here spells the same as its enum member, and there are fourteen
                // cases covering the same planets as the short-name switch. Keep the two switches
                // in step when a planet is added, or one of them will return an empty string for
                // it.
                switch (pl)
                {
                    case CalcManager.PlanetEnu.Ascendant:
                        return "Ascendant";
                    case CalcManager.PlanetEnu.Ayanamsh:
                        return "Ayanamsh";
                    case CalcManager.PlanetEnu.Jupiter:
                        return "Jupiter";
                    case CalcManager.PlanetEnu.Ketu:
                        return "Ketu";
                    case CalcManager.PlanetEnu.Mars:
                        return "Mars";
                    case CalcManager.PlanetEnu.Mercury:
                        return "Mercury";
                    case CalcManager.PlanetEnu.Moon:
                        return "Moon";
                    case CalcManager.PlanetEnu.Neptune:
                        return "Neptune";
                    case CalcManager.PlanetEnu.Pluto:
                        return "Pluto";
                    case CalcManager.PlanetEnu.Rahu:
                        return "Rahu";
                    case CalcManager.PlanetEnu.Saturn:
                        return "Saturn";
                    case CalcManager.PlanetEnu.Sun:
                        return "Sun";
                    case CalcManager.PlanetEnu.Uranus:
                        return "Uranus";
                    case CalcManager.PlanetEnu.Venus:
                        return "Venus";
                    default:
                        return "";
                }
            }



            /// <summary>
            /// Gets the planet's nakshatra.
            /// </summary>
            /// <param name="includeAbhijit">when true, Abhijit nakshatra is
            /// checked for.</param>
            public CalcManager.Nakshatras GetPlanetNakshatra(CalcManager.PlanetEnu pl, bool includeAbhijit)
            {
                // The Abhijit test runs only on request. Without it, the result comes straight
                // from the one-argument overload, which never has the chance to return Abhijit
                // through this path.
                if (!includeAbhijit)
                    return GetPlanetNakshatra(pl);
                else
                {
                    // Both bounds are inclusive, and the planet position is read twice, once per
                    // comparison. A position of 278.0 lands inside and returns Abhijit, while
                    // 281.0 is past the upper bound and falls through to the ordinary nakshatra. A
                    // position exactly on either bound also counts as Abhijit.
                    if (GetPlanetPos(pl) >= 276.666666666667 && GetPlanetPos(pl) <= 280.8888888889)
                    {
                        return CalcManager.Nakshatras.Abhijit;
                    }
                    // Positions outside the inclusive range keep whatever nakshatra the regular
                    // overload assigns, so this method only ever overrides the result inside that
                    // single span.
                    return GetPlanetNakshatra(pl);
                }
            } // GetPlanetNakshatra


            /// <summary>
            /// Gets string enum for a nakshatra.
            /// </summary>
            public string GetStringForNak(CalcManager.Nakshatras nakName)
            {
                // Produces upper-case display names. Several of them are not simply the enum
                // member name in capitals: Ardra gives "ARIDRA", Kruttika gives "KRITTIKA", Mool
                // gives "MULA", Shatbhisha gives "SATABHISAJ", and the Purva and Uttara names are
                // shortened, as in "PBHADRAPAD". Callers must use this method and not
                // Enum.ToString when this exact text is needed. A value with no case returns an
                // empty string.
                switch (nakName)
                {
                    case CalcManager.Nakshatras.Abhijit:
                        return "ABHIJIT";
                    case CalcManager.Nakshatras.Anuradha:
                        return "ANURADHA";
                    case CalcManager.Nakshatras.Ardra:
                        return "ARIDRA";
                    case CalcManager.Nakshatras.Ashlesha:
                        return "ASHLESHA";
                    case CalcManager.Nakshatras.Ashwini:
                        return "ASHWINI";
                    case CalcManager.Nakshatras.Bharani:
                        return "BHARANI";
                    case CalcManager.Nakshatras.Chitra:
                        return "CHITRA";
                    case CalcManager.Nakshatras.Dhanistha:
                        return "DHANISTHA";
                    case CalcManager.Nakshatras.Hasta:
                        return "HASTA";
                    case CalcManager.Nakshatras.Jyestha:
                        return "JYESTHA";
                    case CalcManager.Nakshatras.Kruttika:
                        return "KRITTIKA";
                    case CalcManager.Nakshatras.Magha:
                        return "MAGHA";
                    case CalcManager.Nakshatras.Mool:
                        return "MULA";
                    case CalcManager.Nakshatras.Mrigshiras:
                        return "MRIGSHIRA";
                    case CalcManager.Nakshatras.Punarvasu:
                        return "PUNARVASU";
                    case CalcManager.Nakshatras.PurvaBhadrapad:
                        return "PBHADRAPAD";
                    case CalcManager.Nakshatras.PurvaPhalguni:
                        return "PPHALGUNI";
                    case CalcManager.Nakshatras.Purvashada:
                        return "PURVASHADA";
                    case CalcManager.Nakshatras.Pushya:
                        return "PUSHYA";
                    case CalcManager.Nakshatras.Revati:
                        return "REVATI";
                    case CalcManager.Nakshatras.Rohini:
                        return "ROHINI";
                    case CalcManager.Nakshatras.Shatbhisha:
                        return "SATABHISAJ";
                    case CalcManager.Nakshatras.Shravana:
                        return "SHRAVANA";
                    case CalcManager.Nakshatras.Swati:
                        return "SWATI";
                    case CalcManager.Nakshatras.UttaraBhadrapad:
                        return "UBHADRAPADA";
                    case CalcManager.Nakshatras.UttaraPhalguni:
                        return "UPHALGUNI";
                    case CalcManager.Nakshatras.Uttarashada:
                        return "UTTARASHADA";
                    case CalcManager.Nakshatras.Vishaka:
                        return "VISHAKA";
                    default:
                        return "";
                }
            }



            /// <summary>
            /// Gets the yoni of a nakshatra.
            /// </summary>  
            public CalcManager.YoniGroup GetYoniGroup(CalcManager.Nakshatras nak)
            {
                // The switch runs on the enum's numeric value, not its names, so this table is
                // correct only while the Nakshatras enum keeps its current numbering. Renumbering
                // or inserting members would shift every result without any compile error. Every
                // group except Mongoose appears for two numbers. For example, Horse is returned
                // for 1 and 24, and Serpent for 4 and 5.
                switch ((int)nak)
                {
                    case 1:
                        return CalcManager.YoniGroup.Horse;
                    case 2:
                        return CalcManager.YoniGroup.Elephant;
                    case 3:
                        return CalcManager.YoniGroup.Sheep;
                    case 4:
                        return CalcManager.YoniGroup.Serpent;
                    case 5:
                        return CalcManager.YoniGroup.Serpent;
                    case 6:
                        return CalcManager.YoniGroup.Dog;
                    case 7:
                        return CalcManager.YoniGroup.Cat;
                    case 8:
                        return CalcManager.YoniGroup.Sheep;
                    case 9:
                        return CalcManager.YoniGroup.Cat;
                    case 10:
                        return CalcManager.YoniGroup.Rat;
                    case 11:
                        return CalcManager.YoniGroup.Rat;
                    case 12:
                        return CalcManager.YoniGroup.Cow;
                    case 13:
                        return CalcManager.YoniGroup.Buffalo;
                    case 14:
                        return CalcManager.YoniGroup.Tiger;
                    case 15:
                        return CalcManager.YoniGroup.Buffalo;
                    case 16:
                        return CalcManager.YoniGroup.Tiger;
                    case 17:
                        return CalcManager.YoniGroup.Hare;
                    case 18:
                        return CalcManager.YoniGroup.Hare;
                    case 19:
                        return CalcManager.YoniGroup.Dog;
                    case 20:
                        return CalcManager.YoniGroup.Monkey;
                    case 21:
                        return CalcManager.YoniGroup.Mongoose;
                    case 22:
                        return CalcManager.YoniGroup.Monkey;
                    case 23:
                        return CalcManager.YoniGroup.Lion;
                    case 24:
                        return CalcManager.YoniGroup.Horse;
                    case 25:
                        return CalcManager.YoniGroup.Lion;
                    case 26:
                        return CalcManager.YoniGroup.Cow;
                    case 27:
                        return CalcManager.YoniGroup.Elephant;


                    // Any numeric value outside 1 to 27 returns the YoniGroup whose underlying
                    // value is 0, produced by the implicit conversion of the literal 0. Callers
                    // receive that value rather than an exception.
                    default:
                        return 0;
                }
            }


            #region Manglik

            /// <summary>
            /// Gets the manglik status from the BasicAstroFactors.
            /// The chart is considered from Lagna, Moon and Venus.
            /// </summary>
            /// <param name="region"></param>
            public CalcManager.Manglik GetManglikStatus(CalcManager.CalculationMode region)
            {
                // The manglik flag records whether the placement test fired. The cancelled flag
                // records whether at least one cancelling condition held. The two combine into the
                // result at the end of the method.
                bool manglik = false, cancelled = false;

                // The North rule tests houses 1, 4, 7, 8 and 12, counted separately from the
                // Ascendant, the Moon and Venus, which makes fifteen membership checks in all.
                // Mars appearing in any one of them is enough.
                if (region == CalcManager.CalculationMode.North)
                { // Lagna, Moon, Venus
                    // The || chain stops at the first check that finds Mars, so a Mars in the 1st
                    // from the Ascendant skips the remaining house lookups.
                    if (GetPlanetsInHouseCountingFromPlanet(CalcManager.PlanetEnu.Ascendant, 1)
                            .Contains(CalcManager.PlanetEnu.Mars) ||
                        GetPlanetsInHouseCountingFromPlanet(CalcManager.PlanetEnu.Ascendant, 4)
                            .Contains(CalcManager.PlanetEnu.Mars) ||
                        GetPlanetsInHouseCountingFromPlanet(CalcManager.PlanetEnu.Ascendant, 7)
                            .Contains(CalcManager.PlanetEnu.Mars) ||
                        GetPlanetsInHouseCountingFromPlanet(CalcManager.PlanetEnu.Ascendant, 8)
                            .Contains(CalcManager.PlanetEnu.Mars) ||
                        GetPlanetsInHouseCountingFromPlanet(CalcManager.PlanetEnu.Ascendant, 12)
                            .Contains(CalcManager.PlanetEnu.Mars) ||
                        GetPlanetsInHouseCountingFromPlanet(CalcManager.PlanetEnu.Moon, 1)
                            .Contains(CalcManager.PlanetEnu.Mars) ||
                        GetPlanetsInHouseCountingFromPlanet(CalcManager.PlanetEnu.Moon, 4)
                            .Contains(CalcManager.PlanetEnu.Mars) ||
                        GetPlanetsInHouseCountingFromPlanet(CalcManager.PlanetEnu.Moon, 7)
                            .Contains(CalcManager.PlanetEnu.Mars) ||
                        GetPlanetsInHouseCountingFromPlanet(CalcManager.PlanetEnu.Moon, 8)
                            .Contains(CalcManager.PlanetEnu.Mars) ||
                        GetPlanetsInHouseCountingFromPlanet(CalcManager.PlanetEnu.Moon, 12)
                            .Contains(CalcManager.PlanetEnu.Mars) ||
                        GetPlanetsInHouseCountingFromPlanet(CalcManager.PlanetEnu.Venus, 1)
                            .Contains(CalcManager.PlanetEnu.Mars) ||
                        GetPlanetsInHouseCountingFromPlanet(CalcManager.PlanetEnu.Venus, 4)
                            .Contains(CalcManager.PlanetEnu.Mars) ||
                        GetPlanetsInHouseCountingFromPlanet(CalcManager.PlanetEnu.Venus, 7)
                            .Contains(CalcManager.PlanetEnu.Mars) ||
                        GetPlanetsInHouseCountingFromPlanet(CalcManager.PlanetEnu.Venus, 8)
                            .Contains(CalcManager.PlanetEnu.Mars) ||
                        GetPlanetsInHouseCountingFromPlanet(CalcManager.PlanetEnu.Venus, 12)
                            .Contains(CalcManager.PlanetEnu.Mars))
                    {
                        // A CalculationMode other than North or South matches neither branch. The
                        // flag then stays false and the method returns NotPresent without running
                        // any cancellation test.
                        manglik = true;
                    }                    
                }
                else if (region == CalcManager.CalculationMode.South)
                {
                    // The South rule uses the same reference points and houses as North, except
                    // that the 2nd house replaces the 1st. Mars sitting only in the 1st from each
                    // reference point, and in none of the other counted houses, therefore makes
                    // the chart manglik under North but not under South.
                    if (GetPlanetsInHouseCountingFromPlanet(CalcManager.PlanetEnu.Ascendant, 2)
                            .Contains(CalcManager.PlanetEnu.Mars) ||
                        GetPlanetsInHouseCountingFromPlanet(CalcManager.PlanetEnu.Ascendant, 4)
                            .Contains(CalcManager.PlanetEnu.Mars) ||
                        GetPlanetsInHouseCountingFromPlanet(CalcManager.PlanetEnu.Ascendant, 7)
                            .Contains(CalcManager.PlanetEnu.Mars) ||
                        GetPlanetsInHouseCountingFromPlanet(CalcManager.PlanetEnu.Ascendant, 8)
                            .Contains(CalcManager.PlanetEnu.Mars) ||
                        GetPlanetsInHouseCountingFromPlanet(CalcManager.PlanetEnu.Ascendant, 12)
                            .Contains(CalcManager.PlanetEnu.Mars) ||
                        GetPlanetsInHouseCountingFromPlanet(CalcManager.PlanetEnu.Moon, 2)
                            .Contains(CalcManager.PlanetEnu.Mars) ||
                        GetPlanetsInHouseCountingFromPlanet(CalcManager.PlanetEnu.Moon, 4)
                            .Contains(CalcManager.PlanetEnu.Mars) ||
                        GetPlanetsInHouseCountingFromPlanet(CalcManager.PlanetEnu.Moon, 7)
                            .Contains(CalcManager.PlanetEnu.Mars) ||
                        GetPlanetsInHouseCountingFromPlanet(CalcManager.PlanetEnu.Moon, 8)
                            .Contains(CalcManager.PlanetEnu.Mars) ||
                        GetPlanetsInHouseCountingFromPlanet(CalcManager.PlanetEnu.Moon, 12)
                            .Contains(CalcManager.PlanetEnu.Mars) ||
                        GetPlanetsInHouseCountingFromPlanet(CalcManager.PlanetEnu.Venus, 2)
                            .Contains(CalcManager.PlanetEnu.Mars) ||
                        GetPlanetsInHouseCountingFromPlanet(CalcManager.PlanetEnu.Venus, 4)
                            .Contains(CalcManager.PlanetEnu.Mars) ||
                        GetPlanetsInHouseCountingFromPlanet(CalcManager.PlanetEnu.Venus, 7)
                            .Contains(CalcManager.PlanetEnu.Mars) ||
                        GetPlanetsInHouseCountingFromPlanet(CalcManager.PlanetEnu.Venus, 8)
                            .Contains(CalcManager.PlanetEnu.Mars) ||
                        GetPlanetsInHouseCountingFromPlanet(CalcManager.PlanetEnu.Venus, 12)
                            .Contains(CalcManager.PlanetEnu.Mars))
                    {
                        manglik = true;
                    }                    
                }  // if south

                // Cancellation is checked only after the placement test has fired. Every check
                // below can only set cancelled to true and none clears it, so their order does not
                // affect the result, and all of them run even after one has matched.
                if (manglik)
                { // Check for cancellation                    
                    // If Mars is sitting in Aries, Cap or Sc, then manglik is
                    // cancelled.
                    var marsSign = GetPlanetSign(CalcManager.PlanetEnu.Mars);
                    // Mars in Aries, Scorpio or Capricorn is enough on its own to cancel, whatever
                    // house it occupies.
                    if (marsSign == CalcManager.Sign.Aries ||
                        marsSign == CalcManager.Sign.Scorpio ||
                        marsSign == CalcManager.Sign.Capricorn)
                    {
                        // Capricorn is also tested again by the 7th-house check below. Both checks
                        // only set the same flag, so the overlap changes nothing.
                        cancelled = true;                        
                    }

                    // If Mars is sitting in the sign (aka i.e. in the Rashi) of
                    // Jupiter, Moon or Sun,
                    // Manglik is cancelled.
                    if (IsPlanetInOwnHouseOfAnotherPlanet(
                            CalcManager.PlanetEnu.Mars, CalcManager.PlanetEnu.Sun) ||
                        IsPlanetInOwnHouseOfAnotherPlanet(
                            CalcManager.PlanetEnu.Mars, CalcManager.PlanetEnu.Jupiter) ||
                        IsPlanetInOwnHouseOfAnotherPlanet(
                            CalcManager.PlanetEnu.Mars, CalcManager.PlanetEnu.Moon)
                            )
                    {
                        // The judgement of whether Mars occupies a sign ruled by the Sun, Jupiter
                        // or the Moon is left entirely to IsPlanetInOwnHouseOfAnotherPlanet, so
                        // any change in how that helper assigns rulership changes this
                        // cancellation too.
                        cancelled = true;                        
                    }

                    // If Mars is anywhere in Gemini or Virgo in Second House,
                    // Taurus or Libra in Twelfth House,
                    // Cancer or Capricorn in Seventh House,
                    // Sagittarius or Pisces in Eighth House.
                    if (GetPlanetHouse(CalcManager.PlanetEnu.Mars)
                        == CalcManager.House.Second)
                    {
                        // These house checks use GetPlanetHouse, the house within the chart
                        // itself. They do not use the counted-from-a-planet houses of the trigger
                        // test, so Mars found manglik from the Moon is judged here by its chart
                        // house.
                        if (GetPlanetSign(CalcManager.PlanetEnu.Mars)
                            == CalcManager.Sign.Gemini ||
                            GetPlanetSign(CalcManager.PlanetEnu.Mars)
                            == CalcManager.Sign.Virgo)
                        {
                            cancelled = true;                            
                        }
                    }  // 2nd house

                    if (GetPlanetHouse(CalcManager.PlanetEnu.Mars)
                        == CalcManager.House.Twelfth)
                    {
                        // In the 12th house only Taurus or Libra cancels. Any other sign there
                        // leaves the flag as it was.
                        if (GetPlanetSign(CalcManager.PlanetEnu.Mars)
                            == CalcManager.Sign.Taurus ||
                            GetPlanetSign(CalcManager.PlanetEnu.Mars)
                            == CalcManager.Sign.Libra)
                        {
                            cancelled = true;                              
                        }
                    }  // 12th house

                    if (GetPlanetHouse(CalcManager.PlanetEnu.Mars)
                        == CalcManager.House.Seventh)
                    {
                        // In the 7th house only Cancer or Capricorn cancels.
                        if (GetPlanetSign(CalcManager.PlanetEnu.Mars)
                            == CalcManager.Sign.Cancer ||
                            GetPlanetSign(CalcManager.PlanetEnu.Mars)
                            == CalcManager.Sign.Capricorn)
                        {
                            cancelled = true;                            
                        }
                    }  // 7th house

                    if (GetPlanetHouse(CalcManager.PlanetEnu.Mars)
                        == CalcManager.House.Eighth)
                    {
                        // In the 8th house only Sagittarius or Pisces cancels.
                        if (GetPlanetSign(CalcManager.PlanetEnu.Mars)
                            == CalcManager.Sign.Sagittarius ||
                            GetPlanetSign(CalcManager.PlanetEnu.Mars)
                            == CalcManager.Sign.Pisces)
                        {
                            cancelled = true;                            
                        }
                    }  // 8th house

                    // Ascendant is Leo or Cancer,
                    // manglik is cancelled.
                    var ascSign = GetPlanetSign(CalcManager.PlanetEnu.Ascendant);
                    // The Ascendant's sign alone decides this check. A Leo or Cancer ascendant
                    // cancels no matter where Mars sits.
                    if (ascSign == CalcManager.Sign.Leo ||
                        ascSign == CalcManager.Sign.Cancer)
                    {
                        cancelled = true;                        
                    }

                    // Ascendant Aquarius, Mars in 4th or 8th house,
                    // manglik is cancelled.
                    if (GetPlanetSign(CalcManager.PlanetEnu.Ascendant)
                        == CalcManager.Sign.Aquarius) 
                    {
                        // Both conditions must hold: an Aquarius ascendant with Mars in the 4th or
                        // 8th house. An Aquarius ascendant with Mars in the 7th does not cancel
                        // through this check.
                        if (GetPlanetHouse(
                            CalcManager.PlanetEnu.Mars) == CalcManager.House.Fourth ||
                            GetPlanetHouse(
                            CalcManager.PlanetEnu.Mars) == CalcManager.House.Eighth)
                        {
                            cancelled = true;                           
                        }
                    }

                    // If Jupiter or Venus is sitting in the Lagna/ascendant,
                    // manglik is cancelled.
                    if (GetPlanetHouse(CalcManager.PlanetEnu.Jupiter)
                        == CalcManager.House.First ||
                        GetPlanetHouse(CalcManager.PlanetEnu.Venus)
                        == CalcManager.House.First)
                    {
                        // Jupiter or Venus in the first house of the chart cancels, checked with
                        // GetPlanetHouse, the same house lookup used for Mars above.
                        cancelled = true;                        
                    }

                    // The aspect checks go through IsPlanetAspecting with Mars always as the
                    // second argument, so they test whether Jupiter or the Moon aspects Mars, not
                    // the other way round.
                    if (IsPlanetAspecting(CalcManager.PlanetEnu.Jupiter,
                        CalcManager.PlanetEnu.Mars) || IsPlanetAspecting(
                        CalcManager.PlanetEnu.Moon,
                        CalcManager.PlanetEnu.Mars))
                    {
                        cancelled = true;                        
                    }

                    // Sharing a sign counts as conjunction here. For example, Mars and the Moon
                    // both in Gemini cancel even if their degrees are far apart.
                    if (GetPlanetSign(CalcManager.PlanetEnu.Mars)
                        == GetPlanetSign(CalcManager.PlanetEnu.Jupiter) ||
                        GetPlanetSign(CalcManager.PlanetEnu.Mars)
                        == GetPlanetSign(CalcManager.PlanetEnu.Moon))
                    {
                        cancelled = true;                        
                    }

                    // Sun, Mercury, Saturn or Rahu aspecting Mars also cancels, so with the
                    // earlier aspect check, six different planets can cancel by aspect.
                    if (IsPlanetAspecting(CalcManager.PlanetEnu.Sun,
                                    CalcManager.PlanetEnu.Mars) ||
                        IsPlanetAspecting(CalcManager.PlanetEnu.Mercury,
                        CalcManager.PlanetEnu.Mars) ||
                        IsPlanetAspecting(CalcManager.PlanetEnu.Saturn,
                        CalcManager.PlanetEnu.Mars) ||
                        IsPlanetAspecting(
                        CalcManager.PlanetEnu.Rahu,
                        CalcManager.PlanetEnu.Mars))
                    {
                        cancelled = true;                        
                    }

                    // Mars sharing a sign with the Sun, Mercury, Saturn or Rahu cancels as well.
                    // Together with the Jupiter and Moon check above, that is six planets that
                    // cancel by sign conjunction.
                    if (GetPlanetSign(CalcManager.PlanetEnu.Mars)
                        == GetPlanetSign(CalcManager.PlanetEnu.Sun) ||
                        GetPlanetSign(CalcManager.PlanetEnu.Mars)
                        == GetPlanetSign(CalcManager.PlanetEnu.Mercury) ||
                        GetPlanetSign(CalcManager.PlanetEnu.Mars)
                        == GetPlanetSign(CalcManager.PlanetEnu.Saturn) ||
                        GetPlanetSign(CalcManager.PlanetEnu.Mars)
                        == GetPlanetSign(CalcManager.PlanetEnu.Rahu))
                    {
                        cancelled = true;                        
                    }

                }  // if manglik


                // The result is decided in a fixed order. Without the placement trigger the answer
                // is NotPresent, whatever cancelled holds. For example, under North with Mars in
                // the 7th from the Moon and Mars in Aries, manglik and cancelled are both true and
                // the method returns Cancelled. The same chart with Mars in Gemini, no aspects and
                // no shared signs returns Present.
                if (!manglik)
                    return CalcManager.Manglik.NotPresent;

                // Reaching this line already implies the trigger fired, since the NotPresent case
                // has returned, so cancelled alone decides between Cancelled and Present.
                if (manglik && cancelled)
                    return CalcManager.Manglik.Cancelled;

                return CalcManager.Manglik.Present;
            }  // GetManglikStatus



            /// <summary>
            /// Gets the manglik status from the BasicAstroFactors.
            /// The chart is considered from Lagna and Moon (from Venus is ignored).
            /// </summary>
            /// <param name="region"></param>
            public CalcManager.Manglik GetManglikStatusNoVenus(CalcManager.CalculationMode region)
            {
                // Same two-phase decision as GetManglikStatus, but the trigger counts houses only
                // from the Ascendant and the Moon. A chart where Mars is found only by counting
                // from Venus is therefore NotPresent here but manglik in the other method.
                bool manglik = false, cancelled = false;

                // The North trigger here makes ten checks, houses 1, 4, 7, 8 and 12 from the
                // Ascendant and then from the Moon, and stops at the first match.
                if (region == CalcManager.CalculationMode.North)
                { // Lagna, Moon
                    if (GetPlanetsInHouseCountingFromPlanet(CalcManager.PlanetEnu.Ascendant, 1)
                            .Contains(CalcManager.PlanetEnu.Mars) ||
                        GetPlanetsInHouseCountingFromPlanet(CalcManager.PlanetEnu.Ascendant, 4)
                            .Contains(CalcManager.PlanetEnu.Mars) ||
                        GetPlanetsInHouseCountingFromPlanet(CalcManager.PlanetEnu.Ascendant, 7)
                            .Contains(CalcManager.PlanetEnu.Mars) ||
                        GetPlanetsInHouseCountingFromPlanet(CalcManager.PlanetEnu.Ascendant, 8)
                            .Contains(CalcManager.PlanetEnu.Mars) ||
                        GetPlanetsInHouseCountingFromPlanet(CalcManager.PlanetEnu.Ascendant, 12)
                            .Contains(CalcManager.PlanetEnu.Mars) ||
                        GetPlanetsInHouseCountingFromPlanet(CalcManager.PlanetEnu.Moon, 1)
                            .Contains(CalcManager.PlanetEnu.Mars) ||
                        GetPlanetsInHouseCountingFromPlanet(CalcManager.PlanetEnu.Moon, 4)
                            .Contains(CalcManager.PlanetEnu.Mars) ||
                        GetPlanetsInHouseCountingFromPlanet(CalcManager.PlanetEnu.Moon, 7)
                            .Contains(CalcManager.PlanetEnu.Mars) ||
                        GetPlanetsInHouseCountingFromPlanet(CalcManager.PlanetEnu.Moon, 8)
                            .Contains(CalcManager.PlanetEnu.Mars) ||
                        GetPlanetsInHouseCountingFromPlanet(CalcManager.PlanetEnu.Moon, 12)
                            .Contains(CalcManager.PlanetEnu.Mars))
                    {
                        // As in the full variant, a mode other than North or South leaves the flag
                        // false, and the method returns NotPresent.
                        manglik = true;
                    }
               }
                else if (region == CalcManager.CalculationMode.South)
                {
                    // The South trigger swaps the 1st house for the 2nd, exactly as in the full
                    // variant.
                    if (GetPlanetsInHouseCountingFromPlanet(CalcManager.PlanetEnu.Ascendant, 2)
                            .Contains(CalcManager.PlanetEnu.Mars) ||
                        GetPlanetsInHouseCountingFromPlanet(CalcManager.PlanetEnu.Ascendant, 4)
                            .Contains(CalcManager.PlanetEnu.Mars) ||
                        GetPlanetsInHouseCountingFromPlanet(CalcManager.PlanetEnu.Ascendant, 7)
                            .Contains(CalcManager.PlanetEnu.Mars) ||
                        GetPlanetsInHouseCountingFromPlanet(CalcManager.PlanetEnu.Ascendant, 8)
                            .Contains(CalcManager.PlanetEnu.Mars) ||
                        GetPlanetsInHouseCountingFromPlanet(CalcManager.PlanetEnu.Ascendant, 12)
                            .Contains(CalcManager.PlanetEnu.Mars) ||
                        GetPlanetsInHouseCountingFromPlanet(CalcManager.PlanetEnu.Moon, 2)
                            .Contains(CalcManager.PlanetEnu.Mars) ||
                        GetPlanetsInHouseCountingFromPlanet(CalcManager.PlanetEnu.Moon, 4)
                            .Contains(CalcManager.PlanetEnu.Mars) ||
                        GetPlanetsInHouseCountingFromPlanet(CalcManager.PlanetEnu.Moon, 7)
                            .Contains(CalcManager.PlanetEnu.Mars) ||
                        GetPlanetsInHouseCountingFromPlanet(CalcManager.PlanetEnu.Moon, 8)
                            .Contains(CalcManager.PlanetEnu.Mars) ||
                        GetPlanetsInHouseCountingFromPlanet(CalcManager.PlanetEnu.Moon, 12)
                            .Contains(CalcManager.PlanetEnu.Mars))
                    {
                        manglik = true;
                    }
                }  // if south


                // The cancellation list that follows is the same as in GetManglikStatus, check for
                // check. A change to one list has to be made in both methods, or the two will
                // disagree on the same chart.
                if (manglik)
                { // Check for cancellation                    
                    // If Mars is sitting in Aries, Cap or Sc, then manglik is
                    // cancelled.
                    var marsSign = GetPlanetSign(CalcManager.PlanetEnu.Mars);
                    // Mars in Aries, Scorpio or Capricorn cancels regardless of house.
                    if (marsSign == CalcManager.Sign.Aries ||
                        marsSign == CalcManager.Sign.Scorpio ||
                        marsSign == CalcManager.Sign.Capricorn)
                    {
                        cancelled = true;                        
                    }

                    // If Mars is sitting in the sign (aka i.e. in the Rashi) of
                    // Jupiter, Moon or Sun,
                    // Manglik is cancelled.
                    if (IsPlanetInOwnHouseOfAnotherPlanet(
                            CalcManager.PlanetEnu.Mars, CalcManager.PlanetEnu.Sun) ||
                        IsPlanetInOwnHouseOfAnotherPlanet(
                            CalcManager.PlanetEnu.Mars, CalcManager.PlanetEnu.Jupiter) ||
                        IsPlanetInOwnHouseOfAnotherPlanet(
                            CalcManager.PlanetEnu.Mars, CalcManager.PlanetEnu.Moon)
                            )
                    {
                        // Rulership is again decided by IsPlanetInOwnHouseOfAnotherPlanet for the
                        // Sun, Jupiter and the Moon.
                        cancelled = true;                        
                    }

                    // If Mars is anywhere in Gemini or Virgo in Second House,
                    // Taurus or Libra in Twelfth House,
                    // Cancer or Capricorn in Seventh House,
                    // Sagittarius or Pisces in Eighth House.
                    if (GetPlanetHouse(CalcManager.PlanetEnu.Mars)
                        == CalcManager.House.Second)
                    {
                        // The house-and-sign pairs below use the chart house from GetPlanetHouse,
                        // not houses counted from the Ascendant or the Moon.
                        if (GetPlanetSign(CalcManager.PlanetEnu.Mars)
                            == CalcManager.Sign.Gemini ||
                            GetPlanetSign(CalcManager.PlanetEnu.Mars)
                            == CalcManager.Sign.Virgo)
                        {
                            cancelled = true;                            
                        }
                    }  // 2nd house

                    if (GetPlanetHouse(CalcManager.PlanetEnu.Mars)
                        == CalcManager.House.Twelfth)
                    {
                        // In the 12th house only Taurus or Libra cancels.
                        if (GetPlanetSign(CalcManager.PlanetEnu.Mars)
                            == CalcManager.Sign.Taurus ||
                            GetPlanetSign(CalcManager.PlanetEnu.Mars)
                            == CalcManager.Sign.Libra)
                        {
                            cancelled = true;                                                        
                        }
                    }  // 12th house

                    if (GetPlanetHouse(CalcManager.PlanetEnu.Mars)
                        == CalcManager.House.Seventh)
                    {
                        // In the 7th house only Cancer or Capricorn cancels.
                        if (GetPlanetSign(CalcManager.PlanetEnu.Mars)
                            == CalcManager.Sign.Cancer ||
                            GetPlanetSign(CalcManager.PlanetEnu.Mars)
                            == CalcManager.Sign.Capricorn)
                        {
                            cancelled = true;                            
                        }
                    }  // 7th house

                    if (GetPlanetHouse(CalcManager.PlanetEnu.Mars)
                        == CalcManager.House.Eighth)
                    {
                        // In the 8th house only Sagittarius or Pisces cancels.
                        if (GetPlanetSign(CalcManager.PlanetEnu.Mars)
                            == CalcManager.Sign.Sagittarius ||
                            GetPlanetSign(CalcManager.PlanetEnu.Mars)
                            == CalcManager.Sign.Pisces)
                        {
                            cancelled = true;                            
                        }
                    }  // 8th house

                    // Ascendant is Leo or Cancer,
                    // manglik is cancelled.
                    var ascSign = GetPlanetSign(CalcManager.PlanetEnu.Ascendant);
                    // A Leo or Cancer ascendant cancels on its own.
                    if (ascSign == CalcManager.Sign.Leo ||
                        ascSign == CalcManager.Sign.Cancer)
                    {
                        cancelled = true;                        
                    }

                    // Ascendant Aquarius, Mars in 4th or 8th house,
                    // manglik is cancelled.
                    if (GetPlanetSign(CalcManager.PlanetEnu.Ascendant)
                        == CalcManager.Sign.Aquarius)
                    {
                        // This cancels only when the ascendant is Aquarius and Mars is in the 4th
                        // or 8th house.
                        if (GetPlanetHouse(
                            CalcManager.PlanetEnu.Mars) == CalcManager.House.Fourth ||
                            GetPlanetHouse(
                            CalcManager.PlanetEnu.Mars) == CalcManager.House.Eighth)
                        {
                            cancelled = true;                            
                        }
                    }

                    // If Jupiter or Venus is sitting in the Lagna/ascendant,
                    // manglik is cancelled.
                    if (GetPlanetHouse(CalcManager.PlanetEnu.Jupiter)
                        == CalcManager.House.First ||
                        GetPlanetHouse(CalcManager.PlanetEnu.Venus)
                        == CalcManager.House.First)
                    {
                        // Venus is still consulted here even though it plays no part in this
                        // variant's trigger. Venus in the first house cancels, and this check is
                        // the only place Venus affects this method.
                        cancelled = true;                        
                    }

                    // This cancels when Jupiter or the Moon aspects Mars, with Mars as the
                    // aspected planet.
                    if (IsPlanetAspecting(CalcManager.PlanetEnu.Jupiter,
                        CalcManager.PlanetEnu.Mars) || IsPlanetAspecting(
                        CalcManager.PlanetEnu.Moon,
                        CalcManager.PlanetEnu.Mars))
                    {
                        cancelled = true;                        
                    }

                    // This cancels when Mars shares a sign with Jupiter or the Moon.
                    if (GetPlanetSign(CalcManager.PlanetEnu.Mars)
                        == GetPlanetSign(CalcManager.PlanetEnu.Jupiter) ||
                        GetPlanetSign(CalcManager.PlanetEnu.Mars)
                        == GetPlanetSign(CalcManager.PlanetEnu.Moon))
                    {
                        cancelled = true;                        
                    }

                    // This cancels when the Sun, Mercury, Saturn or Rahu aspects Mars.
                    if (IsPlanetAspecting(CalcManager.PlanetEnu.Sun,
                                    CalcManager.PlanetEnu.Mars) ||
                        IsPlanetAspecting(CalcManager.PlanetEnu.Mercury,
                        CalcManager.PlanetEnu.Mars) ||
                        IsPlanetAspecting(CalcManager.PlanetEnu.Saturn,
                        CalcManager.PlanetEnu.Mars) ||
                        IsPlanetAspecting(
                        CalcManager.PlanetEnu.Rahu,
                        CalcManager.PlanetEnu.Mars))
                    {
                        cancelled = true;                        
                    }

                    // This cancels when Mars shares a sign with the Sun, Mercury, Saturn or Rahu.
                    if (GetPlanetSign(CalcManager.PlanetEnu.Mars)
                        == GetPlanetSign(CalcManager.PlanetEnu.Sun) ||
                        GetPlanetSign(CalcManager.PlanetEnu.Mars)
                        == GetPlanetSign(CalcManager.PlanetEnu.Mercury) ||
                        GetPlanetSign(CalcManager.PlanetEnu.Mars)
                        == GetPlanetSign(CalcManager.PlanetEnu.Saturn) ||
                        GetPlanetSign(CalcManager.PlanetEnu.Mars) 
                        == GetPlanetSign(CalcManager.PlanetEnu.Rahu))
                    {
                        cancelled = true;                        
                    }

                }  // if manglik


                // The result is decided as in the full variant. With no trigger the answer is
                // NotPresent, even if a cancelling condition would otherwise hold.
                if (!manglik)
                    return CalcManager.Manglik.NotPresent;

                // Only a triggered chart gets this far, so the cancelled flag decides between
                // Cancelled and Present.
                if (manglik && cancelled)
                    return CalcManager.Manglik.Cancelled;

                return CalcManager.Manglik.Present;
            }  // GetManglikStatusNoVenus


            #endregion

        }  // BasicAstroFactors class




    }  // class
}
