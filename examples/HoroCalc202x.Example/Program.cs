/*
 * Parses one or two births from the command line and builds a chart for each, using mean nodes and
 * the Lahiri ayanamsha. For each chart it prints planet placements, the Moon's panchanga, sunrise
 * and sunset, gems, Shadbala, Varshaphala and the Panchapakshi bird. When two births are given, it
 * also prints their marriage match. Arguments come in groups of four, and every group is parsed
 * before anything is printed. Any parse failure writes the message and the usage text to standard
 * error and exits with 1.
 */
using System;
using System.Globalization;
using Calculator202x.Calculator;

namespace HoroCalc202x.Example
{
    /// <summary>
    /// Prints the main results of HoroCalc202x for one birth, and the marriage match for two
    /// (first = boy, second = girl).
    /// </summary>
    public static class Program
    {
        const string Usage = "usage: HoroCalc202x.Example yyyy-MM-ddTHH:mm zone latitude longitude"
            + " [yyyy-MM-ddTHH:mm zone latitude longitude]";

        public static int Main(string[] args)
        {
            // Makes the printed numbers and dates use the invariant culture whatever the machine's
            // locale, so 1.5 prints as 1.50 and not 1,50. Parsing below passes the invariant
            // culture explicitly anyway.
            CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
            if (args.Length != 4 && args.Length != 8)
            {
                return Fail("expected 4 or 8 arguments, got " + args.Length);
            }
            // With 4 arguments this gives one chart and with 8 it gives two. All charts are built
            // before any output, so a bad second birth prints nothing for the first.
            var charts = new CalcManager.BasicAstroFactors[args.Length / 4];
            for (int i = 0; i < charts.Length; i++)
            {
                // The second birth's four values start at args[4].
                string error = ParseBirth(args, i * 4, out Calculation.BirthDetailsStru birth);
                if (error != null)
                {
                    return Fail(error);
                }
                charts[i] = new CalcManager.BasicAstroFactors(new Calculation(birth, NodeMode.Mean, AyanamshName.LAHIRI));
            }
            for (int i = 0; i < charts.Length; i++)
            {
                PrintChart(charts[i], i == 0 ? "First birth" : "Second birth");
            }
            if (charts.Length == 2)
            {
                PrintMarriage(charts[0], charts[1]);
            }
            return 0;
        }

        static int Fail(string message)
        {
            Console.Error.WriteLine(message);
            Console.Error.WriteLine(Usage);
            return 1;
        }

        /// <summary>
        /// Reads a birth from four arguments starting at args[at]; returns null or what is wrong.
        /// </summary>
        static string ParseBirth(string[] args, int at, out Calculation.BirthDetailsStru birth)
        {
            birth = new Calculation.BirthDetailsStru();
            // The quoted 'T' matches the literal separator, as in 1990-05-17T06:30. With
            // DateTimeStyles.None the result is taken as given, and the following zone argument
            // supplies the offset.
            if (!DateTime.TryParseExact(args[at], "yyyy-MM-dd'T'HH:mm", CultureInfo.InvariantCulture,
                DateTimeStyles.None, out DateTime local))
            {
                return "malformed date '" + args[at] + "' (expected yyyy-MM-ddTHH:mm)";
            }
            var numbers = new double[3];
            for (int k = 0; k < 3; k++)
            {
                string text = args[at + 1 + k];
                // NumberStyles.Float accepts "NaN" and "Infinity", so IsFinite is needed to turn
                // those away.
                if (!double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out numbers[k])
                    || !double.IsFinite(numbers[k]))
                {
                    return "not a number: '" + text + "'";
                }
            }
            // numbers[0] is the zone, numbers[1] the latitude and numbers[2] the longitude. Only
            // the latitude gets a range check here.
            if (Math.Abs(numbers[1]) > 90)
            {
                return "latitude " + args[at + 2] + " is outside -90..90";
            }
            birth.SetBirthDate(local);
            birth.TimeZone = numbers[0];
            SplitDegrees(numbers[1], out birth.LatDeg, out birth.LatMT);
            SplitDegrees(numbers[2], out birth.LongDeg, out birth.LongMT);
            return null;
        }

        /// <summary>
        /// Decimal degrees to whole degrees and minutes, both negative west or south.
        /// </summary>
        static void SplitDegrees(double value, out int degrees, out int minutes)
        {
            // Rounding the total minutes avoids a 60-minute result. For example, -12.345 gives
            // 740.7, which rounds to 741, so the outputs are -12 degrees and -21 minutes. Likewise
            // 12.9999 becomes 13°0′ rather than 12°60′.
            int total = (int)Math.Round(Math.Abs(value) * 60);
            int sign = value < 0 ? -1 : 1;
            degrees = sign * (total / 60);
            minutes = sign * (total % 60);
        }

