/*
 * Computes Pancha Pakshi timings from fixed lookup tables keyed by lunar half, day or night,
 * weekday, nakshatra and tithi. DayReport is the main consumer. It splits sunrise-to-sunset and
 * sunset-to-next-sunrise into five yamas each. It then finds how far the chosen bird sits from the
 * weekday's first bird in the bird order, and uses that offset to rotate the activity order for
 * each yama. Each yama is cut into five sub-periods whose birds and activities rotate from the
 * yama's own bird and activity, with lengths scaled by per-activity shares. Times are plain hour
 * numbers, and night times run past 24.
 */
namespace HoroCalc202x
{
	using static HoroCalc202x.CalcManager;
	using System;
	using System.Collections.Generic;

	public class PanchPakshi
	{
		/// <summary>
		/// Number of yamas in each of the day and night spans; GetYamasDuration builds twice this
		/// many entries, and the DayReport constructor splits them at this index.
		/// </summary>
		private const int YAMASINDINA = 5;
		/// <summary>
		/// Number of sub-periods each yama is divided into by GetSubActivities.
		/// </summary>
		private const int ACTIVITYCOUNT = 5;
		/// <summary>
		/// Number of birds in each bird order list.
		/// </summary>
		private const int BIRDCOUNT = 5;

		/// <summary>
		/// Returns activity order
		/// </summary>
		/// <param name="dayN">Day or Night</param>
		/// <param name="moon">DarkHalf or Brighthalf</param>
		/// <returns></returns>
		public static List<Activity> GetActivityOrder(DayNight dayN, MoonStatus moon) {

			// Every branch adds all five activities once and always starts with Eating. DayReport
			// relies on index 0 being the reference activity, and GetActivityByRefPos wraps by
			// five, so each list must keep exactly five entries.
			List<Activity> lst = new List<Activity>();
			if (moon == MoonStatus.BrightHalf) {
				if (dayN == DayNight.Day) {
					lst.Add(Activity.Eating);
					lst.Add(Activity.Walking);
					lst.Add(Activity.Ruling);
					lst.Add(Activity.Sleeping);
					lst.Add(Activity.Dying);
				}
				else {
					lst.Add(Activity.Eating);
					lst.Add(Activity.Ruling);
					lst.Add(Activity.Dying);
					lst.Add(Activity.Walking);
					lst.Add(Activity.Sleeping);
				}
			}
			else {
				if (dayN == DayNight.Day) {
					lst.Add(Activity.Eating);
					lst.Add(Activity.Dying);
					lst.Add(Activity.Sleeping);
					lst.Add(Activity.Ruling);
					lst.Add(Activity.Walking);
				}
				else {
					lst.Add(Activity.Eating);
					lst.Add(Activity.Sleeping);
					lst.Add(Activity.Walking);
					lst.Add(Activity.Dying);
					lst.Add(Activity.Ruling);
				}
			}
			return lst;
		}

		/// <summary>
		/// Returns list of birds in order as per Day-night and moon status
		/// </summary>
		/// <param name="dayN"></param>
		/// <param name="moon"></param>
		/// <returns></returns>
		public static List<Bird> GetBirdOrder(DayNight dayN, MoonStatus moon) {

			// Each branch lists all five birds once, and the two night branches hold the same
			// sequence, so at night the bird order does not depend on the lunar half. Positions in
			// this list drive GetBirdPosition and GetBirdByRefPos.
			List<Bird> lst = new List<Bird>();
			if (moon == MoonStatus.BrightHalf) {
				if (dayN == DayNight.Day) {
					lst.Add(Bird.Vulture);
					lst.Add(Bird.Owl);
					lst.Add(Bird.Crow);
					lst.Add(Bird.Rooster);
					lst.Add(Bird.Peacock);
				}
				else {
					lst.Add(Bird.Crow);
					lst.Add(Bird.Owl);
					lst.Add(Bird.Vulture);
					lst.Add(Bird.Peacock);
					lst.Add(Bird.Rooster);
				}
			}
			else {
				if (dayN == DayNight.Day) {
					lst.Add(Bird.Rooster);
					lst.Add(Bird.Owl);
					lst.Add(Bird.Peacock);
					lst.Add(Bird.Crow);
					lst.Add(Bird.Vulture);
				}
				else {
					lst.Add(Bird.Crow);
					lst.Add(Bird.Owl);
					lst.Add(Bird.Vulture);
					lst.Add(Bird.Peacock);
					lst.Add(Bird.Rooster);
				}
			}
			return lst;
		}

