// Stand-in of the CAD host's API (see README).

namespace TFlex.CadReportGenerator
{
    /// <summary>One run of the report generator: the template it fills.</summary>
    public class ReportGenerationContext
    {
        public string TemplatePath { get; set; }
    }
}
