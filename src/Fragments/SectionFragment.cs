/*
 * Wraps a 3D fragment as an operation body whose geometry is a circle built from two of the
 * fragment's coordinate systems. UpdateFeature does the setup: it refreshes the sampled profile
 * points, builds a circle sampler from the source coordinate system and a radius variable, and
 * projects the origin onto it. It then stores the reference curve, parameter ranges, coordinate
 * system and boundary edge pairs that the other members read. GetPairs, EnumeratePoints,
 * GetReferencePoint and the Origin setter depend on that state, so UpdateFeature must run first.
 * Plane and mate queries go to MateBuilder, and ApplyPlaneHit writes angle, width and depth back
 * into fragment variables.
 */
using System.Collections.Generic;
using System.Linq;
using A;
using App.Config;
using App.Geometry.Contracts;
using App.Ranges;
using Geometry;
using C;
using D;
using Localization2;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;

namespace Fragments
{
    public class SectionFragment : IOperationBody
    {
        /// <summary>
        /// Holds the profile outline sampled in 2D; CollectPoints refills it on every UpdateFeature
        /// call, and it feeds the boundary edge build.
        /// </summary>
        private readonly List<Point2D> points = new List<Point2D>();

        private readonly List<Axis2> vertices = new List<Axis2>();

        private readonly Fragment3D fragment;

        /// <summary>
        /// Passed to OperationRegistry when ApplyToPlane creates its operation.
        /// </summary>
        private readonly global::Profiles.IRecordRepository context;

        private TFlex.Model.Model3D.Geometry.BasePoint3D origin;

        private c.CircleSampler referenceCurve;

        private TFlex.Model.Model3D.Geometry.BaseInterval fullRange;

        private c.CircleSampler primary;

        private TFlex.Model.Model3D.Geometry.BaseInterval range;

        /// <summary>
        /// Holds the boundary edge pairs from the last UpdateFeature; they are null until then, so
        /// GetPairs throws from ToList before the first update.
        /// </summary>
        private KeyValuePair<Axis2, Axis2>[] pairs;

        private App.Config.CoordinateSystem coordinateSystem;

        public Axis2[] Vertices => vertices.ToArray();

        public TFlex.Model.Model3D.Geometry.BasePoint3D Origin
        {
            get => origin;
            // A point assigned here is projected onto the reference curve before it is stored,
            // which needs the referenceCurve that only UpdateFeature sets.
            set => origin = referenceCurve.Project(value);
        }

        public ProfileType Category => ProfileType.Custom;

        public ModelObject Source => fragment;

        public Axis2 Primary => primary;

        public TFlex.Model.Model3D.Geometry.BaseInterval Range => range;

        public ParameterKind Type => ParameterKind.Boolean;

        /// <summary>
        /// Returns the first axis of each boundary pair, in pair order, as a new list.
        /// </summary>
        public IEnumerable<Axis2> EnumeratePoints()
        {
            List<Axis2> list = new List<Axis2>();
            foreach (KeyValuePair<Axis2, Axis2> item in GetPairs())
            {
                list.Add(item.Key);
            }

            return list;
        }

        /// <summary>
        /// Only stores its inputs; the curve, ranges and pairs stay unset until UpdateFeature runs.
        /// </summary>
        public SectionFragment(Fragment3D fragment3D, TFlex.Model.Model3D.Geometry.BasePoint3D position, global::Profiles.IRecordRepository operation)
        {
            fragment = fragment3D;
            origin = position;
            context = operation;
        }

        public List<KeyValuePair<Axis2, Axis2>> GetPairs()
        {
            return pairs.ToList();
        }

        public Axis2 GetReferencePoint()
        {
            return referenceCurve;
        }

