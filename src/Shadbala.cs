/*
 * Computes, for each planet from Sun to Moon in enum order, the Sthana, Dig, Kaala, Naisargik,
 * Chesta and Drik values from the chart held in a BasicAstroFactors, and stores them with their
 * sum and that sum divided by 60. Construction fills fixed digit-indexed motion tables and keeps
 * the chart and the birth date. Compute must run before any getter or derived method, because the
 * result dictionaries stay null until it does. Compute calls the private Compute* methods once per
 * planet; some of them call each other again, such as the war correction re-running Sthana and Dig
 * for both planets. Public helpers then turn the stored values into ratios against fixed minimums,
 * ranks and two square-root figures.
 */
namespace HoroCalc202x
{

    using System;
    using System.Collections.Generic;
    using static HoroCalc202x.CalcManager;


    public class Shadbala
    {

        #region Variables

        /// <summary>
        /// Chart source for every position, sign, house, declination and time query; it is set only
        /// by the public constructor.
        /// </summary>
        private CalcManager.BasicAstroFactors Basics;

        /// <summary>
        /// Per-planet result stores, all null until the first Compute and then filled only for the
        /// planets its loop covers. The getters use the dictionary indexer, so any other planet
        /// raises KeyNotFoundException.
        /// </summary>
        private Dictionary<CalcManager.PlanetEnu, SthanaBala> _Sthana;

        /// <summary>
        /// Sum of the six components per planet, in the same units as the components; _TotalRupa
        /// holds the same sum divided by 60, unrounded.
        /// </summary>
        private Dictionary<CalcManager.PlanetEnu, double> _Total;

        private Dictionary<CalcManager.PlanetEnu, double> _DigBala;
        private Dictionary<CalcManager.PlanetEnu, double> _Chesta;
        private Dictionary<CalcManager.PlanetEnu, double> _Naisargik;
        private Dictionary<CalcManager.PlanetEnu, double> _Drik;
        private Dictionary<CalcManager.PlanetEnu, KaalaBala> _Kaala;
        private Dictionary<CalcManager.PlanetEnu, double> _TotalRupa;

        /// <summary>
        /// Tables read by GetMeanLongiOfPlanet. Row r is a decimal digit 0..9, and column c holds
        /// that digit's contribution at place value 10^(c-1) days, so column 1 is units and column
        /// 5 ten-thousands. Row 0 and column 0 are all zeros, so a zero digit adds nothing.
        /// </summary>
        private double[,] _SunMeanMotion;
        private double[,] _MarsMeanMotion;
        private double[,] _JupMeanMotion;
        private double[,] _SatMeanMotion;
        private double[,] _MerSheegroccha;
        private double[,] _VenSheegroccha;
        /// <summary>
        /// 8 × 8 matrices indexed by planet enum value 1..7. Row and column 0 are never written, so
        /// any lookup at index 0 reads 0. SetDrikBala allocates all three afresh on every call.
        /// </summary>
        private double[,] _DrishtiKendra;
        private double[,] _DrishtiMana;
        private double[,] _VisheshDrishtiMana;

        /// <summary>
        /// A copy of the birth date and clock time taken in the constructor; several methods read
        /// the time as Hour + Minute / 100, so 14:30 becomes 14.30 before conversion.
        /// </summary>
        private DateTime birthDate;


        /// <summary>
        /// Slot 0 holds Ascendant, and ComputeKaalaHora searches slots 1 to 7 only, so the seven
        /// planets sit at indices 1..7 in the order the hora count steps through.
        /// </summary>
        private PlanetEnu[] HoraBalaConst = { PlanetEnu.Ascendant, PlanetEnu.Sun, PlanetEnu.Venus, PlanetEnu.Mercury, PlanetEnu.Moon, PlanetEnu.Saturn, PlanetEnu.Jupiter, PlanetEnu.Mars };

        #endregion


        /// <summary>
        /// Fills the fixed tables only; the public constructor chains here through this() before
        /// storing the chart, so the tables exist before any Compute.
        /// </summary>
        private Shadbala()
        {
            _SunMeanMotion = new double[,] {
                {  0,    0,    0,     0,       0,       0 },
                {  0,   0.9856,    9.856,  98.5602,   265.6026,   136.0265 },
                {  0,  1.9712,   19.712, 197.1205,   171.2053,   272.0531 },
                {  0,  2.9568,   29.568, 295.6808,   76.808,   48.0796 },
                {  0,  3.9424,   39.424,  34.2411,  342.4106,   184.1062 },
                {  0,  4.928,    49.28,  132.8013,  248.0133,   320.1327 },
                {  0,  5.9136,   59.136,  231.3616,  153.6159,    96.1593 },
                {  0,  6.8992,   68.992,  329.9218,   59.2186,   232.1868 },
                {  0,  7.8848,   78.848,   68.4821,  324.8212,     8.2124 },
                {  0,  8.8704,   88.704,  167.0424,  230.4239,   144.2389 }};
            _MarsMeanMotion = new double[,] {
                {  0,  0,  0,  0,  0,  0 },
                {  0,  0.524,  5.24,  52.4,  164.02,  200.19},
                {  0,  1.048,  10.48,  104.8,  328.04,  40.39},
                {  0,  1.5721,  15.721,  157.21,  132.06,  240.58},
                {  0,  2.0961,  20.961,  209.61,  296.08,  80.78},
                {  0,  2.6201,  26.201,  262.01,  100.1,  280.97},
                {  0,  3.1441,  31.441,  314.41,  264.12,  121.16},
                {  0,  3.668,  36.68,  6.814,  68.14,  321.36},
                {  0,  4.192,  41.92,  59.22,  232.16,  161.55},
                {  0,  4.716,  47.16,  111.62,  36.17,  1.74}};
            _JupMeanMotion = new double[,] {
                {  0,    0,    0,     0,       0,       0 },
                {  0,  0.0831,    0.831,    8.31,     83.1,    110.96 },
                {  0,  0.16619,    1.6619,    16.619,    166.19,   221.96 },
                {  0,  0.24929,   2.4929,    24.929,   249.29,   332.89 },
                {  0,  0.33239,   3.3239,    33.239,   332.39,    83.85 },
                {  0,  0.4155,    4.155,     41.55,     55.48,    194.82 },
                {  0,  0.4986,    4.986,     49.86,    138.58,   305.78 },
                {  0,  0.5817,    5.817,     58.17,    221.67,    56.74 },
                {  0,  0.6658,    6.658,     66.58,    304.77,   167.71 },
                {  0,  0.7479,    7.479,     74.79,     27.86,   278.67 }};
            _SatMeanMotion = new double[,] {
                {  0,  0,  0,  0,  0,  0 },
                {  0,  0.033439,    0.33439,  3.3439,   33.439,  334.39 },
                {  0,  0.06688,    0.6688,  6.688,   66.88,  308.79 },
                {  0,  0.10032,    1.0032,  10.032,   100.32,  283.18 },
                {  0,  0.13376,    1.3376,  13.376,   133.76,  257.57 },
                {  0,  0.1672,    1.672,  16.72,   167.2,  231.97 },
                {  0,  0.200636,    2.00636,  20.0636,   200.636,  206.36 },
                {  0,  0.23408,    2.3408,  23.408,   234.08,  180.75 },
                {  0,  0.26751,    2.6751,  26.751,   267.51,  152.14 },
                {  0,  0.30095,    3.0095,  30.095,   300.95,  122.54 }};
            // The two sheeghrocca tables use the same digit-by-place layout but are read only by
            // GetSheegrocchaOfPlanets, for Mercury and Venus.
            _MerSheegroccha = new double[,] {
                {0, 0.0, 0, 0, 0, 0 },
                { 0, 4.0923,    40.923,     49.23,     132.32,   243.18 },
                { 0, 8.184,    81.84,     98.46,     264.64,   126.36 },
                { 0,  12.277,    122.77,     147.69,     36.95,      9.54 },
                { 0,  16.369,    163.69,     196.93,     169.27,   252.72 },
                { 0,  20.462,    204.62,     246.16,     301.59,    135.9 },
                { 0,  24.554,    245.54,     295.39,     73.908,    19.08 },
                { 0,  28.646,    286.46,     344.62,     206.34,    262.26 },
                { 0,  32.738,    327.38,     33.85,     338.5,    145.44 },
                { 0,  36.8309,   8.309,      83.09,     110.86,   28.63 }};
            _VenSheegroccha = new double[,] {
                {  0,   0.0, 0, 0, 0, 0 },
                {  0,  1.60215,  16.0215,  160.215,  162.15,  181.46 },
                {  0,  3.20429,  32.0429,  320.429,  324.29,    2.93 },
                {  0,   4.8060,  48.0600,  120.640,  126.44,  184.39 },
                {  0,    6.409,  64.0900,  280.860,  288.52,    5.86 },
                {  0,    8.010732,   80.10732,  81.07320,  90.7320,  187.32 },
                {  0,    9.61290,   96.1290,  241.2900,  252.880,    8.87 },
                {  0,    11.210,  112.1500,   41.5000,   55.020,  190.25 },
                {  0,    12.817,  128.1700,  201.7200,  217.170,   11.71 },
                {  0,    14.419318,  144.19318,  1.93180,  19.3180,  193.18 }};
        }

