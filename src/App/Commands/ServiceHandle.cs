/*
 * Lazily resolves one T0 from the container, calls its Validate on first Fetch, and on Flush calls
 * OnDisposing and then Reset before dropping it.
 */
using Bootstrap;
using System;

namespace App.Commands
{
    public class ServiceHandle<T0> : IActionSource<T0> where T0 : class, IValidatable
    {
        /// <summary>
        /// Static, so every ServiceHandle for the same T0 shares one cached object, and HasInstance
        /// reflects it whichever handle created it.
        /// </summary>
        private static T0 TaskManager;
        public Action<T0> OnCreated { get; set; }

        public Action<T0> OnDisposing { get; set; }

        private readonly IResolver InjectionKernel;

        public static bool HasInstance
        {
            get { return TaskManager != null; }
        }

        public ServiceHandle(IResolver InjectionKernel)
        {
            this.InjectionKernel = InjectionKernel;
        }

        public T0 Fetch()
        {
            if (TaskManager == null)
            {
                TaskManager = InjectionKernel.Resolve<T0>();
                // OnCreated fires only when Validate returns true. An object that fails validation
                // is still cached and returned, but the callback is never raised for it.
                if (TaskManager.Validate())
                {
                    if (OnCreated != null)
                        OnCreated.Invoke(TaskManager);
                }
            }
            return TaskManager;
        }

        public void Flush()
        {
            if (TaskManager == null)
                return;
            if (OnDisposing != null)
                OnDisposing.Invoke(TaskManager);
            TaskManager.Reset();
            TaskManager = default(T0);
        }
    }
}
