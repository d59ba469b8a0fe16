using System.Collections.Generic;

namespace Storage
{
    /// <summary>Interface for all item sources to implement</summary>
    /// <typeparam name="T">
    ///   The type of objects to store and speicher respectively the type of the object to return. Might be
    ///   either a dynamic/expando object or a strongly typed object.
    /// </typeparam>
    public interface IItemSource<out T>
    {
        /// <summary>Provides all the storage items as enumeration</summary>
        /// <returns>All the storage items</returns>
        IEnumerable<T> GetItems();
    }
}
