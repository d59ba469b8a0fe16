/*
 * Wraps one edge as a single-segment chain and marks it closed when the edge's two end vertices
 * lie within 1E-4 of each other, as for a full circle.
 */
using System;
using TFlex.Model.Model3D.Geometry;
using App.Model.Processing;

namespace Fragments {

    /// <summary>
    /// Обертка ребра в цепочку сегментов
    /// </summary>
    public class SingleEdgeClosureChecker : SegmentChain {

        #region Fields - Поля

        BaseEdge _baseEdge;

        #endregion Fields

        #region Ctor

        public SingleEdgeClosureChecker(BaseEdge baseEdge) {
            _baseEdge = baseEdge;
        }

        #endregion Ctor

        protected override bool Rebuild() {
            ClearSegments();
            CurveGuide edge = new CurveGuide(_baseEdge.Curve, _baseEdge.Interval);
            Append(edge);

            // An exception while reading the vertices is swallowed; the segment stays appended and
            // closure is left unchanged.
            try {
                if (_baseEdge.Vertices[0].Point.Distance(_baseEdge.Vertices[1].Point) < 1E-4) {
                    this.IsClosed(true);
                }
            } catch (Exception) {

            }
            return true;
        }
    }
}
