// Stand-in of the CAD host's API (see README).
using System;
using System.Collections.Generic;

namespace TFlex.Model
{
    /// <summary>A named group of a product structure's rows; each item merges rows whose cells agree.</summary>
    public class RowElementGroup
    {
        public string Name { get; set; }

        public List<Item> Items { get; } = new List<Item>();

        /// <summary>One merged row: the rows it stands for and the cell values (by column id) they share.</summary>
        public class Item
        {
            public List<RowElement> MergedElements { get; } = new List<RowElement>();

            public Dictionary<Guid, object> MergedCells { get; } = new Dictionary<Guid, object>();

            /// <summary>The groups the merged row is divided into further (its parts).</summary>
            public List<RowElementGroup> ChildGroups { get; } = new List<RowElementGroup>();
        }
    }
}
