// Stand-in of the CAD host's API (see README).

namespace TFlex.Model.Data.ProductStructure
{
    /// <summary>A report generator a scheme offers: its name and its template.</summary>
    public class ReportGeneratorWrapper
    {
        public string Name { get; set; }

        public string TemplatePath { get; set; }
    }
}
