using FavoriteContracts;

namespace d
{
    /// <summary>
    /// A migration step from TSource to TTarget payloads, as 009's module binds it: 027's IFavoriteProjector under 009's
    /// name (an open generic cannot be an alias).
    /// </summary>
    public interface IPayloadMigrator<TSource, TTarget> : IFavoriteProjector<TSource, TTarget>
        where TSource : class, new()
        where TTarget : class, new()
    {
    }
}