		/// <summary>
		/// Returns the direction for perticular bird as per Moon status
		/// </summary>
		/// <param name="bird"></param>
		/// <param name="moon"></param>
		/// <returns></returns>
		public static Direction GetBirdDirection(Bird bird, MoonStatus moon) {

			// Only the Vulture keeps the same direction, East, in both halves; the other four
			// birds all change.
			if (moon == MoonStatus.BrightHalf) {
				switch (bird) {
					case Bird.Peacock:
						return Direction.Middle;
					case Bird.Owl:
						return Direction.South;
					case Bird.Vulture:
						return Direction.East;
					case Bird.Crow:
						return Direction.West;
					case Bird.Rooster:
						return Direction.North;
				}
			}
			else {
				switch (bird) {
					case Bird.Peacock:
						return Direction.West;
					case Bird.Owl:
						return Direction.North;
					case Bird.Vulture:
						return Direction.East;
					case Bird.Crow:
						return Direction.South;
					case Bird.Rooster:
						return Direction.Middle;
				}
			}
			// Reached only for a Bird value outside the five named members, such as default(Bird);
			// the caller then gets the zero value of Direction.
			return default(Direction);
		}

		/// <summary>
		/// Returns the first bird in day or night as per week day
		/// </summary>
		/// <param name="day"></param>
		/// <param name="moon"></param>
		/// <param name="dayN"></param>
		/// <returns></returns>
		public static Bird GetFirstBirdForDay(DayOfWeek day, MoonStatus moon, DayNight dayN) {

			// This weekday table matches GetRulingBirdForDay entry for entry. Sunday and Tuesday
			// always share a bird; Monday pairs with Wednesday in the bright half and with
			// Saturday in the dark half.
			if (moon == MoonStatus.BrightHalf) {
				if (dayN == DayNight.Day) {
					switch (day) {
						case DayOfWeek.Sunday:
						case DayOfWeek.Tuesday:
							return Bird.Vulture;
						case DayOfWeek.Monday:
						case DayOfWeek.Wednesday:
							return Bird.Owl;
						case DayOfWeek.Thursday:
							return Bird.Crow;
						case DayOfWeek.Friday:
							return Bird.Rooster;
						case DayOfWeek.Saturday:
							return Bird.Peacock;
					}
				}
				else {
					switch (day) {
						case DayOfWeek.Sunday:
						case DayOfWeek.Tuesday:
							return Bird.Crow;
						case DayOfWeek.Monday:
						case DayOfWeek.Wednesday:
							return Bird.Rooster;
						case DayOfWeek.Thursday:
							return Bird.Peacock;
						case DayOfWeek.Friday:
							return Bird.Vulture;
						case DayOfWeek.Saturday:
							return Bird.Owl;
					}
				}
			}
			else {
				if (dayN == DayNight.Day) {
					switch (day) {
						case DayOfWeek.Sunday:
						case DayOfWeek.Tuesday:
							return Bird.Rooster;
						case DayOfWeek.Monday:
						case DayOfWeek.Saturday:
							return Bird.Peacock;
						case DayOfWeek.Wednesday:
							return Bird.Crow;
						case DayOfWeek.Thursday:
							return Bird.Owl;
						case DayOfWeek.Friday:
							return Bird.Vulture;
					}
				}
				else {
					switch (day) {
						case DayOfWeek.Sunday:
						case DayOfWeek.Tuesday:
							return Bird.Vulture;
						case DayOfWeek.Monday:
						case DayOfWeek.Saturday:
							return Bird.Rooster;
						case DayOfWeek.Wednesday:
							return Bird.Owl;
						case DayOfWeek.Thursday:
							return Bird.Crow;
						case DayOfWeek.Friday:
							return Bird.Peacock;
					}
				}
			}
			// Reached only for a DayOfWeek outside Sunday to Saturday; returns 0, which is not a
			// named Bird, and GetBirdPosition would then give that bird position 0.
			return default(Bird);
		}

		/// <summary>
		/// Returns the duration not the time of sub activity
		/// </summary>
		/// <param name="activity"></param>
		/// <param name="dayN"></param>
		/// <param name="moon"></param>
		/// <returns></returns>
		public static double GetSubActiDura(Activity activity, DayNight dayN, MoonStatus moon) {
			// Returns the share of a yama that a sub-activity takes, not a clock time;
			// GetSubActivities multiplies it by the yama length. Within each branch the five
			// shares add up to just under 1 (0.99999 or 0.99998), so the last sub-period ends a
			// hair before the yama does.
			if (moon == MoonStatus.BrightHalf) {
				if (dayN == DayNight.Day) {
					switch (activity) {
						case Activity.Eating:
							return 0.20833;
						case Activity.Walking:
							return 0.25;
						case Activity.Ruling:
							return 0.33333;
						case Activity.Sleeping:
							return 0.125;
						case Activity.Dying:
							return 0.08333;
					}
				}
				else {
					switch (activity) {
						case Activity.Eating:
							return 0.20833;
						case Activity.Walking:
							return 0.20833;
						case Activity.Ruling:
							return 0.16666;
						case Activity.Sleeping:
							return 0.16666;
						case Activity.Dying:
							return 0.25;
					}
				}
			}
			else {
				if (dayN == DayNight.Day) {
					switch (activity) {
						case Activity.Eating:
							return 0.33333;
						case Activity.Walking:
							return 0.25;
						case Activity.Ruling:
							return 0.125;
						case Activity.Sleeping:
							return 0.08333;
						case Activity.Dying:
							return 0.20833;
					}
				}
				else {
					switch (activity) {
						case Activity.Eating:
							return 0.29166;
						case Activity.Walking:
							return 0.29166;
						case Activity.Ruling:
							return 0.125;
						case Activity.Sleeping:
							return 0.125;
						case Activity.Dying:
							return 0.16666;
					}
				}
			}
			// An activity outside the five named values gets zero length, so its sub-period starts
			// and ends at the same time.
			return 0;
		}

