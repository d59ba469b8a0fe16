/*
 * Turns curves into point lists: SampleCurve and SampleEdge walk 3D curves, and SampleSketchCurve
 * walks 2D sketch curves, from the start of their parameter interval to its end. Each picks a step
 * from the curve's type and from the step value and SplineSettings mode stored on the sampler. A
 * step of 0 yields only the end points; unrecognised curve types, disabled line stepping and unset
 * values all give 0. GetBounds reduces SampleSketchCurve's samples to a rectangle.
 */
using System.Collections.Generic;
using System.Linq;
using TFlex.Model.Model3D.Geometry;
using Core;
using Geometry;

namespace GeometryTools {
	public class CurveSampler {
		/// <summary>
		/// Created on the first GetInstance call and shared, so setters called on it affect every
		/// caller. The constructor leaves every step at 0, so this instance yields only end points
		/// until steps are set.
		/// </summary>
		private static CurveSampler instance;

		public static CurveSampler GetInstance() {
			if (instance == null) {
				instance = new CurveSampler();
			}

			return instance;
		}

		private double parametricStep = 0.001;
		public const double DefaultTolerance = 1E-05;

		private CurveSampler() {
			SetLineStepMode(SplineSettings.Absolute);
			SetCircleStepMode(SplineSettings.Absolute);
			SetEllipseStepMode(SplineSettings.Absolute);
			SetSplineStepMode(SplineSettings.Absolute);
		}

		/// <summary>
		/// Returns a new, independent sampler. Lines get no interior points, and circles and
		/// ellipses step by 2π × 0.01 ≈ 0.0628, which is 100 steps per full turn. Splines step by
		/// 1% of the interval, because the later SetSplineStep(0.01) replaces the 0.1.
		/// </summary>
		public static CurveSampler CreateDefault() {
			CurveSampler sampler = new CurveSampler();
			sampler.SetLineStepEnabled(false);
			sampler.SetLineStep(0.1);
			sampler.SetCircleStep(0.01);
			sampler.SetEllipseStep(0.01);
			sampler.SetSplineStep(0.1);
			sampler.SetEllipseStepMode(SplineSettings.Relative);
			sampler.SetCircleStepMode(SplineSettings.Relative);
			sampler.SetSplineStepMode(SplineSettings.Relative);
			sampler.SetSplineStep(0.01);
			return sampler;
		}

		/// <summary>
		/// Builds a fresh sampler on each call rather than returning the GetInstance one.
		/// </summary>
		public static CurveSampler Default() {
			return CreateDefault();
		}

		private bool lineStepEnabled;
		public virtual bool GetLineStepEnabled() {
			return lineStepEnabled;
		}

		public virtual void SetLineStepEnabled(bool value) {
			lineStepEnabled = value;
		}

		private double lineStep;
		public virtual double GetLineStep() {
			return lineStep;
		}

		public virtual void SetLineStep(double value) {
			lineStep = value;
		}

		private double circleStep;
		public virtual double GetCircleStep() {
			return circleStep;
		}

		public virtual void SetCircleStep(double value) {
			circleStep = value;
		}

		private double ellipseStep;
		public virtual double GetEllipseStep() {
			return ellipseStep;
		}

		public virtual void SetEllipseStep(double value) {
			ellipseStep = value;
		}

		private double splineStep;
		public virtual double GetSplineStep() {
			return splineStep;
		}

		public virtual void SetSplineStep(double value) {
			splineStep = value;
		}

		public virtual double GetParametricStep() {
			return parametricStep;
		}

		public virtual void SetParametricStep(double value) {
			parametricStep = value;
		}

		private SplineSettings lineStepMode;
		public virtual SplineSettings GetLineStepMode() {
			return lineStepMode;
		}

		public virtual void SetLineStepMode(SplineSettings value) {
			lineStepMode = value;
		}

		private SplineSettings circleStepMode;
		public virtual SplineSettings GetCircleStepMode() {
			return circleStepMode;
		}

		public virtual void SetCircleStepMode(SplineSettings value) {
			circleStepMode = value;
		}

		private SplineSettings ellipseStepMode;
		public virtual SplineSettings GetEllipseStepMode() {
			return ellipseStepMode;
		}

		public virtual void SetEllipseStepMode(SplineSettings value) {
			ellipseStepMode = value;
		}

		private SplineSettings splineStepMode;
		public virtual SplineSettings GetSplineStepMode() {
			return splineStepMode;
		}

		public virtual void SetSplineStepMode(SplineSettings value) {
			splineStepMode = value;
		}

