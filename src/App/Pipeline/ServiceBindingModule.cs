/*
 * Registers ModelingService with Ninject as the implementation resolved for IModelConverter.
 */
namespace App.Pipeline
{
    using Ninject.Modules;

    /// <summary>
    /// Модуль привязки сервисов.
    /// </summary>
    public class ServiceBindingModule : NinjectModule
    {
        #region Методы Public

        /// <inheritdoc />
        public override void Load()
        {
            // No scope is given, so Ninject's default transient scope creates a new
            // ModelingService for every resolution.
            base.Bind<IModelConverter>().To<ModelingService>();
        }

        #endregion
    }
}
