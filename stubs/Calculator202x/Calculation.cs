// Stand-in for the position engine HoroCalc202x was written against, which cannot be had here.
// A small low-precision ephemeris written from the library's calls.
using System;

namespace Calculator202x.Calculator
{
    /// <summary>
    /// Computes sidereal longitudes of the Sun, Moon, lunar nodes, planets and ascendant, plus
    /// twelve house midpoints, for the birth moment held in BirthDetails. The constructor stores
    /// its arguments and calls Calculate. Calculate turns local time into a Julian day through
    /// TimeZone and asks Bodies for tropical longitudes at that moment and one hour later. It
    /// subtracts an ayanamsha, either CustomAyanamshVal or a polynomial in time, and fills slots
    /// 1..12 and 14..25 of the position array, slot 13 with the ayanamsha and slot 0 with the
    /// ascendant. Bodies uses series for the Sun and Moon, and mean or corrected nodes according to
    /// RahuKetuMode; for the planets it uses Kepler orbits from Elements through Helio, with
    /// Nutation and DeltaT. GetPlanetPos and GetBhavaMidDeg only read what the last Calculate
    /// stored, so changing a public field, CustomAyanamshVal included, has no effect until
    /// Calculate runs again.
    /// </summary>
    public enum AyanamshName
    {
        LAHIRI,
        CUSTOM
    }

    public enum NodeMode
    {
        Mean,
        True
    }

    /// <summary>
    /// Same numbers as HoroCalc202x.CalcManager.PlanetEnu; 14..25 are Sun..Pluto one hour later.
    /// </summary>
    public enum PlanetEnu
    {
        Ascendant = 0, Sun = 1, Mercury = 2, Venus = 3, Mars = 4, Jupiter = 5, Saturn = 6, Moon = 7,
        Rahu = 8, Ketu = 9, Uranus = 10, Neptune = 11, Pluto = 12, Ayanamsh = 13,
        SunNext = 14, MercuryNext = 15, VenusNext = 16, MarsNext = 17, JupiterNext = 18, SaturnNext = 19,
        MoonNext = 20, RahuNext = 21, KetuNext = 22, UranusNext = 23, NeptuneNext = 24, PlutoNext = 25
    }

    public class Calculation
    {
        public struct BirthDetailsStru
        {
            private DateTime birthDate;
            public int LongDeg;
            public int LongMT;
            public int LatDeg;
            public int LatMT;
            public double TimeZone;

            public DateTime GetBirthDate()
            {
                return birthDate;
            }

            public void SetBirthDate(DateTime date)
            {
                birthDate = date;
            }
        }

        public BirthDetailsStru BirthDetails;
        public NodeMode RahuKetuMode;
        public AyanamshName AyanType;
        public double CustomAyanamshVal;

        private double[] positions = new double[26];
        private double[] bhavaMids = new double[12];

        private const double D2R = Math.PI / 180.0;

