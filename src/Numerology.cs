/*
 * Maps a pair of numbers to one of three compatibility grades. Each number above 9 is first folded
 * to a single digit by repeatedly summing its digits. The two digits then index a fixed
 * nine-by-nine table, written as nested switches: the outer switch is on the first number and the
 * inner one on the second. No state is kept, so calls can come in any order.
 */
namespace HoroCalc202x
{
    public class Numerology
    {
        /// <summary>
        /// Grades returned by the table. The members carry explicit values 1 to 3, so no named
        /// member has the value 0.
        /// </summary>
        public enum Compatibility
        {
            Friends = 1,
            Neutral = 2,
            Enemies = 3,
        }
        #region Number compatibility
        /// <summary>
        /// The result depends on argument order, because the table is not symmetric: (1, 2) gives
        /// Friends, while (2, 1) gives Neutral.
        /// </summary>
        public static Compatibility GetNumberCompatibility(long number1, long number2)
        {
            // Only values above 9 are folded, so 1 to 9 pass through unchanged. For example, 9875
            // becomes 29, then 11, then 2, so it is graded as 2.
            if (number1 > 9) number1 = Reduceto9(number1);
            if (number2 > 9) number2 = Reduceto9(number2);
            // Each inner switch lists all nine digits 1 to 9, so for reduced positive inputs a
            // return always happens inside the matching case.
            switch (number1)
            {
                case 1:
                    switch (number2)
                    {
                        case 1:
                        case 2:
                        case 4:
                        case 7:
                        case 8:
                            return Compatibility.Friends;
                        case 3:
                        case 9:
                            return Compatibility.Neutral;
                        case 5:
                        case 6:
                            return Compatibility.Enemies;
                    }
                    // This break, like the ones after the other inner switches, is reached only
                    // when number2 is 0 or negative, because every digit 1 to 9 has already
                    // returned above.
                    break;
                case 2:
                    switch (number2)
                    {
                        case 2:
                        case 3:
                        case 7:
                        case 9:
                            return Compatibility.Friends;
                        case 1:
                        case 4:
                        case 6:
                            return Compatibility.Neutral;
                        case 5:
                        case 8:
                            return Compatibility.Enemies;
                    }
                    break;
                case 3:
                    switch (number2)
                    {
                        case 3:
                        case 6:
                        case 9:
                            return Compatibility.Friends;
                        case 1:
                        case 2:
                        case 5:
                        case 7:
                            return Compatibility.Neutral;
                        case 4:
                        case 8:
                            return Compatibility.Enemies;
                    }
                    break;
                case 4:
                    switch (number2)
                    {
                        case 1:
                        case 4:
                        case 8:
                            return Compatibility.Friends;
                        case 2:
                        case 6:
                        case 7:
                        case 9:
                            return Compatibility.Neutral;
                        case 3:
                        case 5:
                            return Compatibility.Enemies;
                    }
                    break;
                case 5:
                    switch (number2)
                    {
                        case 3:
                        case 5:
                            return Compatibility.Friends;
                        case 1:
                        case 6:
                        case 7:
                        case 9:
                            return Compatibility.Neutral;
                        case 2:
                        case 4:
                        case 8:
                            return Compatibility.Enemies;
                    }
                    break;
                case 6:
                    switch (number2)
                    {
                        case 3:
                        case 6:
                        case 9:
                            return Compatibility.Friends;
                        case 2:
                        case 4:
                        case 5:
                        case 7:
                            return Compatibility.Neutral;
                        case 1:
                        case 8:
                            return Compatibility.Enemies;
                    }
                    break;
                case 7:
                    switch (number2)
                    {
                        case 2:
                        case 6:
                        case 7:
                            return Compatibility.Friends;
                        case 3:
                        case 4:
                        case 5:
                        case 8:
                            return Compatibility.Neutral;
                        case 1:
                        case 9:
                            return Compatibility.Enemies;
                    }
                    break;
                case 8:
                    switch (number2)
                    {
                        case 1:
                        case 4:
                        case 8:
                            return Compatibility.Friends;
                        case 2:
                        case 5:
                        case 7:
                        case 9:
                            return Compatibility.Neutral;
                        case 3:
                        case 6:
                            return Compatibility.Enemies;
                    }
                    break;
                case 9:
                    switch (number2)
                    {
                        case 3:
                        case 6:
                        case 9:
                            return Compatibility.Friends;
                        case 2:
                        case 4:
                        case 5:
                        case 8:
                            return Compatibility.Neutral;
                        case 1:
                        case 7:
                            return Compatibility.Enemies;
                    }
                    break;
            }
            // Reached when either number is 0 or negative, since those values are never reduced;
            // any such pair is graded Neutral.
            return Compatibility.Neutral;
        }

        /// <summary>
        /// Folds a number by summing its decimal digits until one digit remains. For positive input
        /// the result is 1 to 9 and equals 1 + (num - 1) mod 9, so multiples of 9 give 9. Negative
        /// input skips the loop and is returned unchanged.
        /// </summary>
        public static long Reduceto9(long num)
        {
            long total = num;
            // The loop stops once the total is a single digit; 0 is returned as it is.
            while (total > 9)
            {
                // Each pass sums the digits of the previous total. Another pass runs whenever that
                // sum still has two or more digits, as with 99 giving 18 and then 9.
                num = total;
                total = 0;
                // Takes the last digit with num % 10 and drops it with num /= 10 until num is 0.
                // The digit sum of any long is at most 171, so total cannot overflow.
                for (; num > 0; num /= 10)
                {
                    total += num % 10;
                }
            }
            return total;
        }
        #endregion

    }
}
