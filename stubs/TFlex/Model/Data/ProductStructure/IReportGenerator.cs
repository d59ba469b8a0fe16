// Stand-in of the CAD host's API (see README).

namespace TFlex.Model.Data.ProductStructure
{
    /// <summary>A report generator the host offers for a product structure: its name, comment and settings control.</summary>
    public interface IReportGenerator
    {
        string Name { get; }

        string Comment { get; }

        object WpfPropsControl { get; }
    }
}
