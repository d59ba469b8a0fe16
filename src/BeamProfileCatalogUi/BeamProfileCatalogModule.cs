using System;
using WELBETOR.RalreRio.Beams.Profiles.UI.Windows;
using Ninject.Modules;
using Ninject.Parameters;

namespace BeamProfileCatalogUi
{
    /// <summary>
    ///     Представляет модуль зависимостей библиотеки с пользовательским интерфейсом 
    ///     каталога профилей балок.
    /// </summary>
    [App.Selection.CommandMarker]
    public class BeamProfileCatalogModule : NinjectModule
    {
        #region Поля

        /// <summary>
        /// Material name handed to every view model this module builds; it is captured once, so all
        /// instances from one module share it.
        /// </summary>
        private readonly String selectedMaterial;
        #endregion Поля

        #region Конструкторы

        /// <summary>
        /// The module as the start loads it (it binds the catalogue window and its view model, which
        /// 001's selector and 043's plug-in resolve): no material chosen yet; the user picks one in
        /// the window.
        /// </summary>
        public BeamProfileCatalogModule() : this(null)
        {
        }

        public BeamProfileCatalogModule(String selectedMaterial)
        {
            this.selectedMaterial = selectedMaterial;
        }
        #endregion Конструкторы

        #region Методы

        public override void Load()
        {
            Bind<SelectBeamProfileWindow>().ToSelf().InTransientScope();
            // The argument matches any String constructor parameter by type, so a second String
            // parameter on the view model would receive the same material value.
            Bind<BeamProfileCatalogViewModel>().ToSelf().InTransientScope().WithParameter(new TypeMatchingConstructorArgument(typeof(String), (context, target) => selectedMaterial));
        }
        #endregion Методы
    }
}
