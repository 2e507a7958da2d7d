/*
 * Declares an empty internal class with no fields, methods or behavior.
 */
namespace SMMESS
{
    internal class Histogram
    {
    }
}
