/*
 * Works out how two bodies or two surfaces meet, and turns that into cut planes and notch
 * parameters. BuildMate and BuildMateOrdered intersect the edges and reference axes of two
 * operation bodies. They fill a PlaneSet with an origin, two directions and up to five planes, and
 * ComputeReferencePlane and ComputeMidPlane derive further planes from those already set.
 * GetFaceMateConstraints sorts each geometry into plane or face and returns a pair of notch
 * definitions, one per side, built through GetPlaneConstraint, GetFaceConstraint or
 * GetCylinderConstraint. Every axis-against-plane case ends in ComputeLineMate, which describes
 * where an axis meets a plane as a tilt angle, a turn angle and a shifted hit point. The only
 * shared member is one constant; data moves through return values, out parameters and the PlaneSet
 * passed in.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using App.Config;
using App.Fragments;
using App.Model.Processing;
using App.Ranges;
using Geometry;
using C;
using Dialogs;
using Dimensioning;
using Fragments;
using Localization2;
using TFlex.Model.Model3D.Geometry;
using a;
using c;
using AngularDimension = Fragments.AngularDimension;

namespace App.Geometry.Contracts
{
	/// <summary>
	/// Расчёт сопряжения двух элементов: точки пересечения, плоскости обрезки и параметры выреза
	/// </summary>
	public static partial class MateBuilder
	{
		/// <summary>
		/// Equal to 2π. Circle parameters below zero are raised by this step until they are
		/// non-negative, so -0.5 becomes about 5.78. IntersectCircleSegment also uses it as the
		/// sweep of a closed arc.
		/// </summary>
		private const double FullTurn = 2d * Math.PI;

		/// <summary>
		/// Построить набор плоскостей сопряжения двух элементов
		/// </summary>
		public static IPlaneSource BuildMate(IOperationBody first, IOperationBody second)
		{
			// The reference points and directions come first because every plane below is placed
			// relative to them. A reference plane, when present, is reused for all five planes;
			// otherwise the planes come from the extreme points on the third and fourth curves. If
			// neither source gives data, only the directions and the origin are filled in.
			var planes = new PlaneSet();
			SurfaceReferences references = ComputeSurfaceReferences(first, second);
			planes.PrimaryDirection = references.FirstDirection();
			planes.SecondaryDirection = references.SecondDirection();
			// This is the point with the smallest absolute parameter on the first body's reference
			// axis, as chosen in ComputeSurfaceReferences.
			planes.Origin = (BasePoint3D)references.FirstPoint();
			if (references.ReferencePlane() != null)
			{
				planes.SecondPlane = references.ReferencePlane();
				planes.FourthPlane = references.ReferencePlane();
				planes.ThirdPlane = references.ReferencePlane();
				planes.FifthPlane = references.ReferencePlane();
				planes.FirstPlane = references.ReferencePlane();
			}
			else if (references.ThirdCurve() != null && references.FourthCurve() != null)
			{
				// Each array holds the nearest point and then the farthest one, measured along
				// that body's own reference axis. FindExtremePoints leaves both slots null for an
				// empty collection, and the check below then leaves every plane unset.
				CurvePoint[] firstExtremes = FindExtremePoints(first, references.ThirdCurve());
				CurvePoint[] secondExtremes = FindExtremePoints(second, references.FourthCurve());
				if (firstExtremes[0] != null && firstExtremes[1] != null && secondExtremes[0] != null && secondExtremes[1] != null)
				{
					// The first body supplies the second and fourth planes, and the second body
					// the third and fifth, each pair ordered near then far. ComputeReferencePlane
					// relies on this pairing when it intersects each axis with its own two planes.
					planes.SecondPlane = firstExtremes[0].Plane;
					planes.FourthPlane = firstExtremes[1].Plane;
					planes.ThirdPlane = secondExtremes[0].Plane;
					planes.FifthPlane = secondExtremes[1].Plane;
					// ComputeReferencePlane reads Origin and the four planes just assigned, so
					// this call has to stay after those assignments.
					planes.FirstPlane = ComputeReferencePlane(first, second, planes);
					if (references.FirstReference() != null && planes.FirstPlane != null)
					{
						// Keeps the computed normal and X axis but moves the plane onto the
						// nearest crossing of the two reference axes. That crossing is recorded
						// only when the axes actually intersect.
						planes.FirstPlane = new Plane((BasePoint3D)references.FirstReference(), planes.FirstPlane.Normal, planes.FirstPlane.XAxis);
					}
					// ComputeMidPlane reads PrimaryDirection and SecondaryDirection set above. It
					// returns null unless both reference curves are lines, and it adds point and
					// arrow decorations to the plane set's entries.
					planes.ReferencePlane = ComputeMidPlane(first, second, planes);
				}
			}
			return planes;
		}

		/// <summary>
		/// Построить набор плоскостей сопряжения, начиная с прямолинейного элемента
		/// </summary>
		public static IPlaneSource BuildMateOrdered(IOperationBody first, IOperationBody second)
		{
			// When the first body runs along a line and the second along a circle, the two are
			// exchanged, so the circular body is treated as the first one.
			Axis2 firstAxis = first.GetReferencePoint();
			Axis2 secondAxis = second.GetReferencePoint();
			if (firstAxis.Kind == CurveKind2.Line && secondAxis.Kind == CurveKind2.Circle)
			{
				var swap = second;
				second = first;
				first = swap;
			}
			var planes = new PlaneSet();
			// The first call has no reference and picks its own trim point; the second call
			// receives that point as its reference. FindTrimPoint returns a non-null reference
			// unchanged, so the origin equals the first point whenever one was found. In that case
			// the second call contributes only its near and far planes.
			BasePoint3D point = FindTrimPoint(first, second, out BasePlane firstNear, out BasePlane firstFar, null);
			BasePoint3D secondPoint = FindTrimPoint(second, first, out BasePlane secondNear, out BasePlane secondFar, point);
			planes.Origin = secondPoint;
			planes.SecondPlane = firstNear;
			planes.ThirdPlane = secondNear;
			planes.FourthPlane = firstFar;
			planes.FifthPlane = secondFar;
			// This call has to follow the four plane assignments, because ComputeReferencePlane
			// intersects the reference axes with those planes.
			planes.FirstPlane = ComputeReferencePlane(first, second, planes);
			return planes;
		}

		/// <summary>
		/// Получить параметры выреза по двум граням или плоскостям
		/// </summary>
		public static INotchDefinition[] GetFaceMateConstraints(IFeatureElement element, global::TFlex.Model.Model3D.Geometry.Geometry first,
		                                                        global::TFlex.Model.Model3D.Geometry.Geometry second,
		                                                        double firstOffset = 0d, double secondOffset = 0d,
		                                                        bool firstUsesCylinder = true, bool secondUsesCylinder = false)
		{
			// Each argument is tested as a plane and as a face. With only one usable side, the
			// helpers get null for the other side and return null for it, so the array still has
			// two slots, one of them null. With neither side usable, the result is null.
			INotchDefinition[] result = null;
			var firstPlane = first as BasePlane;
			var firstFace = first as BaseFace;
			var secondPlane = second as BasePlane;
			var secondFace = second as BaseFace;
			bool hasFirst = !(firstPlane is null) || !(firstFace is null);
			bool hasSecond = !(secondPlane is null) || !(secondFace is null);

			// On each side, a face is tried before a plane.
			if (hasFirst && hasSecond)
			{
				if (!(firstFace is null) && !(secondFace is null))
					result = GetFacePairConstraints(element, firstFace, secondFace, firstUsesCylinder, secondUsesCylinder, firstOffset, secondOffset);
				else if (!(firstFace is null) && !(secondPlane is null))
					result = GetFacePlaneConstraints(element, firstFace, secondPlane, firstUsesCylinder, firstOffset, secondOffset);
				else if (!(firstPlane is null) && !(secondFace is null))
					result = GetPlaneFaceConstraints(element, firstPlane, secondFace, secondUsesCylinder, firstOffset, secondOffset);
				else if (!(firstPlane is null) && !(secondPlane is null))
					result = GetPlanePairConstraints(element, firstPlane, secondPlane, firstOffset, secondOffset);
			}
			else if (hasFirst)
			{
				// Only the first side is present. A face goes through the face-pair path with a
				// null second face, and a plane through the plane–face path with a null face.
				if (!(firstFace is null))
					result = GetFacePairConstraints(element, firstFace, null, firstUsesCylinder, secondUsesCylinder, firstOffset, secondOffset);
				else
					result = GetPlaneFaceConstraints(element, firstPlane, null, secondUsesCylinder, firstOffset, secondOffset);
			}
			else if (hasSecond)
			{
				if (!(secondFace is null))
					result = GetFacePairConstraints(element, null, secondFace, firstUsesCylinder, secondUsesCylinder, firstOffset, secondOffset);
				else
					result = GetFacePlaneConstraints(element, null, secondPlane, firstUsesCylinder, firstOffset, secondOffset);
			}
			return result;
		}

		/// <summary>
		/// The first plane is evaluated with nearest set and the second with it cleared. The flag
		/// matters only for ObjectTransformPresenter elements, where it chooses between the closest
		/// and the farthest crossing in GetCircularPlaneConstraint.
		/// </summary>
		public static INotchDefinition[] GetPlanePairConstraints(IFeatureElement element, BasePlane first, BasePlane second,
		                                                         double firstOffset = 0d, double secondOffset = 0d)
		{
			INotchDefinition firstNotch = GetPlaneSideConstraint(element, first, true, firstOffset);
			INotchDefinition secondNotch = GetPlaneSideConstraint(element, second, false, secondOffset);
			return new[] { firstNotch, secondNotch };
		}

		/// <summary>
		/// The cylinder flag applies to the face on the second side; the plane on the first side
		/// takes the nearest crossing.
		/// </summary>
		public static INotchDefinition[] GetPlaneFaceConstraints(IFeatureElement element, BasePlane first, BaseFace second,
		                                                         bool useCylinder = false, double firstOffset = 0d, double secondOffset = 0d)
		{
			INotchDefinition firstNotch = GetPlaneSideConstraint(element, first, true, firstOffset);
			INotchDefinition secondNotch = GetSurfaceConstraint(element, second, useCylinder, secondOffset);
			return new[] { firstNotch, secondNotch };
		}

		/// <summary>
		/// Mirrors GetPlaneFaceConstraints: the face is first, and the plane, second, takes the
		/// farthest crossing.
		/// </summary>
		public static INotchDefinition[] GetFacePlaneConstraints(IFeatureElement element, BaseFace first, BasePlane second,
		                                                         bool useCylinder = false, double firstOffset = 0d, double secondOffset = 0d)
		{
			INotchDefinition firstNotch = GetSurfaceConstraint(element, first, useCylinder, firstOffset);
			INotchDefinition secondNotch = GetPlaneSideConstraint(element, second, false, secondOffset);
			return new[] { firstNotch, secondNotch };
		}

		/// <summary>
		/// Either face may be null, and its slot in the returned pair is then null.
		/// </summary>
		public static INotchDefinition[] GetFacePairConstraints(IFeatureElement element, BaseFace first, BaseFace second,
		                                                        bool firstUsesCylinder = false, bool secondUsesCylinder = false,
		                                                        double firstOffset = 0d, double secondOffset = 0d)
		{
			INotchDefinition firstNotch = GetSurfaceConstraint(element, first, firstUsesCylinder, firstOffset);
			INotchDefinition secondNotch = GetSurfaceConstraint(element, second, secondUsesCylinder, secondOffset);
			return new[] { firstNotch, secondNotch };
		}

		/// <summary>
		/// The offset is negated here, and ComputeLineMate later moves the hit point along the axis
		/// by this negated value. ObjectTransformPresenter elements go through the crossing
		/// selection of GetCircularPlaneConstraint; all other elements use GetPlaneConstraint on
		/// the start interval.
		/// </summary>
		private static INotchDefinition GetPlaneSideConstraint(IFeatureElement element, BasePlane plane, bool nearest, double offset)
		{
			if (plane == null) return null;
			return !(element is ObjectTransformPresenter)
				? GetPlaneConstraint(element, plane, -offset)
				: GetCircularPlaneConstraint(element, plane, nearest, -offset);
		}

		/// <summary>
		/// A planar face reduces to its plane and a cylindrical face goes to GetFaceConstraint; any
		/// other surface gives null. The offset is negated as in GetPlaneSideConstraint.
		/// </summary>
		private static INotchDefinition GetSurfaceConstraint(IFeatureElement element, BaseFace face, bool useCylinder, double offset)
		{
			if (face is null) return null;
			if (face.Surface is BasePlaneSurface planeSurface)
				return GetPlaneConstraint(element, planeSurface.Plane, -offset);
			if (face.Surface is BaseCylinderSurface)
				return GetFaceConstraint(element, face, useCylinder, -offset);
			return null;
		}

		/// <summary>
		/// Finds the point of the face closest along the element's start axis, then measures a
		/// plane there. The face is first intersected directly with the start axis curve over an
		/// unbounded interval. Only when that gives nothing are planar sections sampled over a
		/// parameter range padded by 0.5 around the face's extreme points. The candidate with the
		/// smallest absolute parameter wins, and on equal values the later one, because the
		/// comparison uses &lt;=.
		/// </summary>
		private static INotchDefinition GetFaceConstraint(IFeatureElement element, BaseFace face, bool useCylinder = true, double offset = 0d)
		{
			INotchDefinition result = null;
			var probe = new FaceProbe(face);
			Point3DPair extent = element.Builder().FindExtremePoints((IPointSolver)probe);
			double startParameter = element.Builder().GetStartInterval().ParameterAt(extent.Start());
			double endParameter = element.Builder().GetStartInterval().ParameterAt(extent.End());
			// The range runs from -0.5 to the end parameter plus 0.5 unless the start is negative.
			// A start of -2 and an end of 3 give -2.5 to 3.5. With both negative, a start of -3
			// and an end of -1 give -3.5 to 0.5. A start of 1 and an end of 4 keep -0.5 to 4.5.
			double from = -0.5;
			double to = endParameter + 0.5;
			if (startParameter < 0d && endParameter >= 0d)
			{
				to = endParameter + 0.5;
				from = startParameter - 0.5;
			}
			if (startParameter < 0d && endParameter < 0d)
			{
				from = (startParameter <= endParameter ? startParameter : endParameter) - 0.5;
				to = 0.5;
			}

			double nearest = double.MaxValue;
			BasePoint3D point = null;
			Axis2 axis = element.Builder().GetStartInterval();
			IntersectCurveSurfaceData hits = face.Surface.IntersectCurve(axis.Curve, new Interval(double.MinValue, double.MaxValue), false, (BaseBox)null);
			if (hits != null && hits.Length != 0u)
			{
				for (uint i = 0u; i < hits.Length; i++)
				{
					double parameter = element.Builder().GetStartInterval().ParameterAt(hits[i].Coord);
					if (Math.Abs(parameter) <= Math.Abs(nearest))
					{
						nearest = parameter;
						point = new Point3D(hits[i].Coord);
					}
				}
			}
			else
			{
				// This is the fallback when the axis curve misses the surface. Sections that find
				// no point on the surface are skipped, and each point that is found is ranked by
				// its parameter on the start axis.
				foreach (PlaneBoundSet section in element.Builder().BuildBoundsBetween(from, to))
				{
					UV? uv = section.FindSurfacePoint(face.Surface);
					if (!uv.HasValue) continue;
					Point3D surfacePoint = face.Surface.Eval(uv.Value);
					double parameter = element.Builder().GetStartInterval().ParameterAt((BasePoint3D)surfacePoint);
					if (Math.Abs(parameter) <= Math.Abs(nearest))
					{
						nearest = parameter;
						point = surfacePoint;
					}
				}
			}

			// With no candidate, the result stays null. Otherwise a tangent plane is built from
			// the surface normal and the first principal direction at the point, and its plane
			// notch is computed.
			if (point != null)
			{
				UV pointUv = face.Surface.Parameterize(point);
				Direction normal = new Direction(face.Surface.Normal(pointUv));
				Direction principal = face.Surface.PrincipalDirection1(pointUv);
				var tangentPlane = new MateSectionPlane(new Plane(point, normal.NormalizedVector(), principal.NormalizedVector()));
				result = GetPlaneConstraint(element, tangentPlane, offset);
				// For a cylinder with the flag set, the tangent-plane notch is replaced by one
				// from GetCylinderConstraint, which works from the cylinder's axis instead of the
				// contact point.
				if (face.Surface is CylinderSurface && useCylinder)
				{
					result = GetCylinderConstraint(element, face.Surface as BaseCylinderSurface, offset);
				}
			}
			return result;
		}

		/// <summary>
		/// Builds a notch that follows a cylinder. A plane containing the cylinder axis gives the
		/// notch kind and its angle values. Those values are turned into a rotation and a shift,
		/// and a cylinder surface definition with depth and diameter is attached to the result.
		/// </summary>
		private static INotchDefinition GetCylinderConstraint(IFeatureElement element, BaseCylinderSurface cylinder, double offset = 0d)
		{
			// The bottom-edge frame needs its planes and axes before DirectionZ and
			// ToGlobalDirection are read below, so they are rebuilt when ZxPlane is missing.
			if (element.Builder().GetBottomEdge().ZxPlane == null)
			{
				element.Builder().GetBottomEdge().RebuildPlanesAndAxes();
			}
			// (d × a) × a equals a(a·d) − d(a·a). That is proportional to minus the part of the
			// start direction d perpendicular to the cylinder axis a. The plane below therefore
			// contains the cylinder axis and has its normal facing against the start direction.
			Direction across = element.Builder().GetStartInterval().Direction.CrossProduct(cylinder.Axis.Direction).CrossProduct(cylinder.Axis.Direction);
			Point3D[] axisPoints = element.Builder().GetStartInterval().NearestPoints(new Axis(cylinder.Axis));
			axisPoints[0] = new Point3D(cylinder.Axis.Origin);
			// The plane passes through the cylinder axis origin and uses the axis direction as its
			// X axis.
			var plane = new Plane((BasePoint3D)axisPoints[0], across.NormalizedVector(), cylinder.Axis.Direction.NormalizedVector());

			INotchDefinition result = GetPlaneConstraint(element, plane, offset);
			NotchKind kind = result.GetKind();
			IDimensionSet dimensions = result.GetPoint();
			double shift = 0d;
			double rotation = 0d;

			// This plane passes through the start axis origin, with the start direction as normal
			// and the bottom-edge Z direction as X axis. The cylinder direction is reversed when
			// its dot product with reference.Direction() is negative. Its GetAngle value, rounded
			// to five places, is the tilt subtracted when the shift is zero.
			var reference = new MateSectionPlane(new Plane(element.Builder().GetStartInterval().Origin, element.Builder().GetStartInterval().Direction, element.Builder().GetBottomEdge().DirectionZ));
			BaseDirection cylinderDirection = cylinder.Axis.Direction;
			if (reference.Direction() * cylinderDirection.NormalizedVector() < 0d)
			{
				cylinderDirection = cylinderDirection * -1d;
			}
			double tilt = Math.Round(reference.GetAngle(cylinderDirection), 5);

			// Kind None reads the start and end values, and Rectangular reads the min and max
			// values. Chamfered and Rounded leave the rotation and shift at zero.
			switch (kind)
			{
				case NotchKind.None:
					rotation = -(dimensions.StartValue() - 90d);
					shift = dimensions.EndValue();
					if (shift == 0d)
					{
						rotation -= tilt;
					}
					else
					{
						// The tolerance tests run in sequence, so a later match overrides an
						// earlier one. With a start value of 30, tolerance 0.5 gives rotation 120
						// and a negated shift. Tolerance -0.5 matches the fractional test first
						// and then the negative one, ending at -60 with the shift unchanged.
						// Tolerance 1 gives -120; -1 gives 60 with a negated shift; 0 keeps -(30 −
						// 90) = 60.
						double tolerance = dimensions.Tolerance();
						if (Math.Abs(tolerance) < 1d && Math.Abs(tolerance) > 0d)
						{
							rotation = dimensions.StartValue() + 90d;
							shift = -dimensions.EndValue();
						}
						if (tolerance > -1d && tolerance < 0d)
						{
							rotation = dimensions.StartValue() - 90d;
							shift = dimensions.EndValue();
						}
						if (tolerance == 1d)
						{
							rotation = -(dimensions.StartValue() + 90d);
							shift = dimensions.EndValue();
						}
						if (tolerance == -1d)
						{
							rotation = -(dimensions.StartValue() - 90d);
							shift = -dimensions.EndValue();
						}
					}
					break;
				case NotchKind.Rectangular:
					// For example, a min value of 30 gives a rotation of -120, and the max value
					// becomes the shift.
					rotation = -(dimensions.MinValue() + 90d);
					shift = dimensions.MaxValue();
					if (shift == 0d)
					{
						rotation -= tilt;
					}
					break;
			}

			// The depth is the parameter of the start axis's first intersection with the cylinder,
			// measured from the first nearest point between the start axis and the cylinder axis.
			// The measuring direction is (0, 0, -1), rotated about X by the rotation, with its Y
			// component flipped and then mapped to global space through the bottom-edge frame.
			Point3D[] axisHits = element.Builder().GetStartInterval().NearestPoints(new Axis(cylinder.Axis));
			Point3D[] surfaceHits = element.Builder().GetStartInterval().IntersectSurface(cylinder);
			var turn = new global::Core.AxisRotationMatrix(new Geometry2.Vector(new double[] { 1d, 0d, 0d }), rotation);
			Geometry2.Vector rotated = new Geometry2.Vector(new double[] { 0d, 0d, -1d, 0d }) * (Geometry2.Matrix)turn;
			Direction depthDirection = element.Builder().GetBottomEdge().ToGlobalDirection(new Direction(rotated[0], -rotated[1], rotated[2]));
			double depth = new Axis2((BasePoint3D)axisHits[0], depthDirection.NormalizedVector()).ParameterAt((BasePoint3D)surfaceHits[0]);
			// The offset arrives already negated by GetSurfaceConstraint, so this restores the
			// caller's sign for the diameter. For example, a radius of 10 and a caller offset of 1
			// reach this method as -1. The offset becomes 1 again, and both parameters are 2 × (10
			// + 1) = 22.
			offset *= -1d;
			// The depth is rounded to five places and then passed negated to the surface
			// definition.
			depth = Math.Round(depth, 5);

			var surface = new CylinderSurfaceDefinition(cylinder, kind, shift, rotation, -depth, new SurfaceParameters
			{
				secondParameter = 2d * (cylinder.Radius + offset),
				firstParameter = 2d * (cylinder.Radius + offset)
			});
			// Chamfered and Rounded notches carry no cylinder surface, so null is set on the
			// result instead.
			if (kind == NotchKind.Chamfered || kind == NotchKind.Rounded)
			{
				surface = null;
			}
			(result as FeatureBuilder).SetFeature(surface);
			return result;
		}

		/// <summary>
		/// Expresses a plane as a notch for the element's start axis, using the element's surface
		/// direction as the frame normal. The element's output parameters are preferred over its
		/// input parameters as the starting set. An axis that is not parallel to the plane goes
		/// through ComputeLineMate. A parallel one gives a Rounded notch with zero start and end
		/// values and no feature.
		/// </summary>
		private static INotchDefinition GetPlaneConstraint(IFeatureElement element, BasePlane plane, double offset = 0d)
		{
			Direction normal = element.GetSurface().Direction().NormalizedVector();
			BasePoint3D origin = element.OriginPoint();
			Direction axisDirection = element.Builder().GetStartInterval().Direction.NormalizedVector();
			double alignment = axisDirection.NormalizedVector() * plane.Normal.NormalizedVector();
			IDimensionSet dimensions = element.InputParameters().Clone();
			if (element.OutputParameters() != null)
			{
				dimensions = element.OutputParameters().Clone();
			}
			// The dot product of the two unit vectors is compared with Precision.Epsilon. The axis
			// counts as parallel to the plane when it is within that tolerance of perpendicular to
			// the plane's normal.
			if (Math.Abs(alignment) > Precision.Epsilon)
			{
				return ComputeLineMate(origin, axisDirection, normal, plane, dimensions, offset, false);
			}
			var builder = new FeatureBuilder();
			builder.SetKind(NotchKind.Rounded);
			builder.SetBasePlane(plane);
			builder.SetStartValue(0d);
			builder.SetEndValue(0d);
			builder.SetFeature(null);
			return builder;
		}

		/// <summary>
		/// Рассчитать углы и смещение выреза для оси, пересекающей плоскость
		/// </summary>
		public static INotchDefinition ComputeLineMate(BasePoint3D point, Direction direction, Direction normal, BasePlane plane,
		                                               IDimensionSet dimensions, double offset, bool keepSide = false)
		{
			// Builds a frame at the point from the axis direction and the normal, then intersects
			// the plane with the frame's X line. It measures the plane normal against the frame as
			// a tilt and a turn, both in degrees, as the ToRadians call and the 90 and 180
			// arithmetic show. The Tolerance and Step values receive the Y and Z components of the
			// projected normal, and GetCylinderConstraint and ComputeCurveMate also branch on
			// values with these names. The method returns null when the line misses the plane.
			double tolerance = 0d;
			double step = 0d;
			INotchDefinition result = null;
			var frame = new CoordinateSystem(new Point3D(point), direction, normal, 1d);
			frame.RebuildPlanesAndAxes();
			bool flipped = false;
			Direction xDirection = frame.DirectionX.NormalizedVector();
			Point3D hit = plane.LineIntersection(new Axis(frame.Origin, frame.DirectionX));
			if (hit != null)
			{
				Direction toHit = ((BasePoint3D)hit - frame.Origin).NormalizedVector();
				// If the plane lies ahead along X, the working X direction is reversed and the
				// result is marked flipped, unless keepSide prevents it. The flag decides the
				// notch kind, which slots receive the angles, and the direction in which the
				// offset moves the hit point.
				if (VectorMath.Dot(xDirection, toHit) > 0d && !keepSide)
				{
					xDirection = xDirection * -1d;
					flipped = true;
				}
				Direction planeNormal = new Direction(plane.Normal);
				// The plane normal is turned to point against the working X direction, so the tilt
				// below is measured against a normal with a fixed orientation.
				if (VectorMath.Dot(xDirection, planeNormal) >= 0d)
				{
					planeNormal = planeNormal * -1d;
				}
				// The tilt is the angle between the frame's unflipped X axis and that normal. It
				// becomes negative when the normal's Z component, rounded to five places, is
				// negative.
				double tilt = VectorMath.AngleBetween(frame.DirectionX, planeNormal);
				if (Math.Round(planeNormal * frame.DirectionZ, 5) < 0d)
				{
					tilt *= -1d;
				}
				double turn = 0d;
				// The normal is projected onto the frame's XY plane. If that projection has zero
				// length after rounding, the turn, tolerance and step all stay at zero.
				Direction projected = (BasePoint3D)frame.XyPlane.PointProjection(frame.Origin + planeNormal) - frame.XyPlane.Origin;
				if (Math.Round(projected.Magnitude, 5) != 0d)
				{
					projected = projected.NormalizedVector();
					turn = VectorMath.AngleBetween(new Direction(frame.DirectionZ), projected);
					double alongZ = Math.Round(VectorMath.Dot(new Direction(frame.DirectionZ), projected), 5);
					double alongY = Math.Round(VectorMath.Dot(new Direction(frame.DirectionY), projected), 5);
					// The turn is rounded to whole degrees before its sign and quadrant are
					// settled by the signs of the Z and Y components. A turn of 30 with Z -0.5 and
					// Y -0.87 becomes -150, and the tilt changes sign. With Z 0.5 and Y -0.87 it
					// becomes -30. With Z 0 and Y exactly -1 it becomes 150 and the tilt flips. A
					// negative Z with Y at zero leaves both unchanged.
					turn = Math.Round(turn, 0);
					if (alongZ > 0d)
					{
						if (alongY < 0d)
						{
							turn = -turn;
						}
					}
					else if (alongZ < 0d)
					{
						if (alongY < 0d)
						{
							turn = -(180d - turn);
							tilt *= -1d;
						}
						else if (alongY > 0d)
						{
							turn = 180d - turn;
							tilt *= -1d;
						}
					}
					else if (alongZ == 0d && alongY == -1d)
					{
						turn = 180d - turn;
						tilt *= -1d;
					}
					tolerance = alongY;
					step = alongZ;
				}

				NotchKind kind;
				// A flipped result is kind None, with the tilt in the end value and the turn in
				// the start value. Otherwise the result is Rectangular, with both angles negated
				// into the max and min values. RoundAngle sets anything within 1e-05 to zero
				// before rounding to five places.
				if (flipped)
				{
					tilt = RoundAngle(tilt, 1e-05);
					turn = RoundAngle(turn, 1e-05);
					dimensions.SetEndValue(tilt);
					dimensions.SetStartValue(turn);
					dimensions.SetTolerance(tolerance);
					dimensions.SetStep(step);
					kind = NotchKind.None;
				}
				else
				{
					tilt = RoundAngle(-tilt, 1e-05);
					turn = RoundAngle(-turn, 1e-05);
					dimensions.SetTolerance(tolerance);
					dimensions.SetStep(step);
					dimensions.SetMaxValue(tilt);
					dimensions.SetMinValue(turn);
					kind = NotchKind.Rectangular;
				}
				// NormalizeAngles folds only the end and max values; the turn in the start or min
				// value is not folded.
				NormalizeAngles(dimensions);

				// This converts the offset from a distance across the plane to a distance along
				// the axis by dividing by |cos tilt|. For example, an offset of 2 with a tilt of
				// 60 becomes 4.
				if (tilt != 0d)
				{
					offset /= Math.Abs(Math.Cos(AngleMath.ToRadians(tilt)));
				}
				if (Math.Abs(offset) > 0d)
				{
					// An unflipped hit moves back along the input direction by the offset, and a
					// flipped one moves forward.
					hit = !flipped ? hit - direction * offset : hit + direction * offset;
				}

				var builder = new FeatureBuilder();
				builder.SetPoint(hit);
				builder.SetKind(kind);
				builder.SetBasePlane(plane);
				builder.SetDocument(dimensions);
				// In both branches the builder gets the tilt as its start value and the turn as
				// its end value. Each is read, after folding, from the slots this kind uses.
				if (flipped)
				{
					builder.SetStartValue(dimensions.EndValue());
					builder.SetEndValue(dimensions.StartValue());
				}
				else
				{
					builder.SetStartValue(dimensions.MaxValue());
					builder.SetEndValue(dimensions.MinValue());
				}
				builder.SetFeature(null);
				result = builder;
			}
			return result;
		}

		/// <summary>
		/// Рассчитать параметры выреза по плоскости для заданной точки и направлений
		/// </summary>
		public static FeatureParameter ComputePlaneMate(BasePlane plane, BasePoint3D point, BaseDirection direction, BaseDirection normal,
		                                                IDimensionSet dimensions, double offset = 0d)
		{
			// Does the same measurement as ComputeLineMate, with these differences: it returns a
			// FeatureParameter, writes the angles into dimensions.Clone(), rounds small angles
			// with Precision.Epsilon, and does not divide the offset by the tilt. sameSide is
			// false exactly where ComputeLineMate would set flipped. When that side was reversed,
			// the offset moves the hit backward along the direction, and otherwise forward. A null
			// plane or a missed plane gives null, and an axis parallel to the plane gives a
			// Rounded parameter with no values and no point.
			FeatureParameter result = null;
			if (plane == null) return result;

			double tolerance = 0d;
			double step = 0d;
			try
			{
				var normalDirection = new Direction(normal);
				var axisDirection = new Direction(direction);
				if (Math.Abs(axisDirection.NormalizedVector() * plane.Normal.NormalizedVector()) > Precision.Epsilon)
				{
					var frame = new CoordinateSystem(new Point3D(point), axisDirection, normalDirection, 1d);
					frame.RebuildPlanesAndAxes();
					bool sameSide = true;
					Direction xDirection = frame.DirectionX.NormalizedVector();
					Point3D hit = plane.LineIntersection(new Axis(frame.Origin, frame.DirectionX));
					if (hit != null)
					{
						if (VectorMath.Dot(xDirection, ((BasePoint3D)hit - frame.Origin).NormalizedVector()) > 0d)
						{
							xDirection = xDirection * -1d;
							sameSide = false;
						}
						Direction planeNormal = new Direction(plane.Normal);
						if (VectorMath.Dot(xDirection, planeNormal) >= 0d)
						{
							planeNormal = planeNormal * -1d;
						}
						double tilt = VectorMath.AngleBetween(frame.DirectionX, planeNormal);
						if (Math.Round(planeNormal * frame.DirectionZ, 5) < 0d)
						{
							tilt *= -1d;
						}
						double turn = 0d;
						Direction projected = (BasePoint3D)frame.XyPlane.PointProjection(frame.Origin + planeNormal) - frame.XyPlane.Origin;
						if (Math.Round(projected.Magnitude, 5) != 0d)
						{
							projected = projected.NormalizedVector();
							turn = VectorMath.AngleBetween(new Direction(frame.DirectionZ), projected);
							double alongZ = Math.Round(VectorMath.Dot(new Direction(frame.DirectionZ), projected), 5);
							double alongY = Math.Round(VectorMath.Dot(new Direction(frame.DirectionY), projected), 5);
							turn = Math.Round(turn, 0);
							if (alongZ > 0d)
							{
								if (alongY < 0d)
								{
									turn = -turn;
								}
							}
							else if (alongZ < 0d)
							{
								if (alongY < 0d)
								{
									turn = -(180d - turn);
									tilt *= -1d;
								}
								else if (alongY > 0d)
								{
									turn = 180d - turn;
									tilt *= -1d;
								}
							}
							else if (alongZ == 0d && alongY == -1d)
							{
								turn = 180d - turn;
								tilt *= -1d;
							}
							tolerance = alongY;
							step = alongZ;
						}

						IDimensionSet values = dimensions.Clone();
						NotchKind kind;
						if (!sameSide)
						{
							tilt = RoundAngle(tilt, Precision.Epsilon);
							turn = RoundAngle(turn, Precision.Epsilon);
							values.SetEndValue(tilt);
							values.SetStartValue(turn);
							values.SetTolerance(tolerance);
							values.SetStep(step);
							kind = NotchKind.None;
						}
						else
						{
							tilt = RoundAngle(-tilt, Precision.Epsilon);
							turn = RoundAngle(-turn, Precision.Epsilon);
							values.SetTolerance(tolerance);
							values.SetStep(step);
							values.SetMaxValue(tilt);
							values.SetMinValue(turn);
							kind = NotchKind.Rectangular;
						}
						NormalizeAngles(values);

						if (offset != 0d)
						{
							hit = !sameSide ? hit - direction * offset : hit + direction * offset;
						}
						result = new FeatureParameter(values, kind, hit);
					}
				}
				else
				{
					result = new FeatureParameter(null, NotchKind.Rounded, null);
				}
			}
			catch (Exception ex)
			{
				// Any failure inside is rethrown as a DiagnosticException that carries the
				// original message, the code 1025, and the localized mate error title and details.
				throw new DiagnosticException(ex.Message, 1025, ResourceStrings.MateErrorTitle(), ResourceStrings.MateErrorDetails());
			}
			return result;
		}

		/// <summary>
		/// Рассчитать параметры выреза по угловому размеру на дуге
		/// </summary>
		public static FeatureParameter ComputeCurveMate(PlanarDimension dimension, IDimensionSet dimensions)
		{
			// Turns an angular dimension on an arc into notch parameters. The two axis directions
			// of the dimension's point serve as axis and normal, and the first one is reversed in
			// Reinforced mode. keepSide is passed as true, so ComputeLineMate never flips and
			// always reports a Rectangular notch. This method then rewrites the values according
			// to the mode. Anything other than an AngularDimension, or a plane that is missed,
			// gives null.
			FeatureParameter result = null;
			if (!(dimension is AngularDimension)) return result;

			var first = new Direction(dimension.GetPoint().FirstAxis.Direction);
			var second = new Direction(dimension.GetPoint().SecondAxis.Direction);
			if (dimension.GetMode() == JointStyle.Reinforced)
			{
				first = first * -1d;
			}
			BasePlane plane = dimension.GetPlane();
			INotchDefinition notch = ComputeLineMate(dimension.GetPoint().Point, first, second, plane, dimensions, 0d, true);
			if (notch == null) return result;

			NotchKind kind;
			// Plain mode keeps a Rectangular notch, with the width as max and the negated depth as
			// min. Other modes become kind None, with both values negated and then restored by the
			// tolerance and step tests. With width 20 and depth 5: tolerance 0.5 and step -0.3
			// give end 20 and start 5. Tolerance 0 and step 1 give end 20 and start -5. Tolerance
			// 0 and step 0.4 give end -20 and start -5.
			if (dimension.GetMode() == JointStyle.Plain)
			{
				dimensions.SetMaxValue(notch.GetWidth());
				dimensions.SetMinValue(-notch.GetDepth());
				kind = NotchKind.Rectangular;
			}
			else
			{
				double width = -notch.GetWidth();
				double depth = -notch.GetDepth();
				double tolerance = notch.GetPoint().Tolerance();
				double step = notch.GetPoint().Step();
				if ((tolerance < 0d || tolerance > 0d) && (step < 0d || step > 0d))
				{
					width *= -1d;
					depth *= -1d;
				}
				else if (tolerance == 0d && (step == 1d || step == -1d))
				{
					width *= -1d;
				}
				dimensions.SetEndValue(width);
				dimensions.SetStartValue(depth);
				kind = NotchKind.None;
			}
			// The returned point is the dimension's own point, not the hit point that the notch
			// carried.
			result = new FeatureParameter(dimensions.Clone(), kind, dimension.GetPoint().Point);
			return result;
		}

		/// <summary>
		/// Cuts an interval at a point's parameter on the axis: a non-negative parameter becomes
		/// the new end, and a negative one the new start. With [-5, 8], a point at 3 gives [-5, 3],
		/// and a point at -2 gives [-2, 8].
		/// </summary>
		public static BaseInterval ClipIntervalToPoint(Axis2 axis, BaseInterval interval, BasePoint3D point)
		{
			double parameter = axis.ParameterAt(point);
			if (parameter >= 0d)
			{
				return new Interval(interval.Start, parameter);
			}
			return new Interval(parameter, interval.End);
		}

		/// <summary>
		/// Makes the same cut as ClipIntervalToPoint, with the parameter measured on the circle.
		/// </summary>
		public static BaseInterval ClipCircleIntervalToPoint(CircleSampler circle, BaseInterval interval, BasePoint3D point)
		{
			double parameter = ((Axis2)circle).ParameterAt(point);
			if (parameter >= 0d)
			{
				return new Interval(interval.Start, parameter);
			}
			return new Interval(parameter, interval.End);
		}

		/// <summary>
		/// Chooses the routine by the body's reference curve; a reference that is neither a line
		/// nor a circle gives null.
		/// </summary>
		public static CurvePointCollection CollectEdgeMates(IOperationBody body, Axis2 axis)
		{
			BaseCurve curve = body.GetReferencePoint().Curve;
			if (curve is BaseLineCurve)
			{
				return CollectLineEdgeMates(body, axis);
			}
			if (curve is BaseCircleCurve)
			{
				return CollectCircleEdgeMates(body, axis);
			}
			return null;
		}

		/// <summary>
		/// For each edge pair, the plane through the key edge's origin contains the key edge and
		/// the perpendicular gap to the value edge, and the width is that gap. Where the axis
		/// crosses the key edge itself, each crossing gets the plane's frame. A crossing is skipped
		/// when the axis is nearly parallel to the plane, meaning its dot product with the normal
		/// is under 1e-05. Otherwise the axis is intersected with the plane over 0 to the width.
		/// </summary>
		public static CurvePointCollection CollectLineEdgeMates(IOperationBody body, Axis2 axis)
		{
			var points = new List<CurvePoint>();
			foreach (KeyValuePair<Axis2, Axis2> pair in body.GetPairs())
			{
				Direction span = (BasePoint3D)pair.Value.Project(pair.Key.Origin) - pair.Key.Origin;
				Direction side = pair.Key.Direction.CrossProduct(span.NormalizedVector());
				double width = span.Magnitude;
				var plane = new Plane(pair.Key.Origin, side, pair.Key.Direction);
				var section = new MateSectionPlane(plane);
				CurvePoint[] crossings = CurvePoint.Intersect(axis, pair.Key);
				if (crossings != null && crossings.Length != 0)
				{
					foreach (CurvePoint crossing in crossings)
					{
						// The mate point's frame is the plane normal, the plane's X axis (the key
						// edge direction), and their cross product.
						var mate = new CurvePoint(crossing.Point, plane.Normal, plane.XAxis, plane.Normal.CrossProduct(plane.XAxis));
						if (Math.Abs(plane.Normal * axis.Direction) >= 1e-05)
						{
							points.Add(mate);
						}
					}
				}
				else
				{
					CurvePointCollection hits = section.IntersectAxis(axis, new Interval(0d, width), null);
					if (hits.Count > 0)
					{
						points.AddRange(hits);
					}
				}
			}
			return new CurvePointCollection(points, axis);
		}

		/// <summary>
		/// Mates of a curved body with the axis: each pair of its concentric circle edges bounds a
		/// face, and the points where the axis crosses it carry that face's normal as first axis.
		/// </summary>
		public static CurvePointCollection CollectCircleEdgeMates(IOperationBody body, Axis2 axis)
		{
			var points = new List<CurvePoint>();
			foreach (KeyValuePair<Axis2, Axis2> pair in body.GetPairs())
			{
				foreach (KeyValuePair<BasePoint3D, BaseDirection> hit in IntersectEdgePair(pair, axis))
				{
					Direction normal = hit.Value.NormalizedVector();
					// MakeOrtho supplies a direction perpendicular to the normal, so each point
					// gets a full frame from the normal alone.
					Direction across = normal.MakeOrtho();
					points.Add(new CurvePoint(hit.Key, normal, across, normal.CrossProduct(across)));
				}
			}
			return new CurvePointCollection(points, axis);
		}

		/// <summary>The candidate points in the order of their parameters on the axis.</summary>
		private static PointsAlongAxis SortAlongAxis(Axis2 axis, KeyValuePair<BasePoint3D, BaseDirection>[] points)
		{
			return new PointsAlongAxis(axis, points);
		}

		public static PlanarDimension FindMateByType(IOperationBody body, BasePlane plane, JointStyle style, double offset, BasePoint3D point = null)
		{
			// Plain and Reinforced each search the circle in one sense, and Plain uses the
			// reversed circle. Any other style tries both. Without a point, the mate with the
			// smaller parameter wins, and Reinforced wins on a tie. With a point, a negative
			// parameter on the body's circle edge picks Plain and anything else picks Reinforced.
			switch (style)
			{
				case JointStyle.Plain:
					return FindCircleMate(body, plane, offset, JointStyle.Plain);
				case JointStyle.Reinforced:
					return FindCircleMate(body, plane, offset, JointStyle.Reinforced);
				default:
					PlanarDimension result = null;
					if (point == null)
					{
						AngularDimension plain = FindCircleMate(body, plane, offset, JointStyle.Plain);
						AngularDimension reinforced = FindCircleMate(body, plane, offset, JointStyle.Reinforced);
						if (plain != null && reinforced != null)
						{
							result = plain.GetParameter() < reinforced.GetParameter() ? plain : reinforced;
						}
						else if (plain != null)
						{
							result = plain;
						}
						else if (reinforced != null)
						{
							result = reinforced;
						}
					}
					else
					{
						result = ((Axis2)GetCircleEdge(body, body.Origin())).ParameterAt(point) < 0d
							? FindCircleMate(body, plane, offset, JointStyle.Plain)
							: FindCircleMate(body, plane, offset, JointStyle.Reinforced);
					}
					return result;
			}
		}

		public static PlanarDimension FindNearestMate(IOperationBody body, IReadOnlyCollection<BasePlane> planes, double offset, JointStyle style)
		{
			// Only the Sealed style is searched; any other style returns null. Each plane's mate
			// is found without a guiding point and kept only if its mode is Plain or Reinforced.
			// Plain mates are scanned before Reinforced ones with a strict comparison. On an equal
			// parameter the Plain mate is kept, and among equal Plain mates the earliest plane. An
			// empty collection gives null.
			PlanarDimension best = null;
			double bestDistance = double.MaxValue;
			if (style == JointStyle.Sealed)
			{
				var plain = new List<PlanarDimension>();
				var reinforced = new List<PlanarDimension>();
				foreach (BasePlane plane in planes)
				{
					PlanarDimension mate = FindMateByType(body, plane, JointStyle.Sealed, offset, null);
					if (mate == null) continue;
					if (mate.GetMode() == JointStyle.Plain)
					{
						plain.Add(mate);
					}
					else if (mate.GetMode() == JointStyle.Reinforced)
					{
						reinforced.Add(mate);
					}
				}
				foreach (PlanarDimension mate in plain.Concat(reinforced))
				{
					if (mate.GetParameter() < bestDistance)
					{
						bestDistance = mate.GetParameter();
						best = mate;
					}
				}
			}
			return best;
		}

		public static CircleSampler GetCircleEdge(IOperationBody body, BasePoint3D point = null)
		{
			// Returns null unless the reference curve is a circle. When a point is given, the
			// circle is rebuilt with the same radius, centre and axis, but with its start
			// direction pointing from the centre toward the point's projection.
			Axis2 axis = body.GetReferencePoint();
			if (axis.Kind != CurveKind2.Circle) return null;

			var circle = axis as CircleSampler;
			if (point != null)
			{
				Direction start = ((BasePoint3D)((Axis2)circle).Project(point) - circle.Origin).NormalizedVector();
				circle = new CircleSampler(new CircleCurve(circle.Radius, new Point3D(circle.Origin), new Direction(circle.Direction), start));
			}
			return circle;
		}

		private static SurfaceReferences ComputeSurfaceReferences(IOperationBody first, IOperationBody second)
		{
			// Gathers where each body meets the other's reference axis. The projection of one
			// body's reference axis onto the other is used when it has points. Otherwise every
			// sample axis of the first body is projected onto the second, and the same is done the
			// other way. The nearest and farthest points come from true crossings of the two
			// reference axes if there are any, and otherwise from all gathered points. Both are
			// measured by absolute parameter on the first body's reference axis.
			var references = new SurfaceReferences();
			Axis2 firstAxis = first.GetReferencePoint();
			Axis2 secondAxis = second.GetReferencePoint();
			IEnumerable<Axis2> firstSamples = first.EnumeratePoints();
			IEnumerable<Axis2> secondSamples = second.EnumeratePoints();
			var all = new List<CurvePoint>();
			var onSecond = new List<CurvePoint>();
			var onFirst = new List<CurvePoint>();
			CurvePointCollection secondHits = second.ProjectSample(firstAxis);
			CurvePointCollection firstHits = first.ProjectSample(secondAxis);
			IntersectCurveData crossings = IntersectAxes(first, second);

			if (secondHits != null && secondHits.Count > 0)
			{
				onSecond.AddRange(secondHits);
				all.AddRange(secondHits);
			}
			else
			{
				foreach (Axis2 sample in firstSamples)
				{
					CurvePointCollection hits = second.ProjectSample(sample);
					onSecond.AddRange(hits);
					all.AddRange(hits);
				}
			}
			if (firstHits != null && firstHits.Count > 0)
			{
				onFirst.AddRange(firstHits);
				all.AddRange(firstHits);
			}
			else
			{
				foreach (Axis2 sample in secondSamples)
				{
					CurvePointCollection hits = first.ProjectSample(sample);
					onFirst.AddRange(hits);
					all.AddRange(hits);
				}
			}

			double nearest = double.MaxValue;
			double farthest = double.MinValue;
			CurvePoint nearestPoint = null;
			CurvePoint farthestPoint = null;
			// Because the comparisons use <= and >=, a later point wins a tie, and a single point
			// is both nearest and farthest. Only the crossing branch records the first and second
			// references.
			if (crossings == null || crossings.Length == 0u)
			{
				foreach (CurvePoint point in all)
				{
					double distance = Math.Abs(firstAxis.ParameterAt((BasePoint3D)point.Point));
					if (distance <= nearest)
					{
						nearest = distance;
						nearestPoint = point;
					}
					if (distance >= farthest)
					{
						farthest = distance;
						farthestPoint = point;
					}
				}
			}
			else
			{
				foreach (IntersectCurveData.Intersection crossing in crossings)
				{
					double distance = Math.Abs(firstAxis.ParameterAt(crossing.Coord));
					if (distance <= nearest)
					{
						nearest = distance;
						nearestPoint = CreateCrossingPoint(firstAxis, crossing.Coord);
						references.SetFirstReference(nearestPoint);
					}
					if (distance >= farthest)
					{
						farthest = distance;
						farthestPoint = CreateCrossingPoint(firstAxis, crossing.Coord);
						references.SetSecondReference(farthestPoint);
					}
				}
			}

			if (nearestPoint != null && farthestPoint != null)
			{
				// When both bodies are straight, every point counts as near, so the far lists stay
				// empty.
				bool bothLines = firstAxis.Kind == CurveKind2.Line && secondAxis.Kind == CurveKind2.Line;
				var nearAll = new List<CurvePoint>();
				var farAll = new List<CurvePoint>();
				var nearOnSecond = new List<CurvePoint>();
				var farOnSecond = new List<CurvePoint>();
				var nearOnFirst = new List<CurvePoint>();
				var farOnFirst = new List<CurvePoint>();
				SplitByProximity(all, nearestPoint, farthestPoint, bothLines, nearAll, farAll);
				SplitByProximity(onSecond, nearestPoint, farthestPoint, bothLines, nearOnSecond, farOnSecond);
				SplitByProximity(onFirst, nearestPoint, farthestPoint, bothLines, nearOnFirst, farOnFirst);

				references.SetFirstPoint(nearestPoint);
				references.SetSecondPoint(farthestPoint);
				BaseDirection firstDirection = first.GetReferencePoint().Direction;
				BaseDirection secondDirection = second.GetReferencePoint().Direction;
				// Each body's direction is reversed when the nearest point lies behind that body's
				// origin, so both directions point from their body toward the mate. For example, a
				// nearest point at -3 along a body's direction gives a negative dot product and
				// reverses that direction.
				double firstSide = ((BasePoint3D)nearestPoint.Point - first.Origin()).NormalizedVector() * firstDirection;
				double secondSide = ((BasePoint3D)nearestPoint.Point - second.Origin()).NormalizedVector() * secondDirection;
				if (firstSide < 0d)
				{
					firstDirection = firstDirection * -1d;
				}
				if (secondSide < 0d)
				{
					secondDirection = secondDirection * -1d;
				}
				references.SetFirstDirection(DirectionUtil.Normalize(firstDirection));
				references.SetSecondDirection(DirectionUtil.Normalize(secondDirection));
				// The seventh curve holds all points, and the first and second curves hold the
				// near and far split of them. The third and fifth hold the near and far points
				// gathered on the second body, and the fourth and sixth those gathered on the
				// first. BuildMate reads only the third and fourth.
				references.SetSeventhCurve(new CurvePointCollection(all, firstAxis));
				references.SetFirstCurve(new CurvePointCollection(nearAll, firstAxis));
				references.SetSecondCurve(new CurvePointCollection(farAll, firstAxis));
				references.SetThirdCurve(new CurvePointCollection(nearOnSecond, firstAxis));
				references.SetFourthCurve(new CurvePointCollection(nearOnFirst, firstAxis));
				references.SetFifthCurve(new CurvePointCollection(farOnSecond, firstAxis));
				references.SetSixthCurve(new CurvePointCollection(farOnFirst, firstAxis));
				references.SetReferencePlane(null);
			}
			return references;
		}

		/// <summary>
		/// A crossing point's frame is the axis direction (for a circle, the CircleSampler's own
		/// Direction), followed by the curve normal and the tangent at the coordinate.
		/// </summary>
		private static CurvePoint CreateCrossingPoint(Axis2 axis, BasePoint3D coord)
		{
			BaseDirection direction = axis.Direction;
			if (axis.Kind == CurveKind2.Circle)
			{
				direction = (axis as CircleSampler).Direction;
			}
			Direction normal = axis.NormalAt(new Point3D(coord));
			Axis tangent = axis.AxisAt(new Point3D(coord));
			return new CurvePoint(coord, direction, normal, tangent.Direction);
		}

		/// <summary>
		/// A point goes to the near list when it is at least as close to the nearest point as to
		/// the farthest one. bothLines sends every point to the near list.
		/// </summary>
		private static void SplitByProximity(IEnumerable<CurvePoint> source, CurvePoint nearestPoint, CurvePoint farthestPoint,
		                                     bool bothLines, List<CurvePoint> near, List<CurvePoint> far)
		{
			foreach (CurvePoint point in source)
			{
				double toNearest = ((BasePoint3D)point.Point).Distance((BasePoint3D)nearestPoint);
				double toFarthest = ((BasePoint3D)point.Point).Distance((BasePoint3D)farthestPoint);
				if (toNearest <= toFarthest || bothLines)
				{
					near.Add(point);
				}
				else
				{
					far.Add(point);
				}
			}
		}

		/// <summary>
		/// A straight reference axis is intersected over -1000 to 1000 instead of its own interval;
		/// a circle is intersected over its own interval.
		/// </summary>
		private static IntersectCurveData IntersectAxes(IOperationBody first, IOperationBody second)
		{
			Axis2 firstAxis = first.GetReferencePoint();
			Axis2 secondAxis = second.GetReferencePoint();
			BaseInterval firstRange = firstAxis.Interval;
			BaseInterval secondRange = secondAxis.Interval;
			if (firstAxis.Kind == CurveKind2.Line)
			{
				firstRange = new Interval(-1000d, 1000d);
			}
			if (secondAxis.Kind == CurveKind2.Line)
			{
				secondRange = new Interval(-1000d, 1000d);
			}
			return firstAxis.Curve.IntersectCurve(firstRange, secondAxis.Curve, secondRange, false, (BaseBox)null, false, (BaseSurface)null);
		}

		/// <summary>
		/// Projects each point onto the body's reference axis and ranks it by the absolute
		/// parameter there. The array always has two slots, nearest then farthest, and both are
		/// null when the collection is empty. Ties go to the later point.
		/// </summary>
		private static CurvePoint[] FindExtremePoints(IOperationBody body, CurvePointCollection points)
		{
			var result = new CurvePoint[2];
			Axis2 axis = body.GetReferencePoint();
			CurvePoint nearestPoint = null;
			CurvePoint farthestPoint = null;
			double nearest = double.MaxValue;
			double farthest = double.MinValue;
			foreach (CurvePoint point in points)
			{
				Point3D projected = axis.Project((BasePoint3D)point.Point);
				double distance = Math.Abs(axis.ParameterAt((BasePoint3D)projected));
				if (distance <= nearest)
				{
					nearest = distance;
					nearestPoint = point;
				}
				if (distance >= farthest)
				{
					farthest = distance;
					farthestPoint = point;
				}
			}
			if (nearestPoint != null && farthestPoint != null)
			{
				result[0] = nearestPoint;
				result[1] = farthestPoint;
			}
			return result;
		}

		/// <summary>
		/// Chooses which crossing of the element's start axis with the plane to use. Each parameter
		/// is raised by full turns until it is non-negative, then compared with the parameter of
		/// the element's centre, or 0 when there is no centre. With nearest set, the smallest gap
		/// wins; otherwise the largest wins, and the first one wins ties. Example: a centre at 1.0
		/// and crossings at -0.5 and 2.0. Here -0.5 becomes about 5.78, so the gaps are about 4.78
		/// and 1.0; nearest picks 2.0 and farthest picks about 5.78.
		/// </summary>
		private static INotchDefinition GetCircularPlaneConstraint(IFeatureElement element, BasePlane plane, bool nearest, double offset = 0d)
		{
			Axis2 axis = element.Builder().GetStartInterval();
			CurvePoint[] crossings = axis.IntersectPlane(plane);
			if (crossings.Length == 0)
			{
				return CreateEmptyNotch();
			}

			double bestParameter = double.MaxValue;
			double bestGap = nearest ? double.MaxValue : double.MinValue;
			double reference = 0d;
			if (element.Builder().GetCenter() != null)
			{
				reference = axis.ParameterAt(element.Builder().GetCenter());
			}
			foreach (CurvePoint crossing in crossings)
			{
				double parameter = axis.ParameterAt((BasePoint3D)crossing);
				while (parameter < 0d)
				{
					parameter += FullTurn;
				}
				double gap = Math.Abs(parameter - reference);
				if (nearest ? gap < bestGap : gap > bestGap)
				{
					bestGap = gap;
					bestParameter = parameter;
				}
			}

			// If no point exists at the chosen parameter, the result is the same empty Chamfered
			// notch as when there is no crossing.
			Point3D point = axis.PointAt(bestParameter);
			if (point == null)
			{
				return CreateEmptyNotch();
			}
			Axis tangent = axis.AxisAt(point);
			Direction normal = axis.NormalAt(point);
			IDimensionSet dimensions = element.InputParameters().Clone();
			if (element.OutputParameters() != null)
			{
				dimensions = element.OutputParameters().Clone();
			}
			// The tangent line at the chosen point stands in for a straight axis, with the curve
			// normal as the frame normal.
			return ComputeLineMate(tangent.Origin, new Direction(tangent.Direction), normal, plane, dimensions, offset, false);
		}

		/// <summary>
		/// Returns a notch of kind Chamfered with no plane and zero values; GetCylinderConstraint
		/// attaches no surface to this kind.
		/// </summary>
		private static INotchDefinition CreateEmptyNotch()
		{
			var builder = new FeatureBuilder();
			builder.SetKind(NotchKind.Chamfered);
			builder.SetBasePlane(null);
			builder.SetStartValue(0d);
			builder.SetEndValue(0d);
			builder.SetFeature(null);
			return builder;
		}

		/// <summary>
		/// Two circular edges and two straight edges each have their own routine; a mixed pair
		/// gives no points.
		/// </summary>
		private static KeyValuePair<BasePoint3D, BaseDirection>[] IntersectEdgePair(KeyValuePair<Axis2, Axis2> pair, Axis2 axis)
		{
			var result = new List<KeyValuePair<BasePoint3D, BaseDirection>>();
			if (pair.Key is CircleSampler && pair.Value is CircleSampler)
			{
				result.AddRange(IntersectCircleEdges(pair.Key as CircleSampler, pair.Value as CircleSampler, axis));
			}
			else if (pair.Key.Kind == CurveKind2.Line && pair.Value.Kind == CurveKind2.Line)
			{
				result.AddRange(IntersectLineEdges(pair.Key, pair.Value, axis));
			}
			return result.ToArray();
		}

		/// <summary>
		/// For a circular axis, both edge circles are cut with the plane of the axis circle. Each
		/// segment joining matching hits is then intersected with that circle. Two hits on each
		/// edge give two segments, one on each give one, and any other count gives nothing. For a
		/// straight axis, the line meets each edge's own plane. A hit is kept when its distance
		/// from that edge's centre lies between the two radii, so with radii 5 and 8 a hit at 6 is
		/// kept and one at 9 is not.
		/// </summary>
		private static KeyValuePair<BasePoint3D, BaseDirection>[] IntersectCircleEdges(CircleSampler inner, CircleSampler outer, Axis2 axis)
		{
			var result = new List<KeyValuePair<BasePoint3D, BaseDirection>>();
			if (axis.Kind == CurveKind2.Circle)
			{
				var circle = axis as CircleSampler;
				var section = new MateSectionPlane(new Plane(circle.Origin, circle.Direction, circle.XDirection));
				CurvePoint[] innerHits = ((Axis2)inner).IntersectPlane(section);
				CurvePoint[] outerHits = ((Axis2)outer).IntersectPlane(section);
				if (innerHits.Length == 2 && outerHits.Length == 2)
				{
					BasePoint3D[] firstHits = IntersectCircleSegment(circle, section, innerHits[0].Point, outerHits[0].Point);
					BasePoint3D[] secondHits = IntersectCircleSegment(circle, section, innerHits[1].Point, outerHits[1].Point);
					foreach (BasePoint3D point in firstHits)
					{
						result.Add(new KeyValuePair<BasePoint3D, BaseDirection>(point, circle.Direction));
					}
					foreach (BasePoint3D point in secondHits)
					{
						result.Add(new KeyValuePair<BasePoint3D, BaseDirection>(point, circle.Direction));
					}
				}
				else if (innerHits.Length == 1 && outerHits.Length == 1)
				{
					foreach (BasePoint3D point in IntersectCircleSegment(circle, section, innerHits[0].Point, outerHits[0].Point))
					{
						result.Add(new KeyValuePair<BasePoint3D, BaseDirection>(point, circle.Direction));
					}
				}
			}
			else if (axis.Kind == CurveKind2.Line)
			{
				var innerPlane = new MateSectionPlane(new Plane(inner.Origin, inner.Direction, inner.XDirection));
				var outerPlane = new MateSectionPlane(new Plane(outer.Origin, outer.Direction, outer.XDirection));
				var line = new Axis(axis.Origin, axis.Direction);
				Point3D innerHit = ((BasePlane)innerPlane).LineIntersection(line);
				Point3D outerHit = ((BasePlane)outerPlane).LineIntersection(line);
				double minRadius = Math.Min(inner.Radius, outer.Radius);
				double maxRadius = Math.Max(inner.Radius, outer.Radius);
				if (innerHit != null)
				{
					double distance = ((BasePoint3D)innerHit).Distance(innerPlane.Origin);
					if (distance >= minRadius && distance <= maxRadius)
					{
						result.Add(new KeyValuePair<BasePoint3D, BaseDirection>(innerHit, innerPlane.Normal));
					}
				}
				if (outerHit != null)
				{
					double distance = ((BasePoint3D)outerHit).Distance(outerPlane.Origin);
					if (distance >= minRadius && distance <= maxRadius)
					{
						result.Add(new KeyValuePair<BasePoint3D, BaseDirection>(outerHit, outerPlane.Normal));
					}
				}
				// When the line meets neither edge plane, it is checked against the segment
				// joining the two centres, whose length must be above 0 after rounding to two
				// places. If the closest approach falls within that segment and within the larger
				// radius, the line's image in each edge plane is intersected with that edge
				// circle. Every hit is then projected onto the circle.
				if (innerHit == null && outerHit == null)
				{
					Direction gap = (BasePoint3D)outerPlane.Origin - innerPlane.Origin;
					double length = gap.Magnitude;
					if (Math.Round(length, 2) > 0d)
					{
						gap = gap.NormalizedVector();
						var gapAxis = new Axis(innerPlane.Origin, gap);
						var edgeAxis = new Axis(axis.Origin, axis.Direction);
						Point3D near = ((BaseAxis)gapAxis).LineNearPoints(edgeAxis);
						if (near != null)
						{
							double along = AxisPointDistance.Compute(gapAxis, near);
							if (along <= length && along >= 0d)
							{
								Point3D onEdge = ((BaseAxis)edgeAxis).PointProjection(near);
								if (((BasePoint3D)((BaseAxis)gapAxis).PointProjection(near)).Distance(onEdge) <= maxRadius)
								{
									Curve2D innerEdge = innerPlane.SampleCurve(axis.Curve, new Interval(-10d, 10d), null, null);
									global::a.IntersectionResult innerSet = global::Geometry.CurveIntersector.Intersect(innerPlane.SampleCurve(((Axis2)inner).Curve, ((Axis2)inner).Interval, null, null), innerEdge);
									if (innerSet != null && innerSet.State() == global::Core.ResultState.Found)
									{
										foreach (global::Geometry.IntersectionPoint hit in innerSet)
										{
											Point3D hitPoint = innerPlane.ToGlobal(hit.Point);
											if (hitPoint == null) continue;
											Point3D onCircle = ((Axis2)inner).Project(hitPoint);
											Direction normal = ((Axis2)inner).NormalAt(onCircle);
											result.Add(new KeyValuePair<BasePoint3D, BaseDirection>(onCircle, normal));
										}
									}
									Curve2D outerEdge = outerPlane.SampleCurve(axis.Curve, new Interval(-1000d, 1000d), null, null);
									global::a.IntersectionResult outerSet = global::Geometry.CurveIntersector.Intersect(outerPlane.SampleCurve(((Axis2)outer).Curve, ((Axis2)outer).Interval, null, null), outerEdge);
									if (outerSet != null && outerSet.State() == global::Core.ResultState.Found)
									{
										foreach (global::Geometry.IntersectionPoint hit in outerSet)
										{
											Point3D hitPoint = outerPlane.ToGlobal(hit.Point);
											if (hitPoint == null) continue;
											Point3D onCircle = ((Axis2)outer).Project(hitPoint);
											Direction normal = ((Axis2)inner).NormalAt(onCircle);
											result.Add(new KeyValuePair<BasePoint3D, BaseDirection>(onCircle, normal));
										}
									}
								}
							}
						}
					}
				}
			}
			return result.ToArray();
		}

		/// <summary>
		/// The strip between two straight edges lies in the plane through the first edge's origin
		/// that contains the first edge and the perpendicular from it to the second edge's origin.
		/// Local X measures distance from the first edge toward the second. A hit is kept when X
		/// lies from 0 to the gap length, so with a gap of 4 a hit at X 2.5 is kept and one at -1
		/// is not. A second origin lying on the first line gives a zero gap and no points.
		/// </summary>
		private static KeyValuePair<BasePoint3D, BaseDirection>[] IntersectLineEdges(Axis2 first, Axis2 second, Axis2 axis)
		{
			var result = new List<KeyValuePair<BasePoint3D, BaseDirection>>();
			Point3D foot = first.Project(second.Origin);
			Direction span = second.Origin - (BasePoint3D)foot;
			if (span.Magnitude > 0d)
			{
				double length = span.Magnitude;
				span = span.NormalizedVector();
				Direction side = span.CrossProduct(first.Direction);
				var section = new MateSectionPlane(new Plane(first.Origin, side, span));
				if (axis.Kind == CurveKind2.Line)
				{
					Point3D hit = ((BasePlane)section).LineIntersection(new Axis(axis.Origin, axis.Direction));
					if (hit != null)
					{
						Point2D local = section.ToLocal(hit, true);
						if (local.X >= 0d && local.X <= length)
						{
							result.Add(new KeyValuePair<BasePoint3D, BaseDirection>(hit, section.Normal));
						}
					}
				}
				else if (axis.Kind == CurveKind2.Circle)
				{
					CurvePoint[] hits = axis.IntersectPlane(section);
					if (hits != null)
					{
						foreach (CurvePoint hit in hits)
						{
							Point2D local = section.ToLocal(hit.Point, true);
							if (local.X >= 0d && local.X <= length)
							{
								result.Add(new KeyValuePair<BasePoint3D, BaseDirection>((BasePoint3D)hit, section.Normal));
							}
						}
					}
				}
			}
			return result.ToArray();
		}

		/// <summary>
		/// This applies only when the circle's radius lies between the two endpoint distances from
		/// its centre. For radius 10, distances 8 and 12 qualify, while 11 and 12 do not. The
		/// segment is then mapped into the section plane and intersected with a full circle of that
		/// radius centred at the local origin. That relies on the section plane being placed at the
		/// circle's centre, as IntersectCircleEdges places it.
		/// </summary>
		private static BasePoint3D[] IntersectCircleSegment(CircleSampler circle, MateSectionPlane section, BasePoint3D start, BasePoint3D end)
		{
			var result = new List<BasePoint3D>();
			double startDistance = start.Distance(circle.Origin);
			double endDistance = end.Distance(circle.Origin);
			if (startDistance <= circle.Radius && circle.Radius <= endDistance || endDistance <= circle.Radius && circle.Radius <= startDistance)
			{
				Point2D localStart = section.ToLocal(start, true);
				Point2D localEnd = section.ToLocal(end, true);
				Curve2D arc = global::Geometry.GeometryFactory.ArcFromCenterAndAngles(new Point2D(0d, 0d), circle.Radius, 0d, FullTurn);
				Curve2D segment = global::Geometry.GeometryFactory.LineFromPoints(localStart, localEnd);
				global::a.IntersectionResult hits = global::Geometry.CurveIntersector.Intersect(arc, segment);
				if (hits != null && hits.Count() > 0)
				{
					foreach (global::Geometry.IntersectionPoint hit in hits)
					{
						result.Add(section.ToGlobal(hit.Point));
					}
				}
			}
			return result.ToArray();
		}

		/// <summary>
		/// Finds the near and far points where edges meet the first body's reference axis, and
		/// builds planes through them. The axis is read from the first body before the exchange,
		/// which swaps the bodies for line–circle, circle–line and line–line pairs. Candidates come
		/// from each edge pair of one body against each key edge of the other, and against the
		/// other's reference axis. The reference-axis hits repeat once per edge pair, which the
		/// strict min and max scan below tolerates.
		/// </summary>
		private static BasePoint3D FindTrimPoint(IOperationBody first, IOperationBody second, out BasePlane nearPlane,
		                                         out BasePlane farPlane, BasePoint3D reference = null)
		{
			BasePoint3D result = reference;
			var candidates = new List<KeyValuePair<BasePoint3D, BaseDirection>>();
			Axis2 firstAxis = first.GetReferencePoint();
			Axis2 secondAxis = second.GetReferencePoint();
			Axis2 axis = first.GetReferencePoint();
			if (firstAxis.Kind == CurveKind2.Line && secondAxis.Kind == CurveKind2.Circle
			    || firstAxis.Kind == CurveKind2.Circle && secondAxis.Kind == CurveKind2.Line
			    || firstAxis.Kind == CurveKind2.Line && secondAxis.Kind == CurveKind2.Line)
			{
				var swap = second;
				second = first;
				first = swap;
			}
			List<KeyValuePair<Axis2, Axis2>> firstPairs = first.GetPairs();
			List<KeyValuePair<Axis2, Axis2>> secondPairs = second.GetPairs();
			Axis2 secondReference = second.GetReferencePoint();
			foreach (KeyValuePair<Axis2, Axis2> pair in firstPairs)
			{
				foreach (KeyValuePair<Axis2, Axis2> other in secondPairs)
				{
					candidates.AddRange(IntersectEdgePair(pair, other.Key));
					candidates.AddRange(IntersectEdgePair(pair, secondReference));
				}
			}

			double closest = double.MaxValue;
			double signedParameter = 0d;
			// Without a reference, the candidate with the smallest absolute parameter sets the
			// sign; with a reference, the parameter of its projection sets it. A negative sign on
			// a circular axis reverses the circle so the chosen side has positive parameters.
			// Circle candidates are then sorted along that axis.
			if (reference == null)
			{
				foreach (KeyValuePair<BasePoint3D, BaseDirection> candidate in candidates)
				{
					double parameter = axis.ParameterAt(candidate.Key);
					if (Math.Abs(parameter) < closest)
					{
						closest = Math.Abs(parameter);
						signedParameter = parameter;
					}
				}
			}
			else
			{
				Point3D projected = axis.Project(reference);
				signedParameter = axis.ParameterAt((BasePoint3D)projected);
			}
			if (signedParameter < 0d && axis is CircleSampler circle)
			{
				axis = ReverseCircle(circle);
			}
			if (axis.Kind == CurveKind2.Circle)
			{
				candidates = SortAlongAxis(axis, candidates.ToArray()).GetItems().ToList();
			}

			double min = double.MaxValue;
			double max = double.MinValue;
			BasePoint3D nearPoint = null;
			BaseDirection nearDirection = null;
			BasePoint3D farPoint = null;
			BaseDirection farDirection = null;
			foreach (KeyValuePair<BasePoint3D, BaseDirection> candidate in candidates)
			{
				bool accepted;
				double parameter;
				// Circle candidates need a non-negative parameter. On a line with a reference at
				// parameter r, a candidate at p is accepted when |p − r| < |r|, so r = 5 admits 0
				// < p < 10. Without a reference every line candidate counts, and other curve kinds
				// are skipped.
				if (axis.Kind == CurveKind2.Circle)
				{
					parameter = axis.ParameterAt(candidate.Key);
					accepted = parameter >= 0d;
				}
				else if (axis.Kind == CurveKind2.Line)
				{
					parameter = axis.ParameterAt(candidate.Key);
					if (reference != null)
					{
						double referenceParameter = axis.ParameterAt(reference);
						accepted = Math.Abs(parameter - referenceParameter) < Math.Abs(referenceParameter);
					}
					else
					{
						accepted = true;
					}
				}
				else
				{
					continue;
				}
				if (!accepted) continue;
				if (parameter < min)
				{
					min = parameter;
					nearPoint = candidate.Key;
					nearDirection = candidate.Value;
				}
				if (parameter > max)
				{
					max = parameter;
					farPoint = candidate.Key;
					farDirection = candidate.Value;
				}
			}

			// Each point found gives a plane with the candidate's direction as its normal. The
			// returned point is the reference when one was passed, else the near point, else the
			// far point, else null. Both out planes are always assigned, possibly as null.
			if (nearPoint != null)
			{
				nearPlane = new Plane(nearPoint, nearDirection, nearDirection.MakeOrtho());
				if (result == null)
				{
					result = nearPoint;
				}
			}
			else
			{
				nearPlane = null;
			}
			if (farPoint != null)
			{
				farPlane = new Plane(farPoint, farDirection, farDirection.MakeOrtho());
				if (result == null)
				{
					result = farPoint;
				}
			}
			else
			{
				farPlane = null;
			}
			return result;
		}

		/// <summary>
		/// Works only when both reference curves are lines; otherwise it returns null. Both axes
		/// are rebuilt with the plane set's primary and secondary directions. A section plane
		/// through the first origin, with its normal along their cross product, receives the
		/// projected edge curves from each body's Vertices() and both axes. Each axis track is
		/// intersected with the other body's edges, and the smallest and largest hit.Start values
		/// are kept. The result passes through the midpoint of the first track's range.
		/// </summary>
		private static BasePlane ComputeMidPlane(IOperationBody first, IOperationBody second, PlaneSet planes)
		{
			BasePlane result = null;
			var firstAxis = new Axis2(first.GetReferencePoint());
			var secondAxis = new Axis2(second.GetReferencePoint());
			if (firstAxis.Kind != CurveKind2.Line || secondAxis.Kind != CurveKind2.Line)
			{
				return result;
			}
			// Axis2's direction is read-only: the axes are rebuilt on the same origin and range
			// with the directions of the plane set.
			firstAxis = new Axis2(firstAxis.Origin, new Direction(planes.PrimaryDirection)) { Interval = firstAxis.Interval };
			secondAxis = new Axis2(secondAxis.Origin, new Direction(planes.SecondaryDirection)) { Interval = secondAxis.Interval };

			Direction normal = DirectionUtil.Normalize(firstAxis.Direction.CrossProduct(secondAxis.Direction));
			var section = new MateSectionPlane(new Plane(firstAxis.Origin, normal, normal.MakeOrtho()));
			List<Curve2D> firstCurves = ProjectEdges(section, first.Vertices());
			List<Curve2D> secondCurves = ProjectEdges(section, second.Vertices());
			Curve2D firstTrack = section.ProjectAxis(firstAxis, 1d);
			Curve2D secondTrack = section.ProjectAxis(secondAxis, 1d);

			double firstMin = double.MaxValue;
			double firstMax = double.MinValue;
			double secondMin = double.MaxValue;
			double secondMax = double.MinValue;
			var firstMinPoint = new Point2D(double.MaxValue, double.MaxValue);
			var firstMaxPoint = new Point2D(double.MaxValue, double.MaxValue);
			var secondMinPoint = new Point2D(double.MaxValue, double.MaxValue);
			var secondMaxPoint = new Point2D(double.MaxValue, double.MaxValue);

			foreach (Curve2D curve in firstCurves)
			{
				global::a.IntersectionResult hits = global::Geometry.CurveIntersector.Intersect(secondTrack, curve);
				if (hits == null || hits.State() != global::Core.ResultState.Found) continue;
				foreach (global::Geometry.IntersectionPoint hit in hits)
				{
					// Ties go to the later hit.
					if (secondMin >= hit.Start)
					{
						secondMin = hit.Start;
						secondMinPoint = hit.Point;
					}
					if (secondMax <= hit.Start)
					{
						secondMax = hit.Start;
						secondMaxPoint = hit.Point;
					}
				}
			}
			foreach (Curve2D curve in secondCurves)
			{
				global::a.IntersectionResult hits = global::Geometry.CurveIntersector.Intersect(firstTrack, curve);
				if (hits == null || hits.State() != global::Core.ResultState.Found) continue;
				foreach (global::Geometry.IntersectionPoint hit in hits)
				{
					if (firstMin >= hit.Start)
					{
						firstMin = hit.Start;
						firstMinPoint = hit.Point;
					}
					if (firstMax <= hit.Start)
					{
						firstMax = hit.Start;
						firstMaxPoint = hit.Point;
					}
				}
			}

			var firstSpan = firstMaxPoint - firstMinPoint;
			var secondSpan = secondMaxPoint - secondMinPoint;
			// upper is the first track's point at firstMin, shifted by the first span plus half
			// the second span. lower is the same point shifted back by half the second span. With
			// that point at (0, 0), a first span of (10, 0) and a second span of (0, 4), upper is
			// (10, 2) and lower is (0, -2).
			var upper = firstTrack.Owner.PointAt(firstMin) + firstSpan + secondSpan / 2d;
			var lower = firstTrack.Owner.PointAt(firstMin) + secondSpan / 2d * -1d;
			var middle = firstTrack.Owner.PointAt(firstMin + (firstMax - firstMin) / 2d);
			Point3D upperPoint = section.ToGlobal(upper);
			Point3D lowerPoint = section.ToGlobal(lower);
			Point3D middlePoint = section.ToGlobal(middle);
			Direction along = ((BasePoint3D)upperPoint - (BasePoint3D)lowerPoint).NormalizedVector();
			// The plane's normal is the section normal crossed with the lower-to-upper line. The
			// mid plane therefore stands perpendicular to the section and contains that line.
			Direction across = section.Normal.CrossProduct(along);
			result = new Plane((BasePoint3D)middlePoint, DirectionUtil.Normalize(across), DirectionUtil.Normalize(along));

			// Red points mark the four track extremes, purple and cyan arrows of 15 times each
			// direction show the two axes, and blue points mark upper and lower. All of them go
			// into the plane set that was passed in.
			planes.Entries.Add(new PointDecoration(section.ToGlobal(firstTrack.Owner.PointAt(firstMin)), Color.Red, 3f));
			planes.Entries.Add(new PointDecoration(section.ToGlobal(firstTrack.Owner.PointAt(firstMax)), Color.Red, 3f));
			planes.Entries.Add(new PointDecoration(section.ToGlobal(secondTrack.Owner.PointAt(secondMin)), Color.Red, 3f));
			planes.Entries.Add(new PointDecoration(section.ToGlobal(secondTrack.Owner.PointAt(secondMax)), Color.Red, 3f));
			DecorationBase firstArrow = new DirectionDecoration(firstAxis.Origin, firstAxis.Direction * 15d);
			firstArrow.Color = Color.Purple;
			planes.Entries.Add(firstArrow);
			DecorationBase secondArrow = new DirectionDecoration(secondAxis.Origin, secondAxis.Direction * 15d);
			secondArrow.Color = Color.Cyan;
			planes.Entries.Add(secondArrow);
			planes.Entries.Add(new PointDecoration(upperPoint, Color.Blue, 5f));
			planes.Entries.Add(new PointDecoration(lowerPoint, Color.Blue, 5f));
			return result;
		}

		/// <summary>
		/// Each edge is projected into the section. A straight projection is rebuilt from its start
		/// point and unit direction, and any other curve is kept as projected.
		/// </summary>
		private static List<Curve2D> ProjectEdges(MateSectionPlane section, IEnumerable<Axis2> edges)
		{
			var curves = new List<Curve2D>();
			foreach (Axis2 edge in edges)
			{
				Curve2D curve = section.ProjectAxis(edge, 1d);
				if (curve.Owner.Kind() == global::Core.CurveKind.Line)
				{
					curve = global::Geometry.GeometryFactory.LineFromPointAndVector(curve.Start, (curve.End - curve.Start).Normalized());
				}
				curves.Add(curve);
			}
			return curves;
		}

		/// <summary>
		/// Orients circular axes toward the origin, then finds, for each body, the parameter of the
		/// nearest crossing with its two planes and takes the midpoint. The plane's X axis is the
		/// bisector of the two tangents. Its normal is their cross product rotated 90 about that
		/// bisector, which lies along the difference of the unit tangents, so the plane bisects the
		/// angle between them. Tangents within 1e-05 of parallel or opposite give a plane normal to
		/// the first tangent instead.
		/// </summary>
		private static BasePlane ComputeReferencePlane(IOperationBody first, IOperationBody second, PlaneSet planes)
		{
			BasePlane result = null;
			Axis2 firstAxis = first.GetReferencePoint();
			Axis2 secondAxis = second.GetReferencePoint();
			BasePoint3D origin = planes.Origin;
			firstAxis = OrientCircle(firstAxis, origin);
			secondAxis = OrientCircle(secondAxis, origin);

			double firstStart = NearestParameter(firstAxis, firstAxis.IntersectPlane(planes.SecondPlane));
			double firstEnd = NearestParameter(firstAxis, firstAxis.IntersectPlane(planes.FourthPlane));
			double secondStart = NearestParameter(secondAxis, secondAxis.IntersectPlane(planes.ThirdPlane));
			double secondEnd = NearestParameter(secondAxis, secondAxis.IntersectPlane(planes.FifthPlane));
			double firstMiddle = firstStart + (firstEnd - firstStart) / 2d;
			double secondMiddle = secondStart + (secondEnd - secondStart) / 2d;
			// If either midpoint parameter is infinite, the method ends and returns null.
			if (double.IsInfinity(firstMiddle) || double.IsInfinity(secondMiddle))
			{
				return result;
			}

			Axis firstTangent = firstAxis.AxisAtParameter(firstMiddle);
			Axis secondTangent = secondAxis.AxisAtParameter(secondMiddle);
			// When there is an origin, the tangents are taken there. A straight axis is then
			// replaced by the direction from its own origin toward its midpoint, so only circular
			// axes keep the tangent at the origin.
			if (origin != null)
			{
				firstTangent = firstAxis.AxisAt(new Point3D(origin));
				secondTangent = secondAxis.AxisAt(new Point3D(origin));
			}
			if (firstAxis.Kind == CurveKind2.Line)
			{
				firstTangent = firstAxis.AxisAtParameter(firstMiddle);
				firstTangent = new Axis(firstTangent.Origin, (firstTangent.Origin - firstAxis.Origin).NormalizedVector());
			}
			if (secondAxis.Kind == CurveKind2.Line)
			{
				secondTangent = secondAxis.AxisAtParameter(secondMiddle);
				secondTangent = new Axis(secondTangent.Origin, (secondTangent.Origin - secondAxis.Origin).NormalizedVector());
			}

			Direction normal = firstTangent.Direction.CrossProduct(secondTangent.Direction);
			Direction bisector = ((BaseDirection)(firstTangent.Direction.NormalizedVector() + secondTangent.Direction.NormalizedVector())).NormalizedVector();
			var rotation = new global::Core.AxisRotationMatrix((Geometry2.Vector)(BaseDirection)bisector, 90d);
			normal = (Direction)((Geometry2.Vector)(BaseDirection)normal * (Geometry2.Matrix)rotation);
			result = new Plane(firstTangent.Origin, normal, bisector);
			if (1d - Math.Abs(firstTangent.Direction * secondTangent.Direction) <= 1e-05)
			{
				result = new Plane(firstTangent.Origin, firstTangent.Direction, firstTangent.Direction.MakeOrtho());
			}
			return result;
		}

		/// <summary>
		/// A non-circle is returned unchanged. A circle is kept when the origin's projection has a
		/// non-negative parameter, and reversed otherwise, including when no origin is given.
		/// </summary>
		private static Axis2 OrientCircle(Axis2 axis, BasePoint3D origin)
		{
			if (!(axis is CircleSampler circle)) return axis;
			if (origin != null)
			{
				Point3D projected = axis.Project(origin);
				if (axis.ParameterAt((BasePoint3D)projected) >= 0d) return axis;
			}
			return ReverseCircle(circle);
		}

		/// <summary>
		/// On a circle the smallest non-negative parameter wins; on a line the smallest signed one
		/// wins, so parameters 3 and -2 give -2. No points, or a null array, give double.MaxValue.
		/// </summary>
		private static double NearestParameter(Axis2 axis, CurvePoint[] points)
		{
			double nearest = double.MaxValue;
			if (points == null) return nearest;
			foreach (CurvePoint point in points)
			{
				double parameter = axis.ParameterAt((BasePoint3D)point.Point);
				if (axis.Kind == CurveKind2.Circle)
				{
					if (parameter >= 0d && parameter <= nearest)
					{
						nearest = parameter;
					}
				}
				else if (axis.Kind == CurveKind2.Line && parameter <= nearest)
				{
					nearest = parameter;
				}
			}
			return nearest;
		}

		/// <summary>
		/// Finds the first crossing of a body's circular edge with a plane, starting from the body
		/// origin. A non-zero offset moves the plane along its normal toward the body origin. For
		/// example, a plane at height 10 whose normal points away from the origin moves to height 8
		/// with offset 2. Plain reverses the circle, so the search runs the other way round.
		/// </summary>
		private static AngularDimension FindCircleMate(IOperationBody body, BasePlane plane, double offset, JointStyle style)
		{
			AngularDimension result = null;
			CircleSampler circle = GetCircleEdge(body, body.Origin());
			CurvePoint best = null;
			double bestParameter = double.MaxValue;
			if (offset != 0d)
			{
				double side = (plane.Origin - body.Origin()).NormalizedVector() * plane.Normal;
				BaseDirection shift = plane.Normal;
				if (side >= 0d)
				{
					shift = shift * -1d;
				}
				plane = new Plane(plane.Origin + shift * offset, plane.Normal, plane.XAxis);
			}
			if (style == JointStyle.Plain)
			{
				circle = ReverseCircle(circle);
			}
			foreach (CurvePoint crossing in ((Axis2)circle).IntersectPlane(plane))
			{
				// Crossings flagged as a single point are skipped. Parameters are wrapped to
				// non-negative values, zero is excluded, and the smallest remaining parameter
				// wins.
				if (crossing.Side == EdgeSide.Point) continue;
				double parameter = ((Axis2)circle).ParameterAt((BasePoint3D)crossing.Point);
				while (parameter < 0d)
				{
					parameter += FullTurn;
				}
				if (parameter > 0d && bestParameter > parameter)
				{
					best = crossing;
					bestParameter = parameter;
				}
			}
			if (best != null)
			{
				IDimensionSet dimensions = new App.Fragments.ParameterSet();
				Axis tangent = ((Axis2)circle).AxisAt(best.Point);
				Direction normal = ((Axis2)circle).NormalAt(best.Point);
				// The notch is measured at the crossing, with the circle's tangent as the axis, a
				// fresh ParameterSet, and no offset, because the offset was applied to the plane
				// above.
				INotchDefinition notch = ComputeLineMate(best.Point, new Direction(tangent.Direction), new Direction(normal), plane, dimensions, 0d, false);
				// The stored point's frame is the curve normal, the circle direction and the
				// tangent.
				best = new CurvePoint(best.Point, normal, circle.Direction, tangent.Direction);
				result = new AngularDimension(notch, style, circle, best, plane);
			}
			return result;
		}

		private static CircleSampler ReverseCircle(CircleSampler circle)
		{
			// Keeps the radius, centre and X direction and negates the axis direction, which
			// reverses the sense of the circle.
			return new CircleSampler(new CircleCurve(circle.Radius, new Point3D(circle.Origin), circle.Direction * -1d, new Direction(circle.XDirection)));
		}

		private static double RoundAngle(double value, double threshold)
		{
			// Values within the threshold become exactly 0, and all others are rounded to five
			// places. For example, 3e-6 with threshold 1e-05 gives 0, and 12.3456789 gives
			// 12.34568.
			if (Math.Abs(value) <= threshold)
			{
				value = 0d;
			}
			return Math.Round(value, 5);
		}

		private static void NormalizeAngles(IDimensionSet dimensions)
		{
			// убрать отрицательный ноль
			if (dimensions.MaxValue() == 0d)
			{
				// In C#, -0.0 == 0d is true, so this test also catches negative zero, and the
				// setter stores a plain zero in its place.
				dimensions.SetMaxValue(0d);
			}
			if (dimensions.MinValue() == 0d)
			{
				dimensions.SetMinValue(0d);
			}
			if (dimensions.EndValue() == 0d)
			{
				dimensions.SetEndValue(0d);
			}
			if (dimensions.StartValue() == 0d)
			{
				dimensions.SetStartValue(0d);
			}

			// End and max values above 90 are folded: 120 becomes -60, 200 becomes 20, and 300
			// becomes -60. Values of 90 or less, including every negative one, are left as they
			// are. Start and min values are never folded here.
			double end = dimensions.EndValue();
			if (end > 90d && end <= 180d)
			{
				dimensions.SetEndValue(-(180d - end));
			}
			else if (end > 180d && end <= 270d)
			{
				dimensions.SetEndValue(end - 180d);
			}
			else if (end > 270d)
			{
				dimensions.SetEndValue(-(360d - end));
			}

			double max = dimensions.MaxValue();
			if (max > 90d && max <= 180d)
			{
				dimensions.SetMaxValue(-(180d - max));
			}
			else if (max > 180d && max <= 270d)
			{
				dimensions.SetMaxValue(max - 180d);
			}
			else if (max > 270d)
			{
				dimensions.SetMaxValue(-(360d - max));
			}
		}
	}
}
