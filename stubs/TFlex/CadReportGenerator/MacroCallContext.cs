// Stand-in of the CAD host's API (see README).

namespace TFlex.CadReportGenerator
{
    /// <summary>What the report generator hands a macro it calls: the run and the row being filled.</summary>
    public class MacroCallContext
    {
        public MacroCallContext(ReportGenerationContext generationContext, ItemInfo currentItemInfo)
        {
            GenerationContext = generationContext;
            CurrentItemInfo = currentItemInfo;
        }

        public ReportGenerationContext GenerationContext { get; }

        public ItemInfo CurrentItemInfo { get; }
    }
}
