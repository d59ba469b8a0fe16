namespace App.Extrusion
{
    /// <summary>A fastener fragment a hole pattern placed, and which part it is (049's HolePatternOperation).</summary>
    public class FragmentRecord
    {
        public FragmentRecord(TFlex.Model.ObjectId id, AttributeKind kind)
        {
            Id = id;
            Kind = kind;
        }

        public TFlex.Model.ObjectId Id { get; }

        public AttributeKind Kind { get; }
    }
}