        /// <summary>
        /// Rebuilds every result from the current chart. Each call assigns fresh dictionaries, so a
        /// repeated call never meets a duplicate key and nothing from an earlier run survives.
        /// </summary>
        public void Compute()
        {
            if (_Sthana != null) { _Sthana.Clear(); }
            if (_Chesta != null) { _Chesta.Clear(); }
            if (_DigBala != null) { _DigBala.Clear(); }
            if (_Drik != null) { _Drik.Clear(); }
            if (_Kaala != null) { _Kaala.Clear(); }
            if (_Naisargik != null) { _Naisargik.Clear(); }
            if (_Total != null) { _Total.Clear(); }

            _Sthana = new Dictionary<PlanetEnu, SthanaBala>();
            _Chesta = new Dictionary<PlanetEnu, double>();
            _DigBala = new Dictionary<PlanetEnu, double>();
            _Drik = new Dictionary<PlanetEnu, double>();
            _Kaala = new Dictionary<PlanetEnu, KaalaBala>();
            _Naisargik = new Dictionary<PlanetEnu, double>();
            _Total = new Dictionary<PlanetEnu, double>();
            _TotalRupa = new Dictionary<PlanetEnu, double>();

            SthanaBala bal;
            // Iterates enum values from Sun up to the Moon, which assumes the seven planets occupy
            // consecutive values ending at the Moon.
            for (int pl = (int)PlanetEnu.Sun; pl <= (int)PlanetEnu.Moon; pl++)
            {
                // The whole Sthana struct is stored so that GetIshtaFala, GetKashtaFala and
                // GetPartOfMinSthana can read its parts later.
                bal = ComputeSthana((PlanetEnu)pl);
                _Sthana.Add((PlanetEnu)pl, bal);

                var dig = ComputeDig((PlanetEnu)pl);
                _DigBala.Add((PlanetEnu)pl, dig);

                // For a planet in war, ComputeKaala runs ComputeSthana and ComputeDig again for
                // both planets. ComputeDrik also rebuilds all three aspect matrices on each pass,
                // so one Compute repeats many chart queries.
                var kaala = ComputeKaala((PlanetEnu)pl);
                _Kaala.Add((PlanetEnu)pl, kaala);

                var nai = ComputeNaisargik((PlanetEnu)pl);
                _Naisargik.Add((PlanetEnu)pl, nai);

                // For the Sun, chesta equals its Ayan value, and for the Moon it equals its Paksha
                // value, so those figures enter total both here and inside kaala.Total.
                var chesta = ComputeChesta((PlanetEnu)pl);
                _Chesta.Add((PlanetEnu)pl, chesta);

                var drik = ComputeDrik((PlanetEnu)pl);
                _Drik.Add((PlanetEnu)pl, drik);

                // Example: Sthana 180, Dig 40, Kaala 150, Naisargik 60, Chesta 30 and Drik 5 give
                // 465, and 465 / 60 = 7.75 goes to _TotalRupa.
                var total = bal.Total + dig + kaala.Total + nai + chesta + drik;
                _Total.Add((PlanetEnu)pl, total);
                var totalRupa = total / 60;
                _TotalRupa.Add((PlanetEnu)pl, totalRupa);
            }
        }

        /// <summary>
        /// Geometric mean of the stored Uccha and chesta values: Uccha 40 and chesta 10 give
        /// sqrt(400) = 20. A negative product makes Math.Sqrt return NaN.
        /// </summary>
        public double GetIshtaFala(PlanetEnu pl)
        {
            return Math.Sqrt(this.GetSthana(pl).Uccha * this.GetChesta(pl));
        }

        /// <summary>
        /// Uses 60 minus each factor, so the result grows as Uccha and motional strength shrink.
        /// The Sun and Moon do not use their stored chesta here but values recomputed from the
        /// current positions.
        /// </summary>
        public double GetKashtaFala(PlanetEnu pl)
        {
            double asu_sun = 0.0;
            double asu_moon = 0.0;
            double motionalStrength = 0.0;
            // The Sun's longitude plus 90 plus the Ayanamsh position, wrapped, folded into 0..180
            // and divided by 3, so the value lies in 0..60. A wrapped 240 folds to 120 and gives
            // 40.
            asu_sun = Functions.Expunger360<double>(Basics.GetPlanetPos(PlanetEnu.Sun) + 90 + Basics.GetPlanetPos(PlanetEnu.Ayanamsh));
            if (asu_sun > 180)
                asu_sun = 360 - asu_sun;
            asu_sun = asu_sun / 3;

            // The Moon's lead over the Sun, folded the same way: 200 ahead becomes 160 and gives
            // 53.33.
            asu_moon = Functions.Expunger360<double>(Basics.GetPlanetPos(PlanetEnu.Moon) - Basics.GetPlanetPos(PlanetEnu.Sun));
            if (asu_moon > 180)
                asu_moon = 360 - asu_moon;
            asu_moon = asu_moon / 3;

            if (pl == PlanetEnu.Sun) { motionalStrength = asu_sun; }
            else if (pl == PlanetEnu.Moon) { motionalStrength = asu_moon; }
            else { motionalStrength = GetChesta(pl); }


            // Example: Uccha 30 and motional strength 15 give sqrt(30 × 45) ≈ 36.74.
            return Math.Sqrt((60.0 - this.GetSthana(pl).Uccha) * (60.0 - motionalStrength));
        }

        /// <summary>
        /// Ratio of the stored total to a fixed per-planet minimum, where a value above 1 means the
        /// total exceeds that minimum; a Sun total of 468 gives 468 / 390 = 1.2. A planet outside
        /// the switch keeps min_reqd at 0, but GetTotal throws KeyNotFoundException first for any
        /// planet Compute did not store.
        /// </summary>
        public double GetPartOfMinTotal(PlanetEnu pl)
        {
            double min_reqd = 0.0;
            switch (pl)
            { case PlanetEnu.Sun: min_reqd = 390; break;
                case PlanetEnu.Jupiter: min_reqd = 390; break; 
                case PlanetEnu.Mars: min_reqd = 300; break;
                case PlanetEnu.Saturn: min_reqd = 300; break;
                case PlanetEnu.Mercury: min_reqd = 420; break;
                case PlanetEnu.Venus: min_reqd = 330; break;
                case PlanetEnu.Moon: min_reqd = 360; break;
            }
            return this.GetTotal(pl) / min_reqd;

        }
        /// <summary>
        /// Same quotient as _TotalRupa but rounded to two decimals, so 400 gives 6.67 here.
        /// </summary>
        public double GetPlanetShadbalaRupa(PlanetEnu pl)
        {
            return Math.Round(this.GetTotal(pl) / 60, 2);
        }

        /// <summary>
        /// Same pattern against the Sthana total: Mars with 120 gives 120 / 96 = 1.25.
        /// </summary>
        public double GetPartOfMinSthana(PlanetEnu pl)
        {
            double min_reqd = 0.0;
            switch (pl)
            { case PlanetEnu.Sun: min_reqd = 165; break;
                case PlanetEnu.Jupiter: min_reqd = 165; break; 
                case PlanetEnu.Mars: min_reqd = 96; break;
                case PlanetEnu.Saturn: min_reqd = 96; break;
                case PlanetEnu.Mercury: min_reqd = 165 ; break;
                case PlanetEnu.Venus: min_reqd = 133; break;
                case PlanetEnu.Moon: min_reqd = 133; break;	
            }
            return this.GetSthana(pl).Total / min_reqd;

        }

        /// <summary>
        /// Same pattern against Dig, which ComputeDig keeps within 0..60, so Venus and the Moon,
        /// with a minimum of 50, can reach at most 1.2.
        /// </summary>
        public double GetPartOfMinDig(PlanetEnu pl)
        {
            double min_reqd = 0.0;
            switch (pl)
            { case PlanetEnu.Sun: min_reqd = 35; break;
                case PlanetEnu.Jupiter: min_reqd = 35; break; 
                case PlanetEnu.Mars: min_reqd =30; break;
                case PlanetEnu.Saturn: min_reqd = 30; break;
                case PlanetEnu.Mercury: min_reqd = 35; break;
                case PlanetEnu.Venus: min_reqd = 50; break;
                case PlanetEnu.Moon: min_reqd = 50; break;	
            }
            return this.GetDig(pl) / min_reqd;
        }
        /// <summary>
        /// Same pattern against the stored Kaala total, which includes the Yuddha correction, so a
        /// war can push the ratio up or down.
        /// </summary>
        public double GetPartOfMinKaala(PlanetEnu pl)
        {
            double min_reqd = 0.0;
            switch (pl)
            {
                case PlanetEnu.Sun: min_reqd = 112; break;
                case PlanetEnu.Jupiter: min_reqd = 112; break;
                case PlanetEnu.Mars: min_reqd = 67; break;
                case PlanetEnu.Saturn: min_reqd = 67; break;
                case PlanetEnu.Mercury: min_reqd = 112; break;
                case PlanetEnu.Venus: min_reqd = 100; break;
                case PlanetEnu.Moon: min_reqd = 100; break;
            }
            return this.GetKaala(pl).Total / min_reqd;
        }

