/*
 * Computes Krishnamurthy-style subdivisions of the zodiac and the Part of Fortune from the
 * positions held in Basics. A nakshatra span of 13.333 degrees (360/27) is split into nine subs,
 * whose widths are proportional to each planet's dasha years in PlanetData. Each sub is split
 * again into nine sub-subs in the same proportions. GetSubLord and GetSubSubLord walk these widths
 * forward from the nakshatra lord in the fixed Ketu-to-Mercury cycle. GetLongiFromSub rebuilds a
 * sub's starting longitude by arithmetic, while GetLongiFromSubSub reads sub-sub boundaries from
 * an embedded XML resource that is loaded once and kept in a static field.
 */
using System;
using System.Linq;
using static HoroCalc202x.CalcManager;
using System.Reflection;
using System.IO;
using System.Xml.Linq;

namespace HoroCalc202x
{
    public class Krishnamurthy
    {
        /// <summary>
        /// Cache for ParsFortuna; 0 means "not yet computed".
        /// </summary>
        private double _ParsFortuna;
        public BasicAstroFactors Basics { get; set; }
        
        public Krishnamurthy(BasicAstroFactors basics) 
        {
            Basics = basics;
        }

        public double ParsFortuna
        {
            get
            {
                // A true result of exactly 0 is recomputed on every read. A cached value stays in
                // place even if Basics is later assigned a different object.
                if (_ParsFortuna == 0)
                {
                    // Moon minus Sun plus the Ascendant, wrapped into 0..360.
                    _ParsFortuna = Functions.Expunger360<double>(Basics.GetPlanetPos(PlanetEnu.Moon) - Basics.GetPlanetPos(PlanetEnu.Sun) + Basics.GetPlanetPos(PlanetEnu.Ascendant));
                }
                return _ParsFortuna;
            }
        }
        /// <summary>
        /// Starting at the nakshatra lord, adds each sub width (dasha years / 9 degrees) until the
        /// running total reaches the offset. For example, in a Ketu nakshatra at offset 2.5, Ketu
        /// ends at 0.778 and Venus ends at 3.0, so the result is Venus. An offset exactly on a
        /// boundary belongs to the earlier sub.
        /// </summary>
        public PlanetEnu GetSubLord(double longi)
        {
            Nakshatras nakshatra = Functions.GetNakshatra(longi);
            PlanetEnu nakLord = Basics.GetNakshatraLord(nakshatra);
            // The result is compared with running totals that start at 0, so it serves as the
            // position's offset inside its nakshatra.
            double expungedLongi = Functions.ExpungeCustom(longi, 13.333333333333334);

            double run = 0;
            PlanetEnu subLord = nakLord;
            for (int i = 1; i <= 9; i++)
            {
                run += PlanetData.GetPlanetSubArea(subLord);
                if (run >= expungedLongi)
                {
                    break;
                }
                // If all nine widths are summed without reaching the offset, this ninth step wraps
                // back to the nakshatra lord, which is then returned.
                subLord = PlanetData.GetNextPlanet(subLord);
            }

            return subLord;
        }

        /// <summary>
        /// First finds the sub exactly as GetSubLord does. It then walks nine sub-sub widths,
        /// starting from that sub's own lord, across the sub's span.
        /// </summary>
        public PlanetEnu GetSubSubLord(double longi)
        {
            Nakshatras nakshatra = Functions.GetNakshatra(longi);
            PlanetEnu nakLord = Basics.GetNakshatraLord(nakshatra);
            double expungedLongi = Functions.ExpungeCustom(longi, 13.333333333333334);

            double run = 0;
            double subRun = 0;
            PlanetEnu subLord = nakLord;
            PlanetEnu subSubLord = nakLord;
            double currSubArea = 0;

            for (int i = 1; i <= 9; i++)
            {
                currSubArea = PlanetData.GetPlanetSubArea(subLord);
                run += currSubArea;
                if (run >= expungedLongi)
                {
                    // Rewinds to the start of the found sub so that the sub-sub widths are laid
                    // out from that sub's beginning.
                    subRun = run - currSubArea;
                    subSubLord = subLord;
                    for (int j = 1; j <= 9; j++)
                    {
                        // Each sub-sub width is the planet's share (years/120) of the current sub;
                        // the nine shares add up to the whole sub.
                        subRun += PlanetData.GetPlanetSubSubArea(subSubLord, currSubArea);
                        if (subRun >= expungedLongi)
                        {
                            break;
                        }
                        subSubLord = PlanetData.GetNextPlanet(subSubLord);
                    }
                    break;
                }
                subLord = PlanetData.GetNextPlanet(subLord);
            }

            return subSubLord;
        }

