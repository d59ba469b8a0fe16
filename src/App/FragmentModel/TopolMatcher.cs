/*
 * Generic pairwise check of two T values, returning whether they match as a bool.
 */
namespace App.FragmentModel
{
    internal interface TopolMatcher<T>
    {
        bool Compare(T first, T second);
    }
}
