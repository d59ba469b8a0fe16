namespace Configuration
{
    /// <summary>
    /// One layer of the pack the bolt goes through, as the anchor plate's dialog hands it to the configuration window
    /// (ApplySetting): its place (0 to 2: which hole it carries), whether it is a part or a bore hole, its thickness,
    /// its hole diameter, whether the user may change it and whether its hole is threaded.
    /// </summary>
    public class ConnectorEntry
    {
        private readonly int index;
        private readonly ConnectorKind kind;
        private readonly double thickness;
        private readonly double diameter;
        private readonly bool editable;
        private readonly bool threaded;

        public ConnectorEntry(int index, ConnectorKind kind, double thickness, double diameter, bool editable, bool threaded)
        {
            this.index = index;
            this.kind = kind;
            this.thickness = thickness;
            this.diameter = diameter;
            this.editable = editable;
            this.threaded = threaded;
        }

        public int GetIndex() => index;

        public ConnectorKind GetKind() => kind;

        public double GetThickness() => thickness;

        public double GetDiameter() => diameter;

        public bool IsEditable() => editable;

        public bool IsThreaded() => threaded;
    }
}
