using Ninject.Modules;

namespace App.Bindings
{
    /// <summary>
    /// The stairs plug-in's diagnostics module, which 009's module loads: nothing in the
    /// part resolves a diagnostics service of its own (its classes log through the logger 002's module binds), so it
    /// binds nothing.
    /// </summary>
    internal class DiagnosticsModule : NinjectModule
    {
    }
}
