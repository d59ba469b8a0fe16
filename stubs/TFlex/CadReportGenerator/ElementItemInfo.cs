// Stand-in of the CAD host's API (see README).

namespace TFlex.CadReportGenerator
{
    /// <summary>A report row made from one row of the product structure.</summary>
    public class ElementItemInfo : ItemInfo
    {
        public ElementItemInfo(ProductStructureInfo psInfo, TFlex.Model.RowElement rowElement) : base(psInfo)
        {
            RowElement = rowElement;
        }

        public TFlex.Model.RowElement RowElement { get; }
    }
}
