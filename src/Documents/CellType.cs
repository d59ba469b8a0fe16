/*
 * Defines thirty-one cell types, each named by its own underlying integer, from Cell00 at 0 to
 * Cell30 at 30.
 */
namespace Documents
{
    public enum CellType
    {
        Cell00 = 0,
        Cell01 = 1,
        Cell02 = 2,
        Cell03 = 3,
        Cell04 = 4,
        Cell05 = 5,
        Cell06 = 6,
        Cell07 = 7,
        Cell08 = 8,
        Cell09 = 9,
        Cell10 = 10,
        Cell11 = 11,
        Cell12 = 12,
        Cell13 = 13,
        Cell14 = 14,
        Cell15 = 15,
        Cell16 = 16,
        Cell17 = 17,
        Cell18 = 18,
        Cell19 = 19,
        Cell20 = 20,
        Cell21 = 21,
        Cell22 = 22,
        Cell23 = 23,
        Cell24 = 24,
        Cell25 = 25,
        Cell26 = 26,
        Cell27 = 27,
        Cell28 = 28,
        Cell29 = 29,
        /// <summary>
        /// The values run without gaps, so any int from 0 to 30 casts to a named member.
        /// </summary>
        Cell30 = 30
    }
}