		/// <summary>
		/// Maps a nakshatra to its bird. A tithi of 15 or less counts as the first half and
		/// anything above 15 as the second, matching GetMoonStatus. Example: Rohini with tithi 20
		/// gives Peacock. The Uttara Phalguni to Vishaka group returns Crow whatever the tithi.
		/// </summary>
		public static Bird GetPanchaPakshi(Nakshatras nakshatra, int tithi) {

			switch (nakshatra) {
				case Nakshatras.Ashwini:
				case Nakshatras.Bharani:
				case Nakshatras.Kruttika:
				case Nakshatras.Rohini:
				case Nakshatras.Mrigshiras:
					if (tithi <= 15)
						return Bird.Vulture;
					else
						return Bird.Peacock;

				case Nakshatras.Ardra:
				case Nakshatras.Punarvasu:
				case Nakshatras.Pushya:
				case Nakshatras.Ashlesha:
				case Nakshatras.Magha:
				case Nakshatras.PurvaPhalguni:
					if (tithi <= 15)
						return Bird.Owl;
					else
						return Bird.Rooster;

				case Nakshatras.UttaraPhalguni:
				case Nakshatras.Hasta:
				case Nakshatras.Chitra:
				case Nakshatras.Swati:
				case Nakshatras.Vishaka:
					return Bird.Crow;

				case Nakshatras.Anuradha:
				case Nakshatras.Jyestha:
				case Nakshatras.Mool:
				case Nakshatras.Purvashada:
				case Nakshatras.Uttarashada:
					if (tithi <= 15)
						return Bird.Rooster;
					else
						return Bird.Owl;

				case Nakshatras.Shravana:
				case Nakshatras.Dhanistha:
				case Nakshatras.Shatbhisha:
				case Nakshatras.PurvaBhadrapad:
				case Nakshatras.UttaraBhadrapad:
				case Nakshatras.Revati:
					if (tithi <= 15)
						return Bird.Peacock;
					else
						return Bird.Vulture;
			}
			// Reached only for a nakshatra value not listed in the switch.
			return default(Bird);
		}

		/// <summary>
		/// Scores a bird by the lunar half derived from the tithi. Crow scores 100, Vulture 75 and
		/// Peacock 13 in both halves, while Owl and Rooster swap between 50 and 25. Example: Owl
		/// with tithi 20 falls in the dark half and scores 25.
		/// </summary>
		public static int GetBirdStrength(Bird bird, int tithi) {

			var moon = GetMoonStatus(tithi);
			if (moon == MoonStatus.BrightHalf) {
				switch (bird) {
					case Bird.Crow:
						return 100;
					case Bird.Vulture:
						return 75;
					case Bird.Owl:
						return 50;

					case Bird.Rooster:
						return 25;

					case Bird.Peacock:
						return 13;
				}
				// Unnamed Bird values score 0.
				return 0;
			}
			switch (bird) {
				case Bird.Crow:
					return 100;
				case Bird.Vulture:
					return 75;
				case Bird.Rooster:
					return 50;
				case Bird.Owl:
					return 25;
				case Bird.Peacock:
					return 13;
			}
			return 0;
		}

		/// <summary>
		/// Any tithi up to 15, including 0 or negative values, counts as the bright half; 16 and
		/// above is the dark half.
		/// </summary>
		public static MoonStatus GetMoonStatus(int tithi) {

			if (tithi > 15)
				return MoonStatus.DarkHalf;
			return MoonStatus.BrightHalf;
		}

