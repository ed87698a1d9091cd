/*
 * Builds the annual return chart for a given year of life and derives yearly indicators and period
 * lists from it. The constructor stores the birth chart and year, then Compute moves the birth
 * date by week-based year offsets and builds the return chart at that moment. The Muntha members
 * combine the birth sign, the year count and the return chart's ascendant and lords, and
 * DinaRatriLord picks the return Sun's or Moon's sign lord by day or night birth. The three period
 * methods lay consecutive spans end to end from the return moment.
 */
using Calculator202x.Calculator;
using static HoroCalc202x.Dashas.Yogini;
using System;
using System.Collections.Generic;
using System.Linq;

namespace HoroCalc202x
{
    using static HoroCalc202x.CalcManager;

    public class Varshafala
    {
        private BasicAstroFactors _BasicsBirth;
        private int _VarshaYear;
        private BasicAstroFactors _BasicsVarsha;

        #region ctors
        /// <summary>
        /// The return chart is built immediately, so the year must be 0 to Dhruvanka's row count.
        /// </summary>
        public Varshafala(BasicAstroFactors basicsBirth, int varshaYear)
        {
            _BasicsBirth = basicsBirth;
            _VarshaYear = varshaYear;
            // Compute reads BasicsBirth and VarshaYear, so both fields must be set before it runs.
            Compute();
        }
        #endregion
        #region properties
        public BasicAstroFactors BasicsBirth
        {
            get { return _BasicsBirth; }
        }
        public Sign Muntha
        {
            // VarshaYear % 12 binds before the addition: birth sign 3 in year 14 passes 5 to
            // Expunger12.
            get { return (Sign)Functions.Expunger12((int)BasicsBirth.Sign + VarshaYear % 12); }
        }
        public PlanetEnu MunthaLord
        {
            // The lord is looked up in the return chart, not the birth chart.
            get { return BasicsVarsha.GetSignLord(Muntha); }
        }
        public House MunthaHouse
        {
            get {

                var ascSign = (int)BasicsVarsha.GetPlanetSign(PlanetEnu.Ascendant);
                // Counts houses from the return ascendant's sign as house 1: Muntha 5 with
                // ascendant sign 3 passes 3 to Expunger12.
                return (House)Functions.Expunger12((int)Muntha - ascSign + 1);
            
            }
        }
        public PlanetEnu DinaRatriLord
        {

            get 
            {
                // Day or night is taken from the birth chart, while the Sun and Moon signs come
                // from the return chart.
                if (BasicsBirth.IsDayBirth())
                {
                    return BasicsVarsha.GetSignLord(BasicsVarsha.GetPlanetSign(PlanetEnu.Sun));
                }
                return BasicsVarsha.GetSignLord(BasicsVarsha.GetPlanetSign(PlanetEnu.Moon));
            
            }
        }
        public BasicAstroFactors BasicsVarsha
        {
            get { return _BasicsVarsha; }
        }
        public double MunthaLongi
        {
            // Sign value 1 starts at 0 degrees, plus the return ascendant's Krishamsha: Muntha 4
            // with 12.5 gives 102.5.
            get { return (((int)Muntha - 1) * 30) + BasicsVarsha.GetPlanetKrishamsha(PlanetEnu.Ascendant); }
        }
        public int VarshaYear
        {
            get { return _VarshaYear; }
        }
        #endregion
        #region variables
        /// <summary>
        /// Offset of the sidereal years over whole weeks, as weekdays, hours, minutes and seconds
        /// for the TimeSpan ctor. Row 0 holds one year, row N the offset of N + 1 years, so the
        /// 100 rows cover years 1 to 100.
        /// </summary>
        List<List<int>> Dhruvanka = new List<List<int>>()
        {
            new List<int>(){1, 6, 9, 10},
            new List<int>(){2, 12, 18, 19},
            new List<int>(){3, 18, 27, 29},
            new List<int>(){5, 0, 36, 39},
            new List<int>(){6, 6, 45, 49},
            new List<int>(){0, 12, 54, 58},
            new List<int>(){1, 19, 4, 8},
            new List<int>(){3, 1, 13, 18},
            new List<int>(){4, 7, 22, 27},
            new List<int>(){5, 13, 31, 37},
            new List<int>(){6, 19, 40, 47},
            new List<int>(){1, 1, 49, 57},
            new List<int>(){2, 7, 59, 6},
            new List<int>(){3, 14, 8, 16},
            new List<int>(){4, 20, 17, 26},
            new List<int>(){6, 2, 26, 36},
            new List<int>(){0, 8, 35, 45},
            new List<int>(){1, 14, 44, 55},
            new List<int>(){2, 20, 54, 5},
            new List<int>(){4, 3, 3, 14},
            new List<int>(){5, 9, 12, 24},
            new List<int>(){6, 15, 21, 34},
            new List<int>(){0, 21, 30, 44},
            new List<int>(){2, 3, 39, 53},
            new List<int>(){3, 9, 49, 3},
            new List<int>(){4, 15, 58, 13},
            new List<int>(){5, 22, 7, 22},
            new List<int>(){0, 4, 16, 32},
            new List<int>(){1, 10, 25, 42},
            new List<int>(){2, 16, 34, 52},
            new List<int>(){3, 22, 44, 1},
            new List<int>(){5, 4, 53, 11},
            new List<int>(){6, 11, 2, 21},
            new List<int>(){0, 17, 11, 30},
            new List<int>(){1, 23, 20, 40},
            new List<int>(){3, 5, 29, 49},
            new List<int>(){4, 11, 38, 59},
            new List<int>(){5, 17, 48, 9},
            new List<int>(){6, 23, 57, 19},
            new List<int>(){1, 6, 6, 29},
            new List<int>(){2, 12, 15, 38},
            new List<int>(){3, 18, 24, 48},
            new List<int>(){5, 0, 34, 58},
            new List<int>(){6, 6, 43, 7},
            new List<int>(){0, 12, 52, 17},
            new List<int>(){1, 19, 1, 27},
            new List<int>(){3, 1, 10, 37},
            new List<int>(){4, 7, 19, 46},
            new List<int>(){5, 13, 28, 56},
            new List<int>(){6, 19, 38, 6},
            new List<int>(){1, 1, 47, 16},
            new List<int>(){2, 7, 56, 25},
            new List<int>(){3, 14, 5, 35},
            new List<int>(){4, 20, 14, 45},
            new List<int>(){6, 2, 23, 55},
            new List<int>(){0, 8, 33, 5},
            new List<int>(){1, 14, 42, 14},
            new List<int>(){2, 20, 51, 24},
            new List<int>(){4, 3, 0, 34},
            new List<int>(){5, 9, 9, 43},
            new List<int>(){6, 15, 18, 53},
            new List<int>(){0, 21, 28, 3},
            new List<int>(){2, 3, 37, 13},
            new List<int>(){3, 9, 46, 23},
            new List<int>(){4, 15, 55, 32},
            new List<int>(){5, 22, 4, 42},
            new List<int>(){0, 4, 13, 51},
            new List<int>(){1, 10, 23, 1},
            new List<int>(){2, 16, 32, 11},
            new List<int>(){3, 22, 41, 20},
            new List<int>(){5, 4, 50, 30},
            new List<int>(){6, 10, 59, 39},
            new List<int>(){0, 17, 8, 49},
            new List<int>(){1, 23, 17, 59},
            new List<int>(){3, 5, 27, 9},
            new List<int>(){4, 11, 36, 19},
            new List<int>(){5, 17, 45, 38},
            new List<int>(){6, 23, 54, 38},
            new List<int>(){1, 6, 3, 48},
            new List<int>(){2, 12, 12, 58},
            new List<int>(){3, 18, 22, 8},
            new List<int>(){5, 0, 31, 17},
            new List<int>(){6, 6, 40, 27},
            new List<int>(){0, 12, 49, 37},
            new List<int>(){1, 18, 58, 56},
            new List<int>(){3, 1, 8, 6},
            new List<int>(){4, 7, 17, 15},
            new List<int>(){5, 13, 26, 25},
            new List<int>(){6, 19, 35, 35},
            new List<int>(){1, 1, 44, 35},
            new List<int>(){2, 7, 53, 45},
            new List<int>(){3, 14, 2, 54},
            new List<int>(){4, 20, 12, 4},
            new List<int>(){6, 2, 21, 14},
            new List<int>(){0, 8, 30, 23},
            new List<int>(){1, 14, 39, 33},
            new List<int>(){2, 20, 48, 42},
            new List<int>(){4, 2, 57, 52},
            new List<int>(){5, 9, 7, 2},
            new List<int>(){6, 15, 16, 12},
        };
        #endregion
        #region Private functions
        private void Compute()
        {
            var BDS = BasicsBirth.CalcBase.BirthDetails;
            
            var Dobj = BDS.GetBirthDate();
            // Anniversary serves only as the target of the week rounding below.
            var Anniversary = Dobj.AddYears(VarshaYear);
            // The return moment is 52 weeks a year plus the offset of the completed years, moved
            // by whole weeks to the one nearest the anniversary.
            Dobj = Dobj.AddDays(364 * VarshaYear);
            // Year 0 adds no offset, and the rounding then leaves the birth moment unchanged;
            // other years read row VarshaYear - 1.
            if (VarshaYear > 0)
            {
                Dobj = Dobj.Add(new TimeSpan(Dhruvanka[VarshaYear - 1][0], Dhruvanka[VarshaYear - 1][1], Dhruvanka[VarshaYear - 1][2], Dhruvanka[VarshaYear - 1][3]));
            }
            // Example: year 7 gives 2548 days plus 1 day 19:04:08, about 2549.8 days, while the
            // anniversary lies about 2556 to 2557 days out; the gap of about 7 days rounds to one
            // week, giving about 2556.8 days.
            Dobj = Dobj.AddDays(7 * Math.Round((Anniversary - Dobj).TotalDays / 7));
            BDS.SetBirthDate(Dobj);


            // The return chart keeps the birth chart's node mode and ayanamsha type.
            var varshaCalc = new Calculation(BDS, BasicsBirth.CalcBase.RahuKetuMode, BasicsBirth.CalcBase.AyanType);
            _BasicsVarsha = new BasicAstroFactors(varshaCalc);
             
        }
        #endregion
        #region functions
        public List<MuddaStru> GetMuddaVimShot()
        {
            var retVal = new List<MuddaStru>();
            MuddaStru period;

            var MuddaSet = 0;
            // The first lord comes from the birth nakshatra advanced by the year count, reduced
            // through Expunger with 9.
            int FirstStarStart = (int)Functions.Expunger(((int)BasicsBirth.Nakshatra + VarshaYear), 9);

            PlanetEnu pl;
            double spanDays;
            var Dstart = BasicsVarsha.CalcBase.BirthDetails.GetBirthDate();
            for (int add = 0; add <= 8; add++)
            {
                MuddaSet = (int)Functions.Expunger((FirstStarStart + add), 9);
                pl = BasicsVarsha.GetVimSotPlanetLord(MuddaSet);
                // Span in days is 3 × the lord's period value × YEARSPAN / 360, so a value of 20
                // gives YEARSPAN / 6, and period values summing to 120 fill exactly one YEARSPAN.
                spanDays = 3 * BasicsVarsha.GetVimSotPeriods(pl) * Functions.YEARSPAN / 360;

                period = new MuddaStru()
                {
                    Lord = pl,
                    End = Dstart.AddDays(spanDays),
                    Span = spanDays,
                    Start = Dstart,
                    State = BasicsVarsha.GetPlanetPlacementState(pl)
                };
                retVal.Add(period);
                // Each next period starts at this one's end, giving nine back-to-back periods from
                // the return moment.
                Dstart = Dstart.AddDays(spanDays);
            }
            
            return retVal;
            
        }

