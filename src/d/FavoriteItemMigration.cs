using System;
using System.Collections.Generic;
using System.Linq;
using FavoriteContracts;
using WELBETOR.RalreRio.Favorites.Domain;

namespace d
{
    /// <summary>
    /// One step of 009's favourites migration: 027's
    /// FavoriteConverter under the names the steps override. The steps spell them in two ways
    /// (Kind/ReleaseDate/Matches/MigrateAll and GetKey/GetVersionDate/IsMatch/ConvertItems); each name reads the other,
    /// and the converter's Title, CreatedAt, Matches and Filter read them, so 027's synchronizer runs either.
    /// The descriptor the steps receive is 027's SyncRequest (the favourites store's name).
    /// </summary>
    public abstract class FavoriteItemMigration<TSource, TTarget> : FavoriteConverter<TSource, TTarget>, IPayloadMigrator<TSource, TTarget>
        where TSource : class, new()
        where TTarget : class, new()
    {
        public sealed override string Title => Kind();

        public sealed override DateTime CreatedAt => ReleaseDate();

        public virtual string Kind() => GetKey();

        public virtual string GetKey() => GetType().FullName;

        public virtual DateTime ReleaseDate() => GetVersionDate();

        public virtual DateTime GetVersionDate() => DateTime.MinValue;

        public override bool Matches(SyncRequest descriptor) => IsMatch(descriptor);

        public virtual bool IsMatch(SyncRequest descriptor) => false;

        public sealed override IEnumerable<FavoriteItem<TTarget>> Filter(IEnumerable<FavoriteItem<TSource>> source, SyncRequest context) => MigrateAll(source, context);

        public virtual IEnumerable<FavoriteItem<TTarget>> MigrateAll(IEnumerable<FavoriteItem<TSource>> items, SyncRequest descriptor) => ConvertItems(items, descriptor);

        public virtual IEnumerable<FavoriteItem<TTarget>> ConvertItems(IEnumerable<FavoriteItem<TSource>> items, SyncRequest descriptor) => Enumerable.Empty<FavoriteItem<TTarget>>();
    }
}