		/// <summary>
		/// Returns true if the secend bird is friendly to the first bird
		/// </summary>
		/// <param name="bird1"></param>
		/// <param name="bird2"></param>
		/// <param name="moon"></param>
		/// <returns></returns>
		public static bool IsBirdFriend(Bird bird1, Bird bird2, MoonStatus moon) {

			// In both halves every friendship listed here is mutual: when A lists B, B lists A.
			// Together with IsBirdEnemy, each bird has two friends and two enemies among the other
			// four, and a bird is never its own friend.
			if (moon == MoonStatus.BrightHalf) {
				switch (bird1) {
					case Bird.Vulture:
						if (bird2 == Bird.Peacock || bird2 == Bird.Owl)
							return true;
						return false;
					case Bird.Owl:
						if (bird2 == Bird.Vulture || bird2 == Bird.Crow)
							return true;
						return false;
					case Bird.Crow:
						if (bird2 == Bird.Rooster || bird2 == Bird.Owl)
							return true;
						return false;
					case Bird.Rooster:
						if (bird2 == Bird.Crow || bird2 == Bird.Peacock)
							return true;
						return false;
					case Bird.Peacock:
						if (bird2 == Bird.Vulture || bird2 == Bird.Rooster)
							return true;
						return false;
				}
			}
			else {
				switch (bird1) {
					case Bird.Vulture:
						if (bird2 == Bird.Peacock || bird2 == Bird.Crow)
							return true;
						return false;
					case Bird.Owl:
						if (bird2 == Bird.Crow || bird2 == Bird.Rooster)
							return true;
						return false;
					case Bird.Crow:
						if (bird2 == Bird.Vulture || bird2 == Bird.Owl)
							return true;
						return false;
					case Bird.Rooster:
						if (bird2 == Bird.Owl || bird2 == Bird.Peacock)
							return true;
						return false;
					case Bird.Peacock:
						if (bird2 == Bird.Vulture || bird2 == Bird.Rooster)
							return true;
						return false;
				}
			}
			// Falls through for unnamed Bird values.
			return false;
		}
		/// <summary>
		/// Returns true if the second bird in enemy of the first bird
		/// </summary>
		/// <param name="bird1"></param>
		/// <param name="bird2"></param>
		/// <param name="moon"></param>
		/// <returns></returns>
		public static bool IsBirdEnemy(Bird bird1, Bird bird2, MoonStatus moon) {

			// The enemy lists are the complement of the friend lists in IsBirdFriend for the same
			// half, so for two different named birds exactly one of the two methods returns true.
			if (moon == MoonStatus.BrightHalf) {
				switch (bird1) {
					case Bird.Vulture:
						if (bird2 == Bird.Crow || bird2 == Bird.Rooster)
							return true;
						return false;
					case Bird.Owl:
						if (bird2 == Bird.Rooster || bird2 == Bird.Peacock)
							return true;
						return false;
					case Bird.Crow:
						if (bird2 == Bird.Vulture || bird2 == Bird.Peacock)
							return true;
						return false;
					case Bird.Rooster:
						if (bird2 == Bird.Vulture || bird2 == Bird.Owl)
							return true;
						return false;
					case Bird.Peacock:
						if (bird2 == Bird.Owl || bird2 == Bird.Crow)
							return true;
						return false;
				}
			}
			else {
				switch (bird1) {
					case Bird.Vulture:
						if (bird2 == Bird.Owl || bird2 == Bird.Rooster)
							return true;
						return false;
					case Bird.Owl:
						if (bird2 == Bird.Vulture || bird2 == Bird.Peacock)
							return true;
						return false;
					case Bird.Crow:
						if (bird2 == Bird.Rooster || bird2 == Bird.Peacock)
							return true;
						return false;
					case Bird.Rooster:
						if (bird2 == Bird.Vulture || bird2 == Bird.Crow)
							return true;
						return false;
					case Bird.Peacock:
						if (bird2 == Bird.Owl || bird2 == Bird.Crow)
							return true;
						return false;
				}
			}
			return false;
		}
		/// <summary>
		/// Returns the relationship of Second bird with the first bird
		/// </summary>
		/// <param name="bird1"></param>
		/// <param name="bird2"></param>
		/// <param name="moon"></param>
		/// <returns></returns>
		public static BirdRelationship GetBirdRelationship(Bird bird1, Bird bird2, MoonStatus moon) {

			// Friend is tested first, then Enemy. Because the friend and enemy lists cover all
			// four other birds in each half, Neutral only comes back when both arguments are the
			// same bird or a value outside the named birds.
			if (IsBirdFriend(bird1, bird2, moon))
				return BirdRelationship.Friend;
			else if (IsBirdEnemy(bird1, bird2, moon))
				return BirdRelationship.Enemy;
			return BirdRelationship.Neutral;
		}

		/// <summary>
		/// Splits sunRise1 to sunset into five equal day yamas and sunset to the next morning's
		/// sunRise2 into five equal night yamas, returning ten entries in time order. Example:
		/// sunrise 6, sunset 18 and next sunrise 6 give 2.4-hour yamas, with the night ones running
		/// from 18 through 20.4 up to 30.
		/// </summary>
		public static List<YamaTime> GetYamasDuration(double sunRise1, double sunset, double sunRise2) {

			List<YamaTime> lst = new List<YamaTime>();
			double dayDura = sunset - sunRise1;
			// sunRise2 is read as a clock time on the following day, so 24 is added; the inputs
			// are not checked, so a sunset earlier than sunRise1 gives negative day yamas.
			double nigDura = (sunRise2 + 24) - sunset;
			double dday = dayDura / YAMASINDINA;
			double dnig = nigDura / YAMASINDINA;

			double nextStartTime;
			nextStartTime = sunRise1;
			// Each yama starts where the previous one ended, so the fifth day yama ends at sunset
			// up to floating-point rounding.
			for (int j = 1; j <= YAMASINDINA; j++) {
				YamaTime yt;
				yt.StartTime = nextStartTime;
				nextStartTime = nextStartTime + dday;
				yt.EndTime = nextStartTime;
				lst.Add(yt);
			}
			// Night yamas restart at sunset rather than at the last day yama's computed end, so
			// rounding from the day loop does not carry over.
			nextStartTime = sunset;
			for (int j = 1; j <= YAMASINDINA; j++) {
				YamaTime yt;
				yt.StartTime = nextStartTime;
				nextStartTime = nextStartTime + dnig;
				yt.EndTime = nextStartTime;
				lst.Add(yt);
			}
			return lst;
		}

