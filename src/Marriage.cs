/*
 * Scores how well two horoscope charts match, a boy's and a girl's, each given as
 * CalcManager.BasicAstroFactors. Marriage holds both charts and, in Compute, builds one nested
 * scorer per kuta. Each scorer reads the factors it needs in its own constructor, keeps the two
 * derived values plus a Score, and exposes them through IGuna. Marriage then adds eight of those
 * scores into Total, whose ceiling MaxTotal is 36. Rajju, Mahendra, StreeDeergha and Vedha are
 * exposed through properties but left out of Total. Manglik status for each chart is fetched
 * separately and can be replaced by the NoVenus variants after Compute has run.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace HoroCalc202x
{
    /// <summary>
    /// Result object for one pair of charts. Compute fills every result, and the constructor runs
    /// it once. The fields are private and only Compute and the ComputeManglik methods write them,
    /// so reading a kuta property just returns the scorer from the last computation.
    /// </summary>
    public class Marriage
    {
        /// <summary>
        /// Common shape of every kuta scorer below: which kuta it stands for, the points it awarded
        /// and the most it can award. Callers can treat all twelve scorers alike, for example
        /// dividing Score by MaxScore: 1.5 of 3.0 for Tara is half marks.
        /// </summary>
        public interface IGuna
        {
            /// <summary>
            /// Names the kuta an IGuna result belongs to, so callers can label a score without
            /// checking the concrete class.
            /// </summary>
            CalcManager.MarriageKutas Type
            {
                get;
            }
            double Score
            {
                get;
            }
            /// <summary>
            /// In every scorer below this returns a private constant, so it never depends on the
            /// charts.
            /// </summary>
            double MaxScore
            {
                get;
            }
        }

        /// <summary>
        /// One scorer per kuta, replaced wholesale on every Compute call. They stay null only until
        /// the constructor's Compute has run.
        /// </summary>
        private Marriage.Varna _VarnaKuta;
        private Marriage.Vashya _VashyaKuta;
        private Marriage.Tara _TaraKuta;
        private Marriage.Yoni _YoniKuta;
        private Marriage.GrahaMaitri _GrahaMaitriKuta;
        private Marriage.Gana _GanaKuta;
        private Marriage.Rasi _RasiKuta;
        private Marriage.Nadi _NadiKuta;
        private Marriage.Vedha _VedhaKuta;
        private Marriage.Rajju _RajjuKuta;
        private Marriage.Mahendra _MahendraKuta;
        private Marriage.StreeDeergha _StreeDeerghaKuta;
        /// <summary>
        /// Manglik results for each chart. Whichever of ComputeManglik, ComputeManglikNoVenus or
        /// ComputeManglikNoVenusNoMoon ran last decides what these hold.
        /// </summary>
        private CalcManager.Manglik _ManglikBoy;
        private CalcManager.Manglik _ManglikGirl;
        /// <summary>
        /// Sum of the eight classic kuta scores, cached by Compute so the Total getter does no
        /// arithmetic.
        /// </summary>
        private double _Total;
        /// <summary>
        /// Charts can be swapped through these setters, but nothing is recomputed. Kuta properties,
        /// Total and the Manglik results keep describing the old charts until Compute is called
        /// again.
        /// </summary>
        public CalcManager.BasicAstroFactors Boy
        {
            get;
            set;
        }
        public CalcManager.BasicAstroFactors Girl
        {
            get;
            set;
        }
        /// <summary>
        /// Each kuta property returns the scorer instance built by the latest Compute; nothing is
        /// rebuilt on read.
        /// </summary>
        public Varna VarnaKuta
        {
            get
            {
                return this._VarnaKuta;
            }
        }
        public Vashya VashyaKuta
        {
            get
            {
                return this._VashyaKuta;
            }
        }
        public Tara TaraKuta
        {
            get
            {
                return this._TaraKuta;
            }
        }
        public Yoni YoniKuta
        {
            get
            {
                return this._YoniKuta;
            }
        }
        public GrahaMaitri GrahaMaitriKuta
        {
            get
            {
                return this._GrahaMaitriKuta;
            }
        }
        public Gana GanaKuta
        {
            get
            {
                return this._GanaKuta;
            }
        }
        public Rasi RasiKuta
        {
            get
            {
                return this._RasiKuta;
            }
        }
        public Nadi NadiKuta
        {
            get
            {
                return this._NadiKuta;
            }
        }
        public Rajju RajjuKuta
        {
            get
            {
                return this._RajjuKuta;
            }
        }
        public Mahendra MahendraKuta
        {
            get
            {
                return this._MahendraKuta;
            }
        }
        public StreeDeergha StreeDeerghaKuta
        {
            get
            {
                return this._StreeDeerghaKuta;
            }
        }
        public Vedha VedhaKuta
        {
            get
            {
                return this._VedhaKuta;
            }
        }
        /// <summary>
        /// Stays between 0 and 36, since each of the eight summed scorers ranges from 0 up to its
        /// own MaxScore.
        /// </summary>
        public double Total
        {
            get
            {
                return this._Total;
            }
        }
        public CalcManager.Manglik ManglikBoy
        {
            get
            {
                return this._ManglikBoy;
            }
        }
        public CalcManager.Manglik ManglikGirl
        {
            get
            {
                return this._ManglikGirl;
            }
        }
        /// <summary>
        /// Fixed ceiling that matches the eight scorers summed into Total: 1 Varna + 2 Vashya + 3
        /// Tara + 4 Yoni + 5 GrahaMaitri + 6 Gana + 7 Rasi + 8 Nadi = 36. It is a literal, so it
        /// must be kept in step by hand if the set of summed scorers changes.
        /// </summary>
        public double MaxTotal
        {
            get
            {
                return 36.0;
            }
        }
        /// <summary>
        /// Stores both charts and computes at once, so a new Marriage is fully populated. Argument
        /// order matters: the first chart is scored as the boy's. Varna, Vashya, Yoni, Gana,
        /// Mahendra and StreeDeergha give different results when the two charts are swapped.
        /// </summary>
        public Marriage(CalcManager.BasicAstroFactors boyPl, CalcManager.BasicAstroFactors girlPl)
        {
            this.Boy = boyPl;
            this.Girl = girlPl;
            this.Compute();
        }
        /// <summary>
        /// Rebuilds every scorer from the current Boy and Girl, then the total, then Manglik. Each
        /// scorer reads only the two charts, so the twelve constructions do not depend on each
        /// other; they only have to finish before the total is summed. Because Compute ends with
        /// ComputeManglik, it discards any NoVenus or NoVenusNoMoon result set earlier.
        /// </summary>
        public void Compute()
        {
            this._VarnaKuta = new Varna(this.Boy, this.Girl);
            this._VashyaKuta = new Vashya(this.Boy, this.Girl);
            this._TaraKuta = new Tara(this.Boy, this.Girl);
            this._YoniKuta = new Yoni(this.Boy, this.Girl);
            this._GrahaMaitriKuta = new GrahaMaitri(this.Boy, this.Girl);
            this._GanaKuta = new Gana(this.Boy, this.Girl);
            this._RasiKuta = new Rasi(this.Boy, this.Girl);
            this._NadiKuta = new Nadi(this.Boy, this.Girl);
            this._RajjuKuta = new Rajju(this.Boy, this.Girl);
            this._MahendraKuta = new Mahendra(this.Boy, this.Girl);
            this._StreeDeerghaKuta = new StreeDeergha(this.Boy, this.Girl);
            this._VedhaKuta = new Vedha(this.Boy, this.Girl);
            // Only the eight classic kutas count, and their maxima 1 through 8 add up to MaxTotal.
            // Rajju, Mahendra, StreeDeergha and Vedha are computed and exposed but never added.
            // Example: Varna 1, Vashya 2, Tara 1.5, Yoni 3, GrahaMaitri 5, Gana 6, Rasi 0 and Nadi
            // 8 give 26.5 of 36.
            this._Total = this.VarnaKuta.Score + this.VashyaKuta.Score + this.TaraKuta.Score + this.YoniKuta.Score + this.GrahaMaitriKuta.Score + this.GanaKuta.Score + this.RasiKuta.Score + this.NadiKuta.Score;
            this.ComputeManglik();
        }
        /// <summary>
        /// Fills both Manglik results from each chart's GetManglikStatus in North mode. Compute
        /// calls this one, so it is the default variant.
        /// </summary>
        public void ComputeManglik()
        {
            this._ManglikBoy = this.Boy.GetManglikStatus(CalcManager.CalculationMode.North);
            this._ManglikGirl = this.Girl.GetManglikStatus(CalcManager.CalculationMode.North);
        }
        /// <summary>
        /// Alternative Manglik evaluation through GetManglikStatusNoVenus, also in North mode. It
        /// overwrites the default results, and a later Compute overwrites it in turn, so it must be
        /// called after Compute.
        /// </summary>
        public void ComputeManglikNoVenus()
        {
            this._ManglikBoy = this.Boy.GetManglikStatusNoVenus(CalcManager.CalculationMode.North);
            this._ManglikGirl = this.Girl.GetManglikStatusNoVenus(CalcManager.CalculationMode.North);
        }
        /// <summary>
        /// Same pattern with GetManglikStatusNoVenusNoMoon. Like the NoVenus variant, it changes
        /// only ManglikBoy and ManglikGirl and leaves the kutas and Total untouched.
        /// </summary>
        public void ComputeManglikNoVenusNoMoon()
        {
            this._ManglikBoy = this.Boy.GetManglikStatusNoVenusNoMoon(CalcManager.CalculationMode.North);
            this._ManglikGirl = this.Girl.GetManglikStatusNoVenusNoMoon(CalcManager.CalculationMode.North);
        }

        /// <summary>
        /// Varna kuta, worth 0 or 1: full marks only when the boy's varna ordinal is less than or
        /// equal to the girl's.
        /// </summary>
        public class Varna : Marriage.IGuna
        {
            private CalcManager.MarriageKutas _Type;
            private double _Score;
            private const double _MAXSCORE = 1.0;
            private CalcManager.Varna _Boy;
            private CalcManager.Varna _Girl;
            /// <summary>
            /// Charts this scorer was built from. Compute is private and only the constructor runs
            /// it, so reassigning these properties afterwards leaves Score, Boy and Girl unchanged.
            /// Marriage.Compute builds new scorers instead, and every scorer below follows the same
            /// pattern.
            /// </summary>
            public CalcManager.BasicAstroFactors BasicBoy
            {
                get;
                set;
            }
            public CalcManager.BasicAstroFactors BasicGirl
            {
                get;
                set;
            }
            public Varna(CalcManager.BasicAstroFactors boyPl, CalcManager.BasicAstroFactors girlPl)
            {
                this.BasicBoy = boyPl;
                this.BasicGirl = girlPl;
                this.Compute();
            }
            /// <summary>
            /// Stores both varnas for display, then compares them as integers, so the outcome
            /// depends on how the members of CalcManager.Varna are ordered.
            /// </summary>
            private void Compute()
            {
                this._Boy = this.BasicBoy.GetVarna(CalcManager.CalculationMode.North);
                this._Girl = this.BasicGirl.GetVarna(CalcManager.CalculationMode.North);
                this._Type = CalcManager.MarriageKutas.Varna;
                // Example: boy ordinal 2 and girl ordinal 3 gives 2 <= 3, so 1; boy 3 and girl 2
                // gives 0. Equal varnas score 1.
                if ((int)this.BasicBoy.GetVarna(CalcManager.CalculationMode.North) <= (int)this.BasicGirl.GetVarna(CalcManager.CalculationMode.North))
                {
                    this._Score = 1.0;
                    return;
                }
                this._Score = 0.0;
            }
            public CalcManager.Varna Boy
            {
                get
                {
                    return this._Boy;
                }
            }
            public CalcManager.Varna Girl
            {
                get
                {
                    return this._Girl;
                }
            }
            public CalcManager.MarriageKutas Type
            {
                get
                {
                    return this._Type;
                }
            }
            public double Score
            {
                get
                {
                    return this._Score;
                }
            }
            public double MaxScore
            {
                get
                {
                    return _MAXSCORE;
                }
            }
        }

        /// <summary>
        /// Vashya kuta, 0 to 2 points, looked up from a hand-written five-by-five rule set over the
        /// boy's and girl's Vasya group. The rules are directional: a Manav boy with a Chatuspad
        /// girl scores 1, while a Chatuspad boy with a Manav girl scores 0.5.
        /// </summary>
        public class Vashya : Marriage.IGuna
        {
            private CalcManager.MarriageKutas _Type;
            private double _Score;
            private const double _MAXSCORE = 2.0;
            private CalcManager.Vasya _Boy;
            private CalcManager.Vasya _Girl;
            public CalcManager.BasicAstroFactors BasicBoy
            {
                get;
                set;
            }
            public CalcManager.BasicAstroFactors BasicGirl
            {
                get;
                set;
            }
            public Vashya(CalcManager.BasicAstroFactors boyPl, CalcManager.BasicAstroFactors girlPl)
            {
                this.BasicBoy = boyPl;
                this.BasicGirl = girlPl;
                this.Compute();
            }
            /// <summary>
            /// The outer if/else chain picks the boy's row, and the inner, independent ifs pick the
            /// girl's column. The girl tests exclude each other, so at most one assignment runs. If
            /// either group is none of the five named values, no branch assigns and _Score keeps
            /// its default of 0.
            /// </summary>
            private void Compute()
            {
                // These Vasya values are both stored for display and used as the coordinates of
                // the rule set below.
                this._Boy = this.BasicBoy.Vasya;
                this._Girl = this.BasicGirl.Vasya;
                this._Type = CalcManager.MarriageKutas.Vashya;
                // Manav row: Manav 2, Chatuspad 1, Jalchar 0.5, Keet 1, Vanachar 0.
                if (this._Boy == CalcManager.Vasya.Manav)
                {
                    if (this._Girl == CalcManager.Vasya.Manav)
                    {
                        this._Score = 2.0;
                    }
                    if (this._Girl == CalcManager.Vasya.Chatuspad)
                    {
                        this._Score = 1.0;
                    }
                    if (this._Girl == CalcManager.Vasya.Jalchar)
                    {
                        this._Score = 0.5;
                    }
                    if (this._Girl == CalcManager.Vasya.Keet)
                    {
                        this._Score = 1.0;
                    }
                    if (this._Girl == CalcManager.Vasya.Vanachar)
                    {
                        this._Score = 0.0;
                    }
                }
                else
                {
                    // Chatuspad row: full marks for Chatuspad, Jalchar and Keet, half a point for
                    // Manav, nothing for Vanachar.
                    if (this._Boy == CalcManager.Vasya.Chatuspad)
                    {
                        if (this._Girl == CalcManager.Vasya.Manav)
                        {
                            this._Score = 0.5;
                        }
                        if (this._Girl == CalcManager.Vasya.Chatuspad)
                        {
                            this._Score = 2.0;
                        }
                        if (this._Girl == CalcManager.Vasya.Jalchar)
                        {
                            this._Score = 2.0;
                        }
                        if (this._Girl == CalcManager.Vasya.Keet)
                        {
                            this._Score = 2.0;
                        }
                        if (this._Girl == CalcManager.Vasya.Vanachar)
                        {
                            this._Score = 0.0;
                        }
                    }
                    else
                    {
                        // Jalchar row gives exactly the same scores as the Chatuspad row.
                        if (this._Boy == CalcManager.Vasya.Jalchar)
                        {
                            if (this._Girl == CalcManager.Vasya.Manav)
                            {
                                this._Score = 0.5;
                            }
                            if (this._Girl == CalcManager.Vasya.Chatuspad)
                            {
                                this._Score = 2.0;
                            }
                            if (this._Girl == CalcManager.Vasya.Jalchar)
                            {
                                this._Score = 2.0;
                            }
                            if (this._Girl == CalcManager.Vasya.Keet)
                            {
                                this._Score = 2.0;
                            }
                            if (this._Girl == CalcManager.Vasya.Vanachar)
                            {
                                this._Score = 0.0;
                            }
                        }
                        else
                        {
                            // Keet row differs from the Chatuspad row only in Manav 1 and Vanachar
                            // 0.5.
                            if (this._Boy == CalcManager.Vasya.Keet)
                            {
                                if (this._Girl == CalcManager.Vasya.Manav)
                                {
                                    this._Score = 1.0;
                                }
                                if (this._Girl == CalcManager.Vasya.Chatuspad)
                                {
                                    this._Score = 2.0;
                                }
                                if (this._Girl == CalcManager.Vasya.Jalchar)
                                {
                                    this._Score = 2.0;
                                }
                                if (this._Girl == CalcManager.Vasya.Keet)
                                {
                                    this._Score = 2.0;
                                }
                                if (this._Girl == CalcManager.Vasya.Vanachar)
                                {
                                    this._Score = 0.5;
                                }
                            }
                            else
                            {
                                // Vanachar row: only a Vanachar girl gets full marks; Jalchar and
                                // Keet give 0.5, Manav and Chatuspad give 0.
                                if (this._Boy == CalcManager.Vasya.Vanachar)
                                {
                                    if (this._Girl == CalcManager.Vasya.Manav)
                                    {
                                        this._Score = 0.0;
                                    }
                                    if (this._Girl == CalcManager.Vasya.Chatuspad)
                                    {
                                        this._Score = 0.0;
                                    }
                                    if (this._Girl == CalcManager.Vasya.Jalchar)
                                    {
                                        this._Score = 0.5;
                                    }
                                    if (this._Girl == CalcManager.Vasya.Keet)
                                    {
                                        this._Score = 0.5;
                                    }
                                    if (this._Girl == CalcManager.Vasya.Vanachar)
                                    {
                                        this._Score = 2.0;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            public CalcManager.Vasya Boy
            {
                get
                {
                    return this._Boy;
                }
            }
            public CalcManager.Vasya Girl
            {
                get
                {
                    return this._Girl;
                }
            }
            public CalcManager.MarriageKutas Type
            {
                get
                {
                    return this._Type;
                }
            }
            public double Score
            {
                get
                {
                    return this._Score;
                }
            }
            public double MaxScore
            {
                get
                {
                    return _MAXSCORE;
                }
            }
        }

        /// <summary>
        /// Tara kuta, 3 points or 1.5. It counts from each partner's nakshatra to the other's,
        /// folds each count modulo 9, passes it through Functions.ExpungeCustom, and halves the
        /// score when either result is 3, 5 or 7.
        /// </summary>
        public class Tara : Marriage.IGuna
        {
            private CalcManager.MarriageKutas _Type;
            private double _Score;
            private const double _MAXSCORE = 3.0;
            private CalcManager.Tara _Boy;
            private CalcManager.Tara _Girl;
            public CalcManager.BasicAstroFactors BasicBoy
            {
                get;
                set;
            }
            public CalcManager.BasicAstroFactors BasicGirl
            {
                get;
                set;
            }
            public Tara(CalcManager.BasicAstroFactors boyPl, CalcManager.BasicAstroFactors girlPl)
            {
                this.BasicBoy = boyPl;
                this.BasicGirl = girlPl;
                this.Compute();
            }
            /// <summary>
            /// The two counts run in opposite directions, boy from girl and girl from boy, so
            /// swapping the charts only swaps them and the score stays the same. Both counts are
            /// stored as CalcManager.Tara values, and the same integers decide the score.
            /// </summary>
            private void Compute()
            {
                int boyTara = 0;
                int girlTara = 0;
                int boyNak = (int)this.BasicBoy.Nakshatra;
                int girlNak = (int)this.BasicGirl.Nakshatra;
                // Inclusive count from the girl's nakshatra to the boy's. Example: boy 5 and girl
                // 2 gives 5 - 2 + 1 = 4; boy 2 and girl 5 takes the else branch, 2 + 9 - 5 + 1 =
                // 7.
                if (boyNak >= girlNak)
                {
                    boyTara = boyNak - girlNak + 1;
                }
                else
                {
                    boyTara = boyNak + 9 - girlNak + 1;
                }
                // Modulo 9 folds the count into nine taras, and a remainder of 0 stands for the
                // ninth, so counts of 9, 18 and 27 all become 9. Equal nakshatras give a count of
                // 1.
                boyTara %= 9;
                if (boyTara == 0)
                {
                    boyTara = 9;
                }
                // The folded count goes through Functions.ExpungeCustom with 9 and is truncated
                // back to int before the enum cast. The score test below uses this returned value,
                // not the raw count.
                boyTara = (int)Functions.ExpungeCustom(boyTara, 9.0);
                this._Boy = (CalcManager.Tara)boyTara;
                // Mirror of the boy's count, measured from the boy's nakshatra to the girl's.
                // Example: boy 5 and girl 2 gives 2 + 9 - 5 + 1 = 7, and 7 % 9 stays 7.
                if (girlNak >= boyNak)
                {
                    girlTara = girlNak - boyNak + 1;
                }
                else
                {
                    girlTara = girlNak + 9 - boyNak + 1;
                }
                girlTara %= 9;
                if (girlTara == 0)
                {
                    girlTara = 9;
                }
                girlTara = (int)Functions.ExpungeCustom(girlTara, 9.0);
                this._Girl = (CalcManager.Tara)girlTara;
                // The girl's tara is tested first: 3, 5 or 7 gives the half score of 1.5, anything
                // else a provisional 3.
                if (girlTara == 3 || girlTara == 5 || girlTara == 7)
                {
                    this._Score = 1.5;
                }
                else
                {
                    this._Score = 3.0;
                }
                // The boy's tara is tested only while the score is still full. So 1.5 means at
                // least one of the two taras is 3, 5 or 7, and two such taras still give 1.5,
                // never 0. Example: taras 4 and 7 give 1.5; taras 2 and 9 give 3.
                if (this._Score != 1.5)
                {
                    if (boyTara == 3 || boyTara == 5 || boyTara == 7)
                    {
                        this._Score = 1.5;
                    }
                    else
                    {
                        this._Score = 3.0;
                    }
                }
                this._Type = CalcManager.MarriageKutas.Tara;
            }
            public CalcManager.Tara Boy
            {
                get
                {
                    return this._Boy;
                }
            }
            public CalcManager.Tara Girl
            {
                get
                {
                    return this._Girl;
                }
            }
            public CalcManager.MarriageKutas Type
            {
                get
                {
                    return this._Type;
                }
            }
            public double Score
            {
                get
                {
                    return this._Score;
                }
            }
            public double MaxScore
            {
                get
                {
                    return _MAXSCORE;
                }
            }
        }

        /// <summary>
        /// Yoni kuta, 0 to 4 points, taken from a square lookup table indexed by the two partners'
        /// yoni groups.
        /// </summary>
        public class Yoni : Marriage.IGuna
        {
            private CalcManager.MarriageKutas _Type;
            private double _Score;
            private const double _MAXSCORE = 4.0;
            private CalcManager.Yoni _Boy;
            private CalcManager.Yoni _Girl;
            public CalcManager.BasicAstroFactors BasicBoy
            {
                get;
                set;
            }
            public CalcManager.BasicAstroFactors BasicGirl
            {
                get;
                set;
            }
            /// <summary>
            /// Fourteen-by-fourteen score matrix: the row is the boy's yoni group minus 1 and the
            /// column the girl's group minus 1. The diagonal is 4 throughout, so partners in the
            /// same group get full marks. It is not symmetric: row 2 column 6 holds 1, while row 6
            /// column 2 holds 2. It is an instance field, so each Yoni scorer builds its own copy.
            /// </summary>
            public List<List<int>> YoniScore = new List<List<int>>
        {
            new List<int>
            {
                4,
                2,
                3,
                2,
                2,
                3,
                3,
                3,
                1,
                1,
                3,
                2,
                2,
                1
            },
            new List<int>
            {
                2,
                4,
                3,
                2,
                2,
                3,
                3,
                3,
                3,
                2,
                2,
                2,
                2,
                0
            },
            new List<int>
            {
                3,
                3,
                4,
                3,
                2,
                3,
                1,
                3,
                3,
                1,
                3,
                0,
                3,
                1
            },
            new List<int>
            {
                2,
                2,
                3,
                4,
                2,
                2,
                1,
                1,
                2,
                2,
                2,
                2,
                0,
                2
            },
            new List<int>
            {
                2,
                2,
                2,
                2,
                4,
                1,
                1,
                2,
                2,
                1,
                0,
                2,
                2,
                1
            },
            new List<int>
            {
                2,
                2,
                3,
                2,
                1,
                4,
                0,
                2,
                2,
                1,
                2,
                2,
                2,
                2
            },
            new List<int>
            {
                2,
                2,
                2,
                1,
                1,
                0,
                4,
                2,
                2,
                2,
                2,
                2,
                2,
                1
            },
            new List<int>
            {
                3,
                2,
                3,
                1,
                2,
                2,
                2,
                4,
                3,
                0,
                3,
                2,
                2,
                1
            },
            new List<int>
            {
                1,
                3,
                3,
                2,
                2,
                2,
                2,
                3,
                4,
                1,
                2,
                2,
                2,
                3
            },
            new List<int>
            {
                1,
                2,
                1,
                2,
                1,
                1,
                2,
                0,
                1,
                4,
                2,
                1,
                2,
                2
            },
            new List<int>
            {
                3,
                2,
                3,
                2,
                0,
                2,
                2,
                3,
                2,
                1,
                4,
                2,
                2,
                2
            },
            new List<int>
            {
                2,
                3,
                0,
                2,
                2,
                2,
                2,
                2,
                2,
                1,
                3,
                4,
                2,
                3
            },
            new List<int>
            {
                2,
                2,
                3,
                0,
                2,
                2,
                2,
                3,
                2,
                2,
                2,
                2,
                4,
                2
            },
            new List<int>
            {
                1,
                0,
                1,
                2,
                1,
                2,
                1,
                1,
                3,
                2,
                2,
                2,
                2,
                4
            }
        };
            public Yoni(CalcManager.BasicAstroFactors boyPl, CalcManager.BasicAstroFactors girlPl)
            {
                this.BasicBoy = boyPl;
                this.BasicGirl = girlPl;
                this.Compute();
            }
            /// <summary>
            /// Boy and Girl are stored from the Yoni property, but Score comes only from
            /// GetYoniGroup applied to each nakshatra.
            /// </summary>
            private void Compute()
            {
                this._Boy = this.BasicBoy.Yoni;
                this._Girl = this.BasicGirl.Yoni;
                this._Type = CalcManager.MarriageKutas.Yoni;
                // Groups start at 1, hence the minus 1. A group outside 1 to 14 makes the list
                // indexer throw ArgumentOutOfRangeException. Example: boy group 1 and girl group 9
                // read row 0, column 8, which holds 1.
                int index = (int)this.BasicBoy.GetYoniGroup(this.BasicBoy.Nakshatra) - 1;
                int index2 = (int)this.BasicGirl.GetYoniGroup(this.BasicGirl.Nakshatra) - 1;
                this._Score = this.YoniScore[index][index2];
            }
            public CalcManager.Yoni Boy
            {
                get
                {
                    return this._Boy;
                }
            }
            public CalcManager.Yoni Girl
            {
                get
                {
                    return this._Girl;
                }
            }
            public CalcManager.MarriageKutas Type
            {
                get
                {
                    return this._Type;
                }
            }
            public double Score
            {
                get
                {
                    return this._Score;
                }
            }
            public double MaxScore
            {
                get
                {
                    return _MAXSCORE;
                }
            }
        }

        /// <summary>
        /// GrahaMaitri kuta, 0 to 5 points, scored from the lords of the signs that hold each
        /// partner's Moon.
        /// </summary>
        public class GrahaMaitri : Marriage.IGuna
        {
            private CalcManager.MarriageKutas _Type;
            private double _Score;
            private const double _MAXSCORE = 5.0;
            private CalcManager.PlanetEnu _Boy;
            private CalcManager.PlanetEnu _Girl;
            public CalcManager.BasicAstroFactors BasicBoy
            {
                get;
                set;
            }
            public CalcManager.BasicAstroFactors BasicGirl
            {
                get;
                set;
            }
            /// <summary>
            /// Seven-by-seven score table indexed by the boy's and girl's Moon-sign lord, each as
            /// its PlanetEnu integer minus 1. It is symmetric with 5 on the diagonal, so chart
            /// order does not matter. Two Moons in signs with the same lord always get full marks.
            /// </summary>
            public List<List<double>> GrahaMaitriScore = new List<List<double>>
        {
            new List<double>
            {
                5.0,
                4.0,
                0.0,
                5.0,
                5.0,
                0.0,
                5.0
            },
            new List<double>
            {
                4.0,
                5.0,
                5.0,
                0.5,
                0.5,
                4.0,
                1.0
            },
            new List<double>
            {
                0.0,
                5.0,
                5.0,
                3.0,
                0.5,
                5.0,
                0.5
            },
            new List<double>
            {
                5.0,
                0.5,
                3.0,
                5.0,
                5.0,
                0.5,
                4.0
            },
            new List<double>
            {
                5.0,
                0.5,
                0.5,
                5.0,
                5.0,
                3.0,
                4.0
            },
            new List<double>
            {
                0.0,
                4.0,
                5.0,
                0.5,
                3.0,
                5.0,
                0.5
            },
            new List<double>
            {
                5.0,
                1.0,
                0.5,
                4.0,
                4.0,
                0.5,
                5.0
            }
        };
            public GrahaMaitri(CalcManager.BasicAstroFactors boyPl, CalcManager.BasicAstroFactors girlPl)
            {
                this.BasicBoy = boyPl;
                this.BasicGirl = girlPl;
                this.Compute();
            }
            /// <summary>
            /// Moon sign first, then the lord of that sign; these lords are what Boy and Girl
            /// expose.
            /// </summary>
            private void Compute()
            {
                this._Boy = this.BasicBoy.GetSignLord(this.BasicBoy.GetPlanetSign(CalcManager.PlanetEnu.Moon));
                this._Girl = this.BasicGirl.GetSignLord(this.BasicGirl.GetPlanetSign(CalcManager.PlanetEnu.Moon));
                this._Type = CalcManager.MarriageKutas.GrahaMaitri;
                // Requires each lord's integer value to lie between 1 and 7 so it lands inside the
                // table; any other value throws from the list indexer. Example: lords with values
                // 2 and 4 read row 1, column 3, which holds 0.5.
                int index = (int)this._Boy - 1;
                int index2 = (int)this._Girl - 1;
                this._Score = this.GrahaMaitriScore[index][index2];
            }
            public CalcManager.PlanetEnu Boy
            {
                get
                {
                    return this._Boy;
                }
            }
            public CalcManager.PlanetEnu Girl
            {
                get
                {
                    return this._Girl;
                }
            }
            public CalcManager.MarriageKutas Type
            {
                get
                {
                    return this._Type;
                }
            }
            public double Score
            {
                get
                {
                    return this._Score;
                }
            }
            public double MaxScore
            {
                get
                {
                    return _MAXSCORE;
                }
            }
        }

        /// <summary>
        /// Gana kuta, 0 to 6 points, from a three-by-three rule set over the partners' ganas.
        /// </summary>
        public class Gana : Marriage.IGuna
        {
            private CalcManager.MarriageKutas _Type;
            private double _Score;
            private const double _MAXSCORE = 6.0;
            private CalcManager.Gana _Boy;
            private CalcManager.Gana _Girl;
            public CalcManager.BasicAstroFactors BasicBoy
            {
                get;
                set;
            }
            public CalcManager.BasicAstroFactors BasicGirl
            {
                get;
                set;
            }
            public Gana(CalcManager.BasicAstroFactors boyPl, CalcManager.BasicAstroFactors girlPl)
            {
                this.BasicBoy = boyPl;
                this.BasicGirl = girlPl;
                this.Compute();
            }
            /// <summary>
            /// The tests read the Boy and Girl properties, which return the fields assigned just
            /// above, so those two assignments must stay first. The nine conditions exclude each
            /// other, so exactly one fires for valid values. A gana outside the three named values
            /// leaves _Score at its default of 0.
            /// </summary>
            private void Compute()
            {
                this._Boy = this.BasicBoy.Gana;
                this._Girl = this.BasicGirl.Gana;
                this._Type = CalcManager.MarriageKutas.Gana;
                if (this.Boy == CalcManager.Gana.Deva && this.Girl == CalcManager.Gana.Deva)
                {
                    this._Score = 6.0;
                }
                if (this.Boy == CalcManager.Gana.Deva && this.Girl == CalcManager.Gana.Manushya)
                {
                    this._Score = 6.0;
                }
                if (this.Boy == CalcManager.Gana.Deva && this.Girl == CalcManager.Gana.Rakshasha)
                {
                    this._Score = 0.0;
                }
                // The rules are directional. A Manushya boy with a Deva girl gives 5, but a Deva
                // boy with a Manushya girl gives 6. A Rakshasha boy with a Deva girl gives 1,
                // while a Deva boy with a Rakshasha girl gives 0.
                if (this.Boy == CalcManager.Gana.Manushya && this.Girl == CalcManager.Gana.Deva)
                {
                    this._Score = 5.0;
                }
                if (this.Boy == CalcManager.Gana.Manushya && this.Girl == CalcManager.Gana.Manushya)
                {
                    this._Score = 6.0;
                }
                if (this.Boy == CalcManager.Gana.Manushya && this.Girl == CalcManager.Gana.Rakshasha)
                {
                    this._Score = 0.0;
                }
                if (this.Boy == CalcManager.Gana.Rakshasha && this.Girl == CalcManager.Gana.Deva)
                {
                    this._Score = 1.0;
                }
                if (this.Boy == CalcManager.Gana.Rakshasha && this.Girl == CalcManager.Gana.Manushya)
                {
                    this._Score = 0.0;
                }
                if (this.Boy == CalcManager.Gana.Rakshasha && this.Girl == CalcManager.Gana.Rakshasha)
                {
                    this._Score = 6.0;
                }
            }
            public CalcManager.Gana Boy
            {
                get
                {
                    return this._Boy;
                }
            }
            public CalcManager.Gana Girl
            {
                get
                {
                    return this._Girl;
                }
            }
            public CalcManager.MarriageKutas Type
            {
                get
                {
                    return this._Type;
                }
            }
            public double Score
            {
                get
                {
                    return this._Score;
                }
            }
            public double MaxScore
            {
                get
                {
                    return _MAXSCORE;
                }
            }
        }

        /// <summary>
        /// Rasi kuta, 0 or 7 points, from the signs that hold each partner's Moon.
        /// </summary>
        public class Rasi : Marriage.IGuna
        {
            private CalcManager.MarriageKutas _Type;
            private double _Score;
            private const double _MAXSCORE = 7.0;
            private CalcManager.Sign _Boy;
            private CalcManager.Sign _Girl;
            public CalcManager.BasicAstroFactors BasicBoy
            {
                get;
                set;
            }
            public CalcManager.BasicAstroFactors BasicGirl
            {
                get;
                set;
            }
            /// <summary>
            /// Twelve-by-twelve table of 0 or 7, indexed by the boy's and girl's Moon sign minus 1.
            /// Each row is the one above shifted right by one place, so the score depends only on
            /// how far the girl's sign lies ahead of the boy's: 7 for 0, 2, 3, 6, 9 or 10 signs,
            /// otherwise 0. That set is the same counted either way round, so the table is
            /// symmetric.
            /// </summary>
            public List<List<int>> RasiScore = new List<List<int>>
        {
            new List<int>
            {
                7,
                0,
                7,
                7,
                0,
                0,
                7,
                0,
                0,
                7,
                7,
                0
            },
            new List<int>
            {
                0,
                7,
                0,
                7,
                7,
                0,
                0,
                7,
                0,
                0,
                7,
                7
            },
            new List<int>
            {
                7,
                0,
                7,
                0,
                7,
                7,
                0,
                0,
                7,
                0,
                0,
                7
            },
            new List<int>
            {
                7,
                7,
                0,
                7,
                0,
                7,
                7,
                0,
                0,
                7,
                0,
                0
            },
            new List<int>
            {
                0,
                7,
                7,
                0,
                7,
                0,
                7,
                7,
                0,
                0,
                7,
                0
            },
            new List<int>
            {
                0,
                0,
                7,
                7,
                0,
                7,
                0,
                7,
                7,
                0,
                0,
                7
            },
            new List<int>
            {
                7,
                0,
                0,
                7,
                7,
                0,
                7,
                0,
                7,
                7,
                0,
                0
            },
            new List<int>
            {
                0,
                7,
                0,
                0,
                7,
                7,
                0,
                7,
                0,
                7,
                7,
                0
            },
            new List<int>
            {
                0,
                0,
                7,
                0,
                0,
                7,
                7,
                0,
                7,
                0,
                7,
                7
            },
            new List<int>
            {
                7,
                0,
                0,
                7,
                0,
                0,
                7,
                7,
                0,
                7,
                0,
                7
            },
            new List<int>
            {
                7,
                7,
                0,
                0,
                7,
                0,
                0,
                7,
                7,
                0,
                7,
                0
            },
            new List<int>
            {
                0,
                7,
                7,
                0,
                0,
                7,
                0,
                0,
                7,
                7,
                0,
                7
            }
        };
            public Rasi(CalcManager.BasicAstroFactors boyPl, CalcManager.BasicAstroFactors girlPl)
            {
                this.BasicBoy = boyPl;
                this.BasicGirl = girlPl;
                this.Compute();
            }
            private void Compute()
            {
                // Both signs come from the Moon's position and are kept as Boy and Girl for
                // display.
                this._Boy = this.BasicBoy.GetPlanetSign(CalcManager.PlanetEnu.Moon);
                this._Girl = this.BasicGirl.GetPlanetSign(CalcManager.PlanetEnu.Moon);
                this._Type = CalcManager.MarriageKutas.Rashi;
                // Signs start at 1, so sign 1 maps to row 0. Example: boy sign 1 and girl sign 4
                // read row 0, column 3, which holds 7 (three signs ahead); boy 1 and girl 2 read
                // column 1, which holds 0.
                int index = (int)this._Boy - 1;
                int index2 = (int)this._Girl - 1;
                this._Score = this.RasiScore[index][index2];
            }
            public CalcManager.Sign Boy
            {
                get
                {
                    return this._Boy;
                }
            }
            public CalcManager.Sign Girl
            {
                get
                {
                    return this._Girl;
                }
            }
            public CalcManager.MarriageKutas Type
            {
                get
                {
                    return this._Type;
                }
            }
            public double Score
            {
                get
                {
                    return this._Score;
                }
            }
            public double MaxScore
            {
                get
                {
                    return _MAXSCORE;
                }
            }
        }

        /// <summary>
        /// Nadi kuta, all or nothing: 8 points when the partners' nadis differ, 0 when they match.
        /// </summary>
        public class Nadi : Marriage.IGuna
        {
            private CalcManager.MarriageKutas _Type;
            private double _Score;
            private const double _MAXSCORE = 8.0;
            private CalcManager.Nadi _Boy;
            private CalcManager.Nadi _Girl;
            public CalcManager.BasicAstroFactors BasicBoy
            {
                get;
                set;
            }
            public CalcManager.BasicAstroFactors BasicGirl
            {
                get;
                set;
            }
            public Nadi(CalcManager.BasicAstroFactors boyPl, CalcManager.BasicAstroFactors girlPl)
            {
                this.BasicBoy = boyPl;
                this.BasicGirl = girlPl;
                this.Compute();
            }
            private void Compute()
            {
                // Each chart's nadi is derived from its own nakshatra through that chart's
                // GetNadi.
                this._Boy = this.BasicBoy.GetNadi(this.BasicBoy.Nakshatra);
                this._Girl = this.BasicGirl.GetNadi(this.BasicGirl.Nakshatra);
                this._Type = CalcManager.MarriageKutas.Nadi;
                // Compares the properties backed by the fields set just above, so those
                // assignments must come first. Nadi carries the largest weight in Total, so a
                // shared nadi alone caps Total at 28.
                if (this.Boy == this.Girl)
                {
                    this._Score = 0.0;
                    return;
                }
                this._Score = 8.0;
            }
            public CalcManager.Nadi Boy
            {
                get
                {
                    return this._Boy;
                }
            }
            public CalcManager.Nadi Girl
            {
                get
                {
                    return this._Girl;
                }
            }
            public CalcManager.MarriageKutas Type
            {
                get
                {
                    return this._Type;
                }
            }
            public double Score
            {
                get
                {
                    return this._Score;
                }
            }
            public double MaxScore
            {
                get
                {
                    return _MAXSCORE;
                }
            }
        }

        /// <summary>
        /// Rajju check, 0 or 1, worked out like Nadi but from each nakshatra's rajju; it is not
        /// part of Total.
        /// </summary>
        public class Rajju : Marriage.IGuna
        {
            private CalcManager.MarriageKutas _Type;
            private double _Score;
            private const double _MAXSCORE = 1.0;
            private CalcManager.Rajju _Boy;
            private CalcManager.Rajju _Girl;
            public CalcManager.BasicAstroFactors BasicBoy
            {
                get;
                set;
            }
            public CalcManager.BasicAstroFactors BasicGirl
            {
                get;
                set;
            }
            public Rajju(CalcManager.BasicAstroFactors boyPl, CalcManager.BasicAstroFactors girlPl)
            {
                this.BasicBoy = boyPl;
                this.BasicGirl = girlPl;
                this.Compute();
            }
            private void Compute()
            {
                this._Boy = this.BasicBoy.GetRajju(this.BasicBoy.Nakshatra);
                this._Girl = this.BasicGirl.GetRajju(this.BasicGirl.Nakshatra);
                this._Type = CalcManager.MarriageKutas.Rajju;
                // Same rajju gives 0, different gives 1. The test is symmetric, so chart order
                // does not matter.
                if (this.Boy == this.Girl)
                {
                    this._Score = 0.0;
                    return;
                }
                this._Score = 1.0;
            }
            public CalcManager.Rajju Boy
            {
                get
                {
                    return this._Boy;
                }
            }
            public CalcManager.Rajju Girl
            {
                get
                {
                    return this._Girl;
                }
            }
            public CalcManager.MarriageKutas Type
            {
                get
                {
                    return this._Type;
                }
            }
            public double Score
            {
                get
                {
                    return this._Score;
                }
            }
            public double MaxScore
            {
                get
                {
                    return _MAXSCORE;
                }
            }
        }

        /// <summary>
        /// Mahendra check, 0 or 1, based on where the girl's nakshatra falls when counting from the
        /// boy's; it is not part of Total.
        /// </summary>
        public class Mahendra : Marriage.IGuna
        {
            private CalcManager.MarriageKutas _Type;
            private double _Score;
            private const double _MAXSCORE = 1.0;
            private CalcManager.Nakshatras _Boy;
            private CalcManager.Nakshatras _Girl;
            public CalcManager.BasicAstroFactors BasicBoy
            {
                get;
                set;
            }
            public CalcManager.BasicAstroFactors BasicGirl
            {
                get;
                set;
            }
            public Mahendra(CalcManager.BasicAstroFactors boyPl, CalcManager.BasicAstroFactors girlPl)
            {
                this.BasicBoy = boyPl;
                this.BasicGirl = girlPl;
                this.Compute();
            }
            private void Compute()
            {
                // Raw nakshatras are stored for display and used directly in the count below.
                this._Boy = this.BasicBoy.Nakshatra;
                this._Girl = this.BasicGirl.Nakshatra;
                this._Type = CalcManager.MarriageKutas.Mahendra;
                int num = 0;
                // Inclusive count from the boy's nakshatra to the girl's over a cycle of 27. Equal
                // nakshatras fall into the else branch and give 27 + 1 = 28, not 1. Example: boy 3
                // and girl 9 gives 7; boy 20 and girl 2 gives 2 + 27 - 20 + 1 = 10.
                if ((int)this.Girl > (int)this.Boy)
                {
                    num = (int)this.Girl - (int)this.Boy + 1;
                }
                else
                {
                    num = (int)this.Girl + 27 - (int)this.Boy + 1;
                }
                // Every third position from 4 to 25 scores 1, so both examples above score 1.
                // Counts of 1 and 28 do not. The count is directional, so swapping the charts can
                // change the result.
                if (num == 4 || num == 7 || num == 10 || num == 13 || num == 16 || num == 19 || num == 22 || num == 25)
                {
                    this._Score = 1.0;
                    return;
                }
                this._Score = 0.0;
            }
            public CalcManager.Nakshatras Boy
            {
                get
                {
                    return this._Boy;
                }
            }
            public CalcManager.Nakshatras Girl
            {
                get
                {
                    return this._Girl;
                }
            }
            public CalcManager.MarriageKutas Type
            {
                get
                {
                    return this._Type;
                }
            }
            public double Score
            {
                get
                {
                    return this._Score;
                }
            }
            public double MaxScore
            {
                get
                {
                    return _MAXSCORE;
                }
            }
        }

        /// <summary>
        /// StreeDeergha check, 0 or 1, based on the same inclusive count as Mahendra; it is not
        /// part of Total.
        /// </summary>
        public class StreeDeergha : Marriage.IGuna
        {
            private CalcManager.MarriageKutas _Type;
            private double _Score;
            private const double _MAXSCORE = 1.0;
            private CalcManager.Nakshatras _Boy;
            private CalcManager.Nakshatras _Girl;
            public CalcManager.BasicAstroFactors BasicBoy
            {
                get;
                set;
            }
            public CalcManager.BasicAstroFactors BasicGirl
            {
                get;
                set;
            }
            public StreeDeergha(CalcManager.BasicAstroFactors boyPl, CalcManager.BasicAstroFactors girlPl)
            {
                this.BasicBoy = boyPl;
                this.BasicGirl = girlPl;
                this.Compute();
            }
            private void Compute()
            {
                this._Boy = this.BasicBoy.Nakshatra;
                this._Girl = this.BasicGirl.Nakshatra;
                this._Type = CalcManager.MarriageKutas.StreeDeergh;
                int num = 0;
                // Same counting as Mahendra: a girl's nakshatra after the boy's is counted
                // directly, otherwise the count wraps by 27, and equal nakshatras give 28.
                if ((int)this.Girl > (int)this.Boy)
                {
                    num = (int)this.Girl - (int)this.Boy + 1;
                }
                else
                {
                    num = (int)this.Girl + 27 - (int)this.Boy + 1;
                }
                // Scores 1 only when the girl's nakshatra lies more than seven positions on.
                // Example: boy 10 and girl 15 gives 6, so 0; boy 10 and girl 25 gives 16, so 1;
                // equal nakshatras give 28, so 1.
                if (num > 7)
                {
                    this._Score = 1.0;
                    return;
                }
                this._Score = 0.0;
            }
            public CalcManager.Nakshatras Boy
            {
                get
                {
                    return this._Boy;
                }
            }
            public CalcManager.Nakshatras Girl
            {
                get
                {
                    return this._Girl;
                }
            }
            public CalcManager.MarriageKutas Type
            {
                get
                {
                    return this._Type;
                }
            }
            public double Score
            {
                get
                {
                    return this._Score;
                }
            }
            public double MaxScore
            {
                get
                {
                    return _MAXSCORE;
                }
            }
        }

        /// <summary>
        /// Vedha check, 1 unless the two nakshatras form one of the listed pairs; it is not part of
        /// Total.
        /// </summary>
        public class Vedha : Marriage.IGuna
        {
            private CalcManager.MarriageKutas _Type;
            private double _Score;
            private const double _MAXSCORE = 1.0;
            private CalcManager.Nakshatras _Boy;
            private CalcManager.Nakshatras _Girl;
            public CalcManager.BasicAstroFactors BasicBoy
            {
                get;
                set;
            }
            public CalcManager.BasicAstroFactors BasicGirl
            {
                get;
                set;
            }
            public Vedha(CalcManager.BasicAstroFactors boyPl, CalcManager.BasicAstroFactors girlPl)
            {
                this.BasicBoy = boyPl;
                this.BasicGirl = girlPl;
                this.Compute();
            }
            private void Compute()
            {
                // The nakshatras' integer values, not their names, are what the pair list below is
                // written in.
                this._Boy = this.BasicBoy.Nakshatra;
                this._Girl = this.BasicGirl.Nakshatra;
                this._Type = CalcManager.MarriageKutas.Vedha;
                // Vedha is mutual, so each pair is matched in either order: "1-18" and "18-1" both
                // hit.
                string vedhaPairs = "1-18|2-17|3-16|4-15|6-22|7-21|8-20|9-19|10-27|11-26|12-25|13-24|5-23";
                // The key joins the two integer values with a dash, so boy 6 and girl 22 give
                // "6-22". Equal nakshatras never appear in the list, and 14 belongs to no pair, so
                // a partner whose nakshatra value is 14 always scores 1.
                string pairKey = (int)this.Boy + "-" + (int)this.Girl;
                // Both the list and the key are wrapped in "|" so that only whole entries match;
                // without them, "1-2" would be found inside "11-26". Example: boy 22 and girl 6
                // misses "|22-6|" but hits "|6-22|" in the second test, giving 0.
                if (!("|" + vedhaPairs + "|").Contains("|" + pairKey + "|") && !("|" + vedhaPairs + "|").Contains("|" + (int)this.Girl + "-" + (int)this.Boy + "|"))
                {
                    this._Score = 1.0;
                    return;
                }
                this._Score = 0.0;
            }
            public CalcManager.Nakshatras Boy
            {
                get
                {
                    return this._Boy;
                }
            }
            public CalcManager.Nakshatras Girl
            {
                get
                {
                    return this._Girl;
                }
            }
            public CalcManager.MarriageKutas Type
            {
                get
                {
                    return this._Type;
                }
            }
            public double Score
            {
                get
                {
                    return this._Score;
                }
            }
            public double MaxScore
            {
                get
                {
                    return _MAXSCORE;
                }
            }
        }
    }
}