        public List<MuddaYoginiStru> GetMuddaYogini()
        {
            // The starting Yogini is birth nakshatra plus year plus 3, taken modulo 8 and then
            // stepped through Expunger with 8.
            int yoginiEnumPosition = ((int)BasicsBirth.Nakshatra + VarshaYear + 3) % 8;
            var yoginiNum = 0;
            PlanetEnu YoginiLord;
            YoginiChakra YoginiSel;
            

            double spanDays;
            MuddaYoginiStru MDS;
            var MuddaYog = new List<MuddaYoginiStru>();
            var Dstart = BasicsVarsha.CalcBase.BirthDetails.GetBirthDate();

            for (int x = 0; x <= 7; x++)
            {
                yoginiNum = (int)Functions.Expunger(yoginiEnumPosition + x, 8);
                // yoginiNum serves both as the YoginiChakra value and as the Periods index, so the
                // two must line up.
                YoginiSel = (Dashas.Yogini.YoginiChakra)yoginiNum;
                YoginiLord = Dashas.Yogini.GetYoginiLord(YoginiSel);
                // Span in days is the Periods value × 10 × YEARSPAN / 360: a value of 3 gives
                // YEARSPAN / 12, and Periods values summing to 36 fill one YEARSPAN.
                spanDays = (Dashas.Yogini.Periods[yoginiNum] * 10) * (Functions.YEARSPAN / 360);
                MDS = new MuddaYoginiStru()
                {
                    End = Dstart.AddDays(spanDays),
                    Planet = YoginiLord,
                    Span = spanDays,
                    Start = Dstart,
                    Yogini = YoginiSel
                };
                MuddaYog.Add(MDS);
                // The next period starts where the previous one ends.
                Dstart = Dstart.AddDays(spanDays);
            }
            return MuddaYog;
        }

