/*
 * Empty is 0 and the default, ordered below Single and Multiple.
 */
namespace Dimensioning
{
    public enum SelectionScope
    {
        Empty = 0,
        Single = 1,
        Multiple = 2,
    }
}