        /// <summary>
        /// Converts a sub number into the longitude where that sub starts. For sub 1, nakshatraInt
        /// is 0 and the sum less the last width is 0, so the zero guard turns the result into 1.
        /// </summary>
        public static double GetLongiFromSub(int sub)
        {
            int nakshatraInt = 0;

            int startPlanetInt = 0;
            // Six sub numbers return fixed longitudes directly. Numbers above each one are shifted
            // down by the count of those six below them, so the remainder indexes a plain list of
            // nine subs per nakshatra.
            if (sub == 23)
            {
                return 30;
            }
            else if (sub == 63)
            {
                return 90;
            }
            else if (sub == 106)
            {
                return 150;
            }
            else if (sub == 146)
            {
                return 210;
            }
            else if (sub == 189)
            {
                return 270;
            }
            else if (sub == 229)
            {
                return 330;
            } 
            else if (sub > 228)
            {
                sub -= 6;
            }
            else if (sub > 188)
            {
                sub -= 5;
            }
            else if (sub > 145)
            {
                sub -= 4;
            }
            else if (sub > 105)
            {
                sub -= 3;
            }
            else if (sub > 62)
            {
                sub -= 2;
            }
            else if (sub > 22)
            {
                sub -= 1;
            }
            

            // For example, sub 30 is first reduced to 29, and this loop then leaves sub 2 with
            // nakshatraInt 3, giving a base of 40 degrees. Multiples of 9 keep sub at 9 rather
            // than 0.
            while (sub > 9)
            {
                sub -= 9;
                nakshatraInt += 1;
            }

            double longi = nakshatraInt * 13.333333333333334;
            // If sub is 0 or less, startPlanetInt stays 0, the loop below does not run and only
            // the nakshatra base is returned.
            if (sub > 0)
            {
                startPlanetInt = (int)Functions.ExpungeCustom(nakshatraInt + 1, 9);
            }
            
            double subAreaSum = 0;
            double subArea = 0;
            for (int i = 1; i <= sub; i++)
            {
                subArea = PlanetData.GetPlanetSubArea(PlanetData.GetPlanetFromSerNum((int)Functions.ExpungeCustom(startPlanetInt + i - 1, 9)));
                subAreaSum += subArea;
            }
            // Removing the last width leaves the sum of the widths before the requested sub, which
            // is the sub's start rather than its end.
            double finalLongi = longi + subAreaSum - subArea;
            if (finalLongi == 0)
            {
                // Degree cannot be zero - calculation resolution
                finalLongi = 1;
            }
            return finalLongi;
        }
        public static double GetLongiFromSubSub(int subsub)
        {
            return Convert.ToDouble(GetKPSubSubXML().Elements("rec").ElementAt(subsub - 1).Element("to").Value) / 60 / 60;
        }
        /// <summary>
        /// Reads the manifest resource on the first call only; later calls reuse the static
        /// element. If the resource name is not found, the null stream makes the StreamReader
        /// constructor throw.
        /// </summary>
        private static XElement GetKPSubSubXML()
        {
            if (_kpSubSubXML == null)
            {
                using (var reader = new StreamReader(Assembly.GetExecutingAssembly().GetManifestResourceStream("HoroCalc202x.kpsubsub.xml")))
                {
                    _kpSubSubXML = XElement.Load(reader);
                }
            }
            return _kpSubSubXML;
        }

        static XElement _kpSubSubXML = null;
        /// <summary>
        /// The nine dasha-year constants total 120, and the sub widths derived from them total one
        /// nakshatra (120/9 = 13.333 degrees).
        /// </summary>
        internal struct PlanetData
        {
            public const int Ketu = 7;
            public const int Venus = 20;
            public const int Sun = 6;
            public const int Moon = 10;
            public const int Mars = 7;
            public const int Rahu = 18;
            public const int Jupiter = 16;
            public const int Saturn = 19;
            public const int Mercury = 17;