        /// <summary>
        /// Same pattern against the stored chesta; for the Sun this is its Ayan value and for the
        /// Moon its Paksha value.
        /// </summary>
        public double GetPartOfMinChesta(PlanetEnu pl)
        {
            double min_reqd = 0.0;
            switch (pl)
            {
                case PlanetEnu.Sun: min_reqd = 50; break;
                case PlanetEnu.Jupiter: min_reqd = 50; break;
                case PlanetEnu.Mars: min_reqd = 40; break;
                case PlanetEnu.Saturn: min_reqd = 40; break;
                case PlanetEnu.Mercury: min_reqd = 50; break;
                case PlanetEnu.Venus: min_reqd = 30; break;
                case PlanetEnu.Moon: min_reqd = 30; break;
            }
            return this.GetChesta(pl) / min_reqd;
        }
        /// <summary>
        /// Reads only the Ayan part of the stored Kaala struct; because Ayan can exceed 60 for the
        /// Sun, its ratio against 30 can exceed 2.
        /// </summary>
        public double GetPartOfMinAyan(PlanetEnu pl)
        {
            double min_reqd = 0.0;
            switch (pl)
            { 
                case PlanetEnu.Sun: min_reqd = 30; break;
                case PlanetEnu.Jupiter: min_reqd = 30; break;
                case PlanetEnu.Mars: min_reqd = 20; break;
                case PlanetEnu.Saturn: min_reqd = 20; break;
                case PlanetEnu.Mercury: min_reqd = 30; break;
                case PlanetEnu.Venus: min_reqd = 40; break;
                case PlanetEnu.Moon: min_reqd = 40; break;
            }
            return this.GetKaala(pl).Ayan / min_reqd;
        }
        /// <summary>
        /// Rank is 1 plus the number of other planets with a strictly larger total, so equal totals
        /// share a rank and the following rank is skipped: totals 400, 400 and 350 rank 1, 1 and 3.
        /// The loop covers the same enum range as Compute.
        /// </summary>
        public int GetPlanetRank(PlanetEnu pl)
        {
            int pl_rank = 1;
            for (var i = PlanetEnu.Sun; i <= PlanetEnu.Moon; i++)
            {
                if (i != pl)
                {
                    if (GetTotal(i) > GetTotal(pl))
                    {
                        pl_rank++;
                    }
                }
            }
            return pl_rank;
        }
        /// <summary>
        /// Stores the chart and takes the birth date once; DateTime is a value type, so later
        /// changes to the birth details do not reach birthDate.
        /// </summary>
        public Shadbala(BasicAstroFactors basic) : this()
        {
            this.Basics = basic;
            this.birthDate = basic.CalcBase.BirthDetails.GetBirthDate();
        }

        #region Getters

        /// <summary>
        /// Each getter indexes its dictionary directly. Before Compute the field is null and the
        /// call throws NullReferenceException; afterwards a planet Compute did not cover throws
        /// KeyNotFoundException.
        /// </summary>
        public double GetNaisargik(PlanetEnu planet)
        {
            return _Naisargik[planet];
        }

        public double GetDrik(PlanetEnu planet)
        {
            return _Drik[planet];
        }

        public double GetTotal(PlanetEnu planet)
        {
            return _Total[planet];
        }

        public double GetTotalRupa(PlanetEnu planet)
        {
            return _TotalRupa[planet];
        }

        public SthanaBala GetSthana(PlanetEnu planet)
        {
            return _Sthana[planet];
        }

        public KaalaBala GetKaala(PlanetEnu planet)
        {
            return _Kaala[planet];
        }

        public double GetChesta(PlanetEnu planet)
        {
            return _Chesta[planet];
        }
        public double GetDig(PlanetEnu planet)
        {
            return _DigBala[planet];
        }

        #endregion

        #region ComputeMethods 

        /// <summary>
        /// Adds the ordinary and special aspect values in this planet's row that come from listed
        /// benefics, subtracts those from listed malefics, and divides by 4. Example: benefic
        /// aspects 40 and special 15 against malefic aspects 20 give (55 - 20) / 4 = 8.75.
        /// </summary>
        private double ComputeDrik(CalcManager.PlanetEnu pl)
        {
            double d_per_s = 0.0;
            double d_per_v = 0.0;
            double d_mul = 0.0;
            double d_ksha = 0.0;
            bool mercuryIsBenefic;
            // Slot 0 of both arrays is never set, and unfilled slots stay 0. The summing loops
            // then read column 0 of the matrices, which is never written, so those slots add
            // nothing.
            int[] benefics = new int[5];
            int[] malefics = new int[6];

            // The matrices depend only on the chart but are rebuilt here for every planet, before
            // the benefic tests read positions.
            SetDrikBala();
            var moonIsBenefic = IsCondBenefic(PlanetEnu.Moon);
            mercuryIsBenefic = IsCondBenefic(PlanetEnu.Mercury);

            // The four cases differ only in where the values 7 and 2 go: 7 follows the Moon's
            // status and 2 follows Mercury's, while 5 and 3 are always benefic and 1, 4 and 6
            // always malefic.
            if (moonIsBenefic && mercuryIsBenefic)
            {
                benefics[1] = 7;
                benefics[2] = 2;
                benefics[3] = 5;
                benefics[4] = 3;
                malefics[1] = 1;
                malefics[2] = 4;
                malefics[3] = 6;
            }
            if ((moonIsBenefic == false) && mercuryIsBenefic)
            {
                benefics[1] = 2;
                benefics[2] = 5;
                benefics[3] = 3;
                malefics[1] = 1;
                malefics[2] = 4;
                malefics[3] = 6;
                malefics[4] = 7;
            }
            if (moonIsBenefic && (mercuryIsBenefic == false))
            {
                benefics[1] = 7;
                benefics[2] = 5;
                benefics[3] = 3;
                malefics[1] = 1;
                malefics[2] = 4;
                malefics[3] = 6;
                malefics[4] = 2;
            }
            if ((moonIsBenefic == false) && (mercuryIsBenefic == false))
            {
                benefics[1] = 5;
                benefics[2] = 3;
                malefics[1] = 1;
                malefics[2] = 4;
                malefics[3] = 6;
                malefics[4] = 2;
                malefics[5] = 7;
            }

            // Benefic lists fill at most four slots and malefic lists at most five, which sets
            // these loop bounds. Row pl1 is the planet being scored and column pl2 the other
            // planet.
            for (int s = 1; s <= 4; s++)
            {
                int pl1 = (int)pl;
                int pl2 = benefics[s];
                d_per_s += _DrishtiMana[pl1, pl2];
            }
            for (int z = 1; z <= 4; z++)
            {
                int pl1 = (int)pl;
                int pl2 = benefics[z];
                d_per_v += _VisheshDrishtiMana[pl1, pl2];
            }
            for (int x = 1; x <= 5; x++)
            {
                int pl1 = (int)pl;
                int pl2 = malefics[x];
                d_ksha += _DrishtiMana[pl1, pl2];
            }
            for (int u = 1; u <= 5; u++)
            {
                int pl1 = (int)pl;
                int pl2 = malefics[u];
                d_mul += _VisheshDrishtiMana[pl1, pl2];
            }
            return (d_per_s + d_per_v - (d_ksha + d_mul)) / 4;
        }

