namespace ParameterModel
{
    /// <summary>
    /// A row of the bolted connection's parameters: one plate of the connection (its number, its part, how it came in,
    /// whether it takes a clearance hole), and whether the dialog highlights it.
    /// </summary>
    public class ParameterRow
    {
        public ParameterRow(int rowNumber, ulong partId, States.Visibility mode, bool needsClearance)
        {
            this.RowNumber = rowNumber;
            this.PartId = partId;
            this.Mode = mode;
            this.NeedsClearance = needsClearance;
        }

        public ParameterRow(ParameterRow other) : this(other.RowNumber, other.PartId, other.Mode, other.NeedsClearance)
        {
            this.Highlight = other.Highlight;
        }

        public int RowNumber { get; }

        public ulong PartId { get; }

        public States.Visibility Mode { get; }

        public bool NeedsClearance { get; }

        public bool Highlight { get; set; }
    }
}
