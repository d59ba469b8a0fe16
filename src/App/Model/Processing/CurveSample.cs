/*
 * Holds one sample taken on a curve: a parameter value together with the point and direction
 * recorded for it, each readable and writable through a plain property.
 */
using TFlex.Model.Model3D.Geometry;

namespace App.Model.Processing {

    /// <summary>
    /// Точка выборки на кривой
    /// </summary>
    public class CurveSample {

        #region Fields - Поля

        BaseDirection _direction;
        double _parameter;
        BasePoint3D _point;

        #endregion Fields

        #region Properties

        public BaseDirection Direction {
            get => _direction;
            set => _direction = value;
        }

        public double Parameter {
            get => _parameter;
            set => _parameter = value;
        }

        public BasePoint3D Point {
            get => _point;
            set => _point = value;
        }

        #endregion Properties

        #region Ctor

        /// <summary>
        /// Leaves every field at its default, so Direction and Point are null and Parameter is 0
        /// until they are set.
        /// </summary>
        public CurveSample() {
        }

        #endregion Ctor

        #region Public logic

        public BasePoint3D Project(BasePoint3D point) {
            return null;
        }

        #endregion Public logic
    }
}
