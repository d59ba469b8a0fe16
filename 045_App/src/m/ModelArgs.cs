namespace m
{
    /// <summary>The object selector's notice of the direction source chosen (written for the build from its callers in 045).</summary>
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
