// Stand-in of the CAD host's API (see README).
using System.Collections.Generic;

namespace TFlex
{
    public class RibbonBar
    {
        public List<RibbonTab> Tabs { get; } = new List<RibbonTab>();
    }
}
