/*
 * Scores a candidate time by pairing the astro factors it was built from with a MuhurthaYogas
 * instance and a list of ElementScore entries, which Score folds into one integer. The caller
 * creates the object with the basics, then fills Elements and assigns Yogas before reading Score;
 * nothing here computes the elements or the yogas itself.
 */
using static HoroCalc202x.CalcManager;
using System;
using System.Collections.Generic;

namespace HoroCalc202x.Muhurtha
{
    public class Muhurtha
    {
        public BasicAstroFactors Basics;
        public MuhurthaYogas Yogas { get; set; }
        public List<ElementScore> Elements { get; set; }
        /// <summary>
        /// Not read by Score; the sum there is not limited by it.
        /// </summary>
        public int MaxScore { get; set; }
        public Type Type { get; set; }

        /// <summary>
        /// Starts with an empty Elements list and a MaxScore of 0. Yogas is left unassigned here,
        /// so it must be set before Score is read, because the first yoga check dereferences it.
        /// </summary>
        public Muhurtha(BasicAstroFactors basics)
        {
            this.Elements = new List<ElementScore>();
            this.MaxScore = 0;
            this.Basics = basics;
        }

        /// <summary>
        /// Recomputed on every read. The element scores are summed, then each of the seven
        /// favourable yogas adds 10 and each of the twenty unfavourable ones subtracts 7, so the
        /// yoga part ranges from -140 to +70. Every yoga getter is evaluated anew, including
        /// Rahukala, which builds a Daily each time. Example: elements totalling 15 with Siddhi and
        /// Rahukala true gives 15 + 10 - 7 = 18.
        /// </summary>
        public int Score
        {
            get
            {
                int score = 0;
                // An empty Elements list contributes 0, and the score then comes from the yogas
                // alone.
                foreach (ElementScore es in Elements)
                {
                    score += es.Score;
                }
                if (Yogas.AadalYoga)
                {
                    score += -7;
                }
                if (Yogas.Adham)
                {
                    score += -7;
                }
                if (Yogas.AmritSiddhi)
                {
                    score += 10;
                }
                // Any Baana value other than None costs the same 7 points, whichever band the Sun
                // falls in.
                if (Yogas.Baana != Baana.None)
                {
                    score += -7;
                }
                if (Yogas.DagdhaNakshatra)
                {
                    score += -7;
                }
                if (Yogas.DagdhaTithi)
                {
                    score += -7;
                }
                if (Yogas.DwiPushkar)
                {
                    score += 10;
                }
                if (Yogas.Hutashan)
                {
                    score += -7;
                }
                if (Yogas.Kakracha)
                {
                    score += -7;
                }
                if (Yogas.Mrityu)
                {
                    score += -7;
                }
                if (Yogas.Panchaka)
                {
                    score += -7;
                }
                if (Yogas.Ravi)
                {
                    score += 10;
                }
                if (Yogas.Samvartak)
                {
                    score += -7;
                }
                if (Yogas.SarvarthSiddhi)
                {
                    score += 10;
                }
                if (Yogas.Siddhi)
                {
                    score += 10;
                }
                if (Yogas.TithiShunyaLagnas)
                {
                    score += -7;
                }
                if (Yogas.TithiShunyaNakshatra)
                {
                    score += -7;
                }
                if (Yogas.TriPushkar)
                {
                    score += 10;
                }
                if (Yogas.Vajra)
                {
                    score += -7;
                }
                if (Yogas.VidalYoga)
                {
                    score += -7;
                }
                if (Yogas.Vishakhya)
                {
                    score += -7;
                }
                if (Yogas.VishaTithi)
                {
                    score += -7;
                }
                if (Yogas.Yamghant)
                {
                    score += -7;
                }
                if (Yogas.Rahukala)
                {
                    score += -7;
                }
                if (Yogas.Punyakala)
                {
                    score += 10;
                }
                if (Yogas.NakshatraGandanta)
                {
                    score += -7;
                }
                if (Yogas.Riktabad)
                {
                    score += -7;
                }
                return score;
            }
        }
    }
}
