/*
 * Builds a segment chain from a fixed array of CurveGuide segments given at construction.
 */
using App.Model.Processing;

namespace Fragments {
    /// <summary>
    /// Цепочка из заданного набора сегментов
    /// </summary>
    public class SegmentArrayIntersector : SegmentChain {

        #region Fields - Поля

        CurveGuide[] _edges;

        #endregion Fields

        #region Ctor

        public SegmentArrayIntersector(CurveGuide[] edges) {
            _edges = edges;
        }

        #endregion Ctor

        #region Protected and private logic

        protected override bool Rebuild() {
            ClearSegments();
            // Each rebuild clears the chain and appends the array's segments in array order, so
            // later changes to the array's elements show up; a null array throws here.
            foreach (CurveGuide edge in _edges) {
                Append(edge);
            }
            return true;
        }

        #endregion Protected and private logic
    }
}
