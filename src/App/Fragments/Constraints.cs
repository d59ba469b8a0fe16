/*
 * Provides small holders that each supply one input to a fragment operation (a direction, a scalar
 * value, or a point with a direction), plus a cylinder surface definition. Each holder keeps its
 * value in fields and a ready flag, which IsEnabled returns. Constructors that take a source
 * usually set the flag. The untyped setters (SetFirstPoint/SetSecondPoint or
 * SetPointSource/SetDirectionSource) mostly act only when the argument has the expected type.
 * Derived values are either computed on each request, as with the unit vector between two points,
 * or recomputed by every setter, as with a point distance.
 */
using System;
using App.Geometry.Contracts;
using App.Model.Processing;
using Fragments;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;

namespace App.Fragments {
    #region Points
    /// <summary>
    /// Supplies the unit vector pointing from the start point to the end point. It is computed on
    /// each Direction() call, so later point changes are picked up without extra bookkeeping.
    /// </summary>
    internal class DirectionBetweenPoints : IDirectionHolder, IEnableable {
        private BasePoint3D endPoint;
        private BasePoint3D startPoint;
        /// <summary>
        /// Stays false after the parameterless constructor until one of the point setters receives
        /// a BasePoint3D.
        /// </summary>
        private bool ready;

        public BaseDirection Direction() {
            // End minus start gives the vector from start to end, so swapping the points reverses
            // the result. For example, start (0,0,0) and end (0,0,5) give (0,0,5), which
            // normalizes to (0,0,1).
            return (BaseDirection) ((BaseDirection) (this.endPoint - this.startPoint)).NormalizedVector();
        }

        public bool IsEnabled() {
            return this.ready;
        }

        public void SetReady(bool value) {
            this.ready = value;
        }

        public DirectionBetweenPoints(BasePoint3D start, BasePoint3D finish) {
            this.startPoint = start;
            this.endPoint = finish;
            this.SetReady(true);
        }

        /// <summary>
        /// Leaves both points null and the holder disabled; the points are expected through
        /// SetFirstPoint and SetSecondPoint.
        /// </summary>
        public DirectionBetweenPoints() {
        }

        /// <summary>
        /// An argument of any other type, including null, is ignored and leaves the ready flag as
        /// it was. Either setter alone marks the holder ready.
        /// </summary>
        public void SetFirstPoint(Object base1) {
            if((base1 is BasePoint3D)) {
                this.startPoint = base1 is BasePoint3D
                        ? (BasePoint3D) base1
                        : null;
                this.SetReady(true);
            }
        }

        /// <summary>
        /// Takes the end point with the same type check and ready handling as SetFirstPoint.
        /// </summary>
        public void SetSecondPoint(Object base1) {
            if((base1 is BasePoint3D)) {
                this.endPoint = base1 is BasePoint3D
                        ? (BasePoint3D) base1
                        : null;
                this.SetReady(true);
            }
        }
    }
    #endregion
    #region Directions
    /// <summary>
    /// Does not store the source direction itself. It keeps the global Z axis unless the source is
    /// parallel or antiparallel to Z; in that case it stores a unit vector orthogonal to the
    /// source, obtained from MakeOrtho.
    /// </summary>
    internal class DirectionConstraint : IDirectionHolder, IEnableable {
        private BaseDirection direction;
        private bool ready;

        public BaseDirection Direction() {
            return this.direction;
        }

        public bool IsEnabled() {
            return this.ready;
        }

        public void SetReady(bool value) {
            this.ready = value;
        }

        public DirectionConstraint(BaseDirection source) {
            Direction direction0 = new Direction(0.0, 0.0, 1.0);
            // The absolute dot product of Z with the normalized source is the cosine of the angle
            // between them, with the sign ignored, and rounding to two decimals widens the match.
            // A cosine of 0.999 rounds to 1.00, leaving a difference of 0, so for any positive
            // Epsilon the orthogonal branch is taken. A cosine of 0.7 leaves 0.3 and Z is kept.
            if(global::System.Math.Abs(
                       global::System.Math.Round(
                               global::System.Math.Abs(
                                       direction0 * (BaseDirection) source.NormalizedVector()),
                               2) -
                       1.0) <
                    App.Config.Precision.Epsilon) {
                direction0 =
                        ((BaseDirection) ((BaseDirection) source.NormalizedVector()).
                                MakeOrtho()).
                                NormalizedVector();
            }
            this.direction = direction0;
            this.SetReady(true);
        }

