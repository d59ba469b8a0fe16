// Stand-in of the CAD host's API (see README).

namespace TFlex.CadReportGenerator
{
    /// <summary>A group of product structure rows, known by its name.</summary>
    public class RowElementGroup
    {
        public string Name { get; set; }
    }
}
