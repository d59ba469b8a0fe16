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
