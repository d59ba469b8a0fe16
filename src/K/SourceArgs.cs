namespace K
{
    /// <summary>The model editor's notice that the rods' element (profile or material) changed.</summary>
    public class SourceArgs : System.EventArgs
    {
        public SourceArgs(D.CommitArgs model)
        {
            Model = model;
        }

        public D.CommitArgs Model { get; }
    }
}