            /// <summary>
            /// Serial numbers 1 to 9 follow the same order as GetNextPlanet; any other number
            /// yields Ascendant as a non-planet result.
            /// </summary>
            public static PlanetEnu GetPlanetFromSerNum(int serNum)
            {
                switch (serNum)
                {
                    case 1:
                        return PlanetEnu.Ketu;
                    case 2:
                        return PlanetEnu.Venus;
                    case 3:
                        return PlanetEnu.Sun;
                    case 4:
                        return PlanetEnu.Moon;
                    case 5:
                        return PlanetEnu.Mars;
                    case 6:
                        return PlanetEnu.Rahu;
                    case 7:
                        return PlanetEnu.Jupiter;
                    case 8:
                        return PlanetEnu.Saturn;
                    case 9:
                        return PlanetEnu.Mercury;
                }
                return PlanetEnu.Ascendant;
            }
            public static int GetPlanetDashaYears(PlanetEnu pl)
            {
                switch (pl)
                {
                    case PlanetEnu.Ketu:
                        return Ketu;
                    case PlanetEnu.Venus:
                        return Venus;
                    case PlanetEnu.Sun:
                        return Sun;
                    case PlanetEnu.Moon:
                        return Moon;
                    case PlanetEnu.Mars:
                        return Mars;
                    case PlanetEnu.Rahu:
                        return Rahu;
                    case PlanetEnu.Jupiter:
                        return Jupiter;
                    case PlanetEnu.Saturn:
                        return Saturn;
                    case PlanetEnu.Mercury:
                        return Mercury;
                    default:
                        return 0;
                }
            }
            /// <summary>
            /// Cycles through the nine planets in dasha order, with Mercury wrapping back to Ketu.
            /// GetPrevPlanet is its exact inverse.
            /// </summary>
            public static PlanetEnu GetNextPlanet(PlanetEnu planet)
            {
                switch (planet)
                {
                    case PlanetEnu.Ketu:
                        return PlanetEnu.Venus;
                    case PlanetEnu.Venus:
                        return PlanetEnu.Sun;
                    case PlanetEnu.Sun:
                        return PlanetEnu.Moon;
                    case PlanetEnu.Moon:
                        return PlanetEnu.Mars;
                    case PlanetEnu.Mars:
                        return PlanetEnu.Rahu;
                    case PlanetEnu.Rahu:
                        return PlanetEnu.Jupiter;
                    case PlanetEnu.Jupiter:
                        return PlanetEnu.Saturn;
                    case PlanetEnu.Saturn:
                        return PlanetEnu.Mercury;
                    case PlanetEnu.Mercury:
                        return PlanetEnu.Ketu;
                    default:
                        return PlanetEnu.Ascendant;
                }
            }
            public static PlanetEnu GetPrevPlanet(PlanetEnu planet)
            {
                switch (planet)
                {
                    case PlanetEnu.Ketu:
                        return PlanetEnu.Mercury;
                    case PlanetEnu.Venus:
                        return PlanetEnu.Ketu;
                    case PlanetEnu.Sun:
                        return PlanetEnu.Venus;
                    case PlanetEnu.Moon:
                        return PlanetEnu.Sun;
                    case PlanetEnu.Mars:
                        return PlanetEnu.Moon;
                    case PlanetEnu.Rahu:
                        return PlanetEnu.Mars;
                    case PlanetEnu.Jupiter:
                        return PlanetEnu.Rahu;
                    case PlanetEnu.Saturn:
                        return PlanetEnu.Jupiter;
                    case PlanetEnu.Mercury:
                        return PlanetEnu.Saturn;
                    default:
                        return PlanetEnu.Ascendant;
                }
            }
            /// <summary>
            /// The two factors multiply to 0.1111, so the width equals years / 9 degrees. For
            /// example, Venus spans 20/9 = 2.222 degrees and Sun spans 6/9 = 0.667 degrees.
            /// </summary>
            public static double GetPlanetSubArea(PlanetEnu pl)
            {
                double subArea = 6.666666666666667 * GetPlanetDashaYears(pl) / 100;

                subArea = 1.6666666666666667 * subArea;

                return subArea;
            }
            /// <summary>
            /// Scales the given sub width by the planet's fraction of 120 years. For example, Venus
            /// inside a Venus sub spans 20/120 × 2.222 = 0.370 degrees.
            /// </summary>
            public static double GetPlanetSubSubArea(PlanetEnu pl, double subArea)
            {
                return GetPlanetDashaYears(pl) / 120d * subArea;
            }
        }
    }
}
