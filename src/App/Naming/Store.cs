using Storage;

namespace App.Naming
{
    /// <summary>The railings plug-in's store of names: 026's ListStore over the items' source and observer.</summary>
    internal class Store<T> : ListStore<T> where T : class
    {
        public Store(IItemSource<T> source, IListObserver<T> observer) : base(source, observer)
        {
        }
    }
}
