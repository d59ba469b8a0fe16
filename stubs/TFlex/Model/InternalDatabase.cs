// Stand-in of the CAD host's API (see README).
using System;
using System.Collections.Generic;

namespace TFlex.Model
{
    public class InternalDatabase : ModelObject
    {
        private readonly List<string> columns = new List<string>();
        public InternalDatabase(Document document) : base(document) { }
        public int GetColumnCount() => columns.Count;
        public string GetColumnName(int index) => columns[index];
    }
}
