/*
 * Order for repeated items: Random or Row.
 */
namespace FluffyUnderware.Curvy
{
    public enum CurvyRepeatingOrderEnum
    {
        Random,
        Row
    }
}