        /// <summary>
        /// Plane, mate-type and edge queries are delegated to MateBuilder, with this body as the
        /// source.
        /// </summary>
        public PlanarDimension FindClosestPlane(IReadOnlyCollection<TFlex.Model.Model3D.Geometry.BasePlane> necessaryPlanes, double distance, JointStyle hideComponentOrientation)
        {
            return MateBuilder.FindNearestMate(this, necessaryPlanes, distance, hideComponentOrientation);
        }

        public PlanarDimension FindClosestToPlane(TFlex.Model.Model3D.Geometry.BasePlane position3DPlane, JointStyle componentOrientation, double distance, TFlex.Model.Model3D.Geometry.BasePoint3D position3d = null)
        {
            return MateBuilder.FindMateByType(this, position3DPlane, componentOrientation, distance, position3d);
        }

        public CurvePointCollection ProjectSample(Axis2 p)
        {
            return MateBuilder.CollectEdgeMates(this, p);
        }

        /// <summary>
        /// Does nothing without a fragment. The container and source coordinate systems are looked
        /// up by name, and the origin falls back to the source system's origin when none was given.
        /// </summary>
        public void UpdateFeature(bool b = false)
        {
            if (fragment == null)
            {
                return;
            }

            ReferenceLCS referenceLCS = fragment.Reference.FindByName(ResourceStrings.ContainerLcsName()) as ReferenceLCS;
            ReferenceLCS referenceLCS2 = fragment.Reference.FindByName(fragment.SourceLCSName) as ReferenceLCS;
            if (origin == null && referenceLCS2 != null)
            {
                origin = referenceLCS2.Geometry.Origin;
            }

            // Replaces the sample points with those of the current profile.
            CollectPoints();
            // Points are refreshed before this check, so a fragment missing either coordinate
            // system still gets new points while the curve, ranges and pairs keep their earlier
            // values.
            if (referenceLCS2 == null || referenceLCS == null)
            {
                return;
            }

            ModelDirection directionX = referenceLCS2.Geometry.DirectionX;
            ModelDirection directionZ = referenceLCS2.Geometry.DirectionZ;
            ModelDirection directionY = referenceLCS2.Geometry.DirectionY;
            ParameterValue val = AttributeFinder.GetFragmentVariableValue(fragment, FragmentHelper.LookupKey044, false, false, true);
            UnitConverter unitConverter = new UnitConverter(fragment.Document);
            // The circle is built on the source system's origin and axes, with a radius taken from
            // a fragment variable and multiplied by the document's unit scale.
            c.CircleSampler sampler = new c.CircleSampler(referenceLCS2.Geometry.Origin, directionX, directionZ, directionY, val.GetParameter().Value * unitConverter.Scale);
            double ej = sampler.ParameterAt(referenceLCS2.Geometry.Origin);
            double num = sampler.ParameterAt(referenceLCS.Geometry.Origin);
            // The parameters at the two system origins bound the arc, and the sampler moves to
            // their midpoint, so ends at 0 and 2 put it at 1.
            sampler.MoveTo(ej + (num - ej) / 2.0);
            // The origin is projected onto the circle, and the reference curve restarts from that
            // projected point, which also becomes the new origin.
            Point3D point3D = sampler.Project(origin);
            referenceCurve = sampler.RestartAt(point3D, true) as c.CircleSampler;
            origin = point3D;
            // fullRange and range both get the same interval between the two origins, while
            // primary gets its own copy of the sampler.
            fullRange = new Interval(ej, num);
            primary = sampler.Copy() as c.CircleSampler;
            range = new Interval(ej, num);
            coordinateSystem = new App.Config.CoordinateSystem(referenceLCS2);
            // The edges are built from the sampled points, the reference curve and the source
            // coordinate system, and they replace the previous pairs.
            IReadOnlyList<KeyValuePair<Axis2, Axis2>> edges = OperationRegistry.BuildBoundaryEdges(points, referenceCurve, coordinateSystem);
            pairs = edges.ToArray();
        }

