namespace g
{
    /// <summary>
    /// The label of one segment of a dimension chain (049's DimensionChain
    /// writes each segment's label over it).
    /// </summary>
    public class LabelObject
    {
        private readonly string label;

        public LabelObject(string label)
        {
            this.label = label;
        }

        public string GetLabel() => label;
    }
}
