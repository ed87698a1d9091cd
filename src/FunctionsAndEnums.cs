/*
 * Numeric helpers and enumerations for astrological chart calculations. Longitudes are first
 * wrapped into the range (0, 360] by the Expunger family, then split into 30-degree signs, 13°20'
 * nakshatras or nine-step tara cycles. Those integer results are cast straight onto CalcManager
 * enums, so the enums' numeric values are part of the contract. A second group converts between
 * decimal values and sexagesimal forms, either as "d:m:s" text or as numbers whose fraction holds
 * minutes written as hundredths. Nothing keeps state: every method is static and depends only on
 * its arguments.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Calculator202x;

namespace HoroCalc202x
{
    static public class Functions
    {
        public static CalcManager.Sign GetDegreeSign(double Degrees)
        {
            // Wrapping first puts the value in (0, 360], so the quotient below lies in (0, 12] and
            // the cast always lands on a Sign member; an input of 0 becomes 360 and yields Pisces.
            Degrees = Expunger360(Degrees);

            double Division = Degrees / 30d;

            // Rounds a non-integral quotient up, so a boundary belongs to the earlier sign: 45°
            // gives 1.5, rounded up to 2 (Taurus), while exactly 30° stays 1 (Aries).
            if ((int)Division != Division)
            {
                Division = (int)Division + 1;
            }

            return (CalcManager.Sign)Division;
        }
        public static string GetDegreesText(double Degree)
        {
            double Minutes, Seconds;
            // Takes the digits after the decimal point of the value's string form, so the sign is
            // dropped; a negative degree keeps its minus only on the whole-degree part.
            Minutes = STRFract(Degree.ToString());
            Minutes = Minutes * 60;

            Seconds = STRFract(Minutes.ToString());
            // Convert.ToInt32 rounds to the nearest integer, with halves going to the even
            // neighbour, whereas DecToDeg truncates the seconds. For 10.5 this gives 30 minutes
            // and 0 seconds, so the result is "10:30:0".
            Seconds = Convert.ToInt32(Seconds * 60);

            return ((int)Degree).ToString() + ":" + ((int)Minutes).ToString() + ":" + Seconds.ToString();
        }
        /// <summary>
        /// 13.333… is 360/27, so (int) truncation plus 1 maps [0, 360) onto 1..27. For example, 20°
        /// gives 1.5, truncated to 1, then 2 (Bharani). Exactly 360 gives 28, which is Abhijit.
        /// </summary>
        public static CalcManager.Nakshatras GetNakshatra(double longi)
        {
            //Evaluate nak value................
            int i = (int)(longi / 13.333333333333334) + 1;

            //return nak
            return (CalcManager.Nakshatras)i;
        }
        public static CalcManager.TithiType GetTithiType(CalcManager.Tithi tithi)
        {
            // - • Nanda Tithis -- 1, 6, 11, 16, 21, 26
            // - • Bhadra Tithis -- 2, 7, 12, 17, 22, 27
            // - • Jaya Tithis -- 3, 8, 13, 18, 23, 28
            // - • Rikta Tithis -- 4, 9, 14, 19, 24, 29
            // - • Purna Tithis -- 5, 10, 15, 20, 25, 30

            int ptithi = (int)tithi;

            // The five lists together cover 1..30 by remainder: a value n with n mod 5 = 1 is
            // Nanda, 2 is Bhadra, 3 is Jaya, 4 is Rikta, and 0 is Purna.
            if (
               (new List<int> { 1, 6, 11, 16, 21, 26 }).Contains(ptithi)
            )
            {
                return CalcManager.TithiType.Nanda;
            }

            if (
              (new List<int> { 2, 7, 12, 17, 22, 27 }).Contains(ptithi)
            )
            {
                return CalcManager.TithiType.Bhadra;
            }

            if (
              (new List<int> { 3, 8, 13, 18, 23, 28 }).Contains(ptithi)
            )
            {
                return CalcManager.TithiType.Jaya;
            }

            if (
              (new List<int> { 4, 9, 14, 19, 24, 29 }).Contains(ptithi)
            )
            {
                return CalcManager.TithiType.Rikta;
            }

            if (
              (new List<int> { 5, 10, 15, 20, 25, 30 }).Contains(ptithi)
            )
            {
                return CalcManager.TithiType.Purna;
            }

            // Reached only for a value outside 1..30; 0 is not a TithiType member, so callers get
            // an unnamed value.
            return 0;
        }
        public static bool IsTaraCompatible(CalcManager.Nakshatras nak1, CalcManager.Nakshatras nak2)
        {
            //check compatibilty
            int taraNum = (int)nak2 - (int)nak1 + 1;
            // Counts from nak1 to nak2 inclusive and folds the count onto a nine-step cycle.
            // Adding 27 keeps the operand non-negative for nakshatras 1..28. For example, nak1 = 5
            // and nak2 = 2 give -2, then 25 % 9 = 7, which is Naidhava.
            taraNum = (taraNum + 27) % 9;
            // A count that is a multiple of 9 leaves remainder 0, which becomes 9 (ParamMitra), so
            // the result is always 1..9 and never Tara.None.
            if (taraNum == 0)
            {
                taraNum = 9;
            }

            CalcManager.Tara tara = (CalcManager.Tara)taraNum;
            // The rejected taras are 1, 3, 5 and 7; 2, 4, 6, 8 and 9 are accepted. This repeats
            // the computation in GetTara, so the two methods must change together.
            if (
                tara == CalcManager.Tara.Janma
                || tara == CalcManager.Tara.Vipat
                || tara == CalcManager.Tara.Pratyari
                || tara == CalcManager.Tara.Naidhava
            )
            {
                return false;
            }

            return true;
        }
        public static CalcManager.Tara GetTara(CalcManager.Nakshatras nak1, CalcManager.Nakshatras nak2)
        {
            //Generate Tara
            int taraNum = (int)nak2 - (int)nak1 + 1;
            // Same folding as in IsTaraCompatible. For example, nak1 = 1 and nak2 = 3 give 3, then
            // 30 % 9 = 3, which is Vipat.
            taraNum = (taraNum + 27) % 9;
            if (taraNum == 0)
            {
                taraNum = 9;
            }

            return (CalcManager.Tara)taraNum;
        }

        public static double Expunger360<T>(T arg)
        {
            double ToExpunge = Convert.ToDouble(arg);
            while (ToExpunge > 360)
            {
                ToExpunge = ToExpunge - 360;
            }

            // Uses <= rather than <, so zero is pushed up to the full span; ExpungeCustom and
            // Expunger<T> share this rule.
            while (ToExpunge <= 0)
            {
                ToExpunge = ToExpunge + 360;
            }
            return ToExpunge;
        }
        /// <summary>
        /// Same wrapping into (0, 12], suited to sign or house numbers: 13 gives 1, and 0 gives 12.
        /// </summary>
        public static double Expunger12<T>(T arg)
        {
            double ExpungeFrom = Convert.ToDouble(arg);
            while (ExpungeFrom > 12)
            {
                ExpungeFrom = ExpungeFrom - 12;
            }

            while (ExpungeFrom <= 0)
            {
                ExpungeFrom = ExpungeFrom + 12;
            }
            return ExpungeFrom;
        }
        /// <summary>
        /// Fix truncates toward zero, so the fraction keeps the sign of the input: -2.75 gives
        /// -0.75.
        /// </summary>
        public static double Fract(double Value)
        {
            double doubTrunc = Fix(Value);
            return Value - doubTrunc;
        }
        /// <summary>
        /// Generalises the 360 and 12 versions to any span. The result lies in (0, Expunger].
        /// </summary>
        public static double ExpungeCustom(double ExpungeFrom, double Expunger)
        {
            while (ExpungeFrom > Expunger)
            {
                ExpungeFrom = ExpungeFrom - Expunger;
            }

            while (ExpungeFrom <= 0)
            {
                ExpungeFrom = ExpungeFrom + Expunger;
            }
            return ExpungeFrom;
        }
        /// <summary>
        /// Parses the substring starting at the '.', so "12.34" gives 0.34 and "-2.5" gives 0.5. A
        /// string without '.' gives 0.
        /// </summary>
        public static double STRFract(string Value)
        {
            if (Value.IndexOf(".") < 0)
            {
                return 0;
            }
            return double.Parse(Value.Substring(Value.IndexOf(".")));
        }
        /// <summary>
        /// Cascades from the starting unit down to seconds. Each block adds the whole part,
        /// converts the fraction into the next smaller unit and switches ValType, so the next if
        /// also runs. The blocks must stay in this order.
        /// </summary>
        public static DateTime AddDecValToDate(System.DateTime DateToUse, double DecVal, DecDateTypes ValType)
        {
            //Year
            if (ValType == DecDateTypes.DecDateYear)
            {
                // For 1.5 years: AddYears(1), then 0.5 × 365.2564 ≈ 182.628 days. Those give 182
                // days, 15 hours, 4 minutes and 36 seconds through the blocks below.
                DateToUse = DateToUse.AddYears(Fix(DecVal));
                DecVal = YEARSPAN * (Fract(DecVal));
                ValType = DecDateTypes.DecDateDay;
            }

            //Day
            if (ValType == DecDateTypes.DecDateDay)
            {
                DateToUse = DateToUse.AddDays(Fix(DecVal));
                DecVal = 24 * (Fract(DecVal));
                ValType = DecDateTypes.DecDateHour;
            }

            //Hours
            if (ValType == DecDateTypes.DecDateHour)
            {
                DateToUse = DateToUse.AddHours(Fix(DecVal));
                DecVal = (Fract(DecVal)) * 60;
                ValType = DecDateTypes.DecDateMinute;
            }

            //Minutes
            if (ValType == DecDateTypes.DecDateMinute)
            {
                DateToUse = DateToUse.AddMinutes(Fix(DecVal));
                DecVal = (Fract(DecVal)) * 60;
                ValType = DecDateTypes.DecDateSecond;
            }

            //Seconds
            if (ValType == DecDateTypes.DecDateSecond)
            {
                // Only whole seconds are added; the leftover fraction of a second is discarded.
                // Negative inputs work part by part, because Fix and Fract both truncate toward
                // zero.
                DateToUse = DateToUse.AddSeconds(Fix(DecVal));
            }


            return DateToUse;

        }
        public static double Expunger<T>(T arg, double expVal)
        {
            // Generic twin of ExpungeCustom with a convertible argument; the result lies in (0,
            // expVal].
            double ToExpunge = Convert.ToDouble(arg);
            while (ToExpunge > expVal)
            {
                ToExpunge = ToExpunge - expVal;
            }

            while (ToExpunge <= 0)
            {
                ToExpunge = ToExpunge + expVal;
            }
            return ToExpunge;
        }
        public static string DecToDeg(double ConvertMe)
        {
            double Minutes, Seconds;
            Minutes = STRFract(ConvertMe.ToString());
            Minutes = Minutes * 60;

            Seconds = STRFract(Minutes.ToString());
            // Truncates the seconds, unlike GetDegreesText. For example, 12.25 gives 15 minutes
            // and 0 seconds, so the result is "12:15:0". Fix keeps the minus on the degree part
            // for negative input.
            Seconds = ((int)(Seconds * 60));

            string Separator = ":";
            return Fix(ConvertMe) + Separator + Fix(Minutes) + Separator + Seconds.ToString();
        }
        /// <summary>
        /// Reads the fraction as minutes written as hundredths and turns it into decimal degrees:
        /// 10.30 gives 0.30 / 60 × 100 = 0.5, so the result is 10.5. DegFractToDec uses the same
        /// formula.
        /// </summary>
        public static double DegToDec(double convertMe)
        {
            double getFract = Fract(convertMe);
            getFract = (getFract / 60d) * 100d;

            return (int)convertMe + getFract;
        }
        public static DateTime DecToTime(double convertMe)
        {
            // Drops the sign and removes whole days, so the hour argument below is always 0..23.
            convertMe = Math.Abs(convertMe);

            while (convertMe >= 24)
            {
                convertMe = convertMe - 24;
            }

            double hours, minutes, seconds;
            hours = (int)convertMe;

            minutes = Functions.Fract(convertMe);
            minutes = minutes * 60;

            seconds = Functions.Fract(minutes);
            seconds = (int)(seconds * 60);

            //Return as time
            return new DateTime(1900, 1, 1, (int)hours, (int)minutes, (int)seconds);

        }
        /// <summary>
        /// Truncates toward zero: 2.7 gives 2 and -2.7 gives -2. Zero takes the else branch and
        /// gives 0. Values outside the int range do not fit the result.
        /// </summary>
        public static int Fix(double num)
        {
            //Trunc
            if (num > 0)
            {
                return (int)Math.Floor(num);
            }
            else
            {
                return (int)Math.Ceiling(num);
            }
        }
        /// <summary>
        /// Treats the fraction as minutes written as hundredths and returns total minutes. For
        /// example, 2.30 gives 2 × 60 + 30 ≈ 150, subject to floating-point error in the fraction.
        /// </summary>
        public static double MinToDec(double num)
        {
            //Trunc
            double tempVal = Math.Floor(num);

            //Perform Calculation
            tempVal = (tempVal * 60) + ((num - tempVal) * 100);

            return tempVal;
        }
        /// <summary>
        /// Inverse of MinToDec, from total minutes back to hours with minutes as hundredths: 150
        /// gives 2 + 0.5 × 0.6 = 2.3.
        /// </summary>
        public static double DecToMin(double num)
        {
            //Floor + fract * 0.6
            return ((int)(Math.Floor(num / 60)) + Fract(num / 60) * 0.6);
        }


        /// <summary>
        /// Days per sidereal year, used for the fractional year in AddDecValToDate and elsewhere.
        /// </summary>
        public const double YEARSPAN = 365.2564;

        /// <summary>
        /// There is no member with value 2. AddDecValToDate only compares members for equality, so
        /// the gap does not affect the cascade.
        /// </summary>
        public enum DecDateTypes
        {
            DecDateYear = 1,
            DecDateDay = 3,
            DecDateHour = 4,
            DecDateMinute = 5,
            DecDateSecond = 6
        }

        public static string GetTextBetween(string content, string tag)
        {
            // The search is case-insensitive. The closing tag is built by inserting '/' after the
            // tag's first character, so "<b>" pairs with "</b>".
            int intBeginning = content.IndexOf(tag, 0, StringComparison.OrdinalIgnoreCase);

            // A missing opening or closing tag yields an empty string rather than an exception.
            if (intBeginning == -1)
                return "";

            int intEnd = content.IndexOf((tag.Substring(0, 1) + "/" + tag.Substring(1)), 0, StringComparison.OrdinalIgnoreCase);

            if (intEnd == -1)
                return "";

            // Both searches start at index 0, so the first closing tag must come after the first
            // opening tag. Otherwise the length is negative and Substring throws
            // ArgumentOutOfRangeException.
            return content.Substring(intBeginning + tag.Length, intEnd - intBeginning - tag.Length);
        }
        public static string GetRomanNumeral(int num)
        {
            // Covers only 1..12, matching sign and house numbers; any other value yields an empty
            // string.
            switch (num)
            {
                case 1:
                    return "I";
                case 2:
                    return "II";
                case 3:
                    return "III";
                case 4:
                    return "IV";
                case 5:
                    return "V";
                case 6:
                    return "VI";
                case 7:
                    return "VII";
                case 8:
                    return "VIII";
                case 9:
                    return "IX";
                case 10:
                    return "X";
                case 11:
                    return "XI";
                case 12:
                    return "XII";
                default:
                    return "";
            }
        }
        public static string GetEnter(int num)
        {
            string str = "";
            // Appends num platform newlines; zero or a negative count gives an empty string.
            for (int i = 1; i <= num; i++)
            {
                str = str + System.Environment.NewLine;
            }
            return str;
        }
        public static int GetMonthNumFromName(string monthName)
        {
            // Accepts full names or three-letter abbreviations in any case. "MAY" serves as both
            // forms.
            switch (monthName.ToUpper())
            {
                case "JANUARY":
                case "JAN":
                    return 1;
                case "FEBRUARY":
                case "FEB":
                    return 2;
                case "MARCH":
                case "MAR":
                    return 3;
                case "APRIL":
                case "APR":
                    return 4;
                case "MAY":
                    return 5;
                case "JUNE":
                case "JUN":
                    return 6;
                case "JULY":
                case "JUL":
                    return 7;
                case "AUGUST":
                case "AUG":
                    return 8;
                case "SEPTEMBER":
                case "SEP":
                    return 9;
                case "OCTOBER":
                case "OCT":
                    return 10;
                case "NOVEMBER":
                case "NOV":
                    return 11;
                case "DECEMBER":
                case "DEC":
                    return 12;
            }
            // Unrecognised names give 0, which no month uses.
            return 0;
        }







        /// <summary>
        /// Adds two values whose fractions hold minutes as hundredths and carries into the hour
        /// once the fraction passes .59. For example, 1.45 + 0.30 = 1.75 becomes 1.75 − 0.6 + 1 ≈
        /// 2.15.
        /// </summary>
        public static double AddHourMins(double hr1, double hr2)
        {
            double sum = hr1 + hr2;

            while (sum > (int)(sum) + 0.59)
            {
                sum -= 0.6;
                sum += 1;
            }

            return sum;
        }



        public static double DegFractToDec(double degf)
        {
            // Same conversion as DegToDec: 7.15 gives 7 + 0.15 / 60 × 100 = 7.25.
            return (int)degf + Fract(degf) / 60 * 100;
        }
        public static double DecFractToDeg(double hourDec)
        {
            // Inverse of DegFractToDec: 10.5 gives 10 + 0.5 × 0.6 = 10.3.
            return (int)hourDec + Fract(hourDec) * 0.6;
        }
        public static double TimeToDec(DateTime time)
        {
            // Milliseconds are ignored. For example, 13:45:18 gives 13 + 0.75 + 0.005 = 13.755.
            return time.Hour + (time.Minute / 60d) + (time.Second / 3600d);
        }
        public static double GhatiToHours(double ghati)
        {
            //Multiply by 24
            return (ghati * 24) / 60;
        }



        /// <summary>
        /// Get count from 1, and it counts till 2 (5,6 => 2, whereas 5,1 => 9)
        /// </summary>
        /// <param name="countFrom"></param>
        /// <param name="countTo"></param>
        /// <returns></returns>
        public static int GetHouseCount(int countFrom, int countTo)
        {
            int retCount = 0;
            // Equal inputs give 1. For inputs in 1..12 the count is always 1..12, wrapping past 12
            // when countTo is smaller than countFrom.
            if (countFrom <= countTo)
            {
                retCount = countTo - countFrom + 1;
            }
            else
            {
                retCount = (countTo + 12) - countFrom + 1;
            }

            return retCount;
        }
    }

    public partial class CalcManager
    {
        // • Earth : 1, 5, 9                    -- Shani
        // • Water : 2, 6, 10                   -- Mangal
        // • Fire : 3, 7, 11                    -- Surya
        // • Wind : 4, 8, 12                    -- Shayukra
        // • Ether : On Trineshas ...As mentioned before Debilitated at 0? degree and exalted at 27? degree for Mars,
        //                      Merucry and Venus; Saturn and Jupiter extreme exaltations are at 10 degree respectively.
        //                      Twelve Mahabhutas are allocated to zodiac signs in order to identify characteristics to each sign.
        public enum Tatwa
        {
            Earth = 1,
            Water = 2,
            Fire = 3,
            Wind = 4,
            Ether = 5
        }
        /// <summary>
        /// Starts at 1, so default(SignMotion) is 0 and matches no member.
        /// </summary>
        public enum SignMotion
        {
            Moveable = 1,
            Fixed = 2,
            DualFixed = 3,  //0? and 20? are dual fixed signs (i.e., Poorvabhadrapada and Bharani)
            DualMoveable = 4,   //10-30 in both rising and setting position behaves in Moveable manner (i.e., Swati and Kruthika)
            Dual = 5
        }
        /// <summary>
        /// Kal Purush
        /// </summary>
        public enum SthiraKarak
        {
            None = 0,
            Father = 1,
            Intellect = 2,
            Spouse = 3,
            Courage = 4,
            Wealth = 5,
            Longevity = 6,
            Mother = 7,
            Desire = 8,
            Emancipation = 9,
        }
        #region Relationships

        /// <summary>
        /// Relationship between two planets for placement of sign in navamsa
        /// </summary>
        public enum PlanetRelationships
        {
            /// <summary>
            /// Unknown sits at 0, so an unassigned relationship reads as Unknown.
            /// </summary>
            Unknown = 0,
            /// <summary>
            /// For planets that are placed in same navamsa
            /// </summary>
            Friendly = 1,
            Enemic = 2,
            Neutral = 3,
            /// <summary>
            /// For planets that are placed in same navamsa
            /// </summary>
            ExtremeFriend = 4,
            /// <summary>
            /// For planets that are placed in same navamsa
            /// </summary>
            ExtremeEnemy = 5
        }
        #endregion

        #region Planets and Signs

        /// <summary>
        /// Planet placement available
        /// </summary>
        public enum PlanetPlacementState
        {
            /// <summary>
            /// No member has value 0, so default(PlanetPlacementState) is unnamed.
            /// </summary>
            Normal = 1,
            Exalted = 2,
            Debilitated = 3,
            //Own house
            OwnHouse = 4,
            //Friend house
            InFriendHouse = 5,
            //In Enemys House
            InEnemyHouse = 6,
            Neutral = 7
        }

        /// <summary>
        /// GetDegreeSign casts 1..12 directly to this type, and GetRomanNumeral covers the same
        /// range, so these values must not be renumbered.
        /// </summary>
        public enum Sign
        {
            Aries = 1,
            Taurus = 2,
            Gemini = 3,
            Cancer = 4,
            Leo = 5,
            Virgo = 6,
            Libra = 7,
            Scorpio = 8,
            Sagittarius = 9,
            Capricorn = 10,
            Aquarius = 11,
            Pisces = 12
        }
        /// <summary>
        /// Values are explicit and not in declaration order: Ascendant is 0, Ayanamsh is 13 and
        /// None is 100, so iterating the enum does not follow these numbers.
        /// </summary>
        public enum PlanetEnu
        {
            Ayanamsh = 13,
            Ascendant = 0,
            Sun = 1,
            Mercury = 2,
            Venus = 3,
            Mars = 4,
            Jupiter = 5,
            Saturn = 6,
            Moon = 7,
            Rahu = 8,  //Could be either rahu or ketu
            Ketu = 9,
            Uranus = 10,
            Neptune = 11,
            Pluto = 12,
            None = 100
        }
        /// <summary>
        /// Values are signed so that Very_Weak &lt; Weak &lt; Normal &lt; Strong &lt; Very_Strong
        /// when compared numerically. Normal at 0 is also the default.
        /// </summary>
        public enum PlanetStrength
        {
            Very_Strong = 1,
            Strong = 2,
            Normal = 0,
            Weak = -1,
            Very_Weak = -2
        }
        #endregion

        #region Varga

        /// <summary>
        /// Same names and values as Varna.
        /// </summary>
        public enum Varga
        {
            Brahmin = 1,
            Kshatriya = 2,
            Vaishya = 3,
            Shudra = 4,
        }
        #endregion

        #region Vargas

        /// <summary>
        /// Each varga, a planet is placed vertically in a sign, for example: Sun
        /// is placed at Pisces in all Vargas..this is indicated by a different
        /// varga creating a different sign
        /// </summary>
        public enum Shodashvarga
        {
            /// <summary>
            /// Gives Health and Status.
            /// </summary>
            Lagna = 1,

            /// <summary>
            /// Gives Family Assets.
            /// </summary>
            Hora,

            /// <summary>
            /// Gives Brothers and Sisters.
            /// </summary>
            Drekkana,

            /// <summary>
            /// Gives Fortune.
            /// </summary>
            Chaturthamsha,

            /// <summary>
            /// Gives Progeny.
            /// </summary>
            Saptamsha,

            /// <summary>
            /// Gives Marriage and Dharma. Helps to analyze the Spirit of the Spiritual Self of the Native.
            /// </summary>
            Navamsha,

            /// <summary>
            /// Gives Carrer and Profession.
            /// </summary>
            Dashamamsha,

            /// <summary>
            /// Gives Parents.
            /// </summary>
            DwaDashamamsha,

            /// <summary>
            /// Gives Vehicles and Comforts.
            /// </summary>
            Shodashmasha,

            /// <summary>
            /// Gives Religious Merit and Spiritual Powers.
            /// </summary>
            Vimshamsha,

            /// <summary>
            /// Gives Spiritual Education.
            /// </summary>
            Chaturvimshamsha,

            /// <summary>
            /// Gives Strengths and Weaknesses.
            /// </summary>
            Saptvimshamsha,

            /// <summary>
            /// Gives Danger and Miseries.
            /// </summary>
            Trimshamsha,

            /// <summary>
            /// Gives Auspicious and Inauspicious affects from maternal relation.
            /// </summary>
            Khavedamsha,

            //Akshavedamsha
            /// <summary>
            /// Gives Auspicious and Inauspicious affects from Paternal relation.
            /// </summary>
            Akshavedamsha,

            //Shashtiamsha
            /// <summary>
            /// Most Important divisional chart, the general guideline of the Doctrine of Karma is administered by the lords of Shastiamsha.
            /// </summary>
            Shashtiamsha,

            /// <summary>
            /// Takes the implicit value 17, following Shashtiamsha at 16.
            /// </summary>
            Ekadashamsha

        }
        #endregion

        #region Nakhatra and Pada

        /// <summary>
        /// GetNakshatra produces these values by casting, so 1..27 must stay in zodiac order.
        /// Abhijit at 28 is reached from there only at exactly 360°.
        /// </summary>
        public enum Nakshatras //Each nakshatra has a 13.3333 span of degrees
        {
            Ashwini = 1,
            Bharani = 2,
            Kruttika = 3,
            Rohini = 4,
            Mrigshiras = 5,
            Ardra = 6,
            Punarvasu = 7,
            Pushya = 8,
            Ashlesha = 9,
            Magha = 10,
            PurvaPhalguni = 11,
            UttaraPhalguni = 12,
            Hasta = 13,
            Chitra = 14,
            Swati = 15,
            Vishaka = 16,
            Anuradha = 17,
            Jyestha = 18,
            Mool = 19,
            Purvashada = 20,
            Uttarashada = 21,
            Shravana = 22,
            Dhanistha = 23,
            Shatbhisha = 24,
            PurvaBhadrapad = 25,
            UttaraBhadrapad = 26,
            Revati = 27,
            Abhijit = 28
        }
        #endregion

        #region Rajju

        /// <summary>
        /// Starts at 1, so default(Rajju) matches no member.
        /// </summary>
        public enum Rajju
        {
            /// <summary>
            /// Mundana
            /// </summary>
            Head = 1,

            /// <summary>
            /// Kantha
            /// </summary>
            Throat = 2,

            /// <summary>
            /// Udara
            /// </summary>
            Belly = 3,

            /// <summary>
            /// Kati
            /// </summary>

            Waist = 4,

            /// <summary>
            /// Pad
            /// </summary>
            Feet = 5
        }

        #endregion

        #region Vedha(Influence on points)

        /// <summary>
        /// GetTara and IsTaraCompatible return or compare 1..9 by position in the nine-step cycle;
        /// None is never produced by them.
        /// </summary>
        public enum Tara
        {
            None = 0,
            Janma = 1,
            Sampat = 2,
            Vipat = 3,
            Kshema = 4,
            Pratyari = 5,
            Sadhaka = 6,
            Naidhava = 7,
            Mitra = 8,
            ParamMitra = 9
        }
        /// <summary>
        /// MeanRahuKetu is 0 and is therefore the default.
        /// </summary>
        public enum RahuMeanTrue
        {
            MeanRahuKetu = 0,
            TrueRahuKetu = 1
        }
        #endregion


        public enum Varna
        {
            Brahmin = 1,
            Kshatriya = 2,
            Vaishya = 3,
            Shudra = 4,
        }
        /// <summary>
        /// Starts at 1, so default(Vasya) matches no member.
        /// </summary>
        public enum Vasya
        {
            Manav = 1,
            Chatuspad = 2,
            Jalchar = 3,
            Vanachar = 4,
            Keet = 5

        }

        //From moon
        public enum SunAyan
        {
            Uttarayan = 1,
            DakshinaAyan = 2
        }
        public enum Paya
        {
            Gold = 1,
            Silver = 2,
            Copper = 3,
            Iron = 4
        }
        public enum Vihaga
        {
            Bherund = 1,
            Pingala = 2,
            Vayas = 3,
            Karanda = 4,
            Shikkaval = 5
        }
        /// <summary>
        /// Only the first two values are explicit; the rest follow from declaration order, so
        /// inserting a member renumbers all later ones.
        /// </summary>
        public enum YoniGroup
        {
            Horse = 1,
            Elephant = 2,
            Sheep,
            Serpent,
            Dog,
            Cat,
            Rat,
            Cow,
            Buffalo,
            Tiger,
            Hare,
            Monkey,
            Mongoose,
            Lion
        }
        /// <summary>
        /// Values run 1..27 in declaration order with male and female forms interleaved; only the
        /// first is explicit, so reordering changes every later number.
        /// </summary>
        public enum Yoni
        {
            Horse_M = 1,
            Elephant_M,
            Sheep_F,
            Serpent_M,
            Serpent_F,
            Dog_F,
            Cat_F,
            Sheep_M,
            Cat_M,
            Rat_M,
            Rat_F,
            Cow_M,
            Buffalo_F,
            Tiger_F,
            Buffalo_M,
            Tiger_M,
            Mrig_F,
            Mrig_M,
            Dog_M,
            Monkey_M,
            Mongoose_M,
            Monkey_F,
            Lion_F,
            Horse_F,
            Lion_M,
            Cow_F,
            Elephant_F

        }
        /// <summary>
        /// GetTithiType works on the numeric value, so the 30 members must keep their order from 1
        /// to 30.
        /// </summary>
        public enum Tithi
        {
            Pratipad_Shukla = 1,
            Dvitiya_Shukla,
            Tritiya_Shukla,
            Chaturthi_Shukla,
            Panchami_Shukla,
            Shashti_Shukla,
            Saptami_Shukla,
            Ashtami_Shukla,
            Navmi_Shukla,
            Dashmi_Shukla,
            Ekadasi_Shukla,
            Dvadasi_Shukla,
            Trayodasi_Shukla,
            Chaturdasi_Shukla,
            Poornima,
            Pratipada_Krishna,
            Dvitiya_Krishna,
            Tritiya_Krishna,
            Chaturthi_Krishna,
            Panchami_Krishna,
            Shashti_Krishna,
            Saptami_Krishna,
            Ashtami_Krishna,
            Navami_Krishna,
            Dashmi_Krishna,
            Ekadasi_Krishna,
            Dvadasi_Krishna,
            Trayodasi_Krishna,
            Chaturdasi_Krishna,
            Amavasya
        }
        /// <summary>
        /// GetTithiType maps Tithi values onto these five in a repeating 1..5 pattern; value 0 is
        /// not a member.
        /// </summary>
        public enum TithiType
        {
            //• Nanda Tithis -- 1, 6, 11, 16, 21, 26 -- Good
            // • Bhadra Tithis -- 2, 7, 12, 17, 22, 27 -- Very Good
            // • Jaya Tithis -- 3, 8, 13, 18, 23, 28  -- Good
            // • Rikta Tithis -- 4, 9, 14, 19, 24, 29  -- Bad
            // • Purna Tithis -- 5, 10, 15, 20, 25, 30  -- Very Good
            Nanda = 1,
            Bhadra,
            Jaya,
            Rikta,
            Purna
        }

        /// <summary>
        /// Each value is explicit and runs 1..27 in order.
        /// </summary>
        public enum YogaSS
        {
            //Vishkumbha Yoga
            Vishkumbha = 1,
            //Preeti Yoga, 
            Preeti = 2,
            //Ayushman Yoga, 
            Ayushman = 3,
            //Saubhagya Yoga,
            Saubhagya = 4,
            //Sobhana Yoga,
            Sobhana = 5,
            //Atiganda Yoga,
            Atiganda = 6,
            //Sukarman Yoga,
            Sukarman = 7,
            //Dhriti Yoga,
            Dhriti = 8,
            //Shoola Yoga
            Shoola = 9,
            //Ganda Yoga,
            Ganda = 10,
            //Vriddhi Yoga,
            Vriddhi = 11,
            //Dhruva Yoga,
            Dhruva = 12,
            //Vyaghata Yoga,
            Vyaghata = 13,
            //Harshana Yoga,
            Harshana = 14,
            //Vajra Yoga,
            Vajra = 15,
            //Siddhi Yoga,
            Siddhi = 16,
            //Vyatipata Yoga,
            Vyatipata = 17,
            //Variyan Yoga,
            Variyan = 18,
            //Parigha Yoga,
            Parigha = 19,
            //Shiva Yoga,
            Shiva = 20,
            //Siddha Yoga,
            Siddha = 21,
            //Sadhya Yoga,
            Sadhya = 22,
            //Shubha Yoga,
            Shubha = 23,
            //Shukla Yoga,
            Shukla = 24,
            //Brahma Yoga,
            Brahma = 25,
            //Indra Yoga,
            Indra = 26,
            //Vaidhriti Yoga
            Vaidhriti = 27

        }
        /// <summary>
        /// Matches the 1..12 range used by GetHouseCount and Expunger12.
        /// </summary>
        public enum House
        {
            First = 1,
            Second = 2,
            Third = 3,
            Fourth = 4,
            Fifth = 5,
            Sixth = 6,
            Seventh = 7,
            Eighth = 8,
            Ninth = 9,
            Tenth = 10,
            Eleventh = 11,
            Twelfth = 12
        }
        /// <summary>
        /// Implicit values run 1..12 in declaration order.
        /// </summary>
        public enum MarriageKutas
        {
            Varna = 1,
            Vashya,
            Tara,
            Yoni,
            GrahaMaitri,
            Gana,
            Rashi,
            Nadi,
            Rajju,
            Mahendra,
            StreeDeergh,
            Vedha
        }
        /// <summary>
        /// No member at 0: default(Direction) stands for "none".
        /// </summary>
        public enum Direction
        {
            East = 1,
            West,
            North,
            South,
            NorthEast,
            NorthWest,
            SouthEast,
            SouthWest,
            Middle
        }
        /// <summary>
        /// No explicit values, so NotPresent is 0 and is the default.
        /// </summary>
        public enum Manglik
        {
            NotPresent,
            Present,
            Cancelled
        }
        /// <summary>
        /// South takes the implicit value 2.
        /// </summary>
        public enum CalculationMode
        {
            North = 1,
            South
        }
        /// <summary>
        /// None at 0 is the default; Aadi, Madhya and Anta follow as 1, 2 and 3.
        /// </summary>
        public enum Nadi
        {
            None = 0,
            Aadi,
            Madhya,
            Anta
        }
        /// <summary>
        /// Starts at 1, so default(Gana) is unnamed.
        /// </summary>
        public enum Gana
        {
            Deva = 1,
            Manushya,
            Rakshasha
        }
        /// <summary>
        /// In nakshatra order 1..27; no member at 0.
        /// </summary>
        public enum FirstLetters
        {
            Chu = 1, Li, Aa, O, Vay, Koo, Kay, Hoo, Dee, Maa, Mo, Tay, Pu, Pay, Ru, Thee, Naa, No, Yay, Bu, Bay, Ju, Go, Saa, Say, Du, De
        }
        /// <summary>
        /// Starts at 1, so default(DirRetro) is unnamed.
        /// </summary>
        public enum DirRetro
        {
            Direct = 1,
            Retrograde
        }
        /// <summary>
        /// Implicit values run 1..7 in declaration order.
        /// </summary>
        public enum Chogadia
        {
            Amrit = 1,
            Shubh,
            Labh,
            Char,
            Udveg,
            Kaal,
            Rog
        }
        /// <summary>
        /// In weekday order, so a DayOfWeek plus 1 gives its lord.
        /// </summary>
        public enum Hora
        {
            Sun = 1,
            Moon,
            Mars,
            Mercury,
            Jupiter,
            Venus,
            Saturn
        }
        /// <summary>
        /// None at 0 is the default; the five named members follow as 1..5.
        /// </summary>
        public enum Baana
        {
            None = 0,
            Agni,
            Chora,
            Mrityu,
            Nripa,
            Roga
        }
        /// <summary>
        /// After None at 0, members are in alphabetical rather than angular order, so their numbers
        /// say nothing about the aspect angle.
        /// </summary>
        public enum AspectDegree
        {
            None = 0,
            BiQuintile,
            Conjunction,
            Opposition,
            Quincunx,
            Quintile,
            SemiSextile,
            SemiSquare,
            Sesquiquadrate,
            Sextile,
            Square,
            Trine
        }
        /// <summary>
        /// Implicit values run 1..3.
        /// </summary>
        public enum HouseTypes
        {
            Angle = 1,
            Succedent,
            Cadent
        }
        /// <summary>
        /// Starts at 1, so default(Gender) is unnamed.
        /// </summary>
        public enum Gender
        {
            Male = 1,
            Female,
            Neutral
        }
        /// <summary>
        /// No explicit values, so Zero is 0 and is the default.
        /// </summary>
        public enum DeclinationClass
        {
            Zero,
            North,
            South
        }
    }

}
