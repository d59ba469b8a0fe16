// Stand-in of the CAD host's API (see README).
using System.Collections.Generic;

namespace TFlex.CadReportGenerator
{
    /// <summary>The product structure a report is generated from: its scheme and its groups, in order.</summary>
    public class ProductStructureInfo
    {
        private readonly List<GroupItemInfo> groups = new List<GroupItemInfo>();

        public TFlex.Model.Data.ProductStructure.Scheme Scheme { get; }

        public List<GroupItemInfo> GetGroups() => groups;
    }
}
