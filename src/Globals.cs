/*
 * Declares an empty class with no members.
 */
using static HoroCalc202x.CalcManager;

namespace HoroCalc202x
{
    class Globals
    {
    }
}
