using CalcManager;

namespace HoroCalc202x
{
    /// <summary>
    /// Holds nothing.
    /// </summary>
    class Globals
    {
    }
}
