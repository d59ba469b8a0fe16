namespace App.FragmentModel
{
    /// <summary>A matcher's comparison under the name the importer calls it by (Matches = Compare).</summary>
    internal static class TopolMatcherExtensions
    {
        public static bool Matches<T>(this TopolMatcher<T> matcher, T first, T second) => matcher.Compare(first, second);
    }
}
