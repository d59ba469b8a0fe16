using FavoriteContracts;

namespace d
{
    /// <summary>
    /// The migration step joined to the store's reader of its source payload and writer of its target payload, as 009's
    /// module binds it for 027's synchronizer: 027's FavoriteTransfer under 009's name.
    /// </summary>
    public class PayloadMigrator<TMigration, TSource, TTarget> : FavoriteTransfer<TMigration, TSource, TTarget>
        where TMigration : class, IPayloadMigrator<TSource, TTarget>
        where TSource : class, new()
        where TTarget : class, new()
    {
        public PayloadMigrator(TMigration migration, IFavoriteLoader<TSource> loader, IFavoriteSaver<TTarget> saver)
            : base(migration, loader, saver)
        {
        }
    }
}
