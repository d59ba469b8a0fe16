namespace App.ReportEngine
{
    /// <summary>The ICloneable member the generator declares: the generator holds no state, a shallow copy serves.</summary>
    public partial class CutStockReportGenerator
    {
        public object Clone() => MemberwiseClone();
    }
}
