/*
 * Declares the contracts of a favorites pipeline driven by a SyncRequest: queries and matchers
 * test whether a request applies, loaders yield typed items for it, projectors turn items of one
 * type into another, and a collection edits and reorders typed items. No shared state or call
 * order is fixed here.
 */
using System;
using System.Collections.Generic;
using WELBETOR.RalreRio.Favorites.Domain;
using WELBETOR.RalreRio.Favorites.Domain.Abstractions;

namespace FavoriteContracts
{
    public interface IFavoriteQuery
    {
        string Title { get; }

        DateTime CreatedAt { get; }
        bool Matches(SyncRequest request);
        IEnumerable<IFavoriteItem> Filter(IEnumerable<IFavoriteItem> items, SyncRequest request);
    }

    public interface IFavoriteMatcher
    {
        bool Accepts(SyncRequest request);
    }

    public interface IFavoriteDescriptor
    {
        string Title { get; }

        DateTime CreatedAt { get; }

        Type ItemType { get; }

        Type ContentType { get; }
        /// <summary>
        /// Repeats the Matches and Accepts checks of IFavoriteQuery and IFavoriteMatcher without
        /// inheriting either, so a descriptor cannot be passed where those interfaces are expected.
        /// </summary>
        bool Matches(SyncRequest request);
        bool Accepts(SyncRequest request);
    }

    public interface IFavoriteLoader<T> where T : class, new()
    {
        IEnumerable<FavoriteItem<T>> Load(SyncRequest request);
    }
    
    public interface IFavoriteCollection<T> where T : class, new()
    { 
        FavoriteItem<T> Add(FavoriteItem<T> item);
        
        FavoriteItem<T> Insert(int index, FavoriteItem<T> item);
        FavoriteItem<T> Remove(FavoriteItem<T> item);
        FavoriteItem<T> MoveUp(FavoriteItem<T> item);
        FavoriteItem<T> MoveDown(FavoriteItem<T> item);
        FavoriteItem<T> Duplicate(FavoriteItem<T> item);
        IEnumerable<FavoriteItem<T>> GetAll();
    }
    
    public interface IFavoriteProjector<T, T2> : IFavoriteQuery 
        where T : class, new()
        where T2 : class, new()
    {
        /// <summary>
        /// Overloads the inherited untyped Filter rather than replacing it, so an implementer must
        /// supply both.
        /// </summary>
        IEnumerable<FavoriteItem<T2>> Filter(IEnumerable<FavoriteItem<T>> items, SyncRequest request);
    }
}