        // Approximate Keplerian elements (J2000 ecliptic and equinox, valid roughly 1800-2050):
        // a [AU], e, I, L, long. of perihelion, long. of node [deg], each followed by its rate per Julian century.
        // Jupiter and Saturn (rows 4, 5) are mean elements of the equinox of date, used with their mutual perturbations.
        private static readonly double[,] Elements =
        {
            { 1.00000261, 0.00000562, 0.01671123, -0.00004392, -0.00001531, -0.01294668, 100.46457166, 35999.37244981, 102.93768193, 0.32327364, 0.0, 0.0 },
            { 0.38709927, 0.00000037, 0.20563593, 0.00001906, 7.00497902, -0.00594749, 252.25032350, 149472.67411175, 77.45779628, 0.16047689, 48.33076593, -0.12534081 },
            { 0.72333566, 0.00000390, 0.00677672, -0.00004107, 3.39467605, -0.00078890, 181.97909950, 58517.81538729, 131.60246718, 0.00268329, 76.67984255, -0.27769418 },
            { 1.52371034, 0.00001847, 0.09339410, 0.00007882, 1.84969142, -0.00813131, -4.55343205, 19140.30268499, -23.94362959, 0.44441088, 49.55953891, -0.29257343 },
            { 5.20256, 0.0, 0.0484980, 0.00016323, 1.3029998, -0.005687, 34.351594, 3036.30265, 14.33197, 1.612064, 100.45424, 1.011209 },
            { 9.55475, 0.0, 0.0555460, -0.00034695, 2.4885998, -0.003948, 50.074547, 1223.51052, 93.05738, 1.960081, 113.66344, 0.872874 },
            { 19.18916464, -0.00196176, 0.04725744, -0.00004397, 0.77263783, -0.00242939, 313.23810451, 428.48202785, 170.95427630, 0.40805281, 74.01692503, 0.04240589 },
            { 30.06992276, 0.00026291, 0.00859048, 0.00005105, 1.77004347, 0.00035372, -55.12002969, 218.45945325, 44.96476227, -0.32241464, 131.78422574, -0.00508664 },
            { 39.48211675, -0.00031596, 0.24882730, 0.00005170, 17.14001206, 0.00004818, 238.92903833, 145.20780515, 224.06891629, -0.04062942, 110.30393684, -0.01183482 }
        };

        // Slot in the positions array for Elements rows 1..8 (Mercury..Saturn, Uranus..Pluto).
        private static readonly int[] PlanetSlots = { 2, 3, 4, 5, 6, 10, 11, 12 };

        // Main periodic terms of the Moon's longitude: multiples of D, M, M', F and amplitude in 1e-6 deg.
        private static readonly int[,] MoonTerms =
        {
            { 0, 0, 1, 0, 6288774 }, { 2, 0, -1, 0, 1274027 }, { 2, 0, 0, 0, 658314 }, { 0, 0, 2, 0, 213618 },
            { 0, 1, 0, 0, -185116 }, { 0, 0, 0, 2, -114332 }, { 2, 0, -2, 0, 58793 }, { 2, -1, -1, 0, 57066 },
            { 2, 0, 1, 0, 53322 }, { 2, -1, 0, 0, 45758 }, { 0, 1, -1, 0, -40923 }, { 1, 0, 0, 0, -34720 },
            { 0, 1, 1, 0, -30383 }, { 2, 0, 0, -2, 15327 }, { 0, 0, 1, 2, -12528 }, { 0, 0, 1, -2, 10980 },
            { 4, 0, -1, 0, 10675 }, { 0, 0, 3, 0, 10034 }, { 4, 0, -2, 0, 8548 }, { 2, 1, -1, 0, -7888 },
            { 2, 1, 0, 0, -6766 }, { 1, 0, -1, 0, -5163 }, { 1, 1, 0, 0, 4987 }, { 2, -1, 1, 0, 4036 },
            { 2, 0, 2, 0, 3994 }, { 4, 0, 0, 0, 3861 }, { 2, 0, -3, 0, 3665 }, { 0, 1, -2, 0, -2689 },
            { 2, 0, -1, 2, -2602 }, { 2, -1, -2, 0, 2390 }, { 1, 0, 1, 0, -2348 }, { 2, -2, 0, 0, 2236 },
            { 0, 1, 2, 0, -2120 }, { 0, 2, 0, 0, -2069 }, { 2, -2, -1, 0, 2048 }, { 2, 0, 1, -2, -1773 },
            { 2, 0, 0, 2, -1595 }, { 4, -1, -1, 0, 1215 }, { 0, 0, 2, 2, -1110 }, { 3, 0, -1, 0, -892 }
        };

        public Calculation(BirthDetailsStru birthDetails, NodeMode rahuKetuMode = NodeMode.Mean, AyanamshName ayanType = AyanamshName.LAHIRI)
        {
            BirthDetails = birthDetails;
            RahuKetuMode = rahuKetuMode;
            AyanType = ayanType;
            Calculate();
        }

