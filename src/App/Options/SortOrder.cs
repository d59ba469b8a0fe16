/*
 * Two-valued direction choice; Ascending is zero, so it is the default.
 */
namespace App.Options
{
    internal enum SortOrder
    {
        Ascending,
        Descending
    }
}