		/// <summary>
		/// Returns the ruleing bird for the Day
		/// </summary>
		/// <param name="day"></param>
		/// <param name="dayN"></param>
		/// <param name="moon"></param>
		/// <returns></returns>
		public static Bird GetRulingBirdForDay(DayOfWeek day, DayNight dayN, MoonStatus moon) {

			// Returns the same bird as GetFirstBirdForDay for every weekday, half and day/night
			// combination; the two tables are separate, so a change to one is not seen by the
			// other.
			if (moon == MoonStatus.BrightHalf) {
				if (dayN == DayNight.Day) {
					switch (day) {
						case DayOfWeek.Sunday:
						case DayOfWeek.Tuesday:
							return Bird.Vulture;
						case DayOfWeek.Monday:
						case DayOfWeek.Wednesday:
							return Bird.Owl;
						case DayOfWeek.Thursday:
							return Bird.Crow;
						case DayOfWeek.Friday:
							return Bird.Rooster;
						case DayOfWeek.Saturday:
							return Bird.Peacock;
					}
				}
				else {
					switch (day) {
						case DayOfWeek.Sunday:
						case DayOfWeek.Tuesday:
							return Bird.Crow;
						case DayOfWeek.Monday:
						case DayOfWeek.Wednesday:
							return Bird.Rooster;
						case DayOfWeek.Thursday:
							return Bird.Peacock;
						case DayOfWeek.Friday:
							return Bird.Vulture;
						case DayOfWeek.Saturday:
							return Bird.Owl;
					}
				}
			}
			else {
				if (dayN == DayNight.Day) {
					switch (day) {
						case DayOfWeek.Sunday:
						case DayOfWeek.Tuesday:
							return Bird.Rooster;
						case DayOfWeek.Monday:
						case DayOfWeek.Saturday:
							return Bird.Peacock;
						case DayOfWeek.Wednesday:
							return Bird.Crow;
						case DayOfWeek.Thursday:
							return Bird.Owl;
						case DayOfWeek.Friday:
							return Bird.Vulture;
					}
				}
				else {
					switch (day) {
						case DayOfWeek.Sunday:
						case DayOfWeek.Tuesday:
							return Bird.Vulture;
						case DayOfWeek.Monday:
						case DayOfWeek.Saturday:
							return Bird.Rooster;
						case DayOfWeek.Wednesday:
							return Bird.Owl;
						case DayOfWeek.Thursday:
							return Bird.Crow;
						case DayOfWeek.Friday:
							return Bird.Peacock;
					}
				}
			}
			return default(Bird);
		}

		/// <summary>
		/// Returns the immune bird for the day
		/// </summary>
		/// <param name="day"></param>
		/// <param name="moon"></param>
		/// <returns></returns>
		public static Bird GetImmuneBirdForDay(DayOfWeek day, MoonStatus moon) {

			// Depends only on weekday and lunar half, not on day or night. Example: a Thursday in
			// the dark half gives Rooster.
			if (moon == MoonStatus.BrightHalf) {
				switch (day) {
					case DayOfWeek.Thursday:
					case DayOfWeek.Saturday:
						return Bird.Vulture;
					case DayOfWeek.Sunday:
					case DayOfWeek.Friday:
						return Bird.Owl;
					case DayOfWeek.Monday:
						return Bird.Crow;
					case DayOfWeek.Tuesday:
						return Bird.Rooster;
					case DayOfWeek.Wednesday:
						return Bird.Peacock;
				}
			}
			else {
				switch (day) {
					case DayOfWeek.Thursday:
					case DayOfWeek.Saturday:
						return Bird.Rooster;
					case DayOfWeek.Tuesday:
						return Bird.Vulture;
					case DayOfWeek.Monday:
						return Bird.Owl;
					case DayOfWeek.Wednesday:
					case DayOfWeek.Friday:
						return Bird.Peacock;
					case DayOfWeek.Sunday:
						return Bird.Crow;
				}
			}
			// Reached only for a DayOfWeek outside the seven named days.
			return default(Bird);
		}