        static void PrintChart(CalcManager.BasicAstroFactors b, string title)
        {
            DateTime born = b.CalcBase.BirthDetails.GetBirthDate();
            Console.WriteLine("{0}: {1:yyyy-MM-dd HH:mm}", title, born);
            // Walks every enum value from 0 up to Ketu, so it depends on the order of PlanetEnu.
            for (int p = 0; p <= (int)CalcManager.PlanetEnu.Ketu; p++)
            {
                var pl = (CalcManager.PlanetEnu)p;
                Console.WriteLine("  {0,-10}{1,-12}house {2,-3}{3}", pl, b.GetPlanetSign(pl), (int)b.GetPlanetHouse(pl),
                    b.GetPlanetNakshatra(pl));
            }
            Console.WriteLine("  Moon: nakshatra {0}, tithi {1}, yoga {2}", b.Nakshatra, (CalcManager.Tithi)b.TithiNum, b.Yoga);
            Console.WriteLine("  Sunrise {0:HH:mm}, sunset {1:HH:mm}", b.SunriseTime, b.SunsetTime);
            Console.WriteLine("  Chogadia {0}, hora {1}", b.GetChogadia(), b.GetHora());
            Console.WriteLine("  Manglik: {0}", b.GetManglikStatus(CalcManager.CalculationMode.North));

            // Gemstone gets the birth as a Person built from the same birth details the chart
            // holds.
            var person = new Person { BirthData = b.CalcBase.BirthDetails };
            var gemstone = new Gemstone(b, person, CalcManager.CalculationMode.North);
            string line = "  Gems:";
            // Lists one gem per value of Gemstone.Mode. The trailing comma is trimmed when the
            // line is printed.
            foreach (Gemstone.Mode mode in Enum.GetValues(typeof(Gemstone.Mode)))
            {
                line += " " + mode + " " + gemstone.GetGemstone(mode, true) + ",";
            }
            Console.WriteLine(line.TrimEnd(','));

            var shadbala = new Shadbala(b);
            // Compute runs before any GetTotalRupa call.
            shadbala.Compute();
            line = "  Shadbala (rupas):";
            // Covers each enum value from Sun through Moon, so its range depends on the order of
            // PlanetEnu.
            for (int p = (int)CalcManager.PlanetEnu.Sun; p <= (int)CalcManager.PlanetEnu.Moon; p++)
            {
                line += string.Format(" {0} {1:0.00}", (CalcManager.PlanetEnu)p, shadbala.GetTotalRupa((CalcManager.PlanetEnu)p));
            }
            Console.WriteLine(line);

            // This is the difference in calendar years, not completed years of age. A birthday
            // still to come this year counts as already reached.
            int year = DateTime.Today.Year - born.Year;
            if (year >= 0 && year <= 99)
            {
                var varsha = new Varshafala(b, year);
                Console.WriteLine("  Varshaphala year {0}: Muntha {1}, lord {2}; Mudda periods:", year, varsha.Muntha, varsha.MunthaLord);
                foreach (var mudda in varsha.GetMuddaVimShot())
                {
                    Console.WriteLine("    {0,-8}{1:yyyy-MM-dd} to {2:yyyy-MM-dd}", mudda.Lord, mudda.Start, mudda.End);
                }
            }
            else
            {
                Console.WriteLine("  Varshaphala: year {0} is outside 0..99", year);
            }
            Console.WriteLine("  Panchapakshi birth bird: {0}", PanchPakshi.GetPanchaPakshi(b.Nakshatra, b.TithiNum));
        }

        static void PrintMarriage(CalcManager.BasicAstroFactors boy, CalcManager.BasicAstroFactors girl)
        {
            var match = new Marriage(boy, girl);
            Console.WriteLine("Marriage (first = boy, second = girl):");
            // Twelve kutas are printed, but Total and MaxTotal come from Marriage itself.
            Marriage.IGuna[] kutas =
            {
                match.VarnaKuta, match.VashyaKuta, match.TaraKuta, match.YoniKuta, match.GrahaMaitriKuta, match.GanaKuta,
                match.RasiKuta, match.NadiKuta, match.RajjuKuta, match.MahendraKuta, match.StreeDeerghaKuta, match.VedhaKuta
            };
            foreach (var kuta in kutas)
            {
                Console.WriteLine("  {0,-12}{1} of {2}", kuta.Type, kuta.Score, kuta.MaxScore);
            }
            Console.WriteLine("  Total {0} of {1} (the first eight kutas)", match.Total, match.MaxTotal);
            Console.WriteLine("  Manglik: boy {0}, girl {1}", match.ManglikBoy, match.ManglikGirl);
        }
    }
}
