/*
 * Binds the open IStore interface to ListStore in singleton scope, so resolving IStore<T> yields
 * ListStore<T>.
 */
using Ninject.Modules;

namespace Storage
{
    public class StoreModule : NinjectModule
    {
        #region Methods

        public override void Load()
        {
            this.Bind(typeof (IStore<>))
                .To(typeof (ListStore<>))
                .InSingletonScope();
        }
        #endregion
    }
}