        public void Calculate()
        {
            DateTime ut = BirthDetails.GetBirthDate().AddHours(-BirthDetails.TimeZone);
            double jd = 2451545.0 + (ut - new DateTime(2000, 1, 1, 12, 0, 0)).TotalDays;
            double east = BirthDetails.LongDeg + BirthDetails.LongMT / 60.0;
            double lat = BirthDetails.LatDeg + BirthDetails.LatMT / 60.0;
            double t = (jd - 2451545.0) / 36525.0;
            double ayan = AyanType == AyanamshName.CUSTOM ? CustomAyanamshVal
                : 23.853 + (5028.796195 * t + 1.1054348 * t * t) / 3600.0;

            double[] now = Bodies(jd);
            double[] next = Bodies(jd + 1.0 / 24.0);
            for (int k = 1; k <= 12; k++)
            {
                positions[k] = Norm(now[k] - ayan);
                positions[k + 13] = Norm(next[k] - ayan);
            }
            positions[13] = ayan;

            // Sidereal time, then ascendant and midheaven on the true ecliptic of date.
            double dpsi, eps;
            Nutation(t + DeltaT(jd) / 3155760000.0, out dpsi, out eps);
            double theta = 280.46061837 + 360.98564736629 * (jd - 2451545.0) + 0.000387933 * t * t
                - t * t * t / 38710000.0 + dpsi * Math.Cos(eps * D2R) + east;
            theta = Norm(theta) * D2R;
            double e = eps * D2R;
            double mc = Math.Atan2(Math.Sin(theta), Math.Cos(theta) * Math.Cos(e)) / D2R;
            double asc = Math.Atan2(Math.Cos(theta),
                -(Math.Sin(theta) * Math.Cos(e) + Math.Tan(lat * D2R) * Math.Sin(e))) / D2R;
            asc = Norm(asc - ayan);
            mc = Norm(mc - ayan);
            positions[0] = asc;

            // Sripati bhava madhyas: quadrants between Asc, IC, Dsc and MC trisected.
            double upper = Norm(asc - mc);
            double lower = 180.0 - upper;
            for (int h = 0; h < 2; h++)
            {
                double a = asc + 180.0 * h;
                double m = mc + 180.0 * h;
                bhavaMids[(0 + 6 * h) % 12] = Norm(a);
                bhavaMids[(1 + 6 * h) % 12] = Norm(a + lower / 3.0);
                bhavaMids[(2 + 6 * h) % 12] = Norm(a + 2.0 * lower / 3.0);
                bhavaMids[(3 + 6 * h) % 12] = Norm(m + 180.0);
                bhavaMids[(4 + 6 * h) % 12] = Norm(m + 180.0 + upper / 3.0);
                bhavaMids[(5 + 6 * h) % 12] = Norm(m + 180.0 + 2.0 * upper / 3.0);
            }
        }

        public double GetPlanetPos(Enum planet)
        {
            return positions[Convert.ToInt32(planet)];
        }

        public double GetBhavaMidDeg(int i)
        {
            return bhavaMids[i];
        }

