/*
 * Internal item states; None is 0, so it is the value of any unset ItemState field.
 */
namespace Documents
{
    internal enum ItemState
    {
        None = 0,
        Modified = 1,
        Removed = 2
    }
}
