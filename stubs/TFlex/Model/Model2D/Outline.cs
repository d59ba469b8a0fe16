// Stand-in of the CAD host's API (see README).
using System.Collections.Generic;
using System;

namespace TFlex.Model.Model2D
{
    /// <summary>A line of a page; a profile on a workplane is built from the outlines of its page.</summary>
    public abstract class Outline : ModelObject
    {
        protected Outline(Document document) : base(document)
        {
        }

        public Page Page { get; set; }

        /// <summary>Points along the outline, from its start to its end, in the document's units.</summary>
        public abstract IList<TFlex.Drawing.Point> GetPoints();
    }
}
