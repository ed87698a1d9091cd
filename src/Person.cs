/*
 * Holds a person's family and place details together with birth data, either defaulted or supplied
 * by the caller.
 */
using Calculator202x;
using static Calculator202x.Calculator.Calculation;

namespace HoroCalc202x
{
    public class Person
    {
        /// <summary>
        /// As a struct, PersonDetails is copied on assignment, so PersonalData keeps its own copy
        /// of the caller's values.
        /// </summary>
        public struct PersonDetails
        {

            public string Name;
            public string Place;
            public string Country;
            public string TimeCorrection;
            public string GrandpaName;
            public string GrandmaName;
            public string Caste;
            public string Subcaste;
            public string DadName;
            public string MomName;

        }
        public PersonDetails PersonalData;
        public BirthDetailsStru BirthData;


        public Person()
        {
            // Every string field of the default struct starts as null, not empty.
            PersonalData = new PersonDetails();
            BirthData = new BirthDetailsStru();
        }
        public Person(PersonDetails personDetails, BirthDetailsStru birthDetails)
        {
            PersonalData = personDetails;
            BirthData = birthDetails;
        }
    }
}
