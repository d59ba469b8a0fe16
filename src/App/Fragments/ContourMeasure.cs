using System;
using TFlex.Model;

namespace App.Fragments
{
    /// <summary>
    /// A segment of a railing path measured in its document (the path's first edge, or a segment given): GetSegment() the segment
    /// (its length d() in model units, divided by the document's unit to show it), Document the document it lies in.
    /// </summary>
    public class ContourMeasure
    {
        private I.CurveSegment segment;

        public Document Document { get; set; }

        public void SetSegment(I.CurveSegment value) => segment = value;

        public I.CurveSegment GetSegment() => segment;

        /// <summary>The same measured segment as the selection the frame keeps of a neighbour (TypeSelection, the fuller twin:
        /// its segment, document and the segment's kind), as the manipulator stores the node it measured into the frame's links.</summary>
        public static implicit operator TypeSelection(ContourMeasure measure)
        {
            if (measure == null)
                return null;
            TypeSelection selection = new TypeSelection { Document = measure.Document };
            selection.SetSelectedItem(measure.GetSegment());
            return selection;
        }
    }
}
