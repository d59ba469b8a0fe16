namespace K
{
    /// <summary>The model editor's notice that the rods' element (profile or material) changed (written for the build from its callers in 045).</summary>
    public class SourceArgs : System.EventArgs
    {
        public SourceArgs(D.CommitArgs model)
        {
            Model = model;
        }

        public D.CommitArgs Model { get; }
    }
}