        /// <summary>
        /// Repeats the constructor's selection for a BaseDirection argument. The ready flag is set
        /// even when the argument has another type, in which case the stored direction stays
        /// unchanged.
        /// </summary>
        public void SetFirstPoint(Object direction1) {
            if((direction1 is BaseDirection)) {
                BaseDirection baseDirection0 = direction1 is BaseDirection
                        ? (BaseDirection) direction1
                        : null;
                Direction direction0 = new Direction(0.0, 0.0, 1.0);
                if(global::System.Math.Abs(
                           global::System.Math.Round(
                                   global::System.Math.Abs(
                                           direction0 *
                                           (BaseDirection) baseDirection0.
                                                   NormalizedVector()),
                                   2) -
                           1.0) <
                        App.Config.Precision.Epsilon) {
                    direction0 =
                            ((BaseDirection) ((BaseDirection) baseDirection0.
                                                     NormalizedVector()).
                                    MakeOrtho()).
                                    NormalizedVector();
                }
                this.direction = direction0;
            }
            this.SetReady(true);
        }

        /// <summary>
        /// Ignores its argument; this holder has only one input.
        /// </summary>
        public void SetSecondPoint(Object param0) {
        }
    }
    /// <summary>
    /// Supplies a stored direction. The constructor normalizes its source, while SetFirstPoint
    /// stores its argument as passed.
    /// </summary>
    internal class NormalizedDirectionConstraint : IDirectionHolder, IEnableable {
        private BaseDirection direction;
        private bool ready;

        public bool IsEnabled() {
            return this.ready;
        }

        public void SetReady(bool value) {
            this.ready = value;
        }

        public BaseDirection Direction() {
            return this.direction;
        }

        private void SetDirection(BaseDirection value) {
            this.direction = value;
        }

        public NormalizedDirectionConstraint(BaseDirection source) {
            this.SetDirection((BaseDirection) source.NormalizedVector());
            this.SetReady(true);
        }

        /// <summary>
        /// Unlike the constructor, does not normalize, so a non-unit direction set here keeps its
        /// length.
        /// </summary>
        public void SetFirstPoint(Object direction) {
            if((direction is BaseDirection)) {
                this.SetDirection(direction is BaseDirection
                               ? (BaseDirection) direction
                               : null);
                this.SetReady(true);
            }
        }

        public void SetSecondPoint(Object param0) {
        }
    }
    /// <summary>
    /// Supplies the unit normal of a plane. It falls back to the global Z axis when the plane or
    /// its normal is null, or when any normal component is NaN or infinite.
    /// </summary>
    internal class PlaneNormalConstraint : IDirectionHolder, IEnableable {
        private BaseDirection normal;
        private bool ready;

        public BaseDirection Direction() {
            return this.normal;
        }

        public bool IsEnabled() {
            return this.ready;
        }

        public void SetReady(bool value) {
            this.ready = value;
        }

        /// <summary>
        /// Checks only that the three normal components are finite numbers; a zero-length normal
        /// passes this check.
        /// </summary>
        private bool IsValidPlane(BasePlane plane) {
            bool result = false;
            if(plane != null) {
                result = !double.IsNaN(plane.Normal.X) && !double.IsNaN(plane.Normal.Y) &&
                         !double.IsNaN(plane.Normal.Z) &&
                         !double.IsInfinity(plane.Normal.X) &&
                         !double.IsInfinity(plane.Normal.Y) &&
                         !double.IsInfinity(plane.Normal.Z);
            }
            return result;
        }

        /// <summary>
        /// Always ends with the holder ready, whether the plane's normal or the Z fallback was
        /// stored.
        /// </summary>
        private void ApplyPlane(BasePlane planeNormalBaseDirection1) {
            if((planeNormalBaseDirection1 != null) &&
                    (planeNormalBaseDirection1.Normal != null) &&
                    this.IsValidPlane(planeNormalBaseDirection1)) {
                this.normal = new Direction(
                        (BaseDirection) planeNormalBaseDirection1.Normal.NormalizedVector());
            } else {
                this.normal = new Direction(0.0, 0.0, 1.0);
            }
            this.SetReady(true);
        }

        public void SetFirstPoint(Object planeNormalBaseDirection1) {
            // Non-plane arguments are ignored, so the previous normal and ready state stay.
            if((planeNormalBaseDirection1 is BasePlane)) {
                this.ApplyPlane(planeNormalBaseDirection1 is BasePlane
                               ? (BasePlane) planeNormalBaseDirection1
                               : null);
            }
        }

        public void SetSecondPoint(Object plane) {
        }

