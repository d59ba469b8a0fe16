// Stand-in of the CAD host's API (see README).
using System.Collections.Generic;
using TFlex.Model.Model2D;

namespace TFlex.Model.Model3D
{
    /// <summary>A line a projection made on its page; its points are the ones it was made with.</summary>
    public class ProjectionOutline : Outline
    {
        private readonly List<TFlex.Drawing.Point> points = new List<TFlex.Drawing.Point>();

        public ProjectionOutline(Document document, Projection projection) : base(document)
        {
            Projection = projection;
            Page = projection?.Page;
        }

        public Projection Projection { get; private set; }

        public override IList<TFlex.Drawing.Point> GetPoints() => points;

        public int GetPointCount() => points.Count;

        /// <summary>The id of the point at the index (ids are the indices here).</summary>
        public int GetPointID(int index) => index;

        public TFlex.Drawing.Point GetPoint(int id) => points[id];
    }
}
