/*
 * Measures along a segment chain: each parameter goes through the chain's NormalizeParameter and
 * then FrameAt, and results are read from the returned coordinate system. Without a chain the
 * methods return null, NaN or a NaN direction instead of throwing.
 */
using TFlex.Model.Model3D.Geometry;
using App.Config;
using App.Model.Processing;

namespace Fragments {
    /// <summary>
    /// Измерения вдоль цепочки сегментов
    /// </summary>
    public class EdgeCurveProvider : IMeasure {

        #region Fields - Поля

        SegmentChain _chain;

        #endregion Fields

        #region Ctor

        public EdgeCurveProvider(SegmentChain chain) {
            _chain = chain;
        }

        #endregion Ctor

        #region Public logic

        public CoordinateSystem SampleAt(double parameter) {
            if (_chain == null) {
                return null;
            }
            double normalized = _chain.NormalizeParameter(parameter);
            return _chain.FrameAt(normalized);
        }

        /// <summary>
        /// Works like the one-argument overload but also reports the normalized parameter, which is
        /// 0 when there is no chain.
        /// </summary>
        public CoordinateSystem SampleAt(double parameter, out double normalized) {
            normalized = 0;
            if (_chain == null) {
                return null;
            }
            normalized = _chain.NormalizeParameter(parameter);
            return _chain.FrameAt(normalized);
        }

        public BaseDirection DirectionAt(double parameter) {
            if (_chain != null) {
                double normalized = _chain.NormalizeParameter(parameter);
                CoordinateSystem frame = _chain.FrameAt(normalized);
                if (frame != null) {
                    return frame.DirectionX;
                }
            }
            // Reached when there is no chain or no frame at that parameter; all three components
            // are NaN.
            return new Direction(double.NaN, double.NaN, double.NaN);
        }

        public double GetLength(BaseInterval interval) {
            if (_chain == null) {
                return double.NaN;
            }
            // Clamps the interval to 0..TotalLength, e.g. (-2, 15) on a chain of length 10 gives
            // 10; an interval lying beyond the end, such as (12, 20), gives 10 - 12 = -2.
            double start = interval.Start < 0 ? 0 : interval.Start;
            double end = interval.End > _chain.TotalLength() ? _chain.TotalLength() : interval.End;
            return end - start;
        }

        #endregion Public logic
    }
}