		/// <summary>
		/// The result starts with the point at interval.Start. It ends with the point at
		/// interval.End unless that point lies within Tolerances.GestreckteStrecke of the last
		/// sample, so a closed curve sampled with step 0 returns a single point.
		/// </summary>
		public Point3D[] SampleCurve(BaseCurve curve, BaseInterval interval) {
			List<Point3D> points = new List<Point3D>();
			points.Add(curve.Eval(interval.Start));
			double step = 0;
			if (curve is BaseLineCurve) {
				if (GetLineStepEnabled()) {
					switch(GetLineStepMode()) {
						case SplineSettings.Absolute:
						step = GetLineStep();
						break;
						case SplineSettings.Relative:
						// A fraction of the span: a span of 10 with line step 0.1 steps by 1.
						step = (interval.End - interval.Start) * GetLineStep();
						break;
					}
				}
			} else if (curve is BaseCircleCurve) {
				switch(GetCircleStepMode()) {
					case SplineSettings.Absolute:
					step = GetCircleStep();
					break;
					case SplineSettings.Relative:
					// Relative circle and ellipse steps are fractions of 2π; Absolute ones are
					// used directly as the parameter increment.
					step = 2 * System.Math.PI * GetCircleStep();
					break;
				}
			} else if (curve is BaseEllipseCurve) {
				// Only ellipses are rewrapped as a ParameterRange here. The loop and the end point
				// use the new range, while the start point was already taken from the original
				// interval.
				interval = (BaseInterval) (new ParameterRange(interval));
				switch(GetEllipseStepMode()) {
					case SplineSettings.Absolute:
					step = GetEllipseStep();
					break;
					case SplineSettings.Relative:
					step = 2 * System.Math.PI * GetEllipseStep();
					break;
				}
			} else if (curve is BaseSplineCurve || curve is BaseParametricCurve) {
				if (GetSplineStepMode() == SplineSettings.Absolute) {
					// The step is a length along the curve, turned into a parameter step by the
					// ratio of span to length: span 1, length 50 and step 0.1 give 0.002, about
					// 500 samples.
					double length = curve.Length(interval);
					double ratio = (interval.End - interval.Start) / length;
					step = GetSplineStep() * ratio;
				} else {
					step = (interval.End - interval.Start) * GetSplineStep();
				}
			}

			double parameter = interval.Start + step;
			bool lastStep = false;
			if (step > 0) {
				while (parameter < interval.End) {
					points.Add(curve.Eval(parameter));
					// remaining is what would be left after the next full step. Under the
					// tolerance the loop stops, so no sample crowds the end. Under one step the
					// parameter moves by half of it, and that sample is the last. On [0, 1] with
					// step 0.25 and a positive tolerance, the samples are 0.25, 0.5 and 0.75.
					double remaining = interval.End - (parameter + step);
					if (lastStep || remaining < Tolerances.GestreckteStrecke) {
						break;
					}

					if (remaining < step) {
						parameter += remaining / 2;
						lastStep = true;
					} else {
						parameter += step;
					}
				}
			}

			Point3D endPoint = curve.Eval(interval.End);
			if (endPoint.Distance(points.Last()) > Tolerances.GestreckteStrecke) {
				points.Add(endPoint);
			}

			return points.ToArray();
		}

		/// <summary>
		/// Unlike SampleCurve, circles are rewrapped too, BaseParametricCurve gets no step, the
		/// loop takes plain fixed steps and the end point is always appended. On [0, 1] with step
		/// 0.3 this gives 0, 0.3, 0.6, 0.9 and 1. The start and end points come from edge.Interval
		/// even when the loop runs over the rewrapped range.
		/// </summary>
		public Point3D[] SampleEdge(BaseEdge edge) {
			List<Point3D> points = new List<Point3D>();
			points.Add(edge.Curve.Eval(edge.Interval.Start));
			double step = 0;
			BaseInterval interval = edge.Interval;
			if (edge.Curve is BaseLineCurve) {
				if (GetLineStepEnabled()) {
					switch(GetLineStepMode()) {
						case SplineSettings.Absolute:
						step = GetLineStep();
						break;
						case SplineSettings.Relative:
						step = (edge.Interval.End - edge.Interval.Start) * GetLineStep();
						break;
					}
				}
			} else if (edge.Curve is BaseCircleCurve) {
				interval = (BaseInterval) (new ParameterRange(edge.Interval));
				switch(GetCircleStepMode()) {
					case SplineSettings.Absolute:
					step = GetCircleStep();
					break;
					case SplineSettings.Relative:
					step = 2 * System.Math.PI * GetCircleStep();
					break;
				}
			} else if (edge.Curve is BaseEllipseCurve) {
				interval = (BaseInterval) (new ParameterRange(edge.Interval));
				switch(GetEllipseStepMode()) {
					case SplineSettings.Absolute:
					step = GetEllipseStep();
					break;
					case SplineSettings.Relative:
					step = 2 * System.Math.PI * GetEllipseStep();
					break;
				}
			} else if (edge.Curve is BaseSplineCurve) {
				if (GetSplineStepMode() == SplineSettings.Absolute) {
					double length = edge.Curve.Length(edge.Interval);
					double ratio = (interval.End - interval.Start) / length;
					step = GetSplineStep() * ratio;
				} else {
					step = (interval.End - interval.Start) * GetSplineStep();
				}
			}

			double parameter = interval.Start + step;
			if (step > 0) {
				while (parameter < interval.End) {
					points.Add(edge.Curve.Eval(parameter));
					parameter += step;
				}
			}

			points.Add(edge.Curve.Eval(edge.Interval.End));
			return points.ToArray();
		}

