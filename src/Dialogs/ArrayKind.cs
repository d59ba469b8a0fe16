/*
 * Numbering starts at 1 with Invalid at -1, so no member has the value 0.
 */
namespace Dialogs
{
    public enum ArrayKind
    {
        Invalid = -1,
        First = 1,
        Second = 2,
        Third = 3,
        Fourth = 4,
    }
}