        // Apparent tropical longitudes (true equinox of date) of slots 1..12 for a universal-time Julian day.
        private double[] Bodies(double jdUt)
        {
            double[] lon = new double[13];
            double jde = jdUt + DeltaT(jdUt) / 86400.0;
            double t = (jde - 2451545.0) / 36525.0;
            double dpsi, eps;
            Nutation(t, out dpsi, out eps);

            // Sun: mean longitude and anomaly with the equation of centre, then aberration and nutation.
            double l0 = 280.46646 + 36000.76983 * t + 0.0003032 * t * t;
            double ms = (357.52911 + 35999.05029 * t - 0.0001537 * t * t) * D2R;
            double c = (1.914602 - 0.004817 * t - 0.000014 * t * t) * Math.Sin(ms)
                + (0.019993 - 0.000101 * t) * Math.Sin(2 * ms) + 0.000289 * Math.Sin(3 * ms);
            double ecc = 0.016708634 - 0.000042037 * t;
            double rs = 1.000001018 * (1 - ecc * ecc) / (1 + ecc * Math.Cos(ms + c * D2R));
            double sun = l0 + c;
            lon[1] = Norm(sun + dpsi - 0.005694 / rs);

            // Moon: mean elements plus the main periodic terms.
            double lm = 218.3164477 + 481267.88123421 * t - 0.0015786 * t * t + t * t * t / 538841.0;
            double d = 297.8501921 + 445267.1114034 * t - 0.0018819 * t * t + t * t * t / 545868.0;
            double m = 357.5291092 + 35999.0502909 * t - 0.0001536 * t * t;
            double mm = 134.9633964 + 477198.8675055 * t + 0.0087414 * t * t + t * t * t / 69699.0;
            double f = 93.2720950 + 483202.0175233 * t - 0.0036539 * t * t - t * t * t / 3526000.0;
            double node = 125.0445479 - 1934.1362891 * t + 0.0020754 * t * t + t * t * t / 467441.0;
            double eFac = 1 - 0.002516 * t - 0.0000074 * t * t;
            double sum = 3958 * Math.Sin((119.75 + 131.849 * t) * D2R) + 1962 * Math.Sin((lm - f) * D2R)
                + 318 * Math.Sin((53.09 + 479264.290 * t) * D2R);
            for (int i = 0; i < MoonTerms.GetLength(0); i++)
            {
                double arg = MoonTerms[i, 0] * d + MoonTerms[i, 1] * m + MoonTerms[i, 2] * mm + MoonTerms[i, 3] * f;
                sum += MoonTerms[i, 4] * Math.Pow(eFac, Math.Abs(MoonTerms[i, 1])) * Math.Sin(arg * D2R);
            }
            lon[7] = Norm(lm + sum / 1e6 + dpsi);

            // Lunar node: mean, or true with its main correction terms.
            if (RahuKetuMode == NodeMode.True)
            {
                node += -1.4979 * Math.Sin(2 * (d - f) * D2R) - 0.1500 * Math.Sin(m * D2R)
                    - 0.1226 * Math.Sin(2 * d * D2R) + 0.1176 * Math.Sin(2 * f * D2R)
                    - 0.0801 * Math.Sin(2 * (mm - f) * D2R);
            }
            node += dpsi;
            lon[8] = Norm(node);
            lon[9] = Norm(node + 180.0);

            // Planets: heliocentric Kepler orbits, made geocentric with light-time, then precessed to date.
            double precession = (5028.796195 * t + 1.1054348 * t * t) / 3600.0;
            double[] earth = Helio(0, t);
            for (int k = 0; k < PlanetSlots.Length; k++)
            {
                double tau = 0, x = 0, y = 0, z = 0;
                for (int iter = 0; iter < 3; iter++)
                {
                    double[] p = Helio(k + 1, t - tau / 36525.0);
                    x = p[0] - earth[0];
                    y = p[1] - earth[1];
                    z = p[2] - earth[2];
                    tau = 0.0057755183 * Math.Sqrt(x * x + y * y + z * z);
                }
                double lam = Math.Atan2(y, x) / D2R;
                double beta = Math.Atan2(z, Math.Sqrt(x * x + y * y));
                double aberration = -0.005694 * Math.Cos((sun - lam) * D2R) / Math.Cos(beta);
                lon[PlanetSlots[k]] = Norm(lam + precession + dpsi + aberration);
            }
            return lon;
        }

