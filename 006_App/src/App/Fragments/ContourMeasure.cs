using System;
using TFlex.Model;

namespace App.Fragments
{
    /// <summary>
    /// A segment of a railing path measured in its document (the path's first edge, or a segment given): a() the segment
    /// (its length d() in model units, divided by the document's unit to show it), Document the document it lies in.
    /// </summary>
    public class ContourMeasure
    {
        private I.CurveSegment segment;

        public Document Document { get; set; }

        public void SetSegment(I.CurveSegment value) => segment = value;

        public I.CurveSegment a() => segment;
    }
}
