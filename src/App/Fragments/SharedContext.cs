namespace App.Fragments
{
    /// <summary>
    /// The process-wide container the railing builders resolve their services from where no command hands them one
    /// (the profile lookup's service, a fragment operation's context): 030's shared kernel (Bootstrap.KernelResolver)
    /// viewed as 006's c.ApplicationContext.
    /// </summary>
    internal static class SharedContext
    {
        public static c.ApplicationContext Create() => new c.ApplicationContext(Bootstrap.KernelResolver.Create());
    }
}
