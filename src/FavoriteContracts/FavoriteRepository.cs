/*
 * Keeps two parallel lists of favorites for one type T. _storedItems mirrors what is persisted
 * through the favorite source, and _items holds the working copies handed to callers. GetAll must
 * run first: it loads from the source, ensures there is a standard default entry, selects one
 * entry and fills both lists. Each mutating method changes _storedItems first, then saves every
 * non-standard entry, then updates _items where that applies. Failures are logged and rethrown.
 */
using A;
using App.Text;
using AppBootstrap;
using WELBETOR.RalreRio.Favorites.Domain;
using Logging;
using NLog;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

#nullable enable

namespace FavoriteContracts
{
    internal class FavoriteRepository<T> : PatternMatcherBase, IFavoriteCollection<T>
      where T : class, new()
    {
        private readonly IFavoriteSource<T> _source;
        private readonly ILogger _logger;
        private readonly List<FavoriteItem<T>> _storedItems;
        /// <summary>
        /// GetAll returns this list instance itself, so callers see later changes through that
        /// reference.
        /// </summary>
        private readonly List<FavoriteItem<T>> _items;

        public FavoriteRepository(ILogger aLogger, IFavoriteSource<T> filesStore)
        {
            this._logger = aLogger;
            this._source = filesStore;
            this._storedItems = new List<FavoriteItem<T>>();
            this._items = new List<FavoriteItem<T>>();
        }

        /// <summary>
        /// The clone goes to the stored side and the caller's own object goes to _items, so later
        /// edits to bk stay unsaved until MoveDown commits them. If Save throws, the clone is
        /// already in _storedItems while _items is unchanged.
        /// </summary>
        public FavoriteItem<T> Add(FavoriteItem<T> bk)
        {
            try
            {
                this._logger.Debug(StringPool.GetLazyString57());
                FavoriteItem<T> favoriteItem = bk.Clone();
                this._storedItems.Add(favoriteItem);
                this._source.Save(this._storedItems.Where<FavoriteItem<T>>((Func<FavoriteItem<T>, bool>)(x => !x.IsStandard)));
                this._items.Add(bk);
                this._logger.Debug(StringPool.GetLazyString58());
                return bk;
            }
            catch (Exception ex)
            {
                this._logger.LogError(StringPool.GetLazyString59(), ex);
                throw;
            }
        }

        public FavoriteItem<T> Insert(int aIndex, FavoriteItem<T> aFavoriteItem)
        {
            try
            {
                this._logger.Debug(StringPool.GetLazyString60());
                FavoriteItem<T> favoriteItem = aFavoriteItem.Clone();
                // One index is used on both lists, which relies on them having equal length and
                // order. An index outside 0..Count throws from this first Insert, before anything
                // is saved.
                this._storedItems.Insert(aIndex, favoriteItem);
                this._source.Save(this._storedItems.Where<FavoriteItem<T>>((Func<FavoriteItem<T>, bool>)(x => !x.IsStandard)));
                this._items.Insert(aIndex, aFavoriteItem);
                this._logger.Debug(StringPool.GetLazyString61());
                return aFavoriteItem;
            }
            catch (Exception ex)
            {
                this._logger.LogError(StringPool.GetLazyString62(), ex);
                throw;
            }
        }

        public FavoriteItem<T> Remove(FavoriteItem<T> bk)
        {
            try
            {
                this._logger.Debug(StringPool.GetLazyString63());
                // Creates a new entry with the payload of bk and a numbered name derived from it,
                // then appends separate clones to each list so the two lists never share an
                // instance. bk itself is left untouched.
                FavoriteItem<T> favItem = new FavoriteItem<T>(this.GetUniqueName(bk.Name), bk.Payload);
                favItem = favItem.Clone();
                this._storedItems.Add(favItem);
                this._source.Save(this._storedItems.Where<FavoriteItem<T>>((Func<FavoriteItem<T>, bool>)(x => !x.IsStandard)));
                FavoriteItem<T> favoriteItem = favItem.Clone();
                this._items.Add(favoriteItem);
                this._logger.Debug(StringPool.GetLazyString64());
                return favoriteItem;
            }
            catch (Exception ex)
            {
                this._logger.LogError(StringPool.GetLazyString65(), ex);
                throw;
            }
        }

        public FavoriteItem<T> MoveUp(FavoriteItem<T> bk)
        {
            try
            {
                this._logger.Debug(StringPool.GetLazyString66());
                // Entries are matched by Id because _storedItems holds clones; First throws if no
                // stored entry has that Id. After the save, bk is removed from _items using
                // List.Remove's equality check.
                FavoriteItem<T> favoriteItem = this._storedItems.First<FavoriteItem<T>>((Func<FavoriteItem<T>, bool>)(x => x.Id == bk.Id));
                this._storedItems.Remove(favoriteItem);
                this._source.Save(this._storedItems.Where<FavoriteItem<T>>((Func<FavoriteItem<T>, bool>)(x => !x.IsStandard)));
                this._items.Remove(bk);
                this._logger.Debug(StringPool.GetLazyString67());
                return bk;
            }
            catch (Exception ex)
            {
                this._logger.LogError(StringPool.GetLazyString68(), ex);
                throw;
            }
        }

        public FavoriteItem<T> MoveDown(FavoriteItem<T> bk)
        {
            try
            {
                this._logger.Debug(StringPool.GetLazyString69());
                FavoriteItem<T> favoriteItem = this._storedItems.First<FavoriteItem<T>>((Func<FavoriteItem<T>, bool>)(x => x.Id == bk.Id));
                // Replaces the stored entry in place with a fresh clone of bk, committing its
                // current edits and keeping its position; _items is left as is.
                int index = this._storedItems.IndexOf(favoriteItem);
                this._storedItems[index] = bk.Clone();
                this._source.Save(this._storedItems.Where<FavoriteItem<T>>((Func<FavoriteItem<T>, bool>)(x => !x.IsStandard)));
                this._logger.Debug(StringPool.GetLazyString70());
                return bk;
            }
            catch (Exception ex)
            {
                this._logger.LogError(StringPool.GetLazyString71(), ex);
                throw;
            }
        }

        public FavoriteItem<T> Duplicate(FavoriteItem<T> bk)
        {
            try
            {
                this._logger.Debug(StringPool.GetLazyString72());
                // Replaces the working entry that has bk's Id with a clone of the stored entry,
                // discarding unsaved edits. Nothing is saved. Callers should use the returned
                // object, because the previous working object is no longer in _items.
                FavoriteItem<T> favoriteItem1 = this._storedItems.First<FavoriteItem<T>>((Func<FavoriteItem<T>, bool>)(x => x.Id == bk.Id));
                FavoriteItem<T> favoriteItem2 = this._items.First<FavoriteItem<T>>((Func<FavoriteItem<T>, bool>)(x => x.Id == bk.Id));
                int index = this._items.IndexOf(favoriteItem2);
                this._items[index] = favoriteItem1.Clone();
                this._logger.Debug(StringPool.GetLazyString73());
                return this._items[index];
            }
            catch (Exception ex)
            {
                this._logger.LogError(StringPool.GetLazyString74(), ex);
                throw;
            }
        }

        public IEnumerable<FavoriteItem<T>> GetAll()
        {
            try
            {
                this._logger.Debug(StringPool.GetLazyString50());
                List<FavoriteItem<T>> list = this._source.Load().ToList<FavoriteItem<T>>();
                // The default entry is built from a new T and is prepended only when no loaded
                // entry is marked standard. Save never writes standard entries.
                FavoriteItem<T> favoriteItem = new FavoriteItem<T>(LocalizedStrings.LocalizedStringP, Activator.CreateInstance<T>())
                {
                    IsStandard = true
                };
                if (!list.Exists((Predicate<FavoriteItem<T>>)(x => x.IsStandard)))
                    list = list.Prepend<FavoriteItem<T>>(favoriteItem).ToList<FavoriteItem<T>>();
                // Selects the entry flagged IsLastValues if there is one, otherwise the default
                // built above.
                FavoriteItem<T> favoriteItem1 = list.FirstOrDefault<FavoriteItem<T>>((Func<FavoriteItem<T>, bool>)(x => x.IsLastValues));
                if (favoriteItem1 == null)
                    favoriteItem.Select();
                else
                    favoriteItem1.Select();
                // _storedItems takes the loaded objects themselves, while _items takes clones of
                // them, which keeps the two lists independent.
                this._storedItems.Clear();
                this._storedItems.AddRange((IEnumerable<FavoriteItem<T>>)list);
                this._items.Clear();
                this._items.AddRange(list.Select<FavoriteItem<T>, FavoriteItem<T>>((Func<FavoriteItem<T>, FavoriteItem<T>>)(x => x.Clone())));
                this._logger.Debug(StringPool.GetLazyString75());
                return (IEnumerable<FavoriteItem<T>>)this._items;
            }
            catch (Exception ex)
            {
                // The original exception is carried only by the wrapping exception, not by the log
                // call.
                string message = StringPool.GetLazyString76();
                this._logger.LogError(message, (Exception)null);
                throw new Exception(message, ex);
            }
        }

        /// <summary>
        /// Numbering starts at 1. Otherwise the last working item whose name matches the regex
        /// built from the escaped base name supplies the current name. If _items is non-empty but
        /// nothing matches, Last throws. If the shared Pattern matches, group 2 is parsed and
        /// incremented; for example, a group value of 3 yields 4.
        /// </summary>
        private string GetUniqueName(string A_0)
        {
            int num = 1;
            Regex regex = new Regex(StringPool.GetLazyString77() + Regex.Escape(A_0));
            string input = A_0;
            if (this._items.Count > 0)
                input = this._items.Last<FavoriteItem<T>>((Func<FavoriteItem<T>, bool>)(x => regex.IsMatch(x.Name))).Name;
            if (PatternMatcherBase.Pattern.IsMatch(input))
            {
                num = int.Parse(PatternMatcherBase.Pattern.Match(input).Groups[2].Value);
                ++num;
            }
            return string.Format(StringPool.GetLazyString78(), (object)A_0, (object)num);
        }
    }
}
