using System.Collections.Generic;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;
using CurveSegment = I.CurveSegment;

namespace App.Fragments
{
    /// <summary>
    /// The path builders' names of the edge helper's members (they call it EdgeFactory and each member A): each
    /// overload is the member of the same parameter list.
    /// </summary>
    public partial class EdgeDirectionHelper
    {
        /// <summary>
        /// This overload and the next share a name and a parameter count, so only types and order
        /// tell them apart. After the two ints, a double then a string picks this one; a bool then
        /// a string picks the next.
        /// </summary>
        public static Path3D A(Fragment3D p1, Fragment3D p2, Path3D path, int segment, int modificationKind1, int modificationKind2, double sharedOffset, string stepText)
            => BuildConnectorPath(p1, p2, path, segment, modificationKind1, modificationKind2, sharedOffset, stepText);

        public static Path3D A(Fragment3D p1, Fragment3D p2, Path3D path, int segment, int offsetKind1, int offsetKind2, bool isConvert, string stepText, double sharedOffset)
            => BuildFilletPathByName(p1, p2, path, segment, offsetKind1, offsetKind2, isConvert, stepText, sharedOffset);

        public static int A(Path3D path, Fragment3D fragment, PointRole role, double eps)
            => FindClosestEdgeIndex(path, fragment, role, eps);

        /// <summary>
        /// C# ignores return types when choosing an overload. So this parameter list (one offsets
        /// list plus two offset kinds and a property name) must stay distinct from the next one
        /// (two offset lists).
        /// </summary>
        public static Path3D A(Fragment3D p1, Fragment3D p2, Path3D path, List<double> offsets, int startSegment, int endSegment, bool isReversed, bool isWholeRange,
            BaseDirection direction, int offset1Kind, int offset2Kind, Document document, bool addAdjustmentToSharedSegments, bool noChangeSharedSegments,
            int sharedSegmentAdjustment, string adjustmentPointProp, double xModSharedPoint)
            => BuildFilletPath(p1, p2, path, offsets, startSegment, endSegment, isReversed, isWholeRange, direction, offset1Kind, offset2Kind, document,
                addAdjustmentToSharedSegments, noChangeSharedSegments, sharedSegmentAdjustment, adjustmentPointProp, xModSharedPoint);

        public static List<CurveSegment> A(Fragment3D p1, Fragment3D p2, Path3D path, List<double> addOffsets, List<double> offsets, int startSegment, int endSegment,
            bool isReversed, bool isWholeRange, BaseDirection direction, Document document, bool addAdjustmentToSharedSegments, bool noChangeSharedSegments,
            int sharedSegmentAdjustment, double xModSharedPoint)
            => ComputeFilletSegments(p1, p2, path, addOffsets, offsets, startSegment, endSegment, isReversed, isWholeRange, direction, document,
                addAdjustmentToSharedSegments, noChangeSharedSegments, sharedSegmentAdjustment, xModSharedPoint);

        public static Path3D A(Path3D path, double stepMarker, Document document, int addHiddenSegment)
            => BuildFullLengthPath(path, stepMarker, document, addHiddenSegment);

        /// <summary>
        /// Any further A needs a parameter list unlike every other A in the class.
        /// </summary>
        public static Path3D A(List<CurveSegment> segments, Document document) => CreatePolylinePath(segments, document);

        public static CurveSegment A(BaseEdge edge, int index) => CreateSegment(edge, index);

        /// <summary>The segment's direction (GetEndDirection: its run, the path builder asks whether a segment stands upright).</summary>
        public static Direction B(CurveSegment edge) => GetEndDirection(edge);
    }
}