		/// <summary>
		/// Steps pos places from refActivity in order, wrapping around, with the value of
		/// Activity.Ruling (5) serving as the list length. Example: refActivity at index 0 with pos
		/// 7 gives 7, reduced to index 2, and pos -1 gives index 4. If refActivity is absent,
		/// FindIndex gives -1 and counting starts just before index 0.
		/// </summary>
		public static Activity GetActivityByRefPos(int pos, Activity refActivity, List<Activity> order) {

			int refStart = order.FindIndex(x => x == refActivity);
			int newPos = (refStart + pos);
			// The while loops bring any offset back into range in either direction, including the
			// negative results of GetBirdPosition.
			while (newPos < 0)
				newPos += (int)Activity.Ruling;
			while (newPos > (int)Activity.Ruling - 1)
				newPos -= (int)Activity.Ruling;

			return order[newPos];
		}

		/// <summary>
		/// Same wrap-around as GetActivityByRefPos, using Peacock's value 5 as the bird list
		/// length. Example: in the bright-day order Vulture, Owl, Crow, Rooster, Peacock, stepping
		/// 3 from Crow gives index 5, which wraps to 0, Vulture.
		/// </summary>
		public static Bird GetBirdByRefPos(int pos, Bird refBird, List<Bird> order) {
			int refStart = order.FindIndex(x => x == refBird);
			int newPos = (refStart + pos);
			while (newPos < 0)
				newPos += (int)Bird.Peacock;
			while (newPos > (int)Bird.Peacock - 1)
				newPos -= (int)Bird.Peacock;

			return order[newPos];
		}

		/// <summary>
		/// Returns how many places bird2 sits after bird1, using 1-based positions, so two birds
		/// found in a five-bird list give -4 to 4. Example: in the bright-day order, Owl is at 2
		/// and Rooster at 4, giving 2; swapping them gives -2. A bird not found keeps position 0.
		/// </summary>
		public static int GetBirdPosition(Bird bird1, Bird bird2, List<Bird> order) {
			int bird1Pos = 0, bird2Pos = 0;
			int ord = 0;
			order.ForEach(bird => {
				ord++;
				if (bird == bird1)
					bird1Pos = ord;
				if (bird == bird2)
					bird2Pos = ord;
			});
			return bird2Pos - bird1Pos;
		}

		/// <summary>
		/// Panchapakshi Day Report
		/// </summary>
		public class DayReport
		{

			/// <summary>
			/// Ruling and Immune are filled as a side effect of GetDayActivities and
			/// GetNightActivities during construction, not assigned by the constructor directly.
			/// </summary>
			public Bird Ruling;
			public Bird Immune;
			/// <summary>
			/// The bird the report is built for; every main yama entry carries this bird.
			/// </summary>
			public Bird BirdFor;
			/// <summary>
			/// The hour values passed to the constructor, stored as given.
			/// </summary>
			public readonly double SunRise, SunSet, SunRise2;
			/// <summary>
			/// Ten entries after construction: five day yamas followed by five night yamas.
			/// </summary>
			public List<DayActivity> Activities;

			public DayReport(double sunRise1, double sunset, double sunRise2, MoonStatus moon, DayOfWeek weekday,
				Bird bird) {

				this.SunRise = sunRise1;
				this.SunSet = sunset;
				this.SunRise2 = sunRise2;
				this.BirdFor = bird;

				// Ten yamas are built here. The day builder reads only the first five, and the
				// night builder receives the last five through GetRange, so its indices also start
				// at 0.
				List<YamaTime> Yamas = GetYamasDuration(sunRise1, sunset, sunRise2);
				Activities = new List<DayActivity>();
				Activities.AddRange(GetDayActivities(sunRise1, sunset, sunRise2, moon, weekday, bird, Yamas));
				// Runs after the day call so that the day entries come first in Activities.
				Activities.AddRange(GetNightActivities(sunRise1, sunset, sunRise2, moon, weekday, bird, Yamas.GetRange(YAMASINDINA, YAMASINDINA)));
			}

			/// <summary>
			/// Parts of Bird Activity
			/// </summary>
			public struct BirdActivity
			{
				/// <summary>
				/// Hours on the same scale as the yama times; the End of one sub-period is the
				/// Start of the next.
				/// </summary>
				public double Start, End;
				public Bird Bird;
				public Activity Activity;
			}

			/// <summary>
			/// Parts Day for Bird Activity
			/// </summary>
			public struct DayActivity
			{
				/// <summary>
				/// The whole yama span with its main activity.
				/// </summary>
				public BirdActivity ActivityMain;
				/// <summary>
				/// Five consecutive sub-periods covering the yama, built by GetSubActivities.
				/// </summary>
				public List<BirdActivity> ActivitiesSub;
			}