        /// <summary>
        /// Only the Moon and Mercury can return true; any other planet gets false. The Moon counts
        /// as benefic when it lies 0 to 180 degrees ahead of the Sun.
        /// </summary>
        private bool IsCondBenefic(CalcManager.PlanetEnu pl)
        {
            bool IsBenefic = false;
            if (pl == CalcManager.PlanetEnu.Moon)
            {
                if (Functions.Expunger360<double>(Basics.GetPlanetPos(PlanetEnu.Moon) - Basics.GetPlanetPos(PlanetEnu.Sun)) <= 180.0)
                {
                    IsBenefic = true;
                }
            }

            else if (pl == PlanetEnu.Mercury)
            {
                // Mercury first becomes benefic through exaltation, own house, a shared sign with
                // Jupiter or Venus, or Jupiter's aspect; the tests below can then cancel that.
                if ((Basics.IsPlanetExalted(pl)) || (Basics.IsPlanetInOwnHouse(pl)) || Basics.GetPlanetSign(PlanetEnu.Jupiter) == Basics.GetPlanetSign(PlanetEnu.Mercury) ||
                    Basics.GetPlanetSign(PlanetEnu.Mercury) == Basics.GetPlanetSign(PlanetEnu.Venus) || Basics.IsPlanetAspecting(PlanetEnu.Jupiter, PlanetEnu.Mercury))
                {
                    IsBenefic = true;
                }
                // Each cancelling test measures how far Mercury is ahead of the other body after
                // wrapping, so only 0 to 1 degree ahead counts. Mercury half a degree behind gives
                // 359.5 and leaves the status unchanged.
                if (Functions.Expunger360<double>(Basics.GetPlanetPos(PlanetEnu.Mercury) - Basics.GetPlanetPos(PlanetEnu.Sun)) <= 1)
                {
                    IsBenefic = false;
                }
                if (Functions.Expunger360<double>(Basics.GetPlanetPos(PlanetEnu.Mercury) - Basics.GetPlanetPos(PlanetEnu.Mars)) <= 1)
                {
                    IsBenefic = false;
                }
                if (Functions.Expunger360<double>(Basics.GetPlanetPos(PlanetEnu.Mercury) - Basics.GetPlanetPos(PlanetEnu.Saturn)) <= 1)
                {
                    IsBenefic = false;
                }
                if (Functions.Expunger360<double>(Basics.GetPlanetPos(PlanetEnu.Mercury) - Basics.GetPlanetPos(PlanetEnu.Rahu)) <= 1)
                {
                    IsBenefic = false;
                }
                if (Functions.Expunger360<double>(Basics.GetPlanetPos(PlanetEnu.Mercury) - Basics.GetPlanetPos(PlanetEnu.Ketu)) <= 1)
                {
                    IsBenefic = false;
                }
            }
            return IsBenefic;
        }
        /// <summary>
        /// Fills three matrices: the angle of each planet ahead of each other planet, an aspect
        /// value from that angle, and a special extra for columns 4, 5 and 6.
        /// </summary>
        private void SetDrikBala()
        {
            _DrishtiKendra = new double[8, 8];
            _DrishtiMana = new double[8, 8];
            _VisheshDrishtiMana = new double[8, 8];
            for (var i = 1; i <= 7; i++)
            {
                for (var j = 1; j <= 7; j++)
                {
                    // Diagonal entries stay 0, which the angle rules below map to an aspect of 0.
                    if (i != j)
                        _DrishtiKendra[i, j] = Functions.Expunger360<double>(Basics.GetPlanetPos((PlanetEnu)i) - Basics.GetPlanetPos((PlanetEnu)j));
                }
            }
            for (var i = 1; i <= 7; i++)
            {
                for (var j = 1; j <= 7; j++)
                {
                    double per = _DrishtiKendra[i, j];
                    // A continuous piecewise rule over the angle: it rises from 0 at 30 to 15 at
                    // 60 and 45 at 90, falls to 30 at 120 and 0 at 150, peaks at 60 at 180, then
                    // falls linearly back to 0 at 300. For example, 240 gives (300 - 240) / 2 =
                    // 30.
                    if (per <= 30 || per >= 300)
                        _DrishtiMana[i, j] = 0;
                    else if (per > 30 && per <= 60)
                        _DrishtiMana[i, j] = (per - 30) / 2;
                    else if (per > 60 && per <= 90)
                        _DrishtiMana[i, j] = 15 + (per - 60);
                    else if (per > 90 && per <= 120)
                        _DrishtiMana[i, j] = ((120 - per) / 2) + 30;
                    else if (per > 120 && per <= 150)
                        _DrishtiMana[i, j] = 150 - per;
                    else if (per > 150 && per <= 180)
                        _DrishtiMana[i, j] = (per - 150) * 2;
                    else if (per > 180 && per <= 300)
                        _DrishtiMana[i, j] = (300 - per) / 2;
                }
            }
            // Only columns 4, 5 and 6 get special values, each a flat 15, 30 or 45 inside its two
            // windows with inclusive ends; every other cell stays 0 from allocation.
            for (var i = 1; i <= 7; i++)
            {
                for (var j = 4; j <= 6; j++)
                {
                    switch (j)
                    {
                        case 4:
                            {
                                double per = _DrishtiKendra[i, j];
                                if ((per >= 90 && per <= 120) || (per >= 210 && per <= 240))
                                    _VisheshDrishtiMana[i, j] = 15;
                                break;
                            }

                        case 5:
                            {
                                double per = _DrishtiKendra[i, j];
                                if ((per >= 120 && per <= 150) || (per >= 240 && per <= 270))
                                    _VisheshDrishtiMana[i, j] = 30;
                                break;
                            }

                        case 6:
                            {
                                double per = _DrishtiKendra[i, j];
                                if ((per >= 60 && per <= 90) || (per >= 270 && per <= 300))
                                    _VisheshDrishtiMana[i, j] = 45;
                                break;
                            }
                    }
                }
            }
        }
        /// <summary>
        /// The Sun and Moon reuse temporal values, while the others divide the reduced kendra,
        /// which lies in 0..180, by 3, so their result lies in 0..60.
        /// </summary>
        private double ComputeChesta(PlanetEnu pl)
        {
            switch (pl)
            {
                case PlanetEnu.Sun: return this.ComputeKaalaAyan(pl);
                case PlanetEnu.Moon: return this.ComputeKaalaPaksha(pl);
                default: return this.ComputeReducedChesta(pl) / 3.0;
            }
        }

        /// <summary>
        /// Folds the kendra into 0..180, so 270 becomes 90 and ComputeChesta returns 30.
        /// GetChestaKendra runs up to twice, recomputing the interval and both longitudes each
        /// time.
        /// </summary>
        private double ComputeReducedChesta(PlanetEnu pl)
        {
            if (GetChestaKendra(pl) <= 180)
                return GetChestaKendra(pl);
            else
                return 360 - GetChestaKendra(pl);
        }

        /// <summary>
        /// Chains the day count into the sheeghrocca and mean-longitude lookups, then measures the
        /// sheeghrocca's lead over the average of the mean and true longitudes.
        /// </summary>
        private double GetChestaKendra(PlanetEnu pl)
        {
            double avgLong, trueLong;
            double days = GetChestaInterval();
            double shighrocchaa = GetSheegrocchaOfPlanets(days, pl);
            double meanLong = GetMeanLongiOfPlanet(days, pl);
            trueLong = Basics.GetPlanetPos(pl);
            // The two longitudes are averaged without wrapping, and only the final difference is
            // wrapped. Sheeghrocca 100, mean 40 and true 60 give an average of 50 and a kendra of
            // 50.
            avgLong = (meanLong + trueLong) / 2;
            return Functions.Expunger360<double>(shighrocchaa - avgLong);

        }

        /// <summary>
        /// Adds the tabulated motion for each decimal digit of the day count, the one-day motion
        /// times the leftover fraction, and a fixed offset per planet. Example: 12345.6 days gives
        /// digits 1, 2, 3, 4 and 5, read from columns 5 down to 1, and a fraction of about 0.6.
        /// </summary>
        private double GetMeanLongiOfPlanet(double days, PlanetEnu pl)
        {
            double remainder, dayFraction;
            int tenThousands = 0;
            int thousands = 0;
            int hundreds = 0;
            int tens = 0;
            int units = 0;

            // A value of 100000 or more gives tenThousands of 10 or above, past the ten rows of every
            // table, and throws IndexOutOfRangeException. A negative value leaves every digit at 0
            // and dayFraction negative, so the one-day motion is extrapolated backwards.
            remainder = days;
            if (remainder >= 10000)
            {
                tenThousands = (int)(remainder / 10000.0);
                remainder = remainder - (tenThousands * 10000);
            }
            if (remainder >= 1000)
            {
                thousands = (int)(remainder / 1000.0);
                remainder = remainder - (thousands * 1000);
            }
            if (remainder >= 100)
            {
                hundreds = (int)(remainder / 100.0);
                remainder = remainder - (hundreds * 100);
            }
            if (remainder >= 10)
            {
                tens = (int)(remainder / 10.0);
                remainder = remainder - (tens * 10);
            }
            // Uses a strict ">" while the sheeghrocca version uses ">=". A remainder of exactly 1
            // therefore leaves units at 0 and dayFraction at 1, which adds the same one-day motion
            // either way.
            if (remainder > 1)
            {
                units = (int)Math.Floor(remainder);

            }
            if (tens > 9)
            {
                tens = 9;
            }
            dayFraction = (remainder - units);
            // Mercury and Venus share the Sun's table. The Moon and any other planet get 0.0, and
            // ComputeChesta never asks here for the Moon.
            switch (pl)
            {
                case PlanetEnu.Sun:
                case PlanetEnu.Mercury:
                case PlanetEnu.Venus:
                    {
                        return Functions.Expunger360<double>(Functions.Expunger360<double>(_SunMeanMotion[tenThousands, 5] + _SunMeanMotion[thousands, 4] + _SunMeanMotion[hundreds, 3] + _SunMeanMotion[tens, 2] + _SunMeanMotion[units, 1] + (_SunMeanMotion[1, 1] * dayFraction)) + 257.4568);
                    }
                case PlanetEnu.Jupiter:
                    {
                        // The year term moves the offset with the birth year: a 2000 birth
                        // subtracts 0.0067 × 100 = 0.67, and a 1900 birth subtracts nothing.
                        return Functions.Expunger360<double>(Functions.Expunger360<double>(_JupMeanMotion[tenThousands, 5] + (_JupMeanMotion[thousands, 4]) + (_JupMeanMotion[hundreds, 3]) + (_JupMeanMotion[tens, 2]) + (_JupMeanMotion[units, 1]) + (_JupMeanMotion[1, 1] * dayFraction)) + 220.04 - 3.33 - 0.0067 * (birthDate.Year - 1900));
                    }
                case PlanetEnu.Mars:
                    {
                        return Functions.Expunger360<double>(Functions.Expunger360<double>(_MarsMeanMotion[tenThousands, 5] + (_MarsMeanMotion[thousands, 4]) + (_MarsMeanMotion[hundreds, 3]) + (_MarsMeanMotion[tens, 2]) + (_MarsMeanMotion[units, 1]) + (_MarsMeanMotion[1, 1] * dayFraction)) + 270.22);
                    }
                case PlanetEnu.Saturn:
                    {
                        // Saturn's year term adds instead: a 2000 birth adds 0.001 × 100 = 0.1 to
                        // the fixed offset.
                        return Functions.Expunger360<double>(Functions.Expunger360<double>(_SatMeanMotion[tenThousands, 5] + (_SatMeanMotion[thousands, 4]) + (_SatMeanMotion[hundreds, 3]) + (_SatMeanMotion[tens, 2]) + (_SatMeanMotion[units, 1]) + (_SatMeanMotion[1, 1] * dayFraction)) + 236.74 + 5.0 + 0.001 * (birthDate.Year - 1900));
                    }

                default:
                    return 0.0;
            }
        }

