using Bootstrap;

namespace c
{
    /// <summary>
    /// 006's name for the services a command or dialog is built with: the plug-in's container view
    /// (ServiceContainer, over 030's resolver), which 006's callers also read through Get.
    /// </summary>
    public class ApplicationContext : ServiceContainer
    {
        public ApplicationContext(IResolver resolver) : base(resolver)
        {
        }

        /// <summary>The service of the type, built with the given constructor values.</summary>
        public T Get<T>(params IArgument[] parameters) where T : class
        {
            return A<T>(parameters);
        }

        /// <summary>The same, under the name 006's windows use.</summary>
        public T Resolve<T>(params IArgument[] parameters) where T : class
        {
            return A<T>(parameters);
        }
    
        /// <summary>Hands a resolved object back to the container (a dialog once closed).</summary>
        public void Release(object instance) => Resolver.Release2(instance);
}
}
