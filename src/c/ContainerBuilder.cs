namespace c
{
    /// <summary>
    /// The railing's container as its dialogs reach it (ContainerBuilder.A(): the plug-in's c.ApplicationContext the railing
    /// commands hand to FragmentRegistry, kept in App.Fragments.CacheHolder.Current).
    /// </summary>
    internal static class ContainerBuilder
    {
        public static ApplicationContext A() => App.Fragments.CacheHolder.Current;
    }
}
