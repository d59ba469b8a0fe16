using System;

namespace Storage
{
    /// <summary>
    ///     Abstract base class wrapping a store
    /// </summary>
    /// <typeparam name="T">Generic type for the stored and returned object. May be "dynamic"</typeparam>
    public abstract class StoreWrapper<T> : IResource, IDisposable
    {
        #region Fields

        private IStore<T> store;

        #endregion

        #region Properties

        /// <summary>
        ///     Read access to the internal store
        /// </summary>
        protected IStore<T> GetStore()
        {
            return this.store;
        }

        /// <summary>
        ///     Write access to the internal store
        /// </summary>
        private void SetStore(IStore<T> value)
        {
            this.store = value;
        }

        #endregion

        #region ctor

        /// <summary>
        ///     Constructs the wrapper
        /// </summary>
        /// <param name="store">Internal store for storing and loading data</param>
        protected StoreWrapper(IStore<T> store)
        {
            // The wrapper does not own the store's creation but disposes it, so a shared singleton
            // store is disposed for every consumer.
            this.SetStore(store);
        }

        #endregion

        #region Public methods

        /// <summary>
        ///     Disposes the wrapper and it's internal store
        /// </summary>
        public void Dispose()
        {
            // Disposing twice throws, because the store is already null after the first call.
            this.GetStore().Dispose();
            // Clearing the reference makes later GetStore calls return null instead of a disposed
            // store.
            this.SetStore(null);
        }

        #endregion
    }
}
