namespace A
{
    /// <summary>The model a rod-connection preview shows, with the values of its variables (035's PreviewRequest).</summary>
    public class ModelRecord : Measurement.PreviewRequest
    {
        public ModelRecord(string filePath, params ControlItem[] items) : base(filePath, items)
        {
        }
    }
}
