/*
 * Chooses a recommended gem from the Ascendant's sign, with one lookup table for each life area in
 * Mode. GetGemstone is the entry point: it picks the table's property for the requested mode. When
 * asked, it then lets Rahu or Ketu override that choice if the node sits in the house tied to that
 * mode. All sign and house data come from the BasicAstroFactors passed to the constructor, and
 * nothing is cached between calls.
 */
namespace HoroCalc202x
{
    public class Gemstone
    {
        /// <summary>
        /// Numbering starts at 1, so the value 0 matches no member; the properties and GetGemstone
        /// return 0 as a "no gem" result.
        /// </summary>
        public enum Gem
        {
            Ruby = 1, Pearl, Coral, Emerald, YellowSapphire, Diamond, BlueSapphire, Hessonite, CatsEye
        }
        /// <summary>
        /// Each value selects one sign table in GetGemstone and one target house in the Rahu and
        /// Ketu capture checks.
        /// </summary>
        public enum Mode
        {
            Mind = 1, Body, Income, Child, Luck, Family
        }
        CalcManager.BasicAstroFactors basic;
        Person person;
        CalcManager.CalculationMode calcMode;
        
        /// <summary>
        /// Every property reads the Ascendant sign from basic on each access, so a Gemstone
        /// instance reflects whatever basic reports at the time of the call.
        /// </summary>
        public Gemstone(CalcManager.BasicAstroFactors basic, Person person, CalcManager.CalculationMode calcMode)
        {
            this.basic = basic;
            this.person = person;
            this.calcMode = calcMode;
        }
        /// <summary>
        /// Maps the Ascendant sign to a gem through a fixed table; for example, an Ascendant in Leo
        /// gives Emerald. This table has no Diamond entry.
        /// </summary>
        public Gem Income
        {
            get
            {
                switch (basic.GetPlanetSign(CalcManager.PlanetEnu.Ascendant))
                {
                    case CalcManager.Sign.Aries:
                    case CalcManager.Sign.Taurus:
                    case CalcManager.Sign.Pisces:
                        return Gem.BlueSapphire;
                    case CalcManager.Sign.Sagittarius:
                    case CalcManager.Sign.Aquarius:
                        return Gem.YellowSapphire;
                    case CalcManager.Sign.Capricorn:
                        return Gem.Coral;
                    case CalcManager.Sign.Gemini:
                    case CalcManager.Sign.Virgo:
                        return Gem.Pearl;
                    case CalcManager.Sign.Cancer:
                    case CalcManager.Sign.Libra:
                    case CalcManager.Sign.Scorpio:
                        return Gem.Ruby;
                    case CalcManager.Sign.Leo:
                        return Gem.Emerald;
                }
                // This is reached only if the sign is none of the twelve cases above, since every
                // sign of the zodiac is listed.
                return 0;
            }
        }
        /// <summary>
        /// Shares several entries with Mind (Capricorn, Aquarius, Sagittarius, Pisces, Gemini,
        /// Virgo) but differs elsewhere; for example, Aries gives Coral here and Pearl in Mind.
        /// </summary>
        public Gem Body
        {
            get
            {
                switch (basic.GetPlanetSign(CalcManager.PlanetEnu.Ascendant))
                {
                    case CalcManager.Sign.Capricorn:
                    case CalcManager.Sign.Aquarius:
                        return Gem.BlueSapphire;
                    case CalcManager.Sign.Sagittarius:
                    case CalcManager.Sign.Pisces:
                        return Gem.YellowSapphire;
                    case CalcManager.Sign.Aries:
                    case CalcManager.Sign.Scorpio:
                        return Gem.Coral;
                    case CalcManager.Sign.Cancer:
                        return Gem.Pearl;
                    case CalcManager.Sign.Leo:
                        return Gem.Ruby;
                    case CalcManager.Sign.Gemini:
                    case CalcManager.Sign.Virgo:
                        return Gem.Emerald;
                    case CalcManager.Sign.Taurus:
                    case CalcManager.Sign.Libra:
                        return Gem.Diamond;
                }
                // Returns 0 only for a sign outside the twelve cases.
                return 0;
            }
        }
        /// <summary>
        /// For example, an Ascendant in Gemini or Capricorn gives Diamond, and Aries gives Ruby.
        /// </summary>
        public Gem Child
        {
            get
            {
                switch (basic.GetPlanetSign(CalcManager.PlanetEnu.Ascendant))
                {
                    case CalcManager.Sign.Virgo:
                    case CalcManager.Sign.Libra:
                        return Gem.BlueSapphire;
                    case CalcManager.Sign.Leo:
                    case CalcManager.Sign.Scorpio:
                        return Gem.YellowSapphire;
                    case CalcManager.Sign.Cancer:
                    case CalcManager.Sign.Sagittarius:
                        return Gem.Coral;
                    case CalcManager.Sign.Pisces:
                        return Gem.Pearl;
                    case CalcManager.Sign.Aries:
                        return Gem.Ruby;
                    case CalcManager.Sign.Taurus:
                    case CalcManager.Sign.Aquarius:
                        return Gem.Emerald;
                    case CalcManager.Sign.Gemini:
                    case CalcManager.Sign.Capricorn:
                        return Gem.Diamond;
                }
                return 0;
            }
        }
        /// <summary>
        /// Five signs share YellowSapphire here, more than share any single gem in the other
        /// tables.
        /// </summary>
        public Gem Family
        {
            get
            {
                switch (basic.GetPlanetSign(CalcManager.PlanetEnu.Ascendant))
                {
                    case CalcManager.Sign.Aries:
                        return Gem.BlueSapphire;
                    case CalcManager.Sign.Gemini:
                    case CalcManager.Sign.Leo:
                    case CalcManager.Sign.Virgo:
                    case CalcManager.Sign.Scorpio:
                        return Gem.YellowSapphire;
                    case CalcManager.Sign.Libra:
                        return Gem.Pearl;
                    case CalcManager.Sign.Taurus:
                    case CalcManager.Sign.Cancer:
                    case CalcManager.Sign.Aquarius:
                        return Gem.Ruby;
                    case CalcManager.Sign.Sagittarius:
                    case CalcManager.Sign.Pisces:
                        return Gem.Emerald;
                    case CalcManager.Sign.Capricorn:
                        return Gem.Diamond;
                }
                return 0;
            }
        }
        /// <summary>
        /// For example, an Ascendant in Sagittarius gives Ruby, and Virgo or Aquarius gives
        /// Diamond.
        /// </summary>
        public Gem Luck 
        {
            get
            {
                switch (basic.GetPlanetSign(CalcManager.PlanetEnu.Ascendant))
                {
                    case CalcManager.Sign.Taurus:
                    case CalcManager.Sign.Gemini:
                        return Gem.BlueSapphire;
                    case CalcManager.Sign.Aries:
                    case CalcManager.Sign.Cancer:
                        return Gem.YellowSapphire;
                    case CalcManager.Sign.Leo:
                    case CalcManager.Sign.Pisces:
                        return Gem.Coral;
                    case CalcManager.Sign.Scorpio:
                        return Gem.Pearl;
                    case CalcManager.Sign.Sagittarius:
                        return Gem.Ruby;
                    case CalcManager.Sign.Libra:
                    case CalcManager.Sign.Capricorn:
                        return Gem.Emerald;
                    case CalcManager.Sign.Virgo:
                    case CalcManager.Sign.Aquarius:
                        return Gem.Diamond;
                }
                return 0;
            }
        }
        /// <summary>
        /// Has no Diamond entry; Aries, Cancer and Libra all give Pearl.
        /// </summary>
        public Gem Mind
        {
            get
            {
                switch (basic.GetPlanetSign(CalcManager.PlanetEnu.Ascendant))
                {
                    case CalcManager.Sign.Capricorn:
                    case CalcManager.Sign.Aquarius:
                        return Gem.BlueSapphire;
                    case CalcManager.Sign.Sagittarius:
                    case CalcManager.Sign.Pisces:
                        return Gem.YellowSapphire;
                    case CalcManager.Sign.Scorpio:
                        return Gem.Coral;
                    case CalcManager.Sign.Aries:
                    case CalcManager.Sign.Cancer:
                    case CalcManager.Sign.Libra:
                        return Gem.Pearl;
                    case CalcManager.Sign.Taurus:
                    case CalcManager.Sign.Leo:
                        return Gem.Ruby;
                    case CalcManager.Sign.Gemini:
                    case CalcManager.Sign.Virgo:
                        return Gem.Emerald;
                }
                return 0;
            }
        }
        /// <summary>
        /// Fixed results that GetGemstone substitutes when a node occupies the capture house for
        /// the mode.
        /// </summary>
        public Gem RahusGem
        {
            get {
                return Gem.Hessonite;
            } 
        }
        public Gem KetusGem
        {
            get {
                return Gem.CatsEye;
            } 
        }

        

