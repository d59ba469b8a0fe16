/*
 * Holds one process-wide resolver in a static field: SetKernel, or A which forwards to it,
 * replaces it, and GetKernel returns it, null until one is set.
 */
namespace ProfileUpdating
{
    public static class KernelHolder
    {
        private static Bootstrap.IResolver kernel;

        public static Bootstrap.IResolver GetKernel()
        {
            return KernelHolder.kernel;
        }

        public static void SetKernel(Bootstrap.IResolver value)
        {
            KernelHolder.kernel = value;
        }

        /// <summary>The container handed over (043's custom-profile plug-in calls it ServiceContainer.A).</summary>
        public static void A(Bootstrap.IResolver value) => SetKernel(value);
    }
}
