// Stand-in of the CAD host's API (see README).
using System.Collections.Generic;

namespace TFlex.Model.Model2D
{
    /// <summary>An outline a copy operation made from another outline.</summary>
    public class CopyOutline : Outline
    {
        internal CopyOutline(Document document) : base(document)
        {
        }

        /// <summary>The outline copied.</summary>
        public Outline Source { get; set; }

        /// <summary>The copy operation that made it.</summary>
        public MoveCopy SourceCopyOperation { get; set; }

        /// <summary>The points of the outline copied (none when it has no source).</summary>
        public override IList<TFlex.Drawing.Point> GetPoints() => Source?.GetPoints() ?? new List<TFlex.Drawing.Point>();
    }
}
