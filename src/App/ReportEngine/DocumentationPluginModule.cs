using Ninject;
using Ninject.Modules;

namespace App.ReportEngine
{
    /// <summary>
    /// Модуль регистрации плагина документирования в контейнере
    /// </summary>
    [App.Selection.CommandMarker]
    internal class DocumentationPluginModule : NinjectModule
    {
        public override void Load()
        {
            // A single instance is used, so _document and _documentPathCheck are shared between
            // command runs.
            Bind<App.Commands.IDocumentHost>().To<DocumentationPlugin>().InSingletonScope();
        }
    }
}