        /// <summary>
        /// Uses the same digit decomposition as GetMeanLongiOfPlanet, but indexes the Mercury and
        /// Venus sheeghrocca tables. The Sun call takes the undivided day count.
        /// </summary>
        private double GetSheegrocchaOfPlanets(double days, PlanetEnu pl)
        {
            double remainder;
            int tenThousands = 0;
            int thousands = 0;
            int hundreds = 0;
            int tens = 0;
            int units = 0;
            remainder = days;
            if (remainder >= 10000)
            {
                tenThousands = (int)(remainder / 10000.0);
                remainder = remainder - (tenThousands * 10000);
            }
            if (remainder >= 1000)
            {
                thousands = (int)(remainder / 1000.0);
                remainder = remainder - (thousands * 1000);
            }


            if (remainder >= 100)
            {
                hundreds = (int)(remainder / 100.0);
                remainder = remainder - (hundreds * 100);
            }
            if (remainder >= 10)
            {
                tens = (int)(remainder / 10.0);
                remainder = remainder - (tens * 10);
            }
            if (remainder >= 1)
            {
                units = (int)Math.Floor(remainder);
            }
            if (tens > 9)
            {
                tens = 9;
            }
            double dayFraction = remainder - units;
            // Mars, Jupiter and Saturn take the Sun's mean longitude for the same day count, while
            // Mercury and Venus read their own tables.
            switch (pl)
            {
                case PlanetEnu.Mars:
                case PlanetEnu.Jupiter:
                case PlanetEnu.Saturn:
                    {
                        return GetMeanLongiOfPlanet(days, PlanetEnu.Sun);
                    }
                case PlanetEnu.Mercury:
                    {
                        // Mercury and Venus add their own fixed offsets and year terms; a 2000
                        // birth shifts Mercury's by -0.133 and Venus's by -0.01.
                        return Functions.Expunger360<double>(Functions.Expunger360<double>(_MerSheegroccha[tenThousands, 5] + (_MerSheegroccha[thousands, 4]) + (_MerSheegroccha[hundreds, 3]) + (_MerSheegroccha[tens, 2]) + (_MerSheegroccha[units, 1]) + (_MerSheegroccha[1, 1] * dayFraction)) + 164 + 6.67 - 0.00133 * (birthDate.Year - 1900));
                    }
                case PlanetEnu.Venus:
                    {
                        return Functions.Expunger360<double>(Functions.Expunger360<double>(_VenSheegroccha[tenThousands, 5] + (_VenSheegroccha[thousands, 4]) + (_VenSheegroccha[hundreds, 3]) + (_VenSheegroccha[tens, 2]) + (_VenSheegroccha[units, 1]) + (_VenSheegroccha[1, 1] * dayFraction)) + 328.51 - 5.00 - 0.0001 * (birthDate.Year - 1900));
                    }

                default:
                    return 0.0;
            }
        }

        /// <summary>
        /// Returns a day count from a fixed epoch year of 1900, with the clock time moved by the
        /// birth longitude's distance from a fixed longitude. It feeds both lookups in
        /// GetChestaKendra.
        /// </summary>
        private double GetChestaInterval()
        {
            double addDate;
            double time = 0.0;
            // Degrees and minutes are packed as LongDeg + LongMT / 100 before DegToDec converts
            // them, so 77° 30' is passed as 77.30.
            var long_per = Functions.DegToDec(this.Basics.CalcBase.BirthDetails.LongDeg + this.Basics.CalcBase.BirthDetails.LongMT / 100.0);
            // The first case needs an exact floating-point match. Otherwise the time is moved by
            // the longitude difference divided by 15, because the sky turns 15 degrees per hour,
            // so a longitude 15 degrees east moves the time back one hour.
            if (long_per == 75.83333333333333)
            {
                addDate = 0.0;
                time = Functions.DegToDec(birthDate.Hour + birthDate.Minute / 100.0);
            }
            else if (long_per > 75.83333333333333)
            {
                addDate = (long_per - 75.83333333333333) / 15;
                time = Functions.DegToDec(birthDate.Hour + birthDate.Minute / 100.0) - addDate;
            }
            else if (long_per < 75.83333333333333)
            {
                addDate = (75.83333333333333 - long_per) / 15;
                time = Functions.DegToDec(birthDate.Hour + birthDate.Minute / 100.0) + addDate;
            }
            double dblTMonth = time / 24;
            // Whole years since 1900 times Functions.YEARSPAN, plus the day-of-year offset and the
            // fraction of a day. 3 January contributes 2 - 1 = 1 whole day, and 1 January
            // contributes -1.
            return (birthDate.Year - 1900) * Functions.YEARSPAN + (birthDate.Subtract(new DateTime(birthDate.Year, 1, 1)).Days - 1) + dblTMonth;

        }

        /// <summary>
        /// Fixed values of 60 × n / 7, with n running from 1 for Saturn to 7 for the Sun; any other
        /// planet gets 0.
        /// </summary>
        private double ComputeNaisargik(PlanetEnu pl)
        {
            switch (pl)
            {
                case PlanetEnu.Saturn: return 8.571428571428571;

                case PlanetEnu.Mars: return 17.142857142857142;

                case PlanetEnu.Mercury: return 25.71428571428571;

                case PlanetEnu.Jupiter: return 34.285714285714285;

                case PlanetEnu.Venus: return 42.85714285714286;

                case PlanetEnu.Moon: return 51.42857142857142;

                case PlanetEnu.Sun: return 60;

                default: return 0;
            }
        }
        
        /// <summary>
        /// Yuddha is computed last because ComputeKaalaYuddha reads the parts already stored in
        /// res; computing it earlier would feed it zeros.
        /// </summary>
        private KaalaBala ComputeKaala(PlanetEnu pl)
        {
            KaalaBala res = new KaalaBala();

            res.Ayan = ComputeKaalaAyan(pl);
            res.Hora = ComputeKaalaHora(pl);
            res.Natonnat = ComputeKaalaNatonnat(pl);
            res.Paksha = ComputeKaalaPaksha(pl);
            res.Tribhag = ComputeKaalaTribhag(pl);
            res.Vaara = ComputeKaalaVaara(pl);
            res.Maasa = ComputeKaalaMaasa(pl);
            res.Varsha = ComputeKaalaVarsha(pl);
            res.Yuddha = ComputeKaalaYuddha(pl, res);
            res.Total = res.Ayan + res.Hora + res.Natonnat + res.Paksha + res.Tribhag + res.Vaara + res.Yuddha + res.Maasa + res.Varsha;

            return res;
        }

        /// <summary>
        /// Builds a Transit for the Sun with the arguments 1 and 5, reads the weekday of the date
        /// in its result, and gives 15 when that weekday's lord is this planet. A new Transit is
        /// built on every call.
        /// </summary>
        private double ComputeKaalaVarsha(PlanetEnu pl)
        {
            Transit tr = new Transit(PlanetEnu.Sun, 1, 5, this.Basics);
            DayOfWeek wd = tr.GetResult().CalcBase.BirthDetails.GetBirthDate().DayOfWeek;

            if (this.Basics.GetWeekdayLord(wd) == pl)
            {
                return 15;
            }
            return 0;
        }

        /// <summary>
        /// Floor(Sun / 30) × 30 is the start of the Sun's current 30-degree sign, so 47.3 gives 30.
        /// The weekday of the resulting Transit date decides who gets 30.
        /// </summary>
        private double ComputeKaalaMaasa(PlanetEnu pl)
        {
            Transit tr = new Transit(PlanetEnu.Sun, Math.Floor(Basics.GetPlanetPos(PlanetEnu.Sun) / 30) * 30, 1, this.Basics);
            DayOfWeek wd = tr.GetResult().CalcBase.BirthDetails.GetBirthDate().DayOfWeek;

            if (this.Basics.GetWeekdayLord(wd) == pl)
            {
                return 30;
            }
            return 0;
        }

        /// <summary>
        /// Returns 0 for the Sun, the Moon and any planet not in war. Otherwise it returns a signed
        /// correction built from both planets' summed strengths.
        /// </summary>
        private double ComputeKaalaYuddha(PlanetEnu pl, KaalaBala kaala)
        {
            int i;
            bool inWar = false;
            PlanetEnu opponent = PlanetEnu.Ascendant;
            if (pl == PlanetEnu.Sun || pl == PlanetEnu.Moon)
            {
                return 0;
            }
            // Scans enum values 2 to 6 using an unwrapped absolute difference, so longitudes 359.5
            // and 0.2 are 359.3 apart and not in war. If several match, the last one in scan order
            // becomes the opponent.
            for (i = 2; i <= 6; i++)
            {
                if (i != (int)pl && Math.Abs(Basics.GetPlanetPos(pl) - Basics.GetPlanetPos((PlanetEnu)i)) <= 1.0)
                {
                    inWar = true;
                    opponent = (PlanetEnu)i;
                }
            }

            double q1, q2, diff;
            if (inWar)
            {
                // q1 and q2 sum the same components for both planets, except ayana and war
                // strength. The result is only the correction |q1 - q2| / bimba.
                q1 = kaala.Natonnat + kaala.Paksha + kaala.Tribhag + kaala.Varsha + kaala.Maasa + kaala.Vaara + kaala.Hora + ComputeSthana(pl).Total + ComputeDig(pl);
                q2 = ComputeKaalaNatonnat(opponent) + ComputeKaalaPaksha(opponent) + ComputeKaalaTribhag(opponent) + ComputeKaalaVarsha(opponent) + ComputeKaalaMaasa(opponent) + ComputeKaalaVaara(opponent) + ComputeKaalaHora(opponent) + ComputeSthana(opponent).Total + ComputeDig(opponent);

                var pos = Basics.GetPlanetPos(pl);
                var pos2 = Basics.GetPlanetPos(opponent);

                // Positive when this planet has the smaller longitude and negative otherwise.
                // Example: q1 300 and q2 250 with Mars's 9.4 give 50 / 9.4 ≈ 5.32.
                if (pos < pos2)
                {
                    diff = Math.Abs(q1 - q2) / GetBimbaPariman(pl);
                }
                else
                {
                    diff = -(Math.Abs(q1 - q2) / GetBimbaPariman(pl));
                }
                return diff;
            }
            else
                return 0;
        }

