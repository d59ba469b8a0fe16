/*
 * Two-valued flag where Hidden is zero and therefore the default.
 */
namespace App.Options
{
    internal enum Visibility
    {
        Hidden,
        Shown
    }
}
