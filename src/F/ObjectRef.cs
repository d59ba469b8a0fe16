namespace F
{
    /// <summary>
    /// What FragmentHolder.TryResolve hands back beside the fragment: the collector (056's IModelBuilder) that walked the
    /// picked operation's fragments, reset to its start.
    /// </summary>
    public class ObjectRef
    {
        public ObjectRef(App.Dialogs.IModelBuilder builder)
        {
            Builder = builder;
        }

        public App.Dialogs.IModelBuilder Builder { get; }
    }
}