		/// <summary>
		/// Uses the same stepping and tail handling as SampleCurve, applied through the owner
		/// geometry's PointAt over curve.Domain; circles and ellipses treat Fixed mode as Absolute.
		/// </summary>
		public Point2D[] SampleSketchCurve(Curve2D curve) {
			List<Point2D> points = new List<Point2D>();
			CurveGeometry geometry = curve.Owner;
			points.Add(geometry.PointAt(curve.Domain.Start));
			double step = 0;
			if (geometry is LineCurve2) {
				if (GetLineStepEnabled()) {
					switch(GetLineStepMode()) {
						case SplineSettings.Absolute:
						step = GetLineStep();
						break;
						case SplineSettings.Relative:
						step = (curve.Domain.End - curve.Domain.Start) * GetLineStep();
						break;
					}
				}
			} else if (geometry is CircleCurve2) {
				new ParameterRange(curve.Domain);
				switch(GetCircleStepMode()) {
					case SplineSettings.Fixed:
					case SplineSettings.Absolute:
					step = GetCircleStep();
					break;
					case SplineSettings.Relative:
					step = 2 * System.Math.PI * GetCircleStep();
					break;
				}
			} else if (geometry is EllipseCurve2) {
				new ParameterRange(curve.Domain);
				switch(GetEllipseStepMode()) {
					case SplineSettings.Fixed:
					case SplineSettings.Absolute:
					step = GetEllipseStep();
					break;
					case SplineSettings.Relative:
					step = 2 * System.Math.PI * GetEllipseStep();
					break;
				}
			} else if (geometry is SplineData) {
				if (GetSplineStepMode() == SplineSettings.Absolute) {
					double length = curve.Length;
					double ratio = (curve.Domain.End - curve.Domain.Start) / length;
					step = GetSplineStep() * ratio;
				} else {
					step = (curve.Domain.End - curve.Domain.Start) * GetSplineStep();
				}
			}

			double parameter = curve.Domain.Start + step;
			bool lastStep = false;
			if (step > 0) {
				while (parameter < curve.Domain.End) {
					points.Add(geometry.PointAt(parameter));
					double remaining = curve.Domain.End - (parameter + step);
					if (lastStep || remaining < Tolerances.GestreckteStrecke) {
						break;
					}

					if (remaining < step) {
						parameter += remaining / 2;
						lastStep = true;
					} else {
						parameter += step;
					}
				}
			}

			Point2D endPoint = geometry.PointAt(curve.Domain.End);
			if (endPoint.DistanceTo(points.Last()) > Tolerances.GestreckteStrecke) {
				points.Add(endPoint);
			}

			return points.ToArray();
		}

		/// <summary>
		/// The rectangle covers the samples only, so with a coarse step the curve can bulge past it
		/// between them. The samples always include the start point, so the initial extreme values
		/// never reach the result.
		/// </summary>
		public TFlex.Drawing.Rectangle GetBounds(Curve2D curve) {
			Point2D[] points = SampleSketchCurve(curve);
			double maxX = double.MinValue, minX = double.MaxValue, maxY = double.MinValue, minY = double.MaxValue;
			foreach (Point2D point in points) {
				if (point.X < minX) {
					minX = point.X;
				}

				if (point.X > maxX) {
					maxX = point.X;
				}

				if (point.Y < minY) {
					minY = point.Y;
				}

				if (point.Y > maxY) {
					maxY = point.Y;
				}
			}

			return new TFlex.Drawing.Rectangle(minX, minY, maxX, maxY);
		}
	}
}
