/*
 * Inactive is 0, so an unset ItemState reads as Inactive.
 */
namespace Dimensioning
{
    public enum ItemState
    {
        Inactive = 0,
        Active = 1,
    }
}
