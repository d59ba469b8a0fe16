// Stand-in of the CAD host's API (see README).
using System.Collections.Generic;

namespace TFlex.Model.Model2D
{
    /// <summary>A copy of 2D objects moved and rotated onto a page; the document keeps it with its sources and settings.</summary>
    public class MoveCopy : ModelObject
    {
        private readonly List<ModelObject> sources = new List<ModelObject>();

        public MoveCopy(Document document) : base(document)
        {
        }

        /// <summary>The page the copy is placed on.</summary>
        public Page Page { get; set; }

        /// <summary>The angle the copy is rotated by.</summary>
        public Parameter Angle { get; set; }

        public void AddSource(ModelObject source)
        {
            sources.Add(source);
        }

        private bool exploded;

        /// <summary>Breaks the copy up into independent objects.</summary>
        public void Explode(bool full)
        {
            exploded = true;
        }
    }
}
