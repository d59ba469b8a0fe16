/*
 * Defines an abstract dimension element that holds its frame, end points, two anchor surfaces and
 * an LCS, and turns a cutting plane or cylindrical face into trim angles and a trimmed parameter
 * interval along the builder's start axis. ApplyToPlane does the core work: it measures a plane
 * against a frame at the origin point, writes the angles into the output parameter set (cloned
 * from the input set when absent), folds the input angles into range and then trims the interval.
 * ApplyPlaneHit and CreateCylinderSurface call it, and ExtractFaceGeometry reaches it for
 * cylindrical faces. Anchors set here subscribe OnAnchorChanged, so a change on either anchor runs
 * Detach, which clears the builder and every parameter set. CreateDecorations, ProjectSample,
 * FindNearestCurve and GetPlanes read the same builder and pair data to draw outlines and sample
 * section planes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using App.Config;
using App.Geometry.Contracts;
using App.Model.Processing;
using App.Ranges;
using Geometry;
using C;
using D;
using Dialogs;
using Dimensioning;
using Fragments;
using Localization2;
using TFlex.Model.Model3D.Geometry;
using a;
using c;
using Decoration = TFlex.Model.Model3D.Visual.Decoration;
using DecorationLine = TFlex.Model.Model3D.Visual.DecorationLine;
using Document = TFlex.Model.Document;
using FloatVector = TFlex.Model.Model3D.FloatVector;
using LCS = TFlex.Model.Model3D.LCS;
using ModelObject = TFlex.Model.ModelObject;
using Operation = TFlex.Model.Model3D.Operation;
using Parameter = TFlex.Model.Parameter;
using Variable = TFlex.Model.Variable;

namespace App.Fragments
{
    public abstract class DimensionBase : OperationBase, IFeatureElement, IHasNotchSurface, IHasNotchPlane, IHasFrame, IParameterSet, IOperationBody, IEnableable
    {
        #region Fields

        /// <summary>
        /// Changing this through SetSelected raises the dirty flag; writing the same value leaves
        /// it alone.
        /// </summary>
        private bool selected;
        /// <summary>
        /// Changing this through SetHidden raises the dirty flag, the same way as the selection
        /// flag.
        /// </summary>
        private bool hidden;
        private FragmentBase context;
        /// <summary>
        /// Used by ApplyToPlane as the origin of the measuring frame.
        /// </summary>
        private BasePoint3D originPoint;
        private BasePoint3D targetPoint;
        private Guid identifier;
        private bool locked;
        private int index;
        /// <summary>
        /// Set to true when the hidden or selected state changes, and reported by IsEnabled.
        /// </summary>
        private bool dirty;
        private LCS lcs;
        /// <summary>
        /// Cleared by ApplyToPlane when the result is NotchKind.None; its Changed event is wired to
        /// OnAnchorChanged.
        /// </summary>
        private INotchSurface primaryAnchor;
        /// <summary>
        /// Cleared by ApplyToPlane when the result is NotchKind.Rectangular; its Changed event is
        /// wired to OnAnchorChanged.
        /// </summary>
        private INotchSurface secondaryAnchor;
        /// <summary>
        /// Backing delegate for AddChanged/RemoveChanged; RaiseChanged calls it only when it has
        /// subscribers.
        /// </summary>
        private EventHandler changed;

        #endregion

        /// <summary>
        /// Divisor for the trim distances stored by TrimFromStart and TrimFromEnd, so a zero result
        /// gives an infinite or NaN distance.
        /// </summary>
        public abstract double GetScale();

        public abstract BasePoint3D StartPoint();

        public abstract BasePoint3D EndPoint();

        public abstract uint FragmentId();

        public abstract override App.Dialogs.IParameterSet PrimaryBody();

        protected abstract override void SetPrimaryBody(App.Dialogs.IParameterSet p0);

        public abstract override App.Dialogs.IParameterSet SecondaryBody();

        protected abstract override void SetSecondaryBody(App.Dialogs.IParameterSet p0);

        public abstract override Operation Operation();

        public abstract ProfileType Category();

        /// <summary>
        /// Used by ApplyPlaneHit as the point the offset plane is moved toward.
        /// </summary>
        public abstract BasePoint3D Origin();

        public abstract void Origin(BasePoint3D p0);

        public abstract object ResolveItem(ParameterId p0);

        /// <summary>
        /// CreateDecorations calls this before it reads the builder and parameter sets.
        /// </summary>
        public abstract override void Complete();

        public abstract override void ResetFrame();

        public abstract override void Refresh();

        public abstract override void Reset();

        public abstract override void CommitChanges();

        public abstract override void RebuildJoins();

        protected abstract override void ReleaseFaces();

        protected abstract override void ApplyChanges();

        public abstract global::Contours.IRegion CreateBuilder();

        public abstract object ReadParameterValue(ParameterId p0);

        public abstract void SetPointLocked(BasePoint3D p0, bool p1);

        public abstract void SetPointFree(BasePoint3D p0, bool p1);

        public abstract void SetDirectionLocked(BaseDirection p0, bool p1);

        public abstract void SetPlaneLocked(BasePlane p0, bool p1);

        public abstract void SetPointAligned(BasePoint3D p0, bool p1);

        public abstract void SetDirectionFree(BaseDirection p0, bool p1);

        public abstract void SetPlaneFree(BasePlane p0, bool p1);

        public abstract void SetCoordinateSystem(LCS p0, bool p1 = false);

        public abstract void BindParameter(Parameter p0);

        public abstract void BindPoint(ModelPoint3D p0, out Variable p1);

        public abstract void ClearParameterAlt(Parameter p0);

        public abstract void ResetParameter(Parameter p0);

        public abstract void ResetParameterAlt(Parameter p0);

        public abstract void LockParameter(Parameter p0);

        public abstract void BindOffset(Parameter p0);

        public abstract void BindScale(Parameter p0);

        public abstract void AttachPoint(ModelPoint3D p0);

        public abstract void DetachPoint(ModelPoint3D p0);

        public abstract void ApplyStyle(DocumentEventArgs p0);

        public abstract global::App.Controls.MeasureSpec FindResult(ParameterId p0);

        #region Properties

        public FragmentBase Context()
        {
            return this.context;
        }

        protected void SetFrame(FragmentBase p)
        {
            this.context = p;
        }

        public BasePoint3D OriginPoint()
        {
            return this.originPoint;
        }

        protected void SetPointA(BasePoint3D p)
        {
            this.originPoint = p;
        }

        public BasePoint3D TargetPoint()
        {
            return this.targetPoint;
        }

        protected void SetPointB(BasePoint3D p)
        {
            this.targetPoint = p;
        }

        public Guid Identifier()
        {
            return this.identifier;
        }

        protected void SetIdentifier(Guid p)
        {
            this.identifier = p;
        }

        public bool IsHidden()
        {
            return this.hidden;
        }

        protected void SetLocked(bool p)
        {
            this.locked = p;
        }

        public bool IsLocked()
        {
            return this.locked;
        }

        public void SetHidden(bool p)
        {
            if (this.hidden != p)
                this.SetDirty(true);

            this.hidden = p;
        }

        public bool IsSelected()
        {
            return this.selected;
        }

        public void SetSelected(bool p)
        {
            if (this.selected != p)
                this.SetDirty(true);

            this.selected = p;
        }

        public int GetIndex()
        {
            return this.index;
        }

        public void SetIndex(int p)
        {
            this.index = p;
        }

        /// <summary>
        /// Returns the dirty flag, not a separate enabled state.
        /// </summary>
        public bool IsEnabled()
        {
            return this.dirty;
        }

        protected void SetDirty(bool p)
        {
            this.dirty = p;
        }

        public LCS Lcs()
        {
            return this.lcs;
        }

        protected void SetLcs(LCS p)
        {
            this.lcs = p;
        }

        /// <summary>
        /// Delegates to IsComplete, which derived types may override.
        /// </summary>
        public override bool IsFinished()
        {
            return this.IsComplete();
        }

        public INotchSurface Face()
        {
            return this.primaryAnchor;
        }

        protected void SetPrimaryAnchor(INotchSurface p)
        {
            this.primaryAnchor = p;
        }

        public INotchSurface FaceSet()
        {
            return this.secondaryAnchor;
        }

        protected void SetSecondaryAnchor(INotchSurface p)
        {
            this.secondaryAnchor = p;
        }

        #endregion

        /// <summary>
        /// Builds a new Parameter(0) on every call; no field holds it.
        /// </summary>
        public Parameter Dimension()
        {
            return new Parameter(0);
        }

        /// <summary>
        /// A direct cast, so an Operation() result that is not a ModelObject throws
        /// InvalidCastException.
        /// </summary>
        public ModelObject Source()
        {
            return (ModelObject)this.Operation();
        }

        public Axis2 Primary()
        {
            // Stays null when there is no builder, for example after Detach.
            Axis2 axis = null;
            if (this.Builder() != null)
            {
                axis = new Axis2(this.Builder().GetStartInterval());
            }
            return axis;
        }

        public BaseInterval Range()
        {
            BaseInterval val = null;
            if (this.Builder() != null)
            {
                // Builds a new interval from the builder range's Start and End; returns null when
                // there is no builder.
                val = new BaseInterval(this.Builder().GetRange().Start, this.Builder().GetRange().End);
            }
            return val;
        }

        public ParameterKind Type()
        {
            return ParameterKind.Textual;
        }

        public void AddChanged(EventHandler handler)
        {
            this.changed += handler;
        }

        public void RemoveChanged(EventHandler handler)
        {
            this.changed -= handler;
        }

        protected void RaiseChanged()
        {
            // Sends this element as sender with EventArgs.Empty.
            if (this.changed != null)
                this.changed.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Moves the dimension's plane toward Origin() by the offset before applying it. With a
        /// plane z = 0, Origin() at (0, 0, 10) and offset 2, the normal is turned to +Z and the
        /// plane used is z = 2.
        /// </summary>
        public NotchKind ApplyPlaneHit(PlanarDimension dimension, double offset = 0d)
        {
            BasePlane plane = dimension.GetPlane();
            // A zero offset, or a start axis that misses the plane, applies the plane unchanged.
            if (offset != 0d)
            {
                Point3D hit = plane.LineIntersection(new Axis(this.Origin(), this.Builder().GetStartInterval().Direction));
                if ((BasePoint3D)hit != null)
                {
                    Direction normal = plane.Normal.NormalizedVector();
                    Direction toOrigin = DirectionUtil.Normalize(this.Origin() - hit);
                    // Turns the normal to the origin's side, so a positive offset always moves the
                    // plane toward Origin().
                    if (normal * toOrigin < 0d)
                        normal = normal * -1d;

                    plane = new Plane(plane.Origin + normal * offset, plane.Normal, plane.XAxis);
                }
            }
            // The offset has already been built into the plane, so none is passed on.
            return this.ApplyToPlane(plane, 0d);
        }

        [Obsolete("used for non parametric trimm")]
        public INotchSurface ExtractFaceGeometry(BaseFace face, bool useCylinder = true, double offset = 0d)
        {
            INotchSurface surface = null;
            FaceProbe probe = new FaceProbe(face);
            Point3DPair extremes = this.Builder().FindExtremePoints(probe);
            double startParam = this.Builder().GetStartInterval().ParameterAt(extremes.Start());
            double endParam = this.Builder().GetStartInterval().ParameterAt(extremes.End());
            // The window [lower, upper] is used only by the fallback bound search. By default it
            // runs from -0.5 to endParam + 0.5.
            double lower = -0.5;
            double upper = endParam + 0.5;
            // Extreme points on both sides of the axis origin widen the window down to startParam
            // - 0.5, e.g. start -3 and end 2 give [-3.5, 2.5].
            if (startParam < 0d && endParam >= 0d)
            {
                upper = endParam + 0.5;
                lower = startParam - 0.5;
            }
            // When both extremes lie before the origin, the window spans from the smaller one
            // minus 0.5 up to 0.5, e.g. start -3 and end -1 give [-3.5, 0.5].
            if (startParam < 0d && endParam < 0d)
            {
                if (startParam <= endParam)
                {
                    lower = startParam - 0.5;
                    upper = 0.5;
                }
                else
                {
                    lower = endParam - 0.5;
                    upper = 0.5;
                }
            }

            double closest = double.MaxValue;
            BasePoint3D closestPoint = null;
            Axis2 axis = this.Builder().GetStartInterval();
            // Intersects the whole axis curve with the surface over an unbounded interval and
            // without a bounding box.
            IntersectCurveSurfaceData intersections = face.Surface.IntersectCurve(axis.Curve, new Interval(double.MinValue, double.MaxValue), false, (BaseBox)null);
            if (intersections != null && intersections.Length != 0u)
            {
                for (uint n = 0u; n < intersections.Length; n++)
                {
                    double param = this.Builder().GetStartInterval().ParameterAt(intersections[n].Coord);
                    // Keeps the hit nearest the axis origin by absolute parameter but stores the
                    // signed value; on equal distances the later hit wins because of <=.
                    if (Math.Abs(param) <= Math.Abs(closest))
                    {
                        closest = param;
                        closestPoint = new Point3D(intersections[n].Coord);
                    }
                }
            }
            else
            {
                // When the curve misses the surface, candidate points are taken from the bounds
                // within the window, using the same nearest-to-origin rule.
                foreach (PlaneBoundSet bound in this.Builder().BuildBoundsBetween(lower, upper))
                {
                    UV? uv = bound.A(face.Surface);
                    if (uv.HasValue)
                    {
                        Point3D point = face.Surface.Eval(uv.Value);
                        double param = this.Builder().GetStartInterval().ParameterAt(point);
                        if (Math.Abs(param) <= Math.Abs(closest))
                        {
                            closest = param;
                            closestPoint = point;
                        }
                    }
                }
            }

            if (closestPoint != null)
            {
                if (face.Surface is CylinderSurface)
                {
                    // With useCylinder the whole cylinder becomes the anchor surface; otherwise
                    // only the tangent plane at the nearest point is applied and no surface is
                    // returned.
                    if (useCylinder)
                    {
                        surface = this.CreateCylinderSurface(face.Surface as BaseCylinderSurface, offset);
                    }
                    else
                    {
                        UV uv = face.Surface.Parameterize(closestPoint);
                        Direction normal = new Direction(face.Surface.Normal(uv));
                        Direction principal = face.Surface.PrincipalDirection1(uv);
                        // Tangent plane at the nearest point, pushed along the surface normal by
                        // the offset, with the first principal direction as its X axis.
                        MateSectionPlane plane = new MateSectionPlane(new Plane(closestPoint + normal.NormalizedVector() * offset, normal, principal.NormalizedVector()));
                        // Drops the anchor for the side ApplyToPlane reports; this tangent-plane
                        // path anchors nothing new.
                        switch (this.ApplyToPlane(plane, offset))
                        {
                            case NotchKind.None:
                                this.SetPrimaryAnchor(null);
                                break;
                            case NotchKind.Rectangular:
                                this.SetSecondaryAnchor(null);
                                break;
                        }
                    }
                }

                if (surface != null)
                {
                    surface.SetActive(true);
                    // The surface's Target picks the slot: the default NotchKind value goes to the
                    // primary anchor and Rectangular to the secondary one.
                    if (surface.Target() == default(NotchKind))
                        this.SetPrimaryAnchor(surface);
                    else if (surface.Target() == NotchKind.Rectangular)
                        this.SetSecondaryAnchor(surface);

                    // Any later change of the anchored surface detaches this element.
                    surface.AddChanged(this.OnAnchorChanged);
                }
            }
            return surface;
        }

        private void OnAnchorChanged(object sender, EventArgs e)
        {
            // Clears the builder and all parameter sets, so IsComplete is false until they are set
            // again.
            this.Detach();
        }

        [Obsolete("used for non parametric trimm")]
        public NotchKind ApplyToPlane(BasePlane plane, double offset = 0d)
        {
            NotchKind kind = NotchKind.Chamfered;
            if (plane != null)
            {
                double storedY = 0d;
                double storedZ = 0d;
                try
                {
                    Direction horizontal = this.GetSurface().Direction().NormalizedVector();
                    BasePoint3D origin = this.OriginPoint();
                    Direction axisDirection = this.Builder().GetStartInterval().Direction.NormalizedVector();
                    // A start axis lying in the plane (|dot| at or below Precision.Epsilon) cannot
                    // be cut and yields Rounded.
                    if (Math.Abs(axisDirection.NormalizedVector() * plane.Normal.NormalizedVector()) > Precision.Epsilon)
                    {
                        // Frame at the origin point built from the start-axis direction and the
                        // surface direction, with 0.001 passed as the last argument.
                        CoordinateSystem frame = new CoordinateSystem(new Point3D(origin), axisDirection, horizontal, 0.001);
                        frame.RebuildPlanesAndAxes();
                        bool facesForward = true;
                        Direction xDirection = frame.DirectionX.NormalizedVector();
                        // The plane is met along the frame's X axis; a miss leaves the kind as
                        // Chamfered and writes nothing.
                        Point3D hit = plane.LineIntersection(new Axis(frame.Origin, frame.DirectionX));
                        if ((BasePoint3D)hit != null)
                        {
                            // A plane ahead along X flips the working direction and marks the cut
                            // as the start side (facesForward false).
                            if (VectorMath.Dot(xDirection, (hit - frame.Origin).NormalizedVector()) > 0d)
                            {
                                xDirection = xDirection * -1d;
                                facesForward = false;
                            }

                            Direction normal = new Direction(plane.Normal);
                            // Orients the plane normal against the working X direction, so the
                            // tilt is measured from a consistent side.
                            if (VectorMath.Dot(xDirection, normal) >= 0d)
                                normal = normal * -1d;

                            double tilt = VectorMath.AngleBetween(frame.DirectionX, normal);
                            // Tilt takes the sign of the normal's Z component, rounded to 5 places
                            // so tiny noise does not flip it.
                            if (Math.Round(normal * frame.DirectionZ, 5) < 0d)
                                tilt *= -1d;

                            double turn = 0d;
                            Direction projected = frame.XyPlane.PointProjection(frame.Origin + normal) - frame.XyPlane.Origin;
                            // A normal with no component in the frame's XY plane gives no turn and
                            // leaves storedY and storedZ at 0.
                            if (Math.Round(projected.Magnitude, 5) == 0d)
                            {
                                turn = 0d;
                            }
                            else
                            {
                                projected = projected.NormalizedVector();
                                turn = VectorMath.AngleBetween(new Direction(frame.DirectionZ), projected);
                                double zDot = VectorMath.Dot(new Direction(frame.DirectionZ), projected);
                                double yDot = VectorMath.Dot(new Direction(frame.DirectionY), projected);
                                zDot = Math.Round(zDot, 5);
                                yDot = Math.Round(yDot, 5);
                                // The turn is rounded to whole degrees here, while the tilt keeps
                                // its fraction; the 90/180/270 folds below show the angles are in
                                // degrees.
                                turn = Math.Round(turn, 0);
                                // Picks the turn quadrant from the rounded Z and Y components. For
                                // example, a raw turn of 120 with zDot below 0 and yDot above 0
                                // becomes 60, and the tilt changes sign.
                                if (zDot > 0d)
                                {
                                    if (yDot < 0d)
                                        turn = -turn;
                                }
                                else if (zDot < 0d)
                                {
                                    if (yDot < 0d)
                                    {
                                        turn = -(180d - turn);
                                        tilt *= -1d;
                                    }
                                    else if (yDot > 0d)
                                    {
                                        turn = 180d - turn;
                                        tilt *= -1d;
                                    }
                                }
                                else if (zDot == 0d && yDot == -1d)
                                {
                                    turn = 180d - turn;
                                    tilt *= -1d;
                                }
                                // The rounded components are kept and written to Tolerance and
                                // Step, where CreateCylinderSurface reads them to pick its
                                // rotation.
                                storedY = yDot;
                                storedZ = zDot;
                            }

                            // Start-side cut: angles go to StartValue and EndValue. The end-side
                            // branch below negates both and writes them to MinValue and MaxValue
                            // instead.
                            if (!facesForward)
                            {
                                // Snaps values within Precision.Epsilon of zero to 0 before
                                // rounding to 5 places.
                                if (Math.Abs(tilt) <= Precision.Epsilon)
                                    tilt = 0d;
                                if (Math.Abs(turn) <= Precision.Epsilon)
                                    turn = 0d;
                                tilt = Math.Round(tilt, 5);
                                turn = Math.Round(turn, 5);
                                // The output set is cloned from the input set only when absent, so
                                // repeated calls keep updating the same output set until Validate
                                // or Detach clears it.
                                if (this.OutputParameters() == null)
                                    base.SetOutputParameters(this.InputParameters().Clone());
                                IDimensionSet output = this.OutputParameters();
                                output.SetEndValue(tilt);
                                output.SetStartValue(turn);
                                output.SetTolerance(storedY);
                                output.SetStep(storedZ);
                                kind = NotchKind.None;
                            }
                            else
                            {
                                tilt = -tilt;
                                turn = -turn;
                                if (Math.Abs(tilt) <= Precision.Epsilon)
                                    tilt = 0d;
                                if (Math.Abs(turn) <= Precision.Epsilon)
                                    turn = 0d;
                                tilt = Math.Round(tilt, 5);
                                turn = Math.Round(turn, 5);
                                if (this.OutputParameters() == null)
                                    base.SetOutputParameters(this.InputParameters().Clone());
                                IDimensionSet output = this.OutputParameters();
                                output.SetTolerance(storedY);
                                output.SetStep(storedZ);
                                output.SetMaxValue(tilt);
                                output.SetMinValue(turn);
                                kind = NotchKind.Rectangular;
                            }

                            // Writing a literal 0 where the value compares equal to 0 turns a
                            // stored -0 into +0.
                            IDimensionSet input = this.InputParameters();
                            if (input.MaxValue() == 0d)
                                input.SetMaxValue(0d);
                            if (input.MinValue() == 0d)
                                input.SetMinValue(0d);
                            if (input.EndValue() == 0d)
                                input.SetEndValue(0d);
                            if (input.StartValue() == 0d)
                                input.SetStartValue(0d);

                            // Folds the input end angle into about ±90: 120 becomes -60, 200
                            // becomes 20 and 300 becomes -60. Values at or below 90 are left as
                            // they are.
                            if (input.EndValue() > 90d && input.EndValue() <= 180d)
                                input.SetEndValue(-(180d - input.EndValue()));
                            else if (input.EndValue() > 180d && input.EndValue() <= 270d)
                                input.SetEndValue(input.EndValue() - 180d);
                            else if (input.EndValue() > 270d)
                                input.SetEndValue(-(360d - input.EndValue()));

                            // Same folding for the input maximum angle.
                            if (input.MaxValue() > 90d && input.MaxValue() <= 180d)
                                input.SetMaxValue(-(180d - input.MaxValue()));
                            else if (input.MaxValue() > 180d && input.MaxValue() <= 270d)
                                input.SetMaxValue(input.MaxValue() - 180d);
                            else if (input.MaxValue() > 270d)
                                input.SetMaxValue(-(360d - input.MaxValue()));

                            // Start-side cuts trim from the start and end-side cuts from the end;
                            // this also stores the distance constraint and narrows the interval.
                            this.SetTrimPoint(hit, !facesForward);
                        }
                    }
                    else
                    {
                        kind = NotchKind.Rounded;
                    }
                }
                catch (Exception ex)
                {
                    // Any failure inside the measurement, trimming included, is rethrown as a
                    // DiagnosticException with the original message and code 526.
                    throw new DiagnosticException(ex.Message, 526, ResourceStrings.LookupString4402(), ResourceStrings.LookupString4403());
                }
            }

            // The anchor on the cut side is released; Chamfered and Rounded leave both anchors in
            // place.
            switch (kind)
            {
                case NotchKind.None:
                    this.SetPrimaryAnchor(null);
                    break;
                case NotchKind.Rectangular:
                    this.SetSecondaryAnchor(null);
                    break;
            }
            return kind;
        }

        #region Constructors and Destructors

        /// <summary>
        /// Starts with an empty input parameter set. Both flags are already false, so these setters
        /// do not raise the dirty flag.
        /// </summary>
        internal DimensionBase()
        {
            base.SetInputParameters(new ParameterSet());
            this.SetSelected(false);
            this.SetHidden(false);
        }

        #endregion

        protected virtual bool IsComplete()
        {
            // All five references must be present; Detach clears the builder and input parameters,
            // so a detached element is never complete.
            return this.GetFrame() != null && this.GetSurface() != null && this.GetNotchPlane() != null
                    && this.Builder() != null && this.InputParameters() != null;
        }

        /// <summary>
        /// удаляет все ссылки между объетами модели
        /// </summary>
        public virtual void Detach()
        {
            // Clears every derived reference in the base operation, so many geometry members that
            // call Builder() directly cannot run until the element is set up again.
            base.SetDimensions(null);
            base.SetOptions(null);
            base.SetLimits(null);
            base.SetBuilder(null);
            base.SetInputParameters(null);
            base.SetOutputParameters(null);
            base.SetInterval(null);
        }

        #region Private methods

        private void SetTrimPoint(BasePoint3D p, bool negative)
        {
            // negative true (a start-side cut) keeps the start part of the interval; false keeps
            // the end part.
            if (negative)
                this.TrimFromStart(p);
            else
                this.TrimFromEnd(p);
        }

        private void TrimFromStart(BasePoint3D p)
        {
            // An existing trimmed interval takes precedence over the full builder range, so trims
            // keep narrowing the current interval until Validate clears it.
            BaseInterval param = this.Builder().GetRange();
            if (this.Interval() != null)
                param = this.Interval();

            // Distance from the current start point to the cut point in model units divided by
            // GetScale. With a range [0, 10] on a unit-speed axis, a cut at parameter 4 and a
            // scale of 2, this is 2 and the interval becomes [0, 4].
            double dist = ((BasePoint3D)this.Builder().GetStartInterval().PointAt(param.Start)).Distance(p) / this.GetScale();

            double v = this.Builder().GetStartInterval().ParameterAt(p);
            // An existing DoubleValueConstraint is updated in place; otherwise a new constraint
            // holding the distance is stored as the limits.
            if (this.GetNotchPlane() is DoubleValueConstraint)
                this.GetNotchPlane().SetFirstPoint((object)dist);
            else
                base.SetLimits(new DoubleValueConstraint(dist));

            base.SetInterval(new Interval(param.Start, v));
        }

        private void TrimFromEnd(BasePoint3D p)
        {
            BaseInterval param = this.Builder().GetRange();
            if (this.Interval() != null)
                param = this.Interval();

            // Mirror of TrimFromStart: distance from the current end point, and the interval
            // becomes [v, End], e.g. [4, 10] for the same numbers.
            double dist = ((BasePoint3D)this.Builder().GetStartInterval().PointAt(param.End)).Distance(p) / this.GetScale();

            double v = this.Builder().GetStartInterval().ParameterAt(p);
            if (this.GetNotchPlane() is DoubleValueConstraint)
                this.GetNotchPlane().SetFirstPoint((object)dist);
            else
                base.SetLimits(new DoubleValueConstraint(dist));

            base.SetInterval(new Interval(v, param.End));
        }

        /// <summary>
        /// Cuts with a plane through the cylinder axis, converts the resulting angles into a
        /// rotation and sweep, and returns a surface definition, or null when the cut is neither
        /// start nor end side.
        /// </summary>
        private CylinderSurfaceDefinition CreateCylinderSurface(BaseCylinderSurface cylinder, double offset = 0d)
        {
            // The bottom-edge frame's planes are built on demand before its directions and global
            // transform are used.
            if ((BasePlane)this.Builder().GetBottomEdge().ZxPlane == null)
                this.Builder().GetBottomEdge().RebuildPlanesAndAxes();

            CylinderSurfaceDefinition definition = null;
            // (d × a) × a equals minus the part of the start direction perpendicular to the
            // cylinder axis, so the cut plane contains the axis and faces the start axis.
            Direction radial = this.Builder().GetStartInterval().Direction.CrossProduct(cylinder.Axis.Direction).CrossProduct(cylinder.Axis.Direction);
            Point3D[] axisPoints = this.Builder().GetStartInterval().NearestPoints(new Axis(cylinder.Axis));
            // Only the first nearest point is used, and it is replaced by the cylinder axis
            // origin.
            axisPoints[0] = new Point3D(cylinder.Axis.Origin);
            Plane cutPlane = new Plane(axisPoints[0], radial.NormalizedVector(), cylinder.Axis.Direction.NormalizedVector());
            // This call also writes the output angles and trims the interval as a side effect.
            NotchKind kind = this.ApplyToPlane(cutPlane, 0d);
            double sweep = 0d;
            double rotation = 0d;
            // Reference plane at the start axis origin with the start direction as normal and the
            // bottom edge's Z direction as X axis.
            MateSectionPlane referencePlane = new MateSectionPlane(new Plane(this.Builder().GetStartInterval().Origin, this.Builder().GetStartInterval().Direction, this.Builder().GetBottomEdge().DirectionZ));
            BaseDirection axisDirection = cylinder.Axis.Direction;
            // The cylinder axis direction is flipped when its dot with referencePlane.b() is
            // negative.
            if (referencePlane.b() * axisDirection.NormalizedVector() < 0d)
                axisDirection = axisDirection * -1d;

            double axisAngle = Math.Round(referencePlane.a(axisDirection), 5);
            IDimensionSet output = this.OutputParameters();
            switch (kind)
            {
                case NotchKind.None:
                    // Start-side cut. By default rotation is -(StartValue + 90) and sweep is
                    // EndValue; a zero sweep also subtracts the axis angle.
                    rotation = -(output.StartValue() + 90d);
                    sweep = output.EndValue();
                    if (sweep == 0d)
                    {
                        rotation -= axisAngle;
                    }
                    else
                    {
                        // The checks below run in order on the stored Y (Tolerance) and Z (Step)
                        // components, and a later match overrides an earlier one. With StartValue
                        // 30, EndValue 15 and Tolerance 0.5, rotation is 120 and sweep -15. With
                        // Tolerance -0.5, both of the first two checks match and the second leaves
                        // rotation -60 and sweep 15.
                        if (Math.Abs(output.Tolerance()) < 1d && Math.Abs(output.Tolerance()) > 0d)
                        {
                            rotation = output.StartValue() + 90d;
                            sweep = -output.EndValue();
                        }
                        if (output.Tolerance() > -1d && output.Tolerance() < 0d)
                        {
                            rotation = output.StartValue() - 90d;
                            sweep = output.EndValue();
                        }
                        if (output.Step() != 0d && output.Tolerance() == 1d)
                        {
                            rotation = -(output.StartValue() + 90d);
                            sweep = output.EndValue();
                        }
                        if (output.Step() != 0d && output.Tolerance() == -1d)
                        {
                            rotation = -(output.StartValue() - 90d);
                            sweep = -output.EndValue();
                        }
                        // With no Z component and Y at exactly ±1, only the sweep sign is flipped.
                        if (output.Step() == 0d && Math.Abs(output.Tolerance()) == 1d)
                            sweep *= -1d;
                    }
                    break;
                case NotchKind.Rectangular:
                    // End-side cut reads MinValue and MaxValue. A zero sweep again subtracts the
                    // axis angle.
                    rotation = -(output.MinValue() + 90d);
                    sweep = output.MaxValue();
                    if (sweep == 0d)
                        rotation -= axisAngle;
                    break;
            }

            Point3D[] axisHits = this.Builder().GetStartInterval().NearestPoints(new Axis(cylinder.Axis));
            // The first surface hit is read directly, so the start axis has to meet the cylinder.
            Point3D[] surfaceHits = this.Builder().GetStartInterval().IntersectSurface(cylinder);
            // Rotates the downward vector (0, 0, -1) about X by the rotation angle. The trailing 0
            // marks it as a direction, and the Y component is negated when it is taken into the
            // bottom-edge frame.
            global::Core.AxisRotationMatrix turnRotation = new global::Core.AxisRotationMatrix(new Geometry2.Vector(new double[] { 1d, 0d, 0d }), rotation);
            Geometry2.Vector rotated = new Geometry2.Vector(new double[] { 0d, 0d, -1d, 0d }) * (Geometry2.Matrix)turnRotation;
            Direction direction = this.Builder().GetBottomEdge().ToGlobalDirection(new Direction(rotated[0], -rotated[1], rotated[2]));
            // The shift is the position of the first surface hit along the rotated direction from
            // the nearest axis point, rounded to 5 places and stored negated.
            double shift = Math.Round(new Axis2(axisHits[0], direction.NormalizedVector()).ParameterAt(surfaceHits[0]), 5);
            definition = new CylinderSurfaceDefinition(cylinder, kind, sweep, rotation, -shift, new SurfaceParameters
            {
                secondParameter = 2d * (cylinder.Radius + offset),
                firstParameter = 2d * (cylinder.Radius + offset)
            });
            // Chamfered and Rounded cuts give no definition; their rotation and sweep stay 0 and
            // are discarded.
            if (kind == NotchKind.Chamfered || kind == NotchKind.Rounded)
                definition = null;

            return definition;
        }

        #endregion

        public void Validate()
        {
            // Drops the computed angles and the trim, so the next ApplyToPlane clones the input
            // set again and trims from the full builder range.
            base.SetOutputParameters(null);
            base.SetInterval(null);
        }

        /// <summary>
        /// Sends the body to the primary slot by default, or to the secondary slot when primary is
        /// false.
        /// </summary>
        public virtual void Attach(App.Dialogs.IParameterSet body, bool primary = true)
        {
            if (primary)
            {
                this.SetPrimaryBody(body);
                return;
            }
            this.SetSecondaryBody(body);
        }

        public void Attach(INotchSurface surface, JointStyle style)
        {
            // Only the default joint style attaches a surface; any other style returns without
            // changes.
            if (style != default(JointStyle))
                return;

            // A surface that differs from the primary anchor replaces it: the old handler is
            // removed, the new one subscribed, and Detach clears derived state. The secondary
            // branch is reached only when the surface is already the primary anchor.
            if (this.Face() != surface)
            {
                if (this.Face() != null)
                    this.Face().RemoveChanged(this.OnAnchorChanged);

                this.SetPrimaryAnchor(surface);
                this.Face().AddChanged(this.OnAnchorChanged);
                this.Detach();
                return;
            }

            if (this.FaceSet() != surface)
            {
                if (this.FaceSet() != null)
                    this.FaceSet().RemoveChanged(this.OnAnchorChanged);

                this.SetSecondaryAnchor(surface);
                this.FaceSet().AddChanged(this.OnAnchorChanged);
                this.Detach();
            }
        }

        /// <summary>
        /// Empty here; derived types override it to accept parameter values.
        /// </summary>
        public virtual void SetValue(ParameterId id, object value)
        {
        }

        /// <summary>
        /// Builds two closed outlines, red and blue, by passing the builder's contour through two
        /// cut planes that are tilted by the input angles. Without a builder, or with an infinite
        /// arc length, an empty array is returned.
        /// </summary>
        public Decoration[] CreateDecorations(Document document)
        {
            List<Decoration> decorations = new List<Decoration>();
            if (this.Builder() != null && !double.IsInfinity(this.Builder().GetRadius().ArcLength()))
            {
                this.Complete();
                int lineWidth = 2;
                Color leftColor = Color.Red;
                Color rightColor = Color.Blue;
                List<BasePoint3D> leftOutline = new List<BasePoint3D>();
                List<BasePoint3D> rightOutline = new List<BasePoint3D>();
                Point3D[] contour = this.Builder().Context().GetPoints(GeometryTools.CurveSampler.GetInstance());

                // The start side rotates about the axis by -StartValue, the end side by MinValue;
                // each rotated surface direction then serves as the tilt axis for -EndValue or
                // -MaxValue.
                global::Core.AxisRotationMatrix startRotation = new global::Core.AxisRotationMatrix((Geometry2.Vector)this.Builder().GetStartInterval().Direction, -this.InputParameters().StartValue());
                global::Core.AxisRotationMatrix endRotation = new global::Core.AxisRotationMatrix((Geometry2.Vector)this.Builder().GetStartInterval().Direction, this.InputParameters().MinValue());
                BaseDirection horizontal = this.GetSurface().Direction();
                Geometry2.Vector startNormal = (Geometry2.Vector)horizontal * (Geometry2.Matrix)startRotation;
                Geometry2.Vector endNormal = (Geometry2.Vector)horizontal * (Geometry2.Matrix)endRotation;
                global::Core.AxisRotationMatrix startTilt = new global::Core.AxisRotationMatrix(startNormal, -this.InputParameters().EndValue());
                global::Core.AxisRotationMatrix endTilt = new global::Core.AxisRotationMatrix(endNormal, -this.InputParameters().MaxValue());
                Geometry2.Vector startDirection = (Geometry2.Vector)this.Builder().GetStartInterval().Direction * (Geometry2.Matrix)startTilt;
                // The end-side direction starts from the reversed start axis, so the two planes
                // face opposite ways.
                Geometry2.Vector endDirection = (Geometry2.Vector)(BaseDirection)(this.Builder().GetStartInterval().Direction * -1d) * (Geometry2.Matrix)endTilt;

                Axis2 axis = this.Builder().GetStartInterval();
                BaseInterval range = this.Builder().GetRange();
                Point3D endPoint = axis.PointAt(range.End);
                Point3D startPoint = axis.PointAt(range.Start);
                // The left plane sits at the range's end point and the right plane at its start
                // point.
                MateSectionPlane leftPlane = new MateSectionPlane(new Plane(endPoint, (Direction)startDirection, (Direction)startNormal));
                MateSectionPlane rightPlane = new MateSectionPlane(new Plane(startPoint, (Direction)endDirection, (Direction)endNormal));

                foreach (Point3D point in contour)
                {
                    // Each contour point is passed through the left plane with the axis direction
                    // and through the right plane with the reversed direction, so both outlines
                    // have one point per contour sample.
                    leftOutline.Add(leftPlane.A(point, this.Builder().GetStartInterval().Direction));
                    rightOutline.Add(rightPlane.A(point, this.Builder().GetStartInterval().Direction * -1d));
                }

                for (int n = 0; n < leftOutline.Count; n++)
                {
                    int next = n + 1;
                    if (n == leftOutline.Count - 1)
                        next = 0;

                    // Line names are a resource prefix followed by the segment index.
                    DecorationLine leftLine = new DecorationLine(ResourceStrings.LookupString4404() + n.ToString(), new FloatVector(leftOutline[n]), new FloatVector(leftOutline[next]));
                    DecorationLine rightLine = new DecorationLine(ResourceStrings.LookupString4405() + n.ToString(), new FloatVector(rightOutline[n]), new FloatVector(rightOutline[next]));
                    leftLine.LineWidth = lineWidth;
                    rightLine.LineWidth = lineWidth;
                    leftLine.Color = leftColor;
                    rightLine.Color = rightColor;
                    decorations.Add(leftLine);
                    decorations.Add(rightLine);
                }
            }
            return decorations.ToArray();
        }

        /// <summary>
        /// For each axis pair from GetPairs, builds the plane spanned by the key axis and the
        /// offset toward the value axis, and collects where the given axis meets it.
        /// </summary>
        public CurvePointCollection ProjectSample(Axis2 axis)
        {
            List<CurvePoint> points = new List<CurvePoint>();
            foreach (KeyValuePair<Axis2, Axis2> pair in this.GetPairs())
            {
                // Offset from the key origin to its projection on the value axis; its length
                // bounds the section in the fallback below.
                Direction offset = pair.Value.Project(pair.Key.Origin) - pair.Key.Origin;
                Direction side = pair.Key.Direction.CrossProduct(offset.NormalizedVector());
                double length = offset.Magnitude;
                Plane plane = new Plane(pair.Key.Origin, side, pair.Key.Direction);
                MateSectionPlane section = new MateSectionPlane(plane);
                CurvePoint[] hits = CurvePoint.Intersect(axis, pair.Key);
                if (hits != null && hits.Length != 0)
                {
                    foreach (CurvePoint hit in hits)
                    {
                        CurvePoint framed = new CurvePoint(hit.Point, plane.Normal, plane.XAxis, plane.Normal.CrossProduct(plane.XAxis));
                        // Direct hits are kept only when the axis is not parallel to the plane,
                        // within 1e-05.
                        if (Math.Abs(plane.Normal * axis.Direction) >= 1e-05)
                            points.Add(framed);
                    }
                }
                else
                {
                    // When the axes do not meet directly, crossings are taken from the section
                    // over the interval 0 to the offset length.
                    CurvePointCollection crossings = section.A(axis, new Interval(0d, length), (BaseInterval)null);
                    if (crossings.Count > 0)
                        points.AddRange((IEnumerable<CurvePoint>)crossings);
                }
            }
            return new CurvePointCollection(points, axis);
        }

        /// <summary>
        /// Returns a point framed by the nearest section plane whose in-plane Y coordinate falls
        /// between 0 and the offset length, or null when no plane qualifies.
        /// </summary>
        public CurvePoint FindNearestCurve(BasePoint3D point)
        {
            CurvePoint result = null;
            List<KeyValuePair<Axis2, Axis2>> pairs = this.GetPairs();
            Plane nearest = null;
            double nearestDistance = double.MaxValue;
            foreach (KeyValuePair<Axis2, Axis2> pair in pairs)
            {
                Direction offset = pair.Value.Project(pair.Key.Origin) - pair.Key.Origin;
                Direction side = pair.Key.Direction.CrossProduct(offset.NormalizedVector());
                double length = offset.Magnitude;
                BasePlane plane = new Plane(pair.Key.Origin, side, pair.Key.Direction);
                Point3D projection = plane.PointProjection(point);
                MateSectionPlane section = new MateSectionPlane(plane);
                Point2D param = section.A(projection, true);
                // Projections outside the band from 0 to the offset length are skipped; on equal
                // distances the later pair wins because of <=.
                if (param.Y >= 0d && param.Y <= length)
                {
                    double distance = point.Distance(projection);
                    if (distance <= nearestDistance)
                    {
                        nearestDistance = distance;
                        nearest = section;
                    }
                }
            }

            if ((BasePlane)nearest != null)
                result = new CurvePoint(point, nearest.Normal, nearest.XAxis, nearest.Normal.CrossProduct(nearest.XAxis));

            return result;
        }

        /// <summary>
        /// Returns the same key-axis planes that ProjectSample and FindNearestCurve use, in
        /// GetPairs order, boxed as objects.
        /// </summary>
        public object[] GetPlanes()
        {
            List<Plane> planes = new List<Plane>();
            foreach (KeyValuePair<Axis2, Axis2> pair in this.GetPairs())
            {
                Direction offset = pair.Value.Project(pair.Key.Origin) - pair.Key.Origin;
                Direction side = pair.Key.Direction.CrossProduct(offset.NormalizedVector());
                planes.Add(new Plane(pair.Key.Origin, side, pair.Key.Direction));
            }
            return planes.ToArray<object>();
        }
    }
}
