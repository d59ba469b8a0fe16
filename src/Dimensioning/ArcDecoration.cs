/*
 * Approximates a circular arc with a chain of short straight AngularDimension segments and turns
 * them into Decoration objects. The main constructor builds a CircleCurve and calls BuildSegments,
 * which samples the arc into points and makes one segment per consecutive pair. CreateDecorations
 * must run after that, because it reads the points, interval and segments that BuildSegments
 * leaves. It gives each segment its end planes and gathers what each segment builds.
 */
using System;
using System.Collections.Generic;
using App.Config;
using App.Fragments;
using TFlex.Model.Model3D.Geometry;
using TFlex.Model.Model3D.Visual;

namespace Dimensioning
{
	public class ArcDecoration
	{
		public enum ArcState
		{
			Stage0,
			Stage1,
			Stage2,
			Stage3,
			Stage4,
			Stage5,
			Stage6,
			Stage7,
			Stage8
		}

		private FragmentBase owner;

		private CoordinateSystem coordinateSystem;

		private BaseInterval interval;

		private BaseCurve curve;

		private Point3D[] points;

		private Point3D center;

		private Point3D startPoint;

		private Point3D endPoint;

		private double angle;

		private List<AngularDimension> segments;

		private List<Decoration> decorations;

		public ArcState State;

		public FragmentBase Owner
		{
			get { return owner; }
		}

		public List<AngularDimension> Segments
		{
			get { return segments; }
		}

		public List<Decoration> Decorations
		{
			get { return decorations; }
		}

		/// <summary>
		/// Builds a fixed unit quarter arc around the origin, from (1,0,0) to (0,1,0), sampled
		/// every π/64; it sets only points and center.
		/// </summary>
		[Obsolete]
		public ArcDecoration(FragmentBase owner)
		{
			State = ArcState.Stage4;
			this.owner = owner;
			CoordinateSystem frame = new CoordinateSystem(0.001);
			frame.Origin = new Point3D(1.0, 0.0, 0.0);
			frame.DirectionX = new Direction(0.0, 1.0, 0.0);
			frame.DirectionZ = new Direction(0.0, 0.0, 1.0);
			frame.DirectionY = new Direction(-1.0, 0.0, 0.0);
			frame.RebuildPlanesAndAxes();
			Point3D first = new Point3D(1.0, 0.0, 0.0);
			Point3D last = new Point3D(0.0, 1.0, 0.0);
			Point3D arcCenter = new Point3D(0.0, 0.0, 0.0);
			double r = 1.0;
			curve = new CircleCurve(r, arcCenter, frame.DirectionZ, ((BaseDirection)new Direction((BaseDirection)(frame.Origin - arcCenter))).NormalizedVector());
			BaseInterval arcInterval = curve.Interval((BasePoint3D)first, (BasePoint3D)last);
			List<Point3D> list = new List<Point3D>
			{
				first
			};
			double span = Math.Abs(arcInterval.End - arcInterval.Start);
			double maxStep = Math.PI / 64.0;
			double step = maxStep;
			double parameter = arcInterval.Start;
			if (span < maxStep)
			{
				step = span;
			}
			while (parameter + step < arcInterval.End)
			{
				parameter += step;
				list.Add(curve.Eval(parameter));
			}
			list.Add(last);
			int count = list.Count;
			// If the final gap is under one step, the last interior point is dropped, so the short
			// tail merges into the previous gap.
			BaseInterval lastInterval = curve.Interval((BasePoint3D)list[list.Count - 2], (BasePoint3D)last);
			if (lastInterval.End - lastInterval.Start < maxStep)
			{
				list.RemoveAt(count - 1);
				list.RemoveAt(count - 2);
				list.Add(last);
			}
			points = list.ToArray();
			center = arcCenter;
		}

		public ArcDecoration(FragmentBase owner, CoordinateSystem coordinateSystem, Point3D start, Point3D end, Point3D center, double radius, double angle)
		{
			State = ArcState.Stage4;
			this.owner = owner;
			this.coordinateSystem = coordinateSystem;
			this.center = center;
			startPoint = start;
			endPoint = end;
			this.angle = angle;
			// Only the radius is scaled by this document factor; the center and end points are
			// used as given.
			double measurementToUnit = global::a.UnitScale.GetUnitToMeter(TFlex.Application.ActiveDocument);
			curve = new CircleCurve(radius * measurementToUnit, this.center, ((BaseDirection)coordinateSystem.DirectionZ).NormalizedVector(), ((BaseDirection)new Direction((BaseDirection)(coordinateSystem.Origin - center))).NormalizedVector());
			BuildSegments();
		}