        /// <summary>
        /// Splits one YEARSPAN among the bodies from Ascendant to Moon in enum order, ordered by
        /// how far each sits into its sign, earliest degree first.
        /// </summary>
        public List<MuddaStru> GetPatyayini()
        {
            var RetVal = new List<MuddaStru>();
            var Dstart = BasicsVarsha.CalcBase.BirthDetails.GetBirthDate();
            var degreeInSign = new Dictionary<PlanetEnu, double>();


            for (PlanetEnu x = PlanetEnu.Ascendant; x <= PlanetEnu.Moon; ++x)
            {
                // Expunger with 30 reduces each longitude to its place within the sign.
                degreeInSign.Add(x, Functions.Expunger(BasicsVarsha.GetPlanetPos(x), 30));

            }

            var sortedDegrees = degreeInSign.OrderBy(kris => kris.Value);

            var degreeGaps = new Dictionary<PlanetEnu, double>();
            // Each body's share is its gap from the previous body in sorted order, the first
            // body's gap being its own degree: degrees 3, 8 and 20 give gaps 3, 5 and 12.
            degreeGaps.Add(sortedDegrees.ElementAt(0).Key, sortedDegrees.ElementAt(0).Value);
            for (int i = 1; i <= sortedDegrees.Count() - 1; i++)
            {
                degreeGaps.Add(sortedDegrees.ElementAt(i).Key, (sortedDegrees.ElementAt(i).Value - sortedDegrees.ElementAt(i - 1).Value));
            }
            // Index 7 is the eighth smallest degree, the largest when the range holds eight
            // bodies; the gaps then add up to it and the durations to YEARSPAN. ElementAt(7) needs
            // at least eight entries.
            var DenomSpan = sortedDegrees.ElementAt(7).Value;



            for (int i = 0; i <= degreeGaps.Count() - 1; i++)
            {
                // Example: a gap of 5 with a largest degree of 25 gives YEARSPAN / 5 days; bodies
                // at equal degrees get a zero-length period.
                var Duration = degreeGaps.ElementAt(i).Value *Functions.YEARSPAN / (DenomSpan);
                
                var period = new MuddaStru()
                {
                    Start = Dstart,
                    End = Dstart.AddDays(Duration),
                    Lord = degreeGaps.ElementAt(i).Key,
                    Span = Duration,
                    State = BasicsVarsha.GetPlanetPlacementState(degreeGaps.ElementAt(i).Key)

                };
                RetVal.Add(period);
                Dstart = Dstart.AddDays(Duration);
            }
            return RetVal;
        }
        #endregion
        #region structs
        /// <summary>
        /// One period: Span is in days, End is Start plus Span, and State comes from the return
        /// chart.
        /// </summary>
        public struct MuddaStru
        {
            public PlanetEnu Lord;
            public double Span;

            public DateTime Start;
            public DateTime End;
            public PlanetPlacementState State;
        }

        /// <summary>
        /// Same layout for Yogini periods, carrying the Yogini and its lord instead of a placement
        /// state.
        /// </summary>
        public struct MuddaYoginiStru
        {
            public YoginiChakra Yogini;
            public PlanetEnu Planet;
            public double Span;
            public DateTime Start;
            public DateTime End;
        }

        #endregion

    }
}