			/// <summary>
			/// Returns the bird activity for the Yamas during night
			/// </summary>
			/// <param name="sunRise1"></param>
			/// <param name="sunset"></param>
			/// <param name="sunRise2"></param>
			/// <param name="moon"></param>
			/// <param name="weekday"></param>
			/// <param name="bird"></param>
			/// <param name="Yamas"></param>
			/// <returns></returns>
			private List<DayActivity> GetNightActivities(double sunRise1, double sunset, double sunRise2, MoonStatus moon,
				DayOfWeek weekday, Bird bird, List<YamaTime> Yamas) {

				// Works like GetDayActivities but uses the night first bird, night bird order and
				// night activity order, and receives only the five night yamas.
				List<DayActivity> activities = new List<DayActivity>();

				Bird firstBird = PanchPakshi.GetFirstBirdForDay(weekday, moon, DayNight.Night);
				List<Bird> BirdOrders = PanchPakshi.GetBirdOrder(DayNight.Night, moon);
				List<Activity> ActivityOrders = PanchPakshi.GetActivityOrder(DayNight.Night, moon);
				// Every activity order starts with Eating, so this is always Eating, and the
				// offsets below count from index 0.
				Activity ActivityFirst = ActivityOrders[0];

				// Offset of the report's bird from the weekday's first night bird; the same offset
				// shifts the activity of every night yama.
				int pos = PanchPakshi.GetBirdPosition(firstBird, bird, BirdOrders);
				Activity FirstActivityForYama = PanchPakshi.GetActivityByRefPos(pos, ActivityFirst, ActivityOrders);

				Ruling = PanchPakshi.GetRulingBirdForDay(weekday, DayNight.Day, moon);
				Immune = PanchPakshi.GetImmuneBirdForDay(weekday, moon);

				// da is a struct reused across yamas. List.Add stores a copy, and ActivitiesSub
				// gets a fresh list each time, so later iterations do not alter earlier entries.
				DayActivity da;
				da.ActivityMain.Activity = FirstActivityForYama;
				da.ActivityMain.Bird = bird;
				da.ActivityMain.Start = Yamas[0].StartTime;
				da.ActivityMain.End = Yamas[0].EndTime;

				double dura = Yamas[0].EndTime - Yamas[0].StartTime;
				da.ActivitiesSub = GetSubActivities(FirstActivityForYama, Yamas[0], bird, DayNight.Night, moon,
					ActivityOrders, BirdOrders, Yamas[0].StartTime, dura);

				activities.Add(da);

				for (int YamaCnt = 1; YamaCnt <= YAMASINDINA - 1; YamaCnt++) {
					// Yama n takes the activity n + pos places after the first, so successive
					// yamas walk forward through the activity order.
					da.ActivityMain.Activity = PanchPakshi.GetActivityByRefPos(YamaCnt + pos, ActivityFirst, ActivityOrders);
					da.ActivityMain.Bird = bird;
					da.ActivityMain.Start = Yamas[YamaCnt].StartTime;
					da.ActivityMain.End = Yamas[YamaCnt].EndTime;
					dura = Yamas[YamaCnt].EndTime - Yamas[YamaCnt].StartTime;
					double st = Yamas[YamaCnt].StartTime;
					da.ActivitiesSub = GetSubActivities(da.ActivityMain.Activity, Yamas[YamaCnt], bird, DayNight.Night,
						moon, ActivityOrders, BirdOrders, st, dura);
					activities.Add(da);
				}
				return activities;
			}

			/// <summary>
			/// Returns the bird activity for the Yamas during daytime
			/// </summary>
			/// <param name="sunRise1"></param>
			/// <param name="sunset"></param>
			/// <param name="sunRise2"></param>
			/// <param name="moon"></param>
			/// <param name="weekday"></param>
			/// <param name="bird"></param>
			/// <param name="Yamas"></param>
			/// <returns></returns>
			private List<DayActivity> GetDayActivities(double sunRise1, double sunset, double sunRise2, MoonStatus moon,
				DayOfWeek weekday, Bird bird, List<YamaTime> Yamas) {

				// Example: bright half, Monday, bird Rooster. The first day bird is Owl and pos is
				// 2, so yama 0 takes order[2], Ruling, then Sleeping and Dying; yama 3 wraps to
				// Eating and yama 4 is Walking.
				List<DayActivity> activities = new List<DayActivity>();

				Bird firstBird = PanchPakshi.GetFirstBirdForDay(weekday, moon, DayNight.Day);
				List<Bird> BirdOrders = PanchPakshi.GetBirdOrder(DayNight.Day, moon);
				List<Activity> ActivityOrders = PanchPakshi.GetActivityOrder(DayNight.Day, moon);
				Activity ActivityFirst = ActivityOrders[0];

				// The offset may be negative when the report's bird comes before the first bird;
				// GetActivityByRefPos wraps it.
				int pos = PanchPakshi.GetBirdPosition(firstBird, bird, BirdOrders);
				Activity FirstActivityForYama = PanchPakshi.GetActivityByRefPos(pos, ActivityFirst, ActivityOrders);

				Ruling = PanchPakshi.GetRulingBirdForDay(weekday, DayNight.Day, moon);
				Immune = PanchPakshi.GetImmuneBirdForDay(weekday, moon);

				DayActivity da;
				da.ActivityMain.Activity = FirstActivityForYama;
				da.ActivityMain.Bird = bird;
				da.ActivityMain.Start = Yamas[0].StartTime;
				da.ActivityMain.End = Yamas[0].EndTime;

				double dura = Yamas[0].EndTime - Yamas[0].StartTime;
				da.ActivitiesSub = GetSubActivities(FirstActivityForYama, Yamas[0], bird, DayNight.Day, moon, ActivityOrders,
					BirdOrders, Yamas[0].StartTime, dura);

				activities.Add(da);

				// Repeats the first yama's step with the offset advanced by one per yama, so the
				// code before the loop is the YamaCnt 0 case.
				for (int YamaCnt = 1; YamaCnt <= YAMASINDINA - 1; YamaCnt++) {
					da.ActivityMain.Activity = PanchPakshi.GetActivityByRefPos(YamaCnt + pos, ActivityFirst, ActivityOrders);
					da.ActivityMain.Bird = bird;
					da.ActivityMain.Start = Yamas[YamaCnt].StartTime;
					da.ActivityMain.End = Yamas[YamaCnt].EndTime;
					double st = Yamas[YamaCnt].StartTime;
					dura = Yamas[YamaCnt].EndTime - Yamas[YamaCnt].StartTime;
					da.ActivitiesSub = GetSubActivities(da.ActivityMain.Activity, Yamas[YamaCnt], bird, DayNight.Day, moon,
						ActivityOrders, BirdOrders, st, dura);
					activities.Add(da);
				}
				return activities;
			}