        /// <summary>
        /// Creates and runs an operation at the current origin; when an element results, it applies
        /// plane pair constraints against the given plane. The result is Chamfered either way.
        /// </summary>
        public NotchKind ApplyToPlane(TFlex.Model.Model3D.Geometry.BasePlane plane, double punchance = 0.0)
        {
            IFeatureElement element = OperationRegistry.CreateAndRunOperation(fragment, context, origin);
            if (element != null)
            {
                MateBuilder.GetPlanePairConstraints(element, plane, null, 0.0, 0.0);
                return NotchKind.Chamfered;
            }

            return NotchKind.Chamfered;
        }

        /// <summary>
        /// Acts only on angular dimensions, and only after UpdateFeature has set the coordinate
        /// system; any other input leaves the fragment unchanged. The returned value is Chamfered
        /// in every case.
        /// </summary>
        public NotchKind ApplyPlaneHit(PlanarDimension dimension, double punchance = 0.0)
        {
            NotchKind result = NotchKind.Chamfered;
            if (dimension is AngularDimension && coordinateSystem != null)
            {
                AngularDimension angular = dimension as AngularDimension;
                // a is the axis position of the coordinate system origin and pa is the dimension's
                // angle, both in degrees; pa minus a becomes the written angle.
                double a = AngleMath.ToDegrees(angular.GetAxis().ParameterAt(coordinateSystem.Origin));
                double pa = AngleMath.ToDegrees(angular.GetAngle());
                TFlex.Model.Model3D.Geometry.Direction direction = new TFlex.Model.Model3D.Geometry.Direction(dimension.GetFrame().DirectionX);
                TFlex.Model.Model3D.Geometry.Direction normal = new TFlex.Model.Model3D.Geometry.Direction(dimension.GetFrame().DirectionZ);
                // Reinforced mode reverses the direction and brings a into [0, 360), so -30
                // becomes 330; other modes bring it into (-360, 0], so 30 becomes -330.
                if (dimension.GetMode() == JointStyle.Reinforced)
                {
                    direction *= -1.0;
                    while (a < 0.0)
                    {
                        a += 360.0;
                    }
                }
                else
                {
                    while (a > 0.0)
                    {
                        a -= 360.0;
                    }
                }

                Fragment3D tj = fragment;
                if (tj != null)
                {
                    TFlex.Model.Model3D.Geometry.BasePlane bf2 = dimension.GetPlane();
                    _ = dimension.GetFrame().DirectionX;
                    IDimensionSet dimensions = OperationRegistry.ReadProfileParameters(tj);
                    // The notch mate is computed from the frame origin, the possibly reversed
                    // direction, the frame normal, the dimension's plane and the fragment's
                    // profile parameters; with no notch, nothing is written.
                    INotchDefinition notch = MateBuilder.ComputeLineMate(dimension.GetFrame().Origin, direction, normal, bf2, dimensions, punchance, true);
                    if (notch != null)
                    {
                        // The default joint style writes the angle, the width and the negated
                        // depth to one set of variables and zeros to two more; other styles use a
                        // second set of variables.
                        if (dimension.GetMode() == default(JointStyle))
                        {
                            ParameterValue value1 = AttributeFinder.GetFragmentVariableValue(tj, FragmentHelper.LookupKey045, true, false, true);
                            ParameterValue value2 = AttributeFinder.GetFragmentVariableValue(tj, FragmentHelper.LookupKey001, true, false, true);
                            ParameterValue value3 = AttributeFinder.GetFragmentVariableValue(tj, FragmentHelper.LookupKey003, true, false, true);
                            ParameterValue value4 = AttributeFinder.GetFragmentVariableValue(tj, FragmentHelper.LookupKey066, true, false, true);
                            ParameterValue value5 = AttributeFinder.GetFragmentVariableValue(tj, FragmentHelper.LookupKey067, true, false, true);
                            value1.Set(new Parameter(pa - a));
                            value2.Set(new Parameter(notch.GetWidth()));
                            value3.Set(new Parameter(0.0 - notch.GetDepth()));
                            value4.Set(new Parameter(0));
                            value5.Set(new Parameter(0));
                        }
                        else
                        {
                            ParameterValue value6 = AttributeFinder.GetFragmentVariableValue(tj, FragmentHelper.LookupKey046, true, false, true);
                            ParameterValue value7 = AttributeFinder.GetFragmentVariableValue(tj, FragmentHelper.LookupKey002, true, false, true);
                            ParameterValue value8 = AttributeFinder.GetFragmentVariableValue(tj, FragmentHelper.LookupKey004, true, false, true);
                            ParameterValue value9 = AttributeFinder.GetFragmentVariableValue(tj, FragmentHelper.LookupKey047, true, false, true);
                            ParameterValue value10 = AttributeFinder.GetFragmentVariableValue(tj, FragmentHelper.LookupKey048, true, false, true);
                            // Width and depth start negated and are flipped by the notch position:
                            // with width 5 and depth 2, X 1 and Z 1 give 5 and 2, X 0 and Z 1 give
                            // 5 and -2, and X 1 with Z 0 leaves -5 and -2.
                            double num = 0.0 - notch.GetWidth();
                            double num2 = 0.0 - notch.GetDepth();
                            if (notch.GetPosition().X < 0.0 && notch.GetPosition().Z > 0.0)
                            {
                                num *= -1.0;
                                num2 *= -1.0;
                            }
                            else if (notch.GetPosition().X > 0.0 && (notch.GetPosition().Z > 0.0 || notch.GetPosition().Z < 0.0))
                            {
                                num *= -1.0;
                                num2 *= -1.0;
                            }
                            else if (notch.GetPosition().X < 0.0 && notch.GetPosition().Z < 0.0)
                            {
                                num2 *= -1.0;
                                num *= -1.0;
                            }
                            else if (notch.GetPosition().X == 0.0 && (notch.GetPosition().Z == 1.0 || notch.GetPosition().Z == -1.0))
                            {
                                num *= -1.0;
                            }

                            value6.Set(new Parameter(pa - a));
                            value7.Set(new Parameter(num));
                            value8.Set(new Parameter(num2));
                            value9.Set(new Parameter(0));
                            value10.Set(new Parameter(0));
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// No face geometry is produced; every call returns null.
        /// </summary>
        public INotchSurface ExtractFaceGeometry(TFlex.Model.Model3D.Geometry.BaseFace collision, bool moveB = true, double punchance = 0.0)
        {
            return null;
        }

        /// <summary>
        /// Faces are not searched for a mate here, as in OperationBase.
        /// </summary>
        public PlanarDimension FindClosestToFace(TFlex.Model.Model3D.Geometry.BaseFace face, JointStyle style)
        {
            return null;
        }

        // IOperationBody reads these values through methods; they stand here as properties.
        Axis2[] IOperationBody.Vertices() => Vertices;

        TFlex.Model.Model3D.Geometry.BasePoint3D IOperationBody.Origin() => Origin;

        void IOperationBody.Origin(TFlex.Model.Model3D.Geometry.BasePoint3D point) => Origin = point;

        ProfileType IOperationBody.Category() => Category;

        ModelObject IOperationBody.Source() => Source;

        Axis2 IOperationBody.Primary() => Primary;

        TFlex.Model.Model3D.Geometry.BaseInterval IOperationBody.Range() => Range;

        ParameterKind IOperationBody.Type() => Type;

        /// <summary>
        /// Clears the points first, so a fragment without a named profile ends up with none; each
        /// sampled point is copied into a new Point2D.
        /// </summary>
        private void CollectPoints()
        {
            points.Clear();
            ContourSegment segment = OperationRegistry.WrapNamedProfile(fragment);
            if (segment != null)
            {
                foreach (Point2D elem in segment.MapToPoints(GeometryTools.CurveSampler.Default()))
                {
                    points.Add(new Point2D(elem.X, elem.Y));
                }
            }
        }
    }
}
