/*
 * Checks where Mars sits in a chart and builds a list of named chart combinations, reading every
 * fact from the BasicAstroFactors given at construction. The three "From" methods share one
 * pattern: they count houses from a reference point (Ascendant, Moon or Venus) and return true if
 * Mars is found in any house of a set chosen by calcMode. IsManglikNavamsha applies the same house
 * sets to the navamsha sign distance instead. GetCancellationCombinations ignores calcMode and
 * returns one Combination per rule that holds, in a fixed order. The stored person is not read by
 * any method here.
 */
using static HoroCalc202x.CalcManager;
using System;
using System.Collections.Generic;
using System.Linq;

namespace HoroCalc202x
{
    public class Manglik
    {
        /// <summary>
        /// Source of all chart data; every method queries it afresh on each call, so results follow
        /// whatever state it holds at that moment.
        /// </summary>
        private BasicAstroFactors basic;
        private Person person;
        /// <summary>
        /// Selects the house set: North uses 1, 4, 7, 8 and 12, while the other set swaps house 1
        /// for house 2.
        /// </summary>
        private CalcManager.CalculationMode calcMode;
        /// <summary>
        /// Only stores the three references, with no null checks; a null basic causes a
        /// NullReferenceException on the first method call rather than here.
        /// </summary>
        public Manglik(BasicAstroFactors basic,Person person,CalcManager.CalculationMode calcMode)
        {
            this.basic = basic;
            this.person = person;
            this.calcMode = calcMode;
        }
        /// <summary>
        /// The house numbers are counted from the ascendant's position, so house 1 is the
        /// ascendant's own house. Any mode other than North, not only South, takes the else branch.
        /// For example, Mars in the 1st house counted from the ascendant gives true in North mode
        /// but false otherwise, while Mars in the 4th gives true in both.
        /// </summary>
        public bool IsManglikFromAscendant()
        {
            if(calcMode==CalcManager.CalculationMode.North)
            {
                // The || chain short-circuits, so lookups stop at the first house found to contain
                // Mars.
                if(basic.GetPlanetsInHouseCountingFromPlanet(PlanetEnu.Ascendant,1).Contains(PlanetEnu.Mars) || basic.GetPlanetsInHouseCountingFromPlanet(PlanetEnu.Ascendant, 4).Contains(PlanetEnu.Mars) ||
                    basic.GetPlanetsInHouseCountingFromPlanet(PlanetEnu.Ascendant, 7).Contains(PlanetEnu.Mars) || basic.GetPlanetsInHouseCountingFromPlanet(PlanetEnu.Ascendant, 8).Contains(PlanetEnu.Mars) ||
                    basic.GetPlanetsInHouseCountingFromPlanet(PlanetEnu.Ascendant, 12).Contains(PlanetEnu.Mars))
                {
                    return true;
                }
            }
            else
            {
                if (basic.GetPlanetsInHouseCountingFromPlanet(PlanetEnu.Ascendant, 2).Contains(PlanetEnu.Mars) || basic.GetPlanetsInHouseCountingFromPlanet(PlanetEnu.Ascendant, 4).Contains(PlanetEnu.Mars) ||
                    basic.GetPlanetsInHouseCountingFromPlanet(PlanetEnu.Ascendant, 7).Contains(PlanetEnu.Mars) || basic.GetPlanetsInHouseCountingFromPlanet(PlanetEnu.Ascendant, 8).Contains(PlanetEnu.Mars) ||
                    basic.GetPlanetsInHouseCountingFromPlanet(PlanetEnu.Ascendant, 12).Contains(PlanetEnu.Mars))
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Same test as IsManglikFromAscendant, but houses are counted from the Moon, so house 1
        /// here is the Moon's own house and Mars sharing it counts as house 1.
        /// </summary>
        public bool IsManglikFromMoon()
        {
            if (calcMode == CalcManager.CalculationMode.North)
            {
                if (basic.GetPlanetsInHouseCountingFromPlanet(PlanetEnu.Moon, 1).Contains(PlanetEnu.Mars) || basic.GetPlanetsInHouseCountingFromPlanet(PlanetEnu.Moon, 4).Contains(PlanetEnu.Mars) ||
                    basic.GetPlanetsInHouseCountingFromPlanet(PlanetEnu.Moon, 7).Contains(PlanetEnu.Mars) || basic.GetPlanetsInHouseCountingFromPlanet(PlanetEnu.Moon, 8).Contains(PlanetEnu.Mars) ||
                    basic.GetPlanetsInHouseCountingFromPlanet(PlanetEnu.Moon, 12).Contains(PlanetEnu.Mars))
                {
                    return true;
                }
            }
            else
            {
                if (basic.GetPlanetsInHouseCountingFromPlanet(PlanetEnu.Moon, 2).Contains(PlanetEnu.Mars) || basic.GetPlanetsInHouseCountingFromPlanet(PlanetEnu.Moon, 4).Contains(PlanetEnu.Mars) ||
                    basic.GetPlanetsInHouseCountingFromPlanet(PlanetEnu.Moon, 7).Contains(PlanetEnu.Mars) || basic.GetPlanetsInHouseCountingFromPlanet(PlanetEnu.Moon, 8).Contains(PlanetEnu.Mars) ||
                    basic.GetPlanetsInHouseCountingFromPlanet(PlanetEnu.Moon, 12).Contains(PlanetEnu.Mars))
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Same test again with Venus as the starting point; Mars in the same house as Venus is
        /// house 1, which only North mode accepts.
        /// </summary>
        public bool IsManglikFromVenus()
        {
            if (calcMode == CalcManager.CalculationMode.North)
            {
                if (basic.GetPlanetsInHouseCountingFromPlanet(PlanetEnu.Venus, 1).Contains(PlanetEnu.Mars) || basic.GetPlanetsInHouseCountingFromPlanet(PlanetEnu.Venus, 4).Contains(PlanetEnu.Mars) ||
                    basic.GetPlanetsInHouseCountingFromPlanet(PlanetEnu.Venus, 7).Contains(PlanetEnu.Mars) || basic.GetPlanetsInHouseCountingFromPlanet(PlanetEnu.Venus,8).Contains(PlanetEnu.Mars) ||
                    basic.GetPlanetsInHouseCountingFromPlanet(PlanetEnu.Venus, 12).Contains(PlanetEnu.Mars))
                {
                    return true;
                }
            }
            else
            {
                if (basic.GetPlanetsInHouseCountingFromPlanet(PlanetEnu.Venus, 2).Contains(PlanetEnu.Mars) || basic.GetPlanetsInHouseCountingFromPlanet(PlanetEnu.Venus, 4).Contains(PlanetEnu.Mars) ||
                    basic.GetPlanetsInHouseCountingFromPlanet(PlanetEnu.Venus, 7).Contains(PlanetEnu.Mars) || basic.GetPlanetsInHouseCountingFromPlanet(PlanetEnu.Venus, 8).Contains(PlanetEnu.Mars) ||
                    basic.GetPlanetsInHouseCountingFromPlanet(PlanetEnu.Venus, 12).Contains(PlanetEnu.Mars))
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Unlike the three methods above, this one compares navamsha signs rather than houses, and
        /// only North and South have a house set; other modes fall through to false.
        /// </summary>
        public bool IsManglikNavamsha()
        {
            Sign ascNavamshaSign = basic.GetSodashVargaRashi(Shodashvarga.Navamsha, PlanetEnu.Ascendant);
            // The navamsha count runs forward from the ascendant's navamsha sign to Mars's, wrapped
            // by Functions.Expunger12.
            int count=(int)Functions.Expunger12((basic.GetSodashVargaRashi(Shodashvarga.Navamsha,PlanetEnu.Mars)-ascNavamshaSign)+1);
            if (calcMode==CalcManager.CalculationMode.North)
            {
                // For example, a count of 2 gives false here but true in the South branch, while 1
                // gives the reverse.
                if(new List<int>() { 1,4,7,8,12}.Contains(count))
                {
                    return true;
                }
                return false;
            }
            else if (calcMode == CalcManager.CalculationMode.South)
            {
                if (new List<int>() { 2, 4, 7, 8, 12 }.Contains(count))
                {
                    return true;
                }
                return false;
            }
            // Reached only for a mode that is neither North nor South, a case the "From" methods
            // treat the same as South.
            return false;
        }
        /// <summary>
        /// A value type holding a readable Description and a short Code string; each rule below
        /// fills both with fixed literals.
        /// </summary>
        public struct Combination
        {
            public string Description;
            public string Code;
        }
        /// <summary>
        /// Runs a fixed sequence of independent tests and appends one entry per test that holds, so
        /// a chart can produce many entries or an empty list. Each test adds at most once, and the
        /// list order always follows the order of the tests below.
        /// </summary>
        public List<Combination> GetCancellationCombinations()
        {
            List<Combination> combinations = new List<Combination>();
            // Reused for every rule; because Combination is a struct, each Add stores a copy, so
            // reassigning comb later does not alter entries already in the list.
            Combination comb;
            if(basic.GetHouseLord(House.Seventh)==PlanetEnu.Venus)
            {
                comb= new Combination()
                {
                    Description = "Venus is the lord of 7th House",
                    Code = "VENLORD7"
                };
                combinations.Add(comb);
            }
            // The House value is compared as its raw integer against the literal numbers, so this
            // test depends on how the House enum's values are numbered.
            var marsHouse = (int)basic.GetPlanetHouse(PlanetEnu.Mars);
            if(new List<int>() { 1,4,7,8,12}.Contains(marsHouse))
            {
                var satHouse = (int)basic.GetPlanetHouse(PlanetEnu.Saturn);
                // Adds an entry only when Saturn occupies exactly the same house as Mars, not
                // merely any house in the set.
                if (new List<int>() { 1, 4, 7, 8, 12 }.Contains(satHouse) && marsHouse== satHouse)
                {
                    comb = new Combination()
                    {
                        Description = "Saturn and Mars are placed together in house 1/4/7/8/12",
                        Code = "SATMARIN1/4/7/8/12"
                    };
                    combinations.Add(comb);
                }
            }
            // "Placed with" is judged by the same sign, not the same house; the aspect part makes
            // a single call with Venus as the first argument.
            if(basic.GetPlanetSign(PlanetEnu.Mars)==basic.GetPlanetSign(PlanetEnu.Venus) || basic.IsPlanetAspecting(PlanetEnu.Venus,PlanetEnu.Mars))
            {
                comb = new Combination()
                {
                    Description = "Mars is placed with Venus or they aspect each other",
                    Code = "MARW/ASPVEN"
                };
                combinations.Add(comb);
            }
            if (basic.IsPlanetInKendra(PlanetEnu.Moon))
            {
                comb = new Combination()
                {
                    Description = "Moon is in kendra.",
                    Code = "MOONINKENDRA"
                };
                combinations.Add(comb);
            }
            if(basic.GetPlanetHouse(PlanetEnu.Venus)==House.Seventh)
            {
                comb = new Combination()
                {
                    Description = "Venus is in seventh house.",
                    Code = "VENIN7"
                };
                combinations.Add(comb);
            }
            // Any one of the three Mars signs is enough.
            if(basic.GetPlanetSign(PlanetEnu.Mars)==Sign.Aries || basic.GetPlanetSign(PlanetEnu.Mars) == Sign.Scorpio || basic.GetPlanetSign(PlanetEnu.Mars) == Sign.Capricorn)
            {
                comb = new Combination()
                {
                    Description = "Mars is in Aries/Scorpio/Capricorn",
                    Code = "MARSINSIGN1/8/10"
                };
                combinations.Add(comb);
            }
            // Any one of the three planets is enough.
            if(basic.IsPlanetInOwnHouseOfAnotherPlanet(PlanetEnu.Mars,PlanetEnu.Sun) ||basic.IsPlanetInOwnHouseOfAnotherPlanet(PlanetEnu.Mars,PlanetEnu.Jupiter) || basic.IsPlanetInOwnHouseOfAnotherPlanet(PlanetEnu.Mars,PlanetEnu.Moon))
            {
                comb = new Combination()
                {
                    Description = "Mars in house of a friend (Sun/Jup/Moon)",
                    Code = "MARSINFRIENDHOUSE"
                };
                combinations.Add(comb);
            }
            // This and the three blocks after it each need both a Mars house and a Mars sign. For
            // example, Mars in the second house in Virgo adds MARSINHOUSE2SIGN3/6, while Mars in
            // the second house in Aries fails here but has already added MARSINSIGN1/8/10 above.
            if(basic.GetPlanetHouse(PlanetEnu.Mars)==House.Second)
            {
                if(basic.GetPlanetSign(PlanetEnu.Mars)== Sign.Gemini || basic.GetPlanetSign(PlanetEnu.Mars) == Sign.Virgo)
                {
                    comb = new Combination()
                    {
                        Description = "Mars in 2nd house in Gemini/Virgo sign",
                        Code = "MARSINHOUSE2SIGN3/6"
                    };
                    combinations.Add(comb);
                }
            }
            if(basic.GetPlanetHouse(PlanetEnu.Mars)==House.Twelfth)
            {
                if (basic.GetPlanetSign(PlanetEnu.Mars) == Sign.Taurus || basic.GetPlanetSign(PlanetEnu.Mars) == Sign.Libra)
                {
                    comb = new Combination()
                    {
                        Description = "Mars in 12th House in Libra/Taurus",
                        Code = "MARSIN12SIGN2/7"
                    };
                    combinations.Add(comb);
                }
            }
            if(basic.GetPlanetHouse(PlanetEnu.Mars)==House.Seventh)
            {
                if (basic.GetPlanetSign(PlanetEnu.Mars) == Sign.Cancer || basic.GetPlanetSign(PlanetEnu.Mars) == Sign.Capricorn)
                {
                    comb = new Combination()
                    {
                        Description = "Mars is in 7th House, Cancer/Capricorn",
                        Code = "MARSIN7SIGN4/10"
                    };
                    combinations.Add(comb);
                }
            }
            if (basic.GetPlanetHouse(PlanetEnu.Mars) == House.Eighth)
            {
                if (basic.GetPlanetSign(PlanetEnu.Mars) == Sign.Sagittarius || basic.GetPlanetSign(PlanetEnu.Mars) == Sign.Pisces)
                {
                    comb = new Combination()
                    {
                        Description = "Mars is in 8th House, Sagittarius/Pisces",
                        Code = "MARSIN8SIGN9/12"
                    };
                    combinations.Add(comb);
                }
            }
            // The ascendant sign is read through GetPlanetSign, with Ascendant passed like a
            // planet.
            if(basic.GetPlanetSign(PlanetEnu.Ascendant)==Sign.Leo || basic.GetPlanetSign(PlanetEnu.Ascendant) == Sign.Cancer)
            {
                comb = new Combination()
                {
                    Description = "Ascendant is Leo or Cancer. Mars becomes Yogakarak",
                    Code = "ASCLEO/CANCER"
                };
                combinations.Add(comb);
            }
            // Requires both an Aquarius ascendant and Mars in the fourth or eighth house; either
            // alone adds nothing.
            if (basic.GetPlanetSign(PlanetEnu.Ascendant) == Sign.Aquarius)
            {
                if (basic.GetPlanetHouse(PlanetEnu.Mars) == House.Fourth || basic.GetPlanetHouse(PlanetEnu.Mars) == House.Eighth)
                {
                    comb = new Combination()
                    {
                        Description = "Ascendant is Aquarius, Mars is in 4/8",
                        Code = "ASC11MARIN4/8"
                    };
                    combinations.Add(comb);
                }
            }
            // Either planet in House.First is enough, and a single entry is added even when both
            // are there.
            if(basic.GetPlanetHouse(PlanetEnu.Jupiter)==House.First || basic.GetPlanetHouse(PlanetEnu.Venus) == House.First)
            {
                comb = new Combination()
                {
                    Description = "Venus or Jupiter are in Ascendant",
                    Code = "VEN/JUPINASC"
                };
                combinations.Add(comb);
            }
            // Only the aspect is checked here; sharing a sign is tested separately below, so one
            // chart can add both entries.
            if(basic.IsPlanetAspecting(PlanetEnu.Jupiter, PlanetEnu.Mars)|| basic.IsPlanetAspecting(PlanetEnu.Moon, PlanetEnu.Mars))
            {
                comb = new Combination()
                {
                    Description = "Mars is aspected by Jupiter or Moon",
                    Code = "MARSASPJUP/MOON"
                };
                combinations.Add(comb);
            }
            // Conjunction again means the same sign as Jupiter or as the Moon.
            if (basic.GetPlanetSign(PlanetEnu.Mars)==basic.GetPlanetSign(PlanetEnu.Jupiter)|| basic.GetPlanetSign(PlanetEnu.Mars) == basic.GetPlanetSign(PlanetEnu.Moon))
            {
                comb = new Combination()
                {
                    Description = "Mars is in conjunction with Jup/Moon",
                    Code = "MARSWITHJUP/MOON"
                };
                combinations.Add(comb);
            }
            // Four separate aspect calls with Mars always as the second argument; any single true
            // result adds the entry.
            if (basic.IsPlanetAspecting(PlanetEnu.Sun, PlanetEnu.Mars) ||
                basic.IsPlanetAspecting(PlanetEnu.Mercury, PlanetEnu.Mars)||
                basic.IsPlanetAspecting(PlanetEnu.Saturn, PlanetEnu.Mars)||
                basic.IsPlanetAspecting(PlanetEnu.Rahu, PlanetEnu.Mars))
            {
                comb = new Combination()
                {
                    Description = "Mars is aspectd by Sun/Mercury/Saturn/Rahu",
                    Code = "MARSASPSUN/MERC/SAT/RAH"
                };
                combinations.Add(comb);
            }
            // Mars sharing a sign with any one of the four planets is enough; this is independent
            // of the aspect test above.
            if (basic.GetPlanetSign(PlanetEnu.Mars) == basic.GetPlanetSign(PlanetEnu.Sun) ||
                basic.GetPlanetSign(PlanetEnu.Mars) ==basic.GetPlanetSign(PlanetEnu.Mercury)||
                basic.GetPlanetSign(PlanetEnu.Mars) == basic.GetPlanetSign(PlanetEnu.Saturn)||
                basic.GetPlanetSign(PlanetEnu.Mars) == basic.GetPlanetSign(PlanetEnu.Rahu))
            {
                comb = new Combination()
                {
                    Description = "Mars with Sun/Mercury/Saturn/Rahu",
                    Code = "MARSWITHSUN/MERC/SAT/RAH"
                };
                combinations.Add(comb);
            }
            // The caller receives a new list on each call, so changing it has no effect on later
            // calls.
            return combinations;
        }
    }
}
