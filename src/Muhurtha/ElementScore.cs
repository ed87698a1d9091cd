/*
 * Abstract contract for one scored element; subclasses supply default and current score, element
 * type, max-score and condition flags, and a result id.
 */
namespace HoroCalc202x.Muhurtha
{
    public abstract class ElementScore
    {
        public abstract int DEFSCORE { get; set; }
        public abstract int Score { get; set; }
        public abstract MuhuElem ElementType { get; set; }
        public abstract bool AffectsMaxScore { get; set; }
        public abstract bool ConditionMet { get; set; }
        public abstract string ResultID { get; set; }
    }
}