			/// <summary>
			/// Prepare sub activites
			/// </summary>
			/// <param name="activity"></param>
			/// <param name="Yama"></param>
			/// <param name="bird"></param>
			/// <param name="dayN"></param>
			/// <param name="moon"></param>
			/// <param name="order"></param>
			/// <param name="birdOrder"></param>
			/// <param name="start"></param>
			/// <param name="dura"></param>
			/// <returns></returns>
			private List<BirdActivity> GetSubActivities(Activity activity, YamaTime Yama, Bird bird, DayNight dayN,
				MoonStatus moon, List<Activity> order, List<Bird> birdOrder, double start, double dura) {

				// Builds five consecutive sub-periods from start. Activities rotate forward from
				// the yama's main activity, and birds rotate forward from the report's bird, using
				// the orders for this day/night and half. Example: a 2.4-hour bright-day yama
				// whose main activity is Ruling starts with Rooster ruling for 2.4 × 0.33333,
				// about 0.8 hours.
				List<BirdActivity> subActivities = new List<BirdActivity>();

				for (int subIndex = 0; subIndex <= ACTIVITYCOUNT - 1; subIndex++) {
					BirdActivity ba;
					ba.Activity = PanchPakshi.GetActivityByRefPos(subIndex, activity, order);
					ba.Bird = PanchPakshi.GetBirdByRefPos(subIndex, bird, birdOrder);
					// The length depends only on the sub-activity, not on the bird or the
					// position, so sub-periods within one yama differ in length.
					double subDura = dura * PanchPakshi.GetSubActiDura(ba.Activity, dayN, moon);

					ba.Start = start;
					ba.End = start + subDura;
					// start is a parameter copy; advancing it chains the sub-periods without
					// changing the caller's value.
					start = ba.End;
					subActivities.Add(ba);
				}
				return subActivities;
			}
		}

		/// <summary>
		/// Values start at 1. GetActivityByRefPos uses Ruling's value 5 as the activity count, so
		/// adding or renumbering members changes that wrap.
		/// </summary>
		public enum Activity
		{
			Dying = 1,
			Sleeping = 2,
			Walking = 3,
			Eating = 4,
			Ruling = 5
		}

		/// <summary>
		/// Values start at 1, so default(Bird), returned by the lookup fallbacks, is 0 and matches
		/// no named bird; GetBirdByRefPos uses Peacock's value 5 as the bird count.
		/// </summary>
		public enum Bird
		{
			Vulture = 1,
			Owl = 2,
			Crow = 3,
			Rooster = 4,
			Peacock = 5
		}

		/// <summary>
		/// Neutral is 0, so an unset BirdRelationship reads as Neutral.
		/// </summary>
		public enum BirdRelationship
		{
			Friend = 1,
			Enemy = 2,
			Neutral = 0
		}

		public enum DayNight
		{
			Day = 1,
			Night = 2
		}

		public enum MoonStatus
		{
			BrightHalf = 1,
			DarkHalf = 2
		}

		public struct YamaDetail
		{
			public double TimeStart;
			public double TimeEnd;
			public Bird Bird;
			public Activity Activity;
		}

		/// <summary>
		/// One yama span in hours; night entries from GetYamasDuration can end past 24.
		/// </summary>
		public struct YamaTime
		{
			public double StartTime;
			public double EndTime;
		}
	}

}
