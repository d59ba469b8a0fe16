/*
 * Receives the entire item list after every change a store makes.
 */
using System.Collections.Generic;

namespace Storage
{
    public interface IListObserver<in T>
    {
        void OnChanged(IEnumerable<T> items);
    }
}