        // Heliocentric rectangular coordinates (J2000 ecliptic) of Elements row 'row' at t centuries from J2000.
        private static double[] Helio(int row, double t)
        {
            double a = Elements[row, 0] + Elements[row, 1] * t;
            double e = Elements[row, 2] + Elements[row, 3] * t;
            double inc = (Elements[row, 4] + Elements[row, 5] * t) * D2R;
            double l = Elements[row, 6] + Elements[row, 7] * t;
            double peri = Elements[row, 8] + Elements[row, 9] * t;
            double node = (Elements[row, 10] + Elements[row, 11] * t) * D2R;
            double w = peri * D2R - node;
            double ma = Norm(l - peri) * D2R;
            double ea = ma + e * Math.Sin(ma);
            for (int i = 0; i < 10; i++)
            {
                ea -= (ea - e * Math.Sin(ea) - ma) / (1 - e * Math.Cos(ea));
            }
            double xp = a * (Math.Cos(ea) - e);
            double yp = a * Math.Sqrt(1 - e * e) * Math.Sin(ea);
            double cw = Math.Cos(w), sw = Math.Sin(w), cn = Math.Cos(node), sn = Math.Sin(node), ci = Math.Cos(inc);
            double x = (cw * cn - sw * sn * ci) * xp + (-sw * cn - cw * sn * ci) * yp;
            double y = (cw * sn + sw * cn * ci) * xp + (-sw * sn + cw * cn * ci) * yp;
            double z = sw * Math.Sin(inc) * xp + cw * Math.Sin(inc) * yp;
            if (row == 4 || row == 5)
            {
                // Main Jupiter-Saturn perturbations in longitude, then back from the equinox of date to J2000.
                double mj = (Elements[4, 6] - Elements[4, 8] + (Elements[4, 7] - Elements[4, 9]) * t) * D2R;
                double ms = (Elements[5, 6] - Elements[5, 8] + (Elements[5, 7] - Elements[5, 9]) * t) * D2R;
                double dl = row == 4
                    ? -0.332 * Math.Sin(2 * mj - 5 * ms - 67.6 * D2R) - 0.056 * Math.Sin(2 * mj - 2 * ms + 21 * D2R)
                        + 0.042 * Math.Sin(3 * mj - 5 * ms + 21 * D2R) - 0.036 * Math.Sin(mj - 2 * ms)
                        + 0.022 * Math.Cos(mj - ms) + 0.023 * Math.Sin(2 * mj - 3 * ms + 52 * D2R)
                        - 0.016 * Math.Sin(mj - 5 * ms - 69 * D2R)
                    : 0.812 * Math.Sin(2 * mj - 5 * ms - 67.6 * D2R) - 0.229 * Math.Cos(2 * mj - 4 * ms - 2 * D2R)
                        + 0.119 * Math.Sin(mj - 2 * ms - 3 * D2R) + 0.046 * Math.Sin(2 * mj - 6 * ms - 69 * D2R)
                        + 0.014 * Math.Sin(mj - 3 * ms + 32 * D2R);
                double rot = (dl - (5028.796195 * t + 1.1054348 * t * t) / 3600.0) * D2R;
                double xr = x * Math.Cos(rot) - y * Math.Sin(rot);
                y = x * Math.Sin(rot) + y * Math.Cos(rot);
                x = xr;
            }
            return new[] { x, y, z };
        }

        // Nutation in longitude (deg) and true obliquity (deg), main terms only.
        private static void Nutation(double t, out double dpsi, out double eps)
        {
            double om = (125.04452 - 1934.136261 * t) * D2R;
            double ls = 2 * (280.4665 + 36000.7698 * t) * D2R;
            double lm = 2 * (218.3165 + 481267.8813 * t) * D2R;
            dpsi = (-17.20 * Math.Sin(om) - 1.32 * Math.Sin(ls) - 0.23 * Math.Sin(lm) + 0.21 * Math.Sin(2 * om)) / 3600.0;
            double deps = (9.20 * Math.Cos(om) + 0.57 * Math.Cos(ls) + 0.10 * Math.Cos(lm) - 0.09 * Math.Cos(2 * om)) / 3600.0;
            eps = 23.4392911 - (46.8150 * t + 0.00059 * t * t - 0.001813 * t * t * t) / 3600.0 + deps;
        }

        // Rough Delta T = TT - UT in seconds.
        private static double DeltaT(double jd)
        {
            double y = 2000.0 + (jd - 2451545.0) / 365.25;
            if (y > 1955 && y < 2030)
            {
                double u = y - 2000.0;
                return 63.8 + 0.37 * u - 0.0081 * u * u;
            }
            double v = (y - 1820.0) / 100.0;
            return -20.0 + 32.0 * v * v;
        }

        private static double Norm(double deg)
        {
            deg %= 360.0;
            return deg < 0 ? deg + 360.0 : deg;
        }
    }
}
