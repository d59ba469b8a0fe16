namespace Attachments
{
    /// <summary>
    /// One row of holes of a bolted connection: its shape and kind.
    /// </summary>
    public class HoleRow
    {
        private VisibilityFlag shape;
        private SuppressionFlag kind;

        public VisibilityFlag GetVisibility() => shape;

        public void SetVisibility(VisibilityFlag value) => shape = value;

        public SuppressionFlag GetSuppression() => kind;

        public void SetSuppression(SuppressionFlag value) => kind = value;
    }
}
