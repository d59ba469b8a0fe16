namespace Geometry2
{    
    using TFlex.Drawing;
    using TFlex.Model.Model3D.Geometry;
    using TFlex.Model;
    using TFlex.Model.Model2D;   

    /// <summary>
    /// Store a point sampled on a segment together with its parameters and kind
    /// </summary>
    public class SnapPoint
    {
        private double parameter;

        private bool isTangent;

        private double startParameter;

        private double endParameter;

        private ViewMode kind;

        /// <summary>
        /// Distance along the segment at which the point was sampled.
        /// </summary>
        public double Parameter
        {
            get
            {
                return parameter;
            }
            set
            {
                parameter = value;
            }
        }

        public Vector2D Position
        {
            get
            {
                return position;
            }
            set
            {
                position = value;
            }
        }

        public bool IsTangent
        {
            get
            {
                return isTangent;
            }
            set
            {
                isTangent = value;
            }
        }

        public double StartParameter
        {
            get
            {
                return startParameter;
            }
            set
            {
                startParameter = value;
            }
        }

        public ViewMode Kind
        {
            get
            {
                return kind;
            }
            set
            {
                kind = value;
            }
        }

        public double EndParameter
        {
            get
            {
                return endParameter;
            }
            set
            {
                endParameter = value;
            }
        }

        /// <summary>
        /// Position of the point
        /// </summary>
        private Vector2D position = new Vector2D(0, 0);

        public SnapPoint()
        {
        }

        /// <summary>
        /// Create a sampled point
        /// </summary>
        /// <param name="pDistance">Distance along the segment</param>
        /// <param name="pHitPoint">Position of the point</param>
        /// <param name="pType">Point type</param>
        /// <param name="begParam">Start parameter, ignored when NaN</param>
        /// <param name="endParam">End parameter, ignored when NaN</param>
        public SnapPoint(double pDistance, Vector2D pHitPoint, ViewMode pType, double begParam = double.NaN, double endParam = double.NaN)
        {
            kind = pType;
            parameter = pDistance;
            position = pHitPoint;
            // A NaN argument leaves the parameter at its default 0, not NaN, so callers cannot
            // tell "not given" from zero.
            if (!double.IsNaN(begParam)) startParameter = begParam;
            if (!double.IsNaN(endParam)) endParameter = endParam;
        }
    }
}