        /// <summary>
        /// Returns 0 for the Sun, the Moon and any other planet outside the switch;
        /// ComputeKaalaYuddha returns before dividing for the Sun and Moon.
        /// </summary>
        public double GetBimbaPariman(PlanetEnu pl)
        {
            double bimba = 0.0;
            switch (pl)
            {
                case PlanetEnu.Mars: bimba = 9.4; break;
                case PlanetEnu.Mercury: bimba = 6.6; break;
                case PlanetEnu.Jupiter: bimba = 190.4; break;
                case PlanetEnu.Venus: bimba = 16.6; break;
                case PlanetEnu.Saturn: bimba = 158; break;
            }
            return bimba;
        }

        /// <summary>
        /// Gives 45 only to the lord of the birth date's weekday, as returned by GetWeekdayLord.
        /// </summary>
        private double ComputeKaalaVaara(PlanetEnu pl)
        {
            if (Basics.GetWeekdayLord(birthDate.DayOfWeek) == pl)
            {
                return 45;
            }
            else return 0;
        }

        /// <summary>
        /// Jupiter always gets 60. In each third of the day or night one other planet gets 60:
        /// Mercury, Sun and Saturn by day, and Moon, Venus and Mars by night.
        /// </summary>
        private double ComputeKaalaTribhag(PlanetEnu pl)
        {
            if (pl == PlanetEnu.Jupiter)
            {
                return 60;
            }

            // When GetTribhaga matches no range it returns 0, none of these branches fire, and
            // only Jupiter scores.
            Tribhaga tip = GetTribhaga();
            if (Basics.IsDayBirth())
            {
                if (tip == Tribhaga.Aadi)
                {
                    if (pl == PlanetEnu.Mercury)
                    {
                        return 60;
                    }
                }
                else if (tip == Tribhaga.Madhya)
                {
                    if (pl == PlanetEnu.Sun)
                    {
                        return 60;
                    }
                }
                else if (tip == Tribhaga.Anta && pl == PlanetEnu.Saturn)
                {
                    return 60;
                }

            }
            else if (tip == Tribhaga.Aadi)
            {
                if (pl == PlanetEnu.Moon)
                {
                    return 60;
                }
            }
            else if (tip == Tribhaga.Madhya)
            {
                if (pl == PlanetEnu.Venus)
                {
                    return 60;
                }
            }
            else if (tip == Tribhaga.Anta && pl == PlanetEnu.Mars)
            {
                return 60;
            }
            return 0;
        }

        /// <summary>
        /// Works out which third of the day or night the birth falls in, using sunrise, sunset and
        /// the two durations from the chart.
        /// </summary>
        private Tribhaga GetTribhaga()
        {
            DateTime sunrise = Basics.SunriseTime;
            DateTime sunset = Basics.SunsetTime;
            // The day or night length is split into thirds, counted from sunrise for a day birth
            // and from sunset otherwise.
            double dh = Functions.MinToDec(Basics.GetDayDuration());
            double nd = Functions.MinToDec(Basics.GetNightDuration());
            double birth = Functions.MinToDec(birthDate.Hour + birthDate.Minute / 100.0);
            double sunriseMin = Functions.MinToDec(sunrise.Hour + sunrise.Minute / 100.0);
            double sunsetMin = Functions.MinToDec(sunset.Hour + sunset.Minute / 100.0);
            double dh3;
            if (Basics.IsDayBirth())
            {
                dh3 = (dh / 3);
            }
            else
            {
                dh3 = (nd / 3);
            }
            // Tribhaga members start at 1, so 0 means that no third matched.
            Tribhaga tip = 0;
            if (Basics.IsDayBirth())
            {
                // Example with sunrise 6 and a day length of 12 after conversion, so thirds of 4:
                // birth 9 falls in (6, 10] and is Aadi, 11 is Madhya, and 17 up to sunset is Anta.
                // Each range excludes its lower end.
                if ((birth > sunriseMin) & (birth <= (sunriseMin + dh3)))
                {
                    tip = Tribhaga.Aadi;
                }
                else if ((birth > (sunriseMin + dh3)) & (birth <= sunriseMin + 2 * dh3))
                {
                    tip = Tribhaga.Madhya;
                }
                else if ((birth > (sunriseMin + 2 * dh3)) & (birth <= sunsetMin))
                {
                    tip = Tribhaga.Anta;
                }
            }
            else if ((birth > sunsetMin) & (birth <= (sunsetMin + dh3)))
            {
                tip = Tribhaga.Aadi;
            }
            else if ((birth > (sunsetMin + dh3)) & (birth <= (sunsetMin + 2 * dh3)))
            {
                tip = Tribhaga.Madhya;
            }
            else if ((birth > sunsetMin + 2 * dh3) & (birth <= sunriseMin))
            {
                tip = Tribhaga.Anta;
            }
            return tip;

        }

        /// <summary>
        /// asu is the Moon's distance ahead of the Sun in 0..360. At 90, Moon, Mercury, Jupiter and
        /// Venus get 30 and the rest get 60 - 30 = 30. At 270, the first group gets 60 - (270/3 - 60)
        /// = 30.
        /// </summary>
        private double ComputeKaalaPaksha(PlanetEnu pl)
        {
            double asu;
            double retVal = 0.0;
            asu = Functions.Expunger360<double>(Basics.GetPlanetPos(PlanetEnu.Moon) - Basics.GetPlanetPos(PlanetEnu.Sun));
            // The exact 0 and 180 branches give the limits of the ranges beside them: for the
            // first group, 179.9 gives 59.97 and 180 gives 60.
            if (asu == 180)
            {
                if (pl == PlanetEnu.Moon || pl == PlanetEnu.Mercury || pl == PlanetEnu.Jupiter || pl == PlanetEnu.Venus)
                    retVal = 60;
                else
                    retVal = 0;
            }
            else if (asu == 0)
            {
                if (pl == PlanetEnu.Moon || pl == PlanetEnu.Mercury || pl == PlanetEnu.Jupiter || pl == PlanetEnu.Venus)
                    retVal = 0;
                else
                    retVal = 60;
            }
            else if (asu > 0 && asu < 180)
            {
                if (pl == PlanetEnu.Moon || pl == PlanetEnu.Mercury || pl == PlanetEnu.Jupiter || pl == PlanetEnu.Venus)
                    retVal = asu / 3;
                else
                    retVal = 60 - (asu / 3);
            }
            else if (asu > 180 && asu < 360)
            {
                if (pl == PlanetEnu.Moon || pl == PlanetEnu.Mercury || pl == PlanetEnu.Jupiter || pl == PlanetEnu.Venus)
                    retVal = 60 - (asu / 3 - 60);
                else
                    retVal = (asu / 3) - 60;
            }
            // Rounded to two decimals, so the Moon's chesta, which reuses this value, is rounded
            // too.
            return Math.Round(retVal, 2);
        }

        /// <summary>
        /// diurnalStrength rises 5 per hour from 0 at hour 0 to 60 at hour 12, then falls back. For example,
        /// 15:00 gives 60 - 3 * 5 = 45. Sun, Venus and Jupiter take diurnalStrength; Mars, Saturn and the Moon
        /// take 60 - diurnalStrength; Mercury always gets 60.
        /// </summary>
        private double ComputeKaalaNatonnat(PlanetEnu pl)
        {
            double longitude, birthMinutes;
            double localTime = 0;
            double diurnalStrength = 0;
            longitude = Basics.CalcBase.BirthDetails.LongDeg + Basics.CalcBase.BirthDetails.LongMT / 100.0;
            birthMinutes = Functions.MinToDec(birthDate.Hour + birthDate.Minute / 100.0);
            // The correction is added at or east of 82.5 and subtracted between 0 and 82.5 before
            // conversion back with DecToMin.
            double ltCorrection = (Functions.MinToDec(Basics.GetLTCorrection())) / 60.0;

            // With a longitude of 0 or below, neither branch runs, localTime stays 0 and diurnalStrength is 0.
            if (longitude >= 82.5)
                localTime = (birthMinutes + ltCorrection);
            else if (longitude > 0 && longitude < 82.5)
                localTime = (birthMinutes - ltCorrection);

            // After DecToMin the comparisons below work in hours 0..24. A value of 24 or more, or
            // below 0, matches no branch and leaves diurnalStrength at 0.
            localTime = Functions.DecToMin(localTime);
            if (localTime == 12)
                diurnalStrength = 60;
            else if (localTime == 0)
                diurnalStrength = 0;
            else if (localTime > 12 && localTime < 24)
                diurnalStrength = 60 - ((localTime - 12) * 5);
            else if (localTime > 0 && localTime < 12)
                diurnalStrength = (localTime * 5);

            switch (pl)
            {
                case PlanetEnu.Sun:
                case PlanetEnu.Venus:
                case PlanetEnu.Jupiter:
                    return Math.Round(diurnalStrength, 2);
                case PlanetEnu.Mars:
                case PlanetEnu.Saturn:
                case PlanetEnu.Moon:
                    return Math.Round(60 - diurnalStrength, 2);
                case PlanetEnu.Mercury:
                    return 60;
            }
            return 0;
        }