		private void BuildSegments()
		{
			interval = curve.Interval((BasePoint3D)startPoint, (BasePoint3D)endPoint);
			// Above 180 degrees the complementary interval is taken, running from the old end to
			// the old start plus a full turn; e.g. [0, π/2] becomes [π/2, 2π].
			if (angle > 180.0)
			{
				interval = new Interval(interval.End, interval.Start + Math.PI * 2.0);
			}
			double span = Math.Abs(interval.End - interval.Start);
			// A span of 0.5 rad samples at +0.196 and +0.393, then the end: four points, three
			// segments, the last about 0.107 rad long. A span under one step gives just the two
			// ends.
			double maxStep = Math.PI / 16.0;
			double step = maxStep;
			double parameter = interval.Start;
			if (span < maxStep)
			{
				step = span;
			}
			List<Point3D> list = new List<Point3D>();
			list.Add(curve.Eval(interval.Start));
			while (parameter + step < interval.End)
			{
				parameter += step;
				list.Add(curve.Eval(parameter));
			}
			list.Add(curve.Eval(interval.End));
			points = list.ToArray();
			segments = new List<AngularDimension>();
			for (int i = 0; i < points.Length - 1; i++)
			{
				// Each segment frame has X along the chord, Y as world Z crossed with the chord,
				// and Z fixed to world Z.
				CoordinateSystem frame = new CoordinateSystem(0.001);
				frame.Origin = points[i];
				frame.DirectionX = ((BaseDirection)((BasePoint3D)points[i + 1] - (BasePoint3D)points[i])).NormalizedVector();
				frame.DirectionZ = new Direction(0.0, 0.0, 1.0);
				frame.DirectionY = ((BaseDirection)((BaseDirection)new Direction(0.0, 0.0, 1.0)).CrossProduct((BasePoint3D)points[i + 1] - (BasePoint3D)points[i])).NormalizedVector();
				frame.RebuildPlanesAndAxes();
				AngularDimension item = new AngularDimension(owner, frame);
				item.StartPoint = points[i];
				item.EndPoint = points[i + 1];
				item.UpdateSpanAndFrame();
				segments.Add(item);
			}
		}

		public List<Decoration> CreateDecorations(DecorationStyle style = null)
		{
			decorations = new List<Decoration>();
			Direction direction = (BasePoint3D)points[0] - (BasePoint3D)center;
			// The first segment's start plane is spanned by the start tangent and the radial
			// direction.
			Plane obj = new Plane(points[0], ((BaseDirection)curve.Tangent(interval.Start)).NormalizedVector(), ((BaseDirection)direction).NormalizedVector());
			segments[0].ComputeAnglesFromPlane(obj);
			// Each interior joint gets one plane, built from the radial direction and its XY
			// perpendicular, and both neighbouring segments share it. So every segment receives
			// its start plane first, then its end plane.
			for (int i = 0; i < segments.Count - 1; i++)
			{
				Direction direction2 = segments[i].EndPoint - (BasePoint3D)center;
				Direction normalDirection = ((BaseDirection)((BaseDirection)new Direction(0.0, 0.0, 1.0)).CrossProduct(direction2)).NormalizedVector();
				Plane plane = new Plane(new Point3D(segments[i].EndPoint.X, segments[i].EndPoint.Y, segments[i].EndPoint.Z), ((BaseDirection)normalDirection).NormalizedVector(), ((BaseDirection)direction2).NormalizedVector());
				segments[i].ComputeAnglesFromPlane(plane);
				segments[i + 1].ComputeAnglesFromPlane(plane);
			}
			Point3D point3D = points[points.Length - 1];
			Direction direction3 = (BasePoint3D)point3D - (BasePoint3D)center;
			Direction direction4 = ((BaseDirection)curve.Tangent(interval.End)).NormalizedVector();
			Plane plane2 = new Plane(point3D, direction4, ((BaseDirection)direction3).NormalizedVector());
			segments[segments.Count - 1].ComputeAnglesFromPlane(plane2);
			// Decorations are concatenated in arc order and kept for the Decorations property.
			foreach (AngularDimension item in segments)
			{
				decorations.AddRange(item.BuildDecorations(style));
			}
			return decorations;
		}
	}
}
