using System;

namespace BeamOnPathFavorites
{
    /// <summary>The catalogue lookups of the beams-on-path files by their one-letter names (023's repository).</summary>
    internal static class RepositoryCalls
    {
        public static Status.SteelSection a(this Profiles.IRecordRepository repository, Func<Status.SteelSection, bool> predicate) => repository.FindFirst(predicate);

        public static T GetInstance<T>(this Bootstrap.IResolver resolver) where T : class => resolver.Resolve<T>();
    }
}
