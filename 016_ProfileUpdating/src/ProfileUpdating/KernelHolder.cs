namespace ProfileUpdating
{
    /// <summary>
    /// Holds the DI kernel for the static DocumentApi entry point. It is null until SetKernel is
    /// called.
    /// </summary>
    public static class KernelHolder
    {
        private static c.cQ kernel;

        public static c.cQ GetKernel()
        {
            return KernelHolder.kernel;
        }

        public static void SetKernel(c.cQ value)
        {
            KernelHolder.kernel = value;
        }
    }
}
