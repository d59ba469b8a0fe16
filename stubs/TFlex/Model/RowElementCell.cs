// Stand-in of the CAD host's API (see README).

namespace TFlex.Model
{
    /// <summary>A cell of a product structure row; null text when empty.</summary>
    public class RowElementCell
    {
        public string ValueAsString { get; set; }
    }
}