        /// <summary>
        /// Tests whether Rahu sits in the house paired with the mode: First for Mind and Body,
        /// Eleventh for Income, Fifth for Child, Ninth for Luck, Seventh for Family. Any other
        /// house or mode gives false.
        /// </summary>
        public bool IsRahuInCaptureHouse(Mode mode)
        {
            CalcManager.House rahuHouse = basic.GetPlanetHouse(CalcManager.PlanetEnu.Rahu);
            
            if (rahuHouse==CalcManager.House.First && (mode==Mode.Mind || mode==Mode.Body))
            {
                return true;
            }
            if (rahuHouse == CalcManager.House.Eleventh && mode == Mode.Income)
            {
                return true;
            }
            if (rahuHouse == CalcManager.House.Fifth && mode == Mode.Child)
            {
                return true;
            }
            if (rahuHouse == CalcManager.House.Ninth && mode == Mode.Luck)
            {
                return true;
            }
            if (rahuHouse == CalcManager.House.Seventh && mode == Mode.Family)
            {
                return true;
            }

            return false;
        }
        /// <summary>
        /// Uses the same mode-to-house pairing as the Rahu check, so a change to one table should
        /// be made in both.
        /// </summary>
        public bool IsKetuInCaptureHouse(Mode mode)
        {
            CalcManager.House ketuHouse = basic.GetPlanetHouse(CalcManager.PlanetEnu.Ketu);

            if (ketuHouse == CalcManager.House.First && (mode == Mode.Mind || mode == Mode.Body))
            {
                return true;
            }
            if (ketuHouse == CalcManager.House.Eleventh && mode == Mode.Income)
            {
                return true;
            }
            if (ketuHouse == CalcManager.House.Fifth && mode == Mode.Child)
            {
                return true;
            }
            if (ketuHouse == CalcManager.House.Ninth && mode == Mode.Luck)
            {
                return true;
            }
            if (ketuHouse == CalcManager.House.Seventh && mode == Mode.Family)
            {
                return true;
            }

            return false;
        }
        /// <summary>
        /// Resolves the base gem from the mode's sign table, then optionally replaces it. For
        /// example, with mode Luck, checkRahuKetu true and Rahu in the Ninth house, the result is
        /// Hessonite whatever the Ascendant is.
        /// </summary>
        public Gem GetGemstone (Mode mode, bool checkRahuKetu)
        {
            Gem gem;

            

            if (mode == Mode.Body)
            {
                gem = Body;
            }
            else if (mode == Mode.Child)
            {
                gem = Child;
            }
            else if (mode == Mode.Family)
            {
                gem = Family;
            }
            else if (mode == Mode.Income)
            {
                gem = Income;
            }
            else if (mode == Mode.Luck)
            {
                gem = Luck;
            }
            else if (mode == Mode.Mind)
            {
                gem = Mind;
            }
            else
            {
                // For a mode outside the six defined values, both capture checks also return
                // false, so the result stays 0.
                gem = 0;
            }

            // Rahu is tested first, so if both nodes qualify, Hessonite wins over CatsEye.
            if (checkRahuKetu)
            {
                if (IsRahuInCaptureHouse(mode))
                {
                    gem = RahusGem;
                }
                else if (IsKetuInCaptureHouse(mode))
                {
                    gem = KetusGem;
                }
            }

            return gem;
        }

    }
}
