/*
 * Remembers one selected curve segment and a curve kind derived from its runtime type:
 * LineEdgeWrapper gives Line, ArcEdge gives Arc, and anything else or null gives None.
 * SetSelectionKind can later overwrite the kind without changing the segment, so the two may
 * disagree.
 */
using G;
using I;
using j;
using CurveKind = Gui.CurveKind;

namespace App.Fragments
{
    public class TypeSelection
    {
        private CurveSegment segment;
        /// <summary>
        /// Public and cleared by the constructor; nothing in this class sets it otherwise.
        /// </summary>
        public TFlex.Model.Document Document;
        private CurveKind type = CurveKind.None;

        public TypeSelection()
        {
            type = CurveKind.None;
            this.segment = null;
            this.Document = null;
        }

        public CurveKind GetSelectionKind()
        {
            return type;
        }
        public void SetSelectionKind(CurveKind type)
        {
            this.type = type;
        }

        public void SetSelectedItem(CurveSegment value)
        {
            this.segment = value;
            if (segment == null)
                type = CurveKind.None;
            else if (segment is LineEdgeWrapper)
                type = CurveKind.Line;
            else if (segment is ArcEdge)
                type = CurveKind.Arc;
            else
                type = CurveKind.None;
        }
        public CurveSegment GetSelectedItem()
        {
            return segment;
        }
    }
}