        /// <summary>
        /// Finds which planet rules the hora of birth, counting from sunrise and starting at the
        /// weekday lord's slot in HoraBalaConst, and gives 60 only to that planet.
        /// </summary>
        private double ComputeKaalaHora(PlanetEnu pl)
        {
            double minutesPerHora;
            int hora;
            PlanetEnu ruler;
            int dayLordOffset = 0;
            DateTime sunrise = Basics.SunriseTime;
            double sunriseTime = sunrise.Hour + sunrise.Minute / 100.0;
            double birthTime = birthDate.Hour + birthDate.Minute / 100.0;

            ruler = Basics.GetWeekdayLord(birthDate.DayOfWeek);
            // 24 * 60 / 24 is integer arithmetic and gives 60.
            minutesPerHora = 24 * 60 / 24;
            // Counts whole 60-unit steps from sunrise to birth, starting at 1: a birth 130 units
            // after sunrise gives floor(130 / 60) + 1 = 3.
            hora = (int)Math.Floor((Functions.MinToDec(birthTime) - Functions.MinToDec(sunriseTime)) / minutesPerHora) + 1;
            hora = (int)Functions.Expunger<int>(hora, 7);
            // Slot 0 is skipped, so the ruler is looked for in slots 1 to 7. If it is not found,
            // dayLordOffset ends at -1 after the decrement below.
            for (int i = 1; i <= 7; i++)
            {
                if (HoraBalaConst[i] == ruler)
                { dayLordOffset = i; break; }
            }
            // Subtracting 1 makes the first hora land on the day lord's own slot: a ruler in slot
            // 3 gives an offset of 2, so hora 1 becomes 1 + 2 = 3 before Expunger is applied.
            dayLordOffset -= 1;
            hora = (int)Functions.Expunger<int>(hora + (dayLordOffset), 7);

            if (HoraBalaConst[hora] == pl)
            { return 60; }

            else
                return 0;
        }

        /// <summary>
        /// Scales declination by 23.45, so a declination of 23.45 adds or removes the full 30
        /// around a base of 30.
        /// </summary>
        private double ComputeKaalaAyan(PlanetEnu pl)
        {
            double retVal = 0.0;

            // A planet other than the Sun whose declination class is Zero gets 30, and the Sun
            // gets 60. These checks run before the switch, so they also cover Mercury.
            if (pl != PlanetEnu.Sun && Basics.GetPlanetDeclinationClass(pl) == DeclinationClass.Zero)
                return 30;
            else if (pl == PlanetEnu.Sun && Basics.GetPlanetDeclinationClass(pl) == DeclinationClass.Zero)
                return 60;

            switch (pl)
            {
                case PlanetEnu.Sun:
                case PlanetEnu.Venus:
                case PlanetEnu.Mars:
                case PlanetEnu.Jupiter:
                    // Example: Venus in the North class with declination 11.725 gets 30 + 0.5 × 30
                    // = 45, and in the South class the same value gives 15. Saturn and the Moon
                    // swap which class adds.
                    if (Basics.GetPlanetDeclinationClass(pl) == DeclinationClass.North)
                        retVal = 30 + (Basics.GetPlanetDeclination(pl) / 23.45) * 30;
                    else if (Basics.GetPlanetDeclinationClass(pl) == DeclinationClass.South)
                        retVal = 30 - (Basics.GetPlanetDeclination(pl) / 23.45) * 30;
                    break;
                case PlanetEnu.Saturn:
                case PlanetEnu.Moon:
                    if (Basics.GetPlanetDeclinationClass(pl) == DeclinationClass.South)
                        retVal = 30 + (Basics.GetPlanetDeclination(pl) / 23.45) * 30;
                    else if (Basics.GetPlanetDeclinationClass(pl) == DeclinationClass.North)
                        retVal = 30 - (Basics.GetPlanetDeclination(pl) / 23.45) * 30;
                    break;
                // Mercury ignores the North/South class and always adds the scaled declination to
                // 30.
                case PlanetEnu.Mercury:
                    retVal = 30 + (Basics.GetPlanetDeclination(pl) / 23.45) * 30;
                    break;
            }
            return retVal;
        }

        /// <summary>
        /// Each pair of planets scores 60 at one bhava midpoint and 0 at the opposite one, falling
        /// by a third of the degrees between. Planets outside the switch get 0.
        /// </summary>
        private double ComputeDig(PlanetEnu pl)
        {
            double house1Mid = Basics.CalcBase.GetBhavaMidDeg(0);
            double house4Mid = Basics.CalcBase.GetBhavaMidDeg(3);
            double house7Mid = Basics.CalcBase.GetBhavaMidDeg(6);
            double house10Mid = Basics.CalcBase.GetBhavaMidDeg(9);
            double pl_1 = Basics.GetPlanetPos(pl);
            double dig_bala = 0.0;

            switch (pl)
            {
                case PlanetEnu.Sun:
                case PlanetEnu.Mars:
                    // Whole-degree equality gives 60 for any longitude in the same degree. Example
                    // for the Sun with midpoints at 270 and 90: at 300 it is 30 past the first,
                    // giving 50; at 200 it is 110 past the second, giving 36.67.
                    if ((int)pl_1 == (int)house10Mid)
                        dig_bala = 60;
                    else if (Functions.Expunger360<double>(pl_1 - house10Mid) <= 180)
                        dig_bala = 60 - ((Functions.Expunger360<double>(pl_1 - house10Mid)) / 3);
                    else if (Functions.Expunger360<double>(pl_1 - house4Mid) <= 180)
                        dig_bala = ((Functions.Expunger360<double>(pl_1 - house4Mid)) / 3);
                    else if ((int)pl_1 == (int)house4Mid)
                        dig_bala = 0;
                    break;

                case PlanetEnu.Mercury:
                case PlanetEnu.Jupiter:
                    if ((int)pl_1 == (int)house1Mid)
                        dig_bala = 60;
                    else if (Functions.Expunger360<double>(pl_1 - house1Mid) <= 180)
                        dig_bala = 60 - ((Functions.Expunger360<double>(pl_1 - house1Mid)) / 3);
                    else if (Functions.Expunger360<double>(pl_1 - house7Mid) <= 180)
                        dig_bala = ((Functions.Expunger360<double>(pl_1 - house7Mid)) / 3);
                    else if ((int)pl_1 == (int)house7Mid)
                        dig_bala = 0;
                    break;

                case PlanetEnu.Venus:
                case PlanetEnu.Moon:
                    if ((int)pl_1 == (int)house4Mid)
                        dig_bala = 60;
                    else if (Functions.Expunger360<double>(pl_1 - house4Mid) <= 180)
                        dig_bala = 60 - ((Functions.Expunger360<double>(pl_1 - house4Mid)) / 3);
                    else if (Functions.Expunger360<double>(pl_1 - house10Mid) <= 180)
                        dig_bala = ((Functions.Expunger360<double>(pl_1 - house10Mid)) / 3);
                    else if ((int)pl_1 == (int)house10Mid)
                        dig_bala = 0;
                    break;

                case PlanetEnu.Saturn:
                    if ((int)pl_1 == (int)house7Mid)
                        dig_bala = 60;
                    else if (Functions.Expunger360<double>(pl_1 - house7Mid) <= 180)
                        dig_bala = 60 - ((Functions.Expunger360<double>(pl_1 - house7Mid)) / 3);
                    else if (Functions.Expunger360<double>(pl_1 - house1Mid) <= 180)
                        dig_bala = ((Functions.Expunger360<double>(pl_1 - house1Mid)) / 3);
                    else if ((int)pl_1 == (int)house1Mid)
                        dig_bala = 0;
                    break;
                default: dig_bala = 0; break;
            }
            return dig_bala;

        }

        /// <summary>
        /// Five parts summed into Total; ComputeKaalaYuddha also calls this for both planets in a
        /// war.
        /// </summary>
        private SthanaBala ComputeSthana(PlanetEnu pl)
        {
            SthanaBala result = new SthanaBala()
            {
                DinaRatri = ComputeSthanaDinaRatri(pl),
                Drekkana = ComputeDrekkana(pl),
                Kendradi = ComputeKendradi(pl),
                Saptvargiya = ComputeSaptVargiya(pl),
                Uccha = ComputeUcchaBala(pl)
            };

            result.Total = result.DinaRatri + result.Drekkana + result.Kendradi + result.Saptvargiya + result.Uccha;
            return result;
        }

