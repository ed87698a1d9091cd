namespace HoroCalc202x
{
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
        /// Values are 1-based so GetDegreeSign can cast its 1..12 result directly.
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

            Ekadashamsha

        }
        #endregion

        #region Nakhatra and Pada

        /// <summary>
        /// GetNakshatra yields 1..27 for longitudes in [0, 360).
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
        /// The values 1..9 match the cycle position that GetTara computes. 0 is never produced
        /// there.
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
        /// Each value equals (tithi − 1) % 5 + 1, the grouping GetTithiType applies.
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
        public enum Manglik
        {
            NotPresent,
            Present,
            Cancelled
        }
        public enum CalculationMode
        {
            North = 1,
            South
        }
        public enum Nadi
        {
            None = 0,
            Aadi,
            Madhya,
            Anta
        }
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
        public enum DirRetro
        {
            Direct = 1,
            Retrograde
        }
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
        public enum Baana
        {
            None = 0,
            Agni,
            Chora,
            Mrityu,
            Nripa,
            Roga
        }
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
        public enum HouseTypes
        {
            Angle = 1,
            Succedent,
            Cadent
        }
        public enum Gender
        {
            Male = 1,
            Female,
            Neutral
        }
        public enum DeclinationClass
        {
            Zero,
            North,
            South
        }
    }

}