        /// <summary>
        /// A null plane is accepted here and yields the Z axis through ApplyPlane.
        /// </summary>
        public PlaneNormalConstraint(BasePlane plane) {
            this.ApplyPlane(plane);
        }
    }
    #endregion
    #region Scalar values
    /// <summary>
    /// Caches the distance between two points and recomputes it whenever either point is replaced,
    /// scaling it by a factor that depends on the kind of the first point.
    /// </summary>
    internal class PointDistanceConstraint : IValueHolder, IEnableable {
        private BasePoint3D firstPoint;
        private BasePoint3D secondPoint;
        private double distance;
        private bool ready;

        public double Distance() {
            return this.distance;
        }

        private void SetDistance(double value) {
            this.distance = value;
        }

        public bool IsEnabled() {
            return this.ready;
        }

        public void SetReady(bool value) {
            this.ready = value;
        }

        public BasePoint3D FirstPoint() {
            return this.firstPoint;
        }

        public BasePoint3D SecondPoint() {
            return this.secondPoint;
        }

        /// <summary>
        /// Recalculate runs immediately and calls Distance on the first point, so both points are
        /// needed at construction.
        /// </summary>
        public PointDistanceConstraint(BasePoint3D start, BasePoint3D finish) {
            this.firstPoint = start;
            this.secondPoint = finish;
            this.Recalculate();
        }

        public void SetFirstPoint(Object base1) {
            if((base1 is BasePoint3D)) {
                this.firstPoint = base1 is BasePoint3D
                        ? (BasePoint3D) base1
                        : null;
                this.Recalculate();
            }
        }

        /// <summary>
        /// Only the first point's type picks the branch. For a model point, the raw distance is
        /// divided by the factor a.UnitScale.GetUnitToMeter returns for the document of the point's
        /// owner; if that factor were 0.001, a raw 0.25 would become 250. Any other point's
        /// distance is multiplied by 1000, so 0.25 becomes 250.
        /// </summary>
        private void Recalculate() {
            this.SetDistance(this.firstPoint.Distance(this.secondPoint));
            if((this.firstPoint is ModelPoint3D)) {
                this.SetDistance(this.Distance() /
                             a.UnitScale.GetUnitToMeter(((ModelObject) ((ModelPoint3D) this.firstPoint).Owner).
                                     Document));
            } else {
                this.SetDistance(this.Distance() * 1000.0);
            }
            this.SetReady(true);
        }

        public void SetSecondPoint(Object base1) {
            if((base1 is BasePoint3D)) {
                this.secondPoint = base1 is BasePoint3D
                        ? (BasePoint3D) base1
                        : null;
                this.Recalculate();
            }
        }
    }
    /// <summary>
    /// Holds a fixed number exposed through Distance and is ready from construction.
    /// </summary>
    internal class DoubleValueConstraint : IValueHolder, IEnableable {
        private double value;
        private bool ready;

        public double Distance() {
            return this.value;
        }

        private void SetValue(double value) {
            this.value = value;
        }

        public bool IsEnabled() {
            return this.ready;
        }

        public void SetReady(bool value) {
            this.ready = value;
        }

        public DoubleValueConstraint(double start) {
            this.SetValue(start);
            this.SetReady(true);
        }

        public void SetFirstPoint(Object base1) {
            // Only a boxed double passes this check; a boxed int or other numeric type is ignored.
            if((base1 is double)) {
                this.SetValue((double) base1);
                this.SetReady(true);
            }
        }

        public void SetSecondPoint(Object param0) {
        }
    }
    /// <summary>
    /// Reads the variable's RealValue on each Distance call, so later changes to the variable show
    /// through without touching this holder.
    /// </summary>
    internal class VariableValueConstraint : IValueHolder, IEnableable {
        private Variable variable;
        private bool ready;

        public bool IsEnabled() {
            return this.ready;
        }

        public void SetReady(bool value) {
            this.ready = value;
        }

        /// <summary>
        /// Positive infinity is the result whenever no variable is held.
        /// </summary>
        public double Distance() {
            double positiveInfinity = double.PositiveInfinity;
            if(this.variable != null) {
                positiveInfinity = this.variable.RealValue;
            }
            return positiveInfinity;
        }

        /// <summary>
        /// Does not set the ready flag, so IsEnabled returns false until SetFirstPoint receives a
        /// Variable.
        /// </summary>
        public VariableValueConstraint(Variable start) {
            this.variable = start;
        }

        public void SetFirstPoint(Object base1) {
            if((base1 is Variable)) {
                this.variable = base1 is Variable
                        ? (Variable) base1
                        : null;
                this.SetReady(true);
            }
        }

