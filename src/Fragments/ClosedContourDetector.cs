/*
 * Turns a three-dimensional path into a segment chain: each rebuild clears the chain, then appends
 * a CurveGuide for every edge of every body in the path's contour, in order. For each body it also
 * compares edge end vertices within 1E-4 and marks the whole chain closed when they meet. Closure
 * is only ever set to true here, so one closing body is enough.
 */
using System;
using TFlex.Model.Model3D.Geometry;
using TFlex.Model.Model3D;
using App.Model.Processing;

namespace Fragments {

    /// <summary>
    /// Обертка над трехмерным путем
    /// </summary>
    public class ClosedContourDetector : SegmentChain {

        #region Fields - Поля

        TFlex.Model.Model3D.Path3D _internalModelPath3D;

        #endregion Fields

        #region Ctor

        public ClosedContourDetector(TFlex.Model.Model3D.Path3D internalModelPath3D) {
            _internalModelPath3D = internalModelPath3D;
        }

        #endregion Ctor

        #region Internal logic

        protected override bool Rebuild() {
            ClearSegments();

            for (int bodyIndex = 0; bodyIndex < _internalModelPath3D.Geometry.Contour.Length; bodyIndex++) {
                // Each contour element is read as a ModelBody; its edges are appended before the
                // closure test, so they stay in the chain whatever that test finds.
                ModelBody body = _internalModelPath3D.Geometry.Contour[bodyIndex] as ModelBody;
                for (int edgeIndex = 0; edgeIndex < body.Edges.Length; edgeIndex++) {
                    BaseEdge edge = body.Edges[edgeIndex];
                    CurveGuide edg = new CurveGuide(edge.Curve, edge.Interval);
                    Append(edg);
                }

                // Any exception while reading vertices is swallowed; the body's edges remain
                // appended and this body simply does not mark the chain closed.
                try {

                    if (body.Edges.Length > 1) {
                        if (body.Edges.Length == 2) {
                            BaseEdge firstBaseEdge = body.Edges[0];
                            BaseEdge secondBaseEdge = body.Edges[1];
                            BasePoint3D firstPointFromfirstBaseEdge = firstBaseEdge.Vertices[0].Point;
                            BasePoint3D secondPointFromfirstBaseEdge = firstBaseEdge.Vertices[1].Point;
                            BasePoint3D firstPointFromsecondBaseEdge = secondBaseEdge.Vertices[0].Point;
                            BasePoint3D secondPointFromsecondBaseEdge = secondBaseEdge.Vertices[1].Point;
                            // Two edges close a loop when their endpoints match in the same order
                            // or crosswise; edge A from P to Q with edge B from Q to P passes the
                            // second test.
                            if (firstPointFromfirstBaseEdge.Distance(firstPointFromsecondBaseEdge) < 1E-4 && secondPointFromfirstBaseEdge.Distance(secondPointFromsecondBaseEdge) < 1E-4) {
                                //close
                                this.IsClosed(true);
                            } else if (firstPointFromfirstBaseEdge.Distance(secondPointFromsecondBaseEdge) < 1E-4 && secondPointFromfirstBaseEdge.Distance(firstPointFromsecondBaseEdge) < 1E-4) {
                                //close
                                this.IsClosed(true);
                            }
                        } else {
                            // With three or more edges only the first and last edges are compared,
                            // and any pairing of their endpoints within tolerance counts, whatever
                            // the edges' directions.
                            if (body.Edges[0].Vertices[0].Point.Distance(body.Edges[body.Edges.Length - 1].Vertices[1].Point) < 1E-4
                                || body.Edges[0].Vertices[1].Point.Distance(body.Edges[body.Edges.Length - 1].Vertices[1].Point) < 1E-4
                                || body.Edges[0].Vertices[0].Point.Distance(body.Edges[body.Edges.Length - 1].Vertices[0].Point) < 1E-4
                                || body.Edges[0].Vertices[1].Point.Distance(body.Edges[body.Edges.Length - 1].Vertices[0].Point) < 1E-4) {
                                this.IsClosed(true);
                            }
                        }
                    } else {
                        // A single edge is closed when its own two vertices coincide, as for a
                        // full circle; a body with no edges changes nothing.
                        if (body.Edges.Length == 1 && body.Edges[0].Vertices[0].Point.Distance(body.Edges[0].Vertices[1].Point) < 1E-4) {
                            //close
                            this.IsClosed(true);
                        }
                    }
                } catch (Exception) {
                }


            }
            return true;
        }

        #endregion
    }
}