        /// <summary>
        /// Gives 60 at the exaltation degree and 0 at the debilitation degree, changing by a third
        /// of a point per degree in between. The two branches handle which of the two degrees is
        /// larger.
        /// </summary>
        private double ComputeUcchaBala(PlanetEnu pl)
        {
            double s1, s2, pl_1;
            double uccha = 0.0;
            s1 = Basics.GetPlanetExaltationDegree(pl);
            s2 = Basics.GetPlanetDebilitationDegree(pl);
            pl_1 = Basics.GetPlanetPos(pl);

            // When exaltation is larger, e.g. 200 with debilitation 20: 250 gives 43.33, 100 gives
            // 26.67 and 10 gives 3.33. In the other branch, e.g. 10 and 190: 100 gives 30, 250
            // gives 20 and 5 gives 58.33.
            if (Basics.GetPlanetExaltationDegree(pl) > Basics.GetPlanetDebilitationDegree(pl))
            {
                // The truncated longitude is compared with the exaltation degree, so 10.7 matches
                // an exaltation degree of 10 and scores a full 60.
                if ((int)pl_1 == s1)
                    uccha = 60;
                else if (pl_1 > s1 && pl_1 <= 360)
                    uccha = 60 - ((pl_1 - s1) * 60 / 180);
                else if ((int)pl_1 == s2)
                    uccha = 0;
                else if (pl_1 >= s2 && pl_1 <= s1)
                    uccha = 60 - ((s1 - pl_1) * 60 / 180);
                else if ((pl_1 >= 0 && pl_1 <= s1))
                    uccha = ((s2 - pl_1) * 60 / 180);
            }
            else if ((int)pl_1 == s1)
                uccha = 60;
            else if (pl_1 >= s1 && pl_1 <= s2)
                uccha = ((s2 - pl_1) * 60 / 180);
            else if (pl_1 >= s2 && pl_1 <= 360)
                uccha = 60 - ((360 + s1 - pl_1) * 60 / 180);
            else if ((int)pl_1 == s2)
                uccha = 0;
            else if (pl_1 >= 0 && pl_1 <= s1)
                uccha = 60 - ((s1 - pl_1) * 60 / 180);
            return uccha;
        }

        private double ComputeSaptVargiya(PlanetEnu pl)
        {
            double result = 0.0;
            // Relationship of the planet to the lord of its own rasi sign, used only when neither
            // the moolatrikona test nor the own-house test scores.
            var relationship = Basics.GetPlanetRelationshipPanchadha(pl, Basics.GetSignLord(Basics.GetPlanetSign(pl)));
            if (Basics.IsPlanetMoolTrikona(pl))
            {
                result += 45;
            }
            else if (Basics.IsPlanetInOwnHouse(pl))
            {
                result += 30;
            }
            else if (relationship == PlanetRelationships.ExtremeFriend)
            {
                result += 22.5;
            }
            else if (relationship == PlanetRelationships.Friendly)
            {
                result += 15;
            }
            else if (relationship == PlanetRelationships.Neutral)
            {
                result += 7.5;
            }
            else if (relationship == PlanetRelationships.Enemic)
            {
                result += 3.75;
            }
            else if (relationship == PlanetRelationships.ExtremeEnemy)
            {
                result += 1.875;
            }

            // Each of the six vargas adds 1.875 to 30, so the maximum is 45 + 6 × 30 = 225.
            // Example: own house 30 plus six friendly vargas at 15 each gives 120.
            result += GetSaptaVargaScoreForPlanet(pl, CalcManager.Shodashvarga.Navamsha);
            result += GetSaptaVargaScoreForPlanet(pl, CalcManager.Shodashvarga.Hora);
            result += GetSaptaVargaScoreForPlanet(pl, CalcManager.Shodashvarga.Drekkana);
            result += GetSaptaVargaScoreForPlanet(pl, CalcManager.Shodashvarga.Saptamsha);
            result += GetSaptaVargaScoreForPlanet(pl, CalcManager.Shodashvarga.DwaDashamamsha);
            result += GetSaptaVargaScoreForPlanet(pl, CalcManager.Shodashvarga.Trimshamsha);

            return Math.Round(result, 2);
        }

        /// <summary>
        /// Owning the varga sign gives 30 before any relationship is considered; otherwise each
        /// weaker relationship halves the score, from 22.5 down to 1.875. A relationship outside
        /// the five checked values leaves rel at 0 and scores 7.5, like Neutral.
        /// </summary>
        private double GetSaptaVargaScoreForPlanet(PlanetEnu pl, CalcManager.Shodashvarga varga)
        {
            double result = 0;
            var currentVargaSign = Basics.GetSodashVargaRashi(varga, pl);
            var currentLord = Basics.GetSignLord(currentVargaSign);
            int rel = 0;
            var relationship = Basics.GetPlanetRelationshipPanchadha(pl, currentLord);
            if (relationship == PlanetRelationships.ExtremeEnemy)
            {
                rel = -2;
            }
            else if (relationship == PlanetRelationships.Enemic)
            {
                rel = -1;
            }
            else if (relationship == PlanetRelationships.Neutral)
            {
                rel = 0;
            }
            else if (relationship == PlanetRelationships.Friendly)
            {
                rel = 1;
            }
            else if (relationship == PlanetRelationships.ExtremeFriend)
            {
                rel = 2;
            }
            if (Basics.GetPlanetOwnedSigns(pl).Contains(currentVargaSign))
            {
                result += 30;
            }
            else if (rel == 2)
            {
                result += 22.5;
            }
            else if (rel == 1)
            {
                result += 15;
            }
            else if (rel == 0)
            {
                result += 7.5;
            }
            else if (rel == -1)
            {
                result += 3.75;
            }
            else if (rel == -2)
            {
                result += 1.875;
            }
            return result;
        }

        /// <summary>
        /// 60 for an Angle house, 30 for a Succedent one, and 15 for every other house type.
        /// </summary>
        private double ComputeKendradi(PlanetEnu pl)
        {
            if (Basics.GetHouseType(Basics.GetPlanetHouse(pl)) == CalcManager.HouseTypes.Angle)
            {
                return 60;
            }
            if (Basics.GetHouseType(Basics.GetPlanetHouse(pl)) == CalcManager.HouseTypes.Succedent)
            {
                return 30;
            }
            return 15;
        }
        /// <summary>
        /// A planet scores 15 only when its degree within the sign falls in its gender's third:
        /// 0..10 for male, 10..20 for neutral and 20..30 for female.
        /// </summary>
        private double ComputeDrekkana(PlanetEnu pl)
        {
            // Each lower bound is inclusive, so a degree of exactly 10 belongs to the neutral
            // third and exactly 20 to the female third.
            double degreeInSign = Basics.GetPlanetKrishamsha(pl);
            double res = 0.0;
            if (Basics.GetPlanetGender(pl) == CalcManager.Gender.Male)
            {
                if (degreeInSign >= 0 && degreeInSign < 10)
                {
                    res = 15;
                }
            }
            else if (Basics.GetPlanetGender(pl) == CalcManager.Gender.Female)
            {
                if (degreeInSign >= 20 && degreeInSign < 30)
                {
                    res = 15;
                }
            }
            else if (Basics.GetPlanetGender(pl) == CalcManager.Gender.Neutral)
            {
                if (degreeInSign >= 10 && degreeInSign < 20)
                {
                    res = 15;
                }
            }
            return res;
        }

        /// <summary>
        /// The rasi sign and the navamsha sign each add 15 when the parity of their enum value
        /// matches the gender: even for Female, odd for Male and Neutral. Both matching gives 30,
        /// and any other gender gives 0.
        /// </summary>
        private double ComputeSthanaDinaRatri(PlanetEnu pl)
        {
            CalcManager.Gender gender = Basics.GetPlanetGender(pl);
            int sign = (int)Basics.GetPlanetSign(pl);
            int navAmsaSign = (int)Basics.GetSodashVargaRashi(CalcManager.Shodashvarga.Navamsha, pl);

            double result = 0.0;

            if (gender == CalcManager.Gender.Female)
            {
                if (sign % 2 == 0)
                {
                    result += 15;
                }
                if (navAmsaSign % 2 == 0)
                {
                    result += 15;
                }
            }
            else if (gender == CalcManager.Gender.Male)
            {
                if (sign % 2 != 0)
                {
                    result += 15;
                }
                if (navAmsaSign % 2 != 0)
                {
                    result += 15;
                }
            }
            else if (gender == CalcManager.Gender.Neutral)
            {
                if (sign % 2 != 0)
                {
                    result += 15;
                }
                if (navAmsaSign % 2 != 0)
                {
                    result += 15;
                }
            }
            else
            {
                result = 0;
            }
            return result;
        }

        #endregion

        #region Support types

        /// <summary>
        /// Parts filled by ComputeSthana. Total is stored rather than computed on read, so changing
        /// a part afterwards does not update it.
        /// </summary>
        public struct SthanaBala
        {
            public double Saptvargiya;

            public double Uccha;

            public double DinaRatri;

            public double Kendradi;

            public double Drekkana;

            public double Total;
        }
        /// <summary>
        /// Parts filled by ComputeKaala; Yuddha may be negative. Total is stored once from all nine
        /// parts and does not follow later changes.
        /// </summary>
        public struct KaalaBala
        {
            public double Natonnat;

            public double Paksha;

            public double Tribhag;

            public double Varsha;

            public double Maasa;

            public double Vaara;

            public double Hora;

            public double Ayan;

            public double Yuddha;
            
            public double Total;
        }

        /// <summary>
        /// Starts at 1 so that the default value 0 means that no third matched.
        /// </summary>
        private enum Tribhaga
        {
            Aadi = 1,

            Madhya = 2,

            Anta = 3
        }
        #endregion
    }

}
