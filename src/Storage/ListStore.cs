using System;
using System.Collections.Generic;
using System.Linq;

namespace Storage
{
    /// <summary>List based implementation of the IStore interface</summary>
    /// <typeparam name="T">
    ///   The type of objects to store and speicher respectively the type of the object to return. Might be
    ///   either a dynamic/expando object or a strongly typed object.
    /// </typeparam>
    public class ListStore<T> : IStore<T>, IDisposable where T : class
    {
        #region Fields

        readonly List<T> items;

        readonly IListObserver<T> observer;

        #endregion

        #region ctor

        /// <summary>
        ///   Initializes the the store
        /// </summary>
        /// <param name="source">
        ///   IItemSource instance for providing the initial items.
        /// </param>
        /// <param name="observer">The observer notified of every change</param>
        public ListStore(IItemSource<T> source, IListObserver<T> observer)
        {
            this.observer = observer;

            // The source is read once here; later changes to the source are not seen.
            this.items = source.GetItems().ToList();
        }
        #endregion

        public void Dispose()
        {
            // Dispose does not notify the observer, so the cleared list is never saved.
            this.items.Clear();
        }
        #region Public methods

        /// <summary>Provides the items currently stored in the store</summary>
        public IEnumerable<T> GetItems()
        {
            // This returns the live list, so callers see later changes, and enumerating it during
            // Add or Remove throws.
            return this.items;
        }

        /// <summary>Adds an item to the internal storage and stores the hole storage</summary>
        /// <param name="item">The item to add</param>
        public void Add(T item)
        {
            this.items.Add(item);
            this.observer.OnChanged(this.items);
        }

        /// <summary>Removes an item from the internal storage and stores the hole storage</summary>
        /// <param name="item">The item to remove</param>
        public void Remove(T item)
        {
            // Removing an absent item changes nothing, but the observer is still notified.
            this.items.Remove(item);
            this.observer.OnChanged(this.items);
        }

        /// <summary>Stores the item</summary>
        /// <param name="item">The changed item</param>
        public void Publish(T item)
        {
            // The item is not checked or used; the whole current list is handed to the observer.
            this.observer.OnChanged(this.items);
        }

        /// <summary>Replaces the items with the provided items and stores it</summary>
        /// <param name="newItems">The items to replace</param>
        public void Publish(IEnumerable<T> newItems)
        {
            // newItems is copied before clearing, so the list returned by GetItems may be passed in.
            var copy = newItems.ToList();
            this.items.Clear();
            this.items.AddRange(copy);
            this.observer.OnChanged(this.items);
        }

        /// <summary>Stores all the items</summary>
        public void Flush()
        {
            this.observer.OnChanged(this.items);
        }

        #endregion
    }
}
