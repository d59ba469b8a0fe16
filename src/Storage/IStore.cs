using System;
using System.Collections.Generic;

namespace Storage
{
    /// <summary>Interface for all stores to implement</summary>
    /// <typeparam name="T">
    ///   The type of objects to store and speicher respectively the type of the object to return. Might be
    ///   either a dynamic/expando object or a strongly typed object.
    /// </typeparam>
    public interface IStore<T> : IDisposable
    {
        #region Public methods

        /// <summary>Provides the items currently stored in the store</summary>
        IEnumerable<T> GetItems();

        /// <summary>Adds an item to the internal storage and stores the hole storage</summary>
        /// <param name="item">The item to add</param>
        void Add(T item);

        /// <summary>Removes an item from the internal storage and stores the hole storage</summary>
        /// <param name="item">The item to remove</param>
        void Remove(T item);

        /// <summary>Stores the item</summary>
        /// <param name="item">The changed item</param>
        void Publish(T item);

        /// <summary>Replaces the items with the provided items and stores it</summary>
        /// <param name="items">The items to replace</param>
        void Publish(IEnumerable<T> items);

        /// <summary>Stores all the items</summary>
        void Flush();

        #endregion
    }
}