        public void SetSecondPoint(Object param0) {
        }
    }
    #endregion
    #region Points and Directions
    /// <summary>
    /// Pairs a point with a direction. Each part is replaced independently by its own setter, and
    /// the direction is stored as given, without normalizing.
    /// </summary>
    internal class PointDirectionConstraint : IDirectedPoint, IEnableable {
        private BasePoint3D point;
        private BaseDirection direction;
        private bool ready;

        public BasePoint3D Point() {
            return this.point;
        }

        private void SetPoint(BasePoint3D value) {
            this.point = value;
        }

        public BaseDirection Direction() {
            return this.direction;
        }

        private void SetDirection(BaseDirection value) {
            this.direction = value;
        }

        public bool IsEnabled() {
            return this.ready;
        }

        public void SetReady(bool value) {
            this.ready = value;
        }

        public PointDirectionConstraint(BasePoint3D point, BaseDirection direction) {
            this.SetPoint(point);
            this.SetDirection(direction);
            this.SetReady(true);
        }

        /// <summary>
        /// Ignores anything that is not a BasePoint3D, leaving the point and the ready flag
        /// unchanged.
        /// </summary>
        public void SetPointSource(Object base0) {
            if((base0 is BasePoint3D)) {
                this.SetPoint(base0 is BasePoint3D
                               ? (BasePoint3D) base0
                               : null);
                this.SetReady(true);
            }
        }

        /// <summary>
        /// Same rule as SetPointSource, applied to the direction.
        /// </summary>
        public void SetDirectionSource(Object base0) {
            if((base0 is BaseDirection)) {
                this.SetDirection(base0 is BaseDirection
                               ? (BaseDirection) base0
                               : null);
                this.SetReady(true);
            }
        }
    }
    #endregion
}
namespace App.Fragments {
    /// <summary>
    /// Describes a cylindrical surface for a notch operation together with its notch kind, minimum
    /// and maximum values, tolerance and shape parameters. All of these are fixed at construction;
    /// only visibility changes afterwards.
    /// </summary>
    internal class CylinderSurfaceDefinition : SurfaceOperationBase {
        private double minValue;
        private BaseCylinderSurface cylinder;
        private SurfaceParameters shape;
        private double tolerance;
        /// <summary>
        /// Starts false and changes only through SetActive.
        /// </summary>
        private bool visible;
        private double maxValue;
        private NotchKind notchKind = NotchKind.Chamfered;
        /// <summary>
        /// No code in this class assigns the axis, so GetAxis reports HEIGHT_OUTER_RIB for every
        /// instance.
        /// </summary>
        private a.ElementKind axis = a.ElementKind.HEIGHT_OUTER_RIB;

        /// <summary>
        /// Builds a new CylinderSurface on each call from the stored cylinder's radius, axis and
        /// reference direction, so separate calls do not return the same surface object.
        /// </summary>
        public override BaseSurface Surface() {
            return new CylinderSurface(this.cylinder.Radius, this.cylinder.Axis,
                                       this.cylinder.ReferenceDirection);
        }

        public override NotchKind Target() {
            return this.notchKind;
        }

        public override double GetMinValue() {
            return this.minValue;
        }

        public override double GetMaxValue() {
            return this.maxValue;
        }

        public override double GetTolerance() {
            return this.tolerance;
        }

        public override SurfaceParameters GetShape() {
            return this.shape;
        }

        public override a.ElementKind GetAxis() {
            return this.axis;
        }

        public override bool IsVisible() {
            return this.visible;
        }

        public override void SetActive(bool value) {
            this.visible = value;
        }

        public CylinderSurfaceDefinition(BaseCylinderSurface surface, NotchKind opening, double minValue, double maxValue, double tForProfilePoint, SurfaceParameters values) {
            this.cylinder = surface;
            this.notchKind = opening;
            this.minValue = minValue;
            this.maxValue = maxValue;
            // The tForProfilePoint argument is what GetTolerance later returns.
            this.tolerance = tForProfilePoint;
            this.shape = values;
        }

        /// <summary>
        /// Builds the copy from the same cylinder, kind, limits, tolerance and shape. The
        /// constructor does not set the base index or visibility, so these are copied explicitly,
        /// with GetIndex passed to SetChangeVersion.
        /// </summary>
        public override INotchSurface Clone() {
            CylinderSurfaceDefinition copy = new CylinderSurfaceDefinition(this.cylinder, this.notchKind, this.minValue, this.maxValue, this.tolerance, this.shape);
            copy.SetChangeVersion(this.GetIndex());
            copy.SetActive(this.IsVisible());
            return copy;
        }
    }
}
