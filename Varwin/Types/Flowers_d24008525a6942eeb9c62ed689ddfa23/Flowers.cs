/*
 * Declares Flowers as a Varwin object that adds no members.
 */
using Varwin.Public;

namespace Varwin.Types.Flowers_d24008525a6942eeb9c62ed689ddfa23
{
    public class Flowers : VarwinObject
    {
    }
}
