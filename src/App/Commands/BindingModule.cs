/*
 * Ninject module whose Load binds ConfigSectionCollection to a lambda, so each resolve builds a
 * fresh, separate collection.
 */
using Ninject;
using Ninject.Modules;

namespace App.Commands
{
    internal class BindingModule : NinjectModule
    {
        public BindingModule()
        {
        }

        public override void Load()
        {
            Bind<ConfigSectionCollection>().ToMethod(c => new ConfigSectionCollection());
        }
    }
}
