/*
 * Defines ten element kinds, Kind00 through Kind09, each valued at the number in its name.
 */
namespace Documents
{
    public enum ElementKind
    {
        Kind00 = 0,
        Kind01 = 1,
        Kind02 = 2,
        Kind03 = 3,
        Kind04 = 4,
        Kind05 = 5,
        Kind06 = 6,
        Kind07 = 7,
        Kind08 = 8,
        Kind09 = 9
    }
}
