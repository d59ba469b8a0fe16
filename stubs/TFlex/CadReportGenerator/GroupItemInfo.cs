// Stand-in of the CAD host's API (see README).
using System.Collections.Generic;

namespace TFlex.CadReportGenerator
{
    /// <summary>A group of a report being generated: its group of rows and the report rows under it, in order.</summary>
    public class GroupItemInfo : ItemInfo
    {
        public GroupItemInfo(ProductStructureInfo psInfo, RowElementGroup rowElementGroup) : base(psInfo)
        {
            RowElementGroup = rowElementGroup;
        }

        public RowElementGroup RowElementGroup { get; }

        public List<ItemInfo> Children { get; set; } = new List<ItemInfo>();
    }
}
