/*
 * Derives chart judgments for BasicAstroFactors from the house and sign lookups it shares with the
 * rest of the partial class. These are a Manglik verdict, planet, house and sign strength scores
 * with their rating bands, Rajju and Ayan classes, house-counting helpers, fixed house and planet
 * groups, and the Chogadia and Hora periods that hold the birth time. The strength methods stack:
 * GetPlanetStrength feeds GetPlanetStrengthRating, which GetSignStrengthRating applies to a sign's
 * lord. The counting helpers turn a starting house and an offset into a target house, and
 * GetPlanetsInHouseCountingFromPlanet underlies the Manglik house tests.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Calculator202x;

namespace HoroCalc202x
{
	public partial class CalcManager
	{
		public partial class BasicAstroFactors
		{
			/// <summary>
			/// Decides Manglik in two stages: first whether Mars sits in one of the region's
			/// trigger houses counted from the Ascendant, then, only if it does, whether any
			/// exception cancels it. A region other than North or South never sets the flag, so it
			/// yields NotPresent.
			/// </summary>
			public Manglik GetManglikStatusNoVenusNoMoon(CalculationMode region)
			{
				bool manglik = false;
				bool cancelled = false;
				if (region == CalculationMode.North)
				{
					// Count 1 from the Ascendant is the Ascendant's own house, so North tests
					// houses 1, 4, 7, 8 and 12.
					if ((GetPlanetsInHouseCountingFromPlanet(PlanetEnu.Ascendant, 1).Contains(PlanetEnu.Mars))
					   || (GetPlanetsInHouseCountingFromPlanet(PlanetEnu.Ascendant, 4).Contains(PlanetEnu.Mars))
					   || (GetPlanetsInHouseCountingFromPlanet(PlanetEnu.Ascendant, 7).Contains(PlanetEnu.Mars))
					   || (GetPlanetsInHouseCountingFromPlanet(PlanetEnu.Ascendant, 8).Contains(PlanetEnu.Mars))
					   || (GetPlanetsInHouseCountingFromPlanet(PlanetEnu.Ascendant, 12).Contains(PlanetEnu.Mars)))
					{
						//mangalik
						manglik = true;
					}

				}
				if (region == CalculationMode.South)
				{
					// South swaps house 1 for house 2 and keeps 4, 7, 8 and 12.
					if ((GetPlanetsInHouseCountingFromPlanet(PlanetEnu.Ascendant, 2).Contains(PlanetEnu.Mars))
					|| (GetPlanetsInHouseCountingFromPlanet(PlanetEnu.Ascendant, 4).Contains(PlanetEnu.Mars))
					|| (GetPlanetsInHouseCountingFromPlanet(PlanetEnu.Ascendant, 7).Contains(PlanetEnu.Mars))
					|| (GetPlanetsInHouseCountingFromPlanet(PlanetEnu.Ascendant, 8).Contains(PlanetEnu.Mars))
					|| (GetPlanetsInHouseCountingFromPlanet(PlanetEnu.Ascendant, 12).Contains(PlanetEnu.Mars)))
					{
						//mangalik
						manglik = true;
					}
				}
				// The exception tests are not chained with else: every one is evaluated and any
				// single match cancels, so adding or removing a rule leaves the others unaffected.
				if (manglik)
				{
					if (GetPlanetSign(PlanetEnu.Mars) == Sign.Aries
					|| GetPlanetSign(PlanetEnu.Mars) == Sign.Scorpio
						|| GetPlanetSign(PlanetEnu.Mars) == Sign.Capricorn)
					{
						//exeption
						cancelled = true;
					}
					// Cancels when Mars stands in a sign owned by the Sun, Jupiter or the Moon, as
					// decided by IsPlanetInOwnHouseOfAnotherPlanet.
					if (IsPlanetInOwnHouseOfAnotherPlanet(PlanetEnu.Mars, PlanetEnu.Sun)
						|| IsPlanetInOwnHouseOfAnotherPlanet(PlanetEnu.Mars, PlanetEnu.Jupiter)
						|| IsPlanetInOwnHouseOfAnotherPlanet(PlanetEnu.Mars, PlanetEnu.Moon))
					{
						cancelled = true;
					}
					// Each house-specific exception pairs the house Mars occupies with the signs
					// that cancel there; for example, Mars in the second house in Gemini cancels,
					// while Mars in the second house in Taurus does not by this rule.
					if (GetPlanetHouse(PlanetEnu.Mars) == House.Second)
					{
						if (GetPlanetSign(PlanetEnu.Mars) == Sign.Gemini
							|| GetPlanetSign(PlanetEnu.Mars) == Sign.Virgo)
						{
							cancelled = true;
						}
					}
					if (GetPlanetHouse(PlanetEnu.Mars) == House.Twelfth)
					{
						if (GetPlanetSign(PlanetEnu.Mars) == Sign.Taurus
							|| GetPlanetSign(PlanetEnu.Mars) == Sign.Libra)
						{
							cancelled = true;
						}
					}
					if (GetPlanetHouse(PlanetEnu.Mars) == House.Seventh)
					{
						if (GetPlanetSign(PlanetEnu.Mars) == Sign.Cancer
							|| GetPlanetSign(PlanetEnu.Mars) == Sign.Capricorn)
						{
							cancelled = true;
						}
					}
					if (GetPlanetHouse(PlanetEnu.Mars) == House.Eighth)
					{
						if (GetPlanetSign(PlanetEnu.Mars) == Sign.Sagittarius
							|| GetPlanetSign(PlanetEnu.Mars) == Sign.Pisces)
						{
							cancelled = true;
						}
					}
					// These two rules look at the Ascendant's sign rather than Mars': a Leo or
					// Cancer Ascendant cancels outright, and an Aquarius Ascendant cancels only
					// with Mars in house 4 or 8.
					if (GetPlanetSign(PlanetEnu.Ascendant) == Sign.Leo
						|| GetPlanetSign(PlanetEnu.Ascendant) == Sign.Cancer)
					{
						cancelled = true;
					}
					if (GetPlanetSign(PlanetEnu.Ascendant) == Sign.Aquarius)
					{
						if (GetPlanetHouse(PlanetEnu.Mars) == House.Fourth
							|| GetPlanetHouse(PlanetEnu.Mars) == House.Eighth)
						{
							cancelled = true;
						}
					}
					if (GetPlanetHouse(PlanetEnu.Jupiter) == House.First
					|| GetPlanetHouse(PlanetEnu.Venus) == House.First)
					{
						cancelled = true;
					}
					// An aspect from Jupiter or the Moon, or sharing Mars' sign with either,
					// cancels; the same pair of tests is repeated below for the Sun, Mercury,
					// Saturn and Rahu.
					if (IsPlanetAspecting(PlanetEnu.Jupiter, PlanetEnu.Mars)
						|| IsPlanetAspecting(PlanetEnu.Moon, PlanetEnu.Mars))
					{
						cancelled = true;
					}
					if (GetPlanetSign(PlanetEnu.Mars) == GetPlanetSign(PlanetEnu.Jupiter)
						|| GetPlanetSign(PlanetEnu.Mars) == GetPlanetSign(PlanetEnu.Moon))
					{
						cancelled = true;
					}
					if (IsPlanetAspecting(PlanetEnu.Sun, PlanetEnu.Mars)
					|| IsPlanetAspecting(PlanetEnu.Mercury, PlanetEnu.Mars)
					|| IsPlanetAspecting(PlanetEnu.Saturn, PlanetEnu.Mars)
					|| IsPlanetAspecting(PlanetEnu.Rahu, PlanetEnu.Mars))
					{
						cancelled = true;
					}
					if (GetPlanetSign(PlanetEnu.Mars) == GetPlanetSign(PlanetEnu.Sun)
						|| GetPlanetSign(PlanetEnu.Mars) == GetPlanetSign(PlanetEnu.Mercury)
						|| GetPlanetSign(PlanetEnu.Mars) == GetPlanetSign(PlanetEnu.Saturn)
						|| GetPlanetSign(PlanetEnu.Mars) == GetPlanetSign(PlanetEnu.Rahu))
					{
						cancelled = true;
					}
				}
				// Cancelled can only be reported when manglik was set, since the exception block
				// is skipped otherwise.
				if (!manglik)
				{
					return Manglik.NotPresent;

				}
				else if (manglik && cancelled)
				{
					return Manglik.Cancelled;
				}
				else
				{
					return Manglik.Present;
				}
			}
			/// <summary>
			/// The count includes the starting house: house + count - 1 is passed to
			/// Functions.Expunger with 12 before the cast back to House, so count 1 refers to the
			/// starting house itself.
			/// </summary>
			public List<PlanetEnu> GetPlanetsInHouseCountingFromHouse(House house, int count)
			{
				int _toHouse = (int)Functions.Expunger((int)house + count - 1, 12);
				return GetPlanetsInAHouse((House)_toHouse);
			}
			public List<PlanetEnu> GetPlanetsInHouseCountingFromPlanet(PlanetEnu pl, int count)
			{
				// Resolves the planet to its house first, so the count runs over houses, not
				// signs.
				House _fromHouse = GetPlanetHouse(pl);
				return GetPlanetsInHouseCountingFromHouse(_fromHouse, count);
			}
			/// <summary>
			/// Builds a new list on each call; a planet with no branch here, such as the Ascendant,
			/// gets an empty list.
			/// </summary>
			public List<Sign> GetPlanetOwnedSigns(PlanetEnu pl)
			{
				if (pl == PlanetEnu.Sun)
				{
					return new List<Sign>() { Sign.Leo };
				}
				else if (pl == PlanetEnu.Moon)
				{
					return new List<Sign>() { Sign.Cancer };
				}
				else if (pl == PlanetEnu.Mars)
				{
					return new List<Sign>() { Sign.Aries, Sign.Scorpio };
				}
				else if (pl == PlanetEnu.Mercury)
				{
					return new List<Sign>() { Sign.Gemini, Sign.Virgo };
				}
				else if (pl == PlanetEnu.Jupiter)
				{
					return new List<Sign>() { Sign.Sagittarius, Sign.Pisces };
				}
				else if (pl == PlanetEnu.Venus)
				{
					return new List<Sign>() { Sign.Taurus, Sign.Libra };
				}
				else if (pl == PlanetEnu.Saturn)
				{
					return new List<Sign>() { Sign.Capricorn, Sign.Aquarius };
				}
				else if (pl == PlanetEnu.Rahu)
				{
					return new List<Sign>() { Sign.Capricorn, Sign.Aquarius };
				}
				else if (pl == PlanetEnu.Ketu)
				{
					return new List<Sign>() { Sign.Capricorn, Sign.Scorpio };
				}
				return new List<Sign>();
			}
			public Rajju GetRajju(Nakshatras nak)
			{
				// Groups the nakshatra's integer value from 1 to 27 into five Rajju classes; any
				// other value returns 0 cast to Rajju.
				switch ((int)nak)
				{
					case 5:
					case 14:
					case 23:
						return Rajju.Head;
					case 4:
					case 6:
					case 13:
					case 15:
					case 22:
					case 24:
						return Rajju.Throat;
					case 3:
					case 7:
					case 12:
					case 16:
					case 21:
					case 25:
						return Rajju.Belly;
					case 2:
					case 8:
					case 11:
					case 17:
					case 20:
					case 26:
						return Rajju.Waist;
					case 1:
					case 9:
					case 10:
					case 18:
					case 19:
					case 27:
						return Rajju.Feet;
				}
				return 0;
			}
			/// <summary>
			/// Sun signs 10 to 12 and 1 to 3 give Uttarayan; signs 4 to 9 give DakshinaAyan.
			/// </summary>
			public SunAyan GetSunAyan()
			{
				// The comparisons use the Sign enum's integer value, so any value outside 1 to 12
				// falls through to DakshinaAyan.
				var plSign = GetPlanetSign(PlanetEnu.Sun);
				if ((int)plSign >= 10 && (int)plSign <= 12)
				{
					return SunAyan.Uttarayan;
				}
				else if ((int)plSign >= 1 && (int)plSign <= 3)
				{
					return SunAyan.Uttarayan;
				}
				else
				{
					return SunAyan.DakshinaAyan;
				}
			}
			/// <summary>
			/// Rating
			///         >=5         Very Strong
			///          >0         Strong
			///          =0         Normal
			///         -3.. -1     Weak
			///          <-3        Very Weak
			/// </summary>
			public int GetPlanetStrength(PlanetEnu planet)
			{
				// Adds a fixed weight for each condition that holds, independently of the others:
				// aspects and company count ±1, moolatrikona +2, enemy or friend sign and great
				// enemy or friend house ±3, own sign +4, exaltation or debilitation ±5. Opposing
				// conditions simply offset, so the total spans −14 to +20. Example: an exalted
				// planet (+5) aspected by a benefic (+1) and a malefic (−1) scores 5.
				int _Rating = 0;
				if (IsPlanetAspectedByBenefic(planet))
				{
					_Rating++;
				}
				if (IsPlanetAspectedByEnemy(planet))
				{
					_Rating--;
				}
				if (IsPlanetAspectedByFriend(planet))
				{
					_Rating++;
				}
				if (IsPlanetAspectedByMalefic(planet))
				{
					_Rating--;
				}
				if (IsPlanetDebilitated(planet))
				{
					_Rating = _Rating - 5;
				}
				if (IsPlanetExalted(planet))
				{
					_Rating = _Rating + 5;
				}
				if (IsPlanetInEnemySign(planet))
				{
					_Rating = _Rating - 3;
				}
				if (IsPlanetInFriendSign(planet))
				{
					_Rating = _Rating + 3;
				}
				if (IsPlanetInGreatEnemyHouse(planet))
				{
					_Rating = _Rating - 3;
				}
				if (IsPlanetInGreatFriendHouse(planet))
				{
					_Rating = _Rating + 3;
				}
				if (IsPlanetInOwnSign(planet))
				{
					_Rating = _Rating + 4;
				}
				if (IsPlanetWithFriend(planet))
				{
					_Rating++;
				}
				if (IsPlanetWithEnemy(planet))
				{
					_Rating--;
				}
				if (IsPlanetMoolTrikona(planet))
				{
					_Rating = _Rating + 2;
				}
				return _Rating;
			}
			public PlanetStrength GetPlanetStrengthRating(PlanetEnu planet)
			{
				// The bands are tested from the top down, so each score lands in one band: 5 or
				// more is Very_Strong, 1 to 4 Strong, 0 Normal, −1 to −3 Weak and below −3
				// Very_Weak; −3 is Weak and −4 Very_Weak.
				int _Strength = GetPlanetStrength(planet);
				if (_Strength >= 5)
				{
					return PlanetStrength.Very_Strong;
				}
				else if (_Strength > 0)
				{
					return PlanetStrength.Strong;
				}
				else if (_Strength == 0)
				{
					return PlanetStrength.Normal;
				}
				else if (_Strength >= -3)
				{
					return PlanetStrength.Weak;
				}
				else if (_Strength < -3)
				{
					return PlanetStrength.Very_Weak;
				}
				return PlanetStrength.Normal;
			}
			/// <summary>
			/// Calculates house strength
			/// </summary>
			public int GetHouseStrength(House house)
			{
				// The lord-based tests add 3 for aspecting the house and 5 for occupying it, and
				// both can apply together.
				int _rating = 0;
				if (IsPlanetAspecting(GetHouseLord(house), house))
				{
					_rating += 3;
				}
				if (GetPlanetHouse(GetHouseLord(house)) == house)
				{
					_rating += 5;
				}
				if (IsHouseAspectedByBenefics(house))
				{
					_rating += 2;
				}
				if (IsHouseAspectedByMalefics(house))
				{
					_rating -= 2;
				}
				if (IsHouseHavingRetroGradePlanet(house))
				{
					_rating--;
				}
				// Each Exists call only asks whether at least one occupant meets its condition.
				// Two exalted planets therefore still add 4 once, while one planet can trigger
				// several checks. Example: lord in the house (+5), a benefic aspect (+2) and one
				// debilitated occupant (−2) give 5, which rates Strong. An empty house scores from
				// the five tests above alone.
				List<PlanetEnu> _PlanetInTheHouse = GetPlanetsInAHouse(house);
				if (_PlanetInTheHouse.Exists(delegate (PlanetEnu x) { return IsPlanetMoolTrikona(x); }))
				{
					_rating += 5;
				}
				if (_PlanetInTheHouse.Exists(delegate (PlanetEnu x) { return IsPlanetExalted(x); }))
				{
					_rating += 4;
				}
				if (_PlanetInTheHouse.Exists(delegate (PlanetEnu x) { return IsPlanetInFriendSign(x); }))
				{
					_rating += 3;
				}
				// The neutral-sign test is passed the planet's current sign explicitly, unlike the
				// other sign tests, which take only the planet.
				if (_PlanetInTheHouse.Exists(delegate (PlanetEnu x) { return IsPlanetInNeutralSign(x, GetPlanetSign(x)); }))
				{
					_rating += 2;
				}
				if (_PlanetInTheHouse.Exists(delegate (PlanetEnu x) { return IsPlanetInEnemySign(x); }))
				{
					_rating--;
				}
				if (_PlanetInTheHouse.Exists(delegate (PlanetEnu x) { return IsPlanetDebilitated(x); }))
				{
					_rating -= 2;
				}
				if (_PlanetInTheHouse.Exists(delegate (PlanetEnu x) { return IsPlanetWithEnemy(x); }))
				{
					_rating -= 3;
				}
				return _rating;
			}
			/// <summary>
			/// Calculates Rating of house
			/// Rating
			///         >=8         Very Strong
			///          >0         Strong
			///          =0         Normal
			///         -7.. -1     Weak
			///          <=-8       Very Weak
			/// </summary>
			public PlanetStrength GetHouseStrengthRating(House house)
			{
				// The negative bands are tested before the positive ones, and the last else-if
				// leaves 1 to 7 as Strong: 8 is Very_Strong, 7 Strong, −7 Weak and −8 Very_Weak.
				var strength = GetHouseStrength(house);
				if (strength <= -8)
				{
					return PlanetStrength.Very_Weak;
				}
				else if (strength < 0)
				{
					return PlanetStrength.Weak;
				}
				else if (strength == 0)
				{
					return PlanetStrength.Normal;
				}
				else if (strength >= 8)
				{
					return PlanetStrength.Very_Strong;
				}
				else if (strength >= 0)
				{
					return PlanetStrength.Strong;
				}
				return PlanetStrength.Normal;
			}
			/// <summary>
			/// The house groups below are fixed and returned as new lists; some houses, such as the
			/// eighth, belong to more than one group.
			/// </summary>
			public List<House> GetKendras()
			{
				return new List<House>() { House.First, House.Fourth, House.Seventh, House.Tenth };
			}
			public List<House> GetDusthanas()
			{
				return new List<House>() { House.Sixth, House.Eighth, House.Twelfth };
			}
			public List<House> GetPanapharas()
			{
				return new List<House>() { House.Second, House.Fifth, House.Eighth, House.Eleventh };
			}
			public List<House> GetApoklimas()
			{
				return new List<House>() { House.Third, House.Sixth, House.Ninth, House.Twelfth };
			}
			public List<House> GetTrikonas()
			{
				return new List<House>() { House.First, House.Fifth, House.Ninth };
			}
			/// <summary>
			/// Counts from pl2's house forward to pl1's house, including both ends. It adds 12 when
			/// pl1's house number is smaller so the difference stays positive before
			/// Functions.Expunger12. Example: pl2 in house 5 and pl1 in house 3 gives 3 + 12 − 5 +
			/// 1 = 11; two planets in the same house give 1.
			/// </summary>
			public House GetPlanetDistance(PlanetEnu pl1, PlanetEnu pl2)
			{
				int HomePlanetHouseNumber = (int)GetPlanetHouse(pl1);
				int DestinationPlanetHouseNumber = (int)GetPlanetHouse(pl2);
				if (HomePlanetHouseNumber < DestinationPlanetHouseNumber)
				{
					HomePlanetHouseNumber = HomePlanetHouseNumber + 12;
				}
				return (House)Functions.Expunger12(HomePlanetHouseNumber - DestinationPlanetHouseNumber + 1);
			}
			public House GetPlanetDistance(House hs, PlanetEnu pl)
			{
				// Same count as the planet overload, from the planet's house forward to hs: house
				// 2 with the planet in house 10 gives 2 + 12 − 10 + 1 = 5.
				int HomeHouseNumber = (int)hs;
				int DestinationPlanetHouseNumber = (int)GetPlanetHouse(pl);
				if (HomeHouseNumber < DestinationPlanetHouseNumber)
				{
					HomeHouseNumber = HomeHouseNumber + 12;
				}
				return (House)Functions.Expunger12(HomeHouseNumber - DestinationPlanetHouseNumber + 1);
			}
			public House GetHouseFrom(House referenceHouse, int Distance)
			{
				// Includes the starting house like GetPlanetsInHouseCountingFromHouse, so a
				// Distance of 1 names referenceHouse itself; in GetHouseCountingFromHouse, count 1
				// names the next house.
				return (House)Functions.Expunger12((int)referenceHouse + Distance - 1);
			}
			public List<PlanetEnu> GetPlanetsInKendras(bool includeUraNepPlu = false)
			{
				List<PlanetEnu> _pls = new List<PlanetEnu>();
				// Walks PlanetEnu values from Sun up to Ketu, or up to Pluto when the flag is set,
				// so the planets included follow the enum's ordering.
				PlanetEnu tillPlanet = PlanetEnu.Ketu;
				if (includeUraNepPlu)
				{
					tillPlanet = PlanetEnu.Pluto;
				}
				for (PlanetEnu pl = PlanetEnu.Sun; pl <= tillPlanet; pl++)
				{

					if (IsPlanetInKendra(pl))
					{
						_pls.Add(pl);
					}
				}
				return _pls;
			}
			public List<PlanetEnu> GetPlanetsAspectingHouse(House house, bool includeUraNepPlu = false)
			{
				List<PlanetEnu> _pls = new List<PlanetEnu>();
				// Same enum range as GetPlanetsInKendras; each planet in range is tested once
				// against the house.
				PlanetEnu tillPlanet = PlanetEnu.Ketu;
				if (includeUraNepPlu)
				{
					tillPlanet = PlanetEnu.Pluto;
				}
				for (PlanetEnu pl = PlanetEnu.Sun; pl <= tillPlanet; pl++)
				{
					if (IsPlanetAspecting(pl, house))
					{
						_pls.Add(pl);
					}
				}
				return _pls;
			}
			public List<PlanetEnu> GetPlanetsAspectingPlanet(PlanetEnu planet, bool includeUraNepPlu = false)
			{
				// An aspect on a planet is judged as an aspect on its house, with the same
				// outer-planet flag passed through.
				var _home = GetPlanetHouse(planet);
				return GetPlanetsAspectingHouse(_home, includeUraNepPlu);
			}
			public PlanetStrength GetSignStrengthRating(Sign sign)
			{
				// Turns the sign lord's planet rating into −2 to +2, with Normal adding nothing.
				// It then adds +1 for a benefic in the sign or, only if there is none, −1 for a
				// malefic, so a sign holding both gets +1. Example: a Very_Strong lord (+2) with
				// only a malefic occupant gives 1, rated Strong.
				int _powerCounts = 0;
				switch (GetPlanetStrengthRating(GetSignLord(sign)))
				{
					case PlanetStrength.Strong:
						_powerCounts++;
						break;
					case PlanetStrength.Very_Strong:
						_powerCounts = _powerCounts + 2;
						break;
					case PlanetStrength.Very_Weak:
						_powerCounts = _powerCounts - 2;
						break;
					case PlanetStrength.Weak:
						_powerCounts = _powerCounts - 1;
						break;
				}
				if (IsSignHavingBenefic(sign))
				{
					_powerCounts++;
				}
				else if (IsSignHavingMalefic(sign))
				{
					_powerCounts--;
				}
				// Totals run from −3 to +3: 2 or more is Very_Strong, 1 Strong, 0 Normal, −1 Weak,
				// and −2 or −3 Very_Weak.
				if (_powerCounts >= 2)
				{
					return PlanetStrength.Very_Strong;
				}
				else if (_powerCounts > 0)
				{
					return PlanetStrength.Strong;
				}
				else if (_powerCounts == 0)
				{
					return PlanetStrength.Normal;
				}
				else if (_powerCounts == -1)
				{
					return PlanetStrength.Weak;
				}
				else if (_powerCounts < -1)
				{
					return PlanetStrength.Very_Weak;
				}
				return PlanetStrength.Normal;
			}
			/// <summary>
			/// Membership is decided by IsPlanetInTrikona, the houses from GetTrikonas.
			/// </summary>
			public List<PlanetEnu> GetPlanetsInTrikona(bool IncludeUraNepPlu)
			{
				List<PlanetEnu> _pls = new List<PlanetEnu>();
				// Starts from Pluto and narrows to Ketu unless outer planets are requested; this
				// flag has no default value.
				PlanetEnu MaxPlanetValue = PlanetEnu.Pluto;
				if (!IncludeUraNepPlu)
				{
					MaxPlanetValue = PlanetEnu.Ketu;
				}

				for (PlanetEnu pl = PlanetEnu.Sun; pl <= MaxPlanetValue; pl++)
				{
					if (IsPlanetInTrikona(pl))
					{
						_pls.Add(pl);
					}
				}
				return _pls;
			}
			/// <summary>
			/// Each call builds a new list, so a caller's changes to it do not carry over to later
			/// calls.
			/// </summary>
			public List<PlanetEnu> GetMalefics()
			{
				return new List<PlanetEnu>() { PlanetEnu.Saturn, PlanetEnu.Rahu, PlanetEnu.Ketu, PlanetEnu.Mars };
			}
			public List<PlanetEnu> GetBenefics()
			{
				return new List<PlanetEnu>() { PlanetEnu.Venus, PlanetEnu.Jupiter, PlanetEnu.Mercury, PlanetEnu.Moon };
			}
			/// <summary>
			/// Returns the same three houses as GetDusthanas, as a separate list.
			/// </summary>
			public List<House> GetTrikhaHouses()
			{
				return new List<House>() { House.Sixth, House.Eighth, House.Twelfth };
			}
			public Chogadia GetChogadia()
			{
				// Splits the 24 hours into 16 periods: the first 8 last the day length from
				// GetChogadiaSpan(1), and the last 8 share what remains. Example: day periods of
				// 1.6 h leave (24 − 12.8) / 8 = 1.4 h for each night period.
				Daily _d = new Daily(this);
				double daySpan = _d.GetChogadiaSpan(1);
				double nightSpan = (24 - daySpan * 8) / 8;
				var _bt = CalcBase.BirthDetails.GetBirthDate();
				// Birth time in decimal hours with seconds dropped, so 6:45 becomes 6.75.
				double _bornTime = _bt.Hour + _bt.Minute / 60.0;
				for (int x = 1; x <= 16; x++)
				{
					var _periodName = Daily.GetChogadiaName(x, _bt.DayOfWeek);
					var _periodStart = _d.GetChogadiaStart(x);
					var _periodEnd = _periodStart + (x <= 8 ? daySpan : nightSpan);
					// Both bounds are inclusive, so a time exactly on a boundary belongs to the
					// earlier period, which is tested first.
					if (_bornTime >= _periodStart && _bornTime <= _periodEnd)
					{
						return _periodName;
					}
				}
				// Reached when no period contains the birth time.
				return Chogadia.Amrit;
			}
			public Hora GetHora()
			{
				// Same scheme as GetChogadia with 24 periods: 12 day periods of GetHoraSpan(1)
				// hours, and 12 night periods that share the rest of the 24 hours. With 1.1 h day
				// periods, each night period is (24 − 13.2) / 12 = 0.9 h.
				Daily _d = new Daily(this);
				double daySpan = _d.GetHoraSpan(1);
				double nightSpan = (24 - daySpan * 12) / 12;
				var _bt = CalcBase.BirthDetails.GetBirthDate();
				double _bornTime = _bt.Hour + _bt.Minute / 60.0;
				for (int x = 1; x <= 24; x++)
				{
					var _periodName = Daily.GetHoraName(x, _bt.DayOfWeek);
					var _periodStart = _d.GetHoraStart(x);
					var _periodEnd = _periodStart + (x <= 12 ? daySpan : nightSpan);
					if (_bornTime >= _periodStart && _bornTime <= _periodEnd)
					{
						return _periodName;
					}
				}
				// Reached when no hora contains the birth time.
				return Hora.Sun;
			}
			public Sign GetSignCountingFromSign(Sign sign, int count)
			{
				// Counts past the starting sign and wraps only once: sign 5 plus 3 gives 8, and
				// sign 10 plus 4 gives 14 − 12 = 2.
				int signNumber = (int)sign;
				signNumber = signNumber + count;
				if (signNumber > 12)
				{
					signNumber = signNumber - 12;
				}
				return (Sign)signNumber;
			}
			public House GetHouseCountingFromHouse(House house, int count)
			{
				// The same count for houses: house 12 plus 1 gives house 1, and house 3 plus 1
				// gives house 4.
				int houseNumber = (int)house;
				houseNumber = houseNumber + count;
				if (houseNumber > 12)
				{
					houseNumber = houseNumber - 12;
				}
				return (House)houseNumber;
			}
			public List<PlanetEnu> GetAllPlanets(bool includeUraNepPlu = false)
			{
				PlanetEnu maxPlanet = PlanetEnu.Ketu;
				List<PlanetEnu> _pl = new List<PlanetEnu>();
				if (includeUraNepPlu)
				{
					maxPlanet = PlanetEnu.Pluto;
				}
				for (PlanetEnu p = PlanetEnu.Sun; p <= maxPlanet; p++)
				{
					_pl.Add(p);
				}
				return _pl;
			}
			public List<PlanetEnu> GetPlanetsWithAPlanet(PlanetEnu pl)
			{
				List<PlanetEnu> companions = new List<PlanetEnu>();
				House planetHouse = this.GetPlanetHouse(pl);
				// Always searches the extended planet range, outer planets included, and skips pl
				// itself, so an empty list means no other planet shares its house.
				foreach (var p in GetAllPlanets(true))
				{
					if (p != pl && this.GetPlanetHouse(p) == planetHouse)
					{
						companions.Add(p);
					}
				}
				return companions;
			}
			public bool CheckIfExalted(PlanetEnu PlanetNo, int SignNo)
			{
				// SignNo is a plain sign number, not a Sign value; each planet with a case has one
				// exaltation sign, and every other planet returns false.
				switch (PlanetNo)
				{
					case PlanetEnu.Sun:
						if (SignNo == 1)
						{
							return true;
						}
						break;
					case PlanetEnu.Mercury:
						if (SignNo == 6)
						{
							return true;
						}
						break;
					case PlanetEnu.Venus:
						if (SignNo == 12)
						{
							return true;
						}
						break;
					case PlanetEnu.Mars:
						if (SignNo == 10)
						{
							return true;
						}
						break;
					case PlanetEnu.Jupiter:
						if (SignNo == 4)
						{
							return true;
						}
						break;
					case PlanetEnu.Saturn:
						if (SignNo == 7)
						{
							return true;
						}
						break;
					case PlanetEnu.Moon:
						if (SignNo == 2)
						{
							return true;
						}
						break;
					case PlanetEnu.Rahu:
						if (SignNo == 3)
						{
							return true;
						}
						break;
					case PlanetEnu.Ketu:
						if (SignNo == 9)
						{
							return true;
						}
						break;
					default:
						return false;
				}
				return false;
			}
			public bool IsPlanetAloneInHouseTillKetu(PlanetEnu plnt)
			{
				House _h = GetPlanetHouse(plnt);
				PlanetEnu p;
				// The loop stops at the first other planet found in the same house.
				bool _f = false;
				// Only enum values from Sun up to Ketu are compared; planets beyond that value are
				// never counted.
				for (p = PlanetEnu.Sun; p <= PlanetEnu.Ketu; p++)
				{
					if (p != plnt && _h == GetPlanetHouse(p))
					{
						_f = true;
						break;
					}
				}
				if (_f)
				{
					return false;
				}
				return true;
			}
			/// <summary>
			/// Rahu and Ketu qualify here in one sign each, which is fewer than the signs
			/// GetPlanetOwnedSigns lists for them.
			/// </summary>
			public bool IsPlanetInOwnSign(PlanetEnu plnt)
			{
				if (plnt == PlanetEnu.Sun && GetPlanetSign(plnt) == Sign.Leo) return true;
				if (plnt == PlanetEnu.Moon && GetPlanetSign(plnt) == Sign.Cancer) return true;
				if ((plnt == PlanetEnu.Mars && GetPlanetSign(plnt) == Sign.Aries) ||
					(plnt == PlanetEnu.Mars && GetPlanetSign(plnt) == Sign.Scorpio)) return true;
				if ((plnt == PlanetEnu.Mercury && GetPlanetSign(plnt) == Sign.Gemini) ||
					(plnt == PlanetEnu.Mercury && GetPlanetSign(plnt) == Sign.Virgo)) return true;
				if ((plnt == PlanetEnu.Jupiter && GetPlanetSign(plnt) == Sign.Sagittarius) ||
					(plnt == PlanetEnu.Jupiter && GetPlanetSign(plnt) == Sign.Pisces)) return true;
				if ((plnt == PlanetEnu.Venus && GetPlanetSign(plnt) == Sign.Taurus) ||
					(plnt == PlanetEnu.Venus && GetPlanetSign(plnt) == Sign.Libra)) return true;
				if ((plnt == PlanetEnu.Saturn && GetPlanetSign(plnt) == Sign.Capricorn) ||
					(plnt == PlanetEnu.Saturn && GetPlanetSign(plnt) == Sign.Aquarius)) return true;
				if (plnt == PlanetEnu.Rahu && GetPlanetSign(plnt) == Sign.Aquarius) return true;
				if (plnt == PlanetEnu.Ketu && GetPlanetSign(plnt) == Sign.Scorpio) return true;
				return false;
			}
			public bool IsPlanetInOwnHouse(PlanetEnu planet)
			{
				// Own house is decided purely by the planet's sign.
				if (IsPlanetInOwnSign(planet))
					return true;
				else return false;

			}
		}
	}
}
