using System.Collections.Generic;

namespace AnchorPlate
{
    /// <summary>
    /// The column widths of a table, in order (Add, or A in the one-letter spelling).
    /// </summary>
    public class LengthList : List<Ratio>
    {
        public LengthList(int capacity) : base(capacity)
        {
        }

        public void A(Ratio ratio) => Add(ratio);
    }
}
