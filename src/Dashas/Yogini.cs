using static HoroCalc202x.CalcManager;

namespace HoroCalc202x.Dashas
{
    /// <summary>
    /// The eight Yoginis of the Yogini dasha, their years and their lords.
    /// </summary>
    public static class Yogini
    {
        public enum YoginiChakra
        {
            Mangala = 1,
            Pingala = 2,
            Dhanya = 3,
            Bhramari = 4,
            Bhadrika = 5,
            Ulka = 6,
            Siddha = 7,
            Sankata = 8
        }

        /// <summary>
        /// Years of each Yogini, indexed by the YoginiChakra value; index 0 is unused.
        /// </summary>
        public static int[] Periods = { 0, 1, 2, 3, 4, 5, 6, 7, 8 };

        public static PlanetEnu GetYoginiLord(YoginiChakra yogini)
        {
            switch (yogini)
            {
                case YoginiChakra.Mangala:
                    return PlanetEnu.Moon;
                case YoginiChakra.Pingala:
                    return PlanetEnu.Sun;
                case YoginiChakra.Dhanya:
                    return PlanetEnu.Jupiter;
                case YoginiChakra.Bhramari:
                    return PlanetEnu.Mars;
                case YoginiChakra.Bhadrika:
                    return PlanetEnu.Mercury;
                case YoginiChakra.Ulka:
                    return PlanetEnu.Saturn;
                case YoginiChakra.Siddha:
                    return PlanetEnu.Venus;
                case YoginiChakra.Sankata:
                    return PlanetEnu.Rahu;
            }
            return PlanetEnu.None;
        }
    }
}
