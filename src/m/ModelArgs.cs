namespace m
{
    /// <summary>The object selector's notice of the direction source chosen.</summary>
    public class ModelArgs : System.EventArgs
    {
        private readonly I.TargetKinds.Selection selection;

        public ModelArgs(I.TargetKinds.Selection selection)
        {
            this.selection = selection;
        }

        public I.TargetKinds.Selection GetSelection() => selection;
    }
}
