namespace ParameterDialogs
{
    /// <summary>What the bolt-layout drawing is to show: a page of its drawing with the options of the layout.</summary>
    public class DrawingUpdate
    {
        public DrawingUpdate(string page, BoltSizeOption[] options)
        {
            this.Page = page;
            this.Options = options ?? new BoltSizeOption[0];
        }

        public string Page { get; }

        public BoltSizeOption[] Options { get; }
    }
}
