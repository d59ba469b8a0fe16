// Stand-in of the CAD host's API (see README).

namespace TFlex.CadReportGenerator
{
    /// <summary>A report row that stands for a group of product structure rows.</summary>
    public class GroupedElemItemInfo : ItemInfo
    {
        public GroupedElemItemInfo(ProductStructureInfo psInfo, RowElementGroup groupItem) : base(psInfo)
        {
            GroupItem = groupItem;
        }

        public RowElementGroup GroupItem { get; }
    }
}
