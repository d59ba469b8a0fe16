using System;
using System.Collections.Generic;
using System.Linq;
using C;
using TFlex.Model;
using TFlex.Model.Model3D.Geometry;
using App.Config;
using App.Geometry.Contracts;
using Geometry;
using App.Fragments;
using c;
using App.Ranges;

namespace Fragments
{
	/// <summary>
	/// Профиль на основе 3D-линии
	/// </summary>
	public partial class CurveSampler : IOperationBody
	{
		/// <summary>
		/// Кривая, задающая базовую траекторию профиля
		/// </summary>
		public Curve Curve()
		{
			return curve;
		}

		private Curve curve;

		/// <summary>
		/// Вектора разреза
		/// </summary>
		public IDimensionSet Solution()
		{
			return solution;
		}

		private IDimensionSet solution = new App.Fragments.ParameterSet();

		/// <summary>
		/// Список векторов
		/// </summary>
		private List<Point2D> paramPoints = new();

		/// <summary>
		/// Область определения кривой, на которой расположены вектора разреза профиля
		/// </summary>
		private BaseInterval interval;

		/// <summary>
		/// Точка на кривой, к котрой производится привязка профиля
		/// </summary>
		private BasePoint3D anchorPoint;

		/// <summary>
		/// Список векторов профиля
		/// </summary>
		private List<Axis2> samples = new();

		/// <summary>
		/// Модель профиля
		/// </summary>
		private ModelObject model;

		/// <summary>
		/// Область определения кривой без учета укорочения
		/// </summary>
		private BaseInterval range;

		/// <summary>
		/// Угол смещения профиля
		/// </summary>
		private double offset;

		/// <summary>
		/// Ось выдавливания
		/// </summary>
		private CoordinateSystem placement;

		/// <summary>
		/// Смещение начальной точки
		/// </summary>
		private BasePoint3D origin;

		/// <summary>
		/// Координатная система 3D-площадки выдавливания
		/// </summary>
		private readonly ProfileType category;

		/// <summary>
		/// Угол смещения профиля
		/// </summary>
		public double Offset()
		{
			return offset;
		}

		/// <summary>
		/// Угол смещения профиля
		/// </summary>
		public void Offset(double value)
		{
			offset = value;
		}

		/// <summary>
		/// Ось выдавливания
		/// </summary>
		public CoordinateSystem Placement()
		{
			return placement;
		}

		/// <summary>
		/// Ось выдавливания
		/// </summary>
		public void Placement(CoordinateSystem value)
		{
			placement = value;
		}

		/// <summary>
		/// Список векторов
		/// </summary>
		public Axis2[] Vertices()
		{
			return samples.ToArray();
		}

		/// <summary>
		/// Смещение начальной точки
		/// </summary>
		public BasePoint3D Origin()
		{
			return origin;
		}

		/// <summary>
		/// Смещение начальной точки
		/// </summary>
		public void Origin(BasePoint3D value)
		{
			origin = value;
		}

		/// <summary>
		/// Координатная система 3D-площадки выдавливания
		/// </summary>
		public ProfileType Category()
		{
			return category;
		}

		/// <summary>
		/// Модель профиля
		/// </summary>
		public ModelObject Source()
		{
			return model;
		}

		/// <summary>
		/// Базовый вектор профиля
		/// Локальная система координат профиля в центре выдавливания, совмещенная с рег. векторами
		/// </summary>
		public Axis2 Primary()
		{
			return primary;
		}
		private Axis2 primary;

		/// <summary>
		/// Базовый вектор профиля
		/// Локальная система координат профиля в центре выдавливания, совмещенная с рег. векторами
		/// </summary>
		private void SetPrimary(Axis2 value)
		{
			primary = value;
		}

		/// <summary>
		/// Область определения кривой без учета укорочения
		/// </summary>
		public BaseInterval Range()
		{
			return range;
		}

		/// <summary>
		/// Вектор профиля, совмещенный с базовой линией кривой
		/// </summary>
		public Axis2 EndSample()
		{
			return endSample;
		}
		private Axis2 endSample;

		/// <summary>
		/// Вектор профиля, совмещенный с базовой линией кривой
		/// </summary>
		private void SetEndSample(Axis2 value)
		{
			endSample = value;
		}

		/// <summary>
		/// Интервал определения кривой
		/// </summary>
		public BaseInterval TrimRange()
		{
			return trimRange;
		}
		private BaseInterval trimRange;

		/// <summary>
		/// Интервал определения кривой
		/// </summary>
		private void SetTrimRange(BaseInterval value)
		{
			trimRange = value;
		}

		/// <summary>
		/// Тип профиля
		/// </summary>
		public ParameterKind Type()
		{
			// Numeric is the fallback, so a curve that is neither a line nor a circle reports
			// Numeric.
			var kind = ParameterKind.Numeric;
			if (curve is BaseLineCurve) {
				kind = ParameterKind.Textual;
			} else if (curve is BaseCircleCurve) {
				kind = ParameterKind.Boolean;
			}
			return kind;
		}

		/// <summary>
		/// Конструктор
		/// </summary>
		/// <param name="modelObject">Модель профиля</param>
		/// <param name="points">Названия векторов разреза</param>
		/// <param name="baseCurve">Кривая</param>
		/// <param name="curveInterval">Интервал определения кривой без учета укорочения</param>
		/// <param name="axis">Ось выдавливания</param>
		/// <param name="startPoint">Смещение начальной точки</param>
		public CurveSampler(ModelObject modelObject, IEnumerable<Point2D> points, Curve baseCurve, BaseInterval curveInterval, CoordinateSystem axis, BasePoint3D startPoint = null)
		{
			model = modelObject;
			paramPoints.AddRange(points);

			curve = baseCurve;
			interval = curveInterval;

			Placement(axis);
			anchorPoint = startPoint;

			// Builds the end sample and trim range from the raw curve before the sample list is
			// filled, since Origin below reads EndSample().
			BuildSamples(baseCurve, curveInterval, startPoint);
			// The sample list is recreated so any samples left over from the build step are
			// dropped and only the vectors paired with the cut points remain.
			samples = new();
			samples.AddRange(EnumeratePoints());

			// With a start point the origin is that point as handled by the end sample; without
			// one the end sample's own C() value is used.
			if (startPoint != null) {
				Origin(EndSample().Project(startPoint));
			} else {
				Origin(EndSample().StartPoint());
			}
		}

		/// <summary>
		/// Builds the axis of the curve over the given interval: it becomes the base vector and the end sample, the
		/// interval the uncut range and the trim range. A curve that is neither a line nor a circle gives no axis.
		/// </summary>
		private void BuildSamples(Curve baseCurve, BaseInterval curveInterval, BasePoint3D startPoint)
		{
			Axis2 axis = null;
			if (baseCurve is BaseLineCurve line) {
				axis = new Axis2(line.Line);
			} else if (baseCurve is BaseCircleCurve circle) {
				axis = new CircleSampler(circle);
			}
			if (axis == null) {
				return;
			}
			axis.Interval = new Interval(curveInterval.Start, curveInterval.End);
			range = new Interval(curveInterval.Start, curveInterval.End);
			SetTrimRange(new Interval(curveInterval.Start, curveInterval.End));
			SetPrimary(axis.Copy());
			SetEndSample(axis);
		}

		/// <summary>
		/// Список векторов профиля
		/// </summary>
		public IEnumerable<Axis2> EnumeratePoints()
		{
			var points = new List<Axis2>();
			foreach (var pair in GetPairs()) {
				points.Add(pair.Key);
			}
			return points;
		}

		/// <summary>
		/// Привязка векторов профиля к векторам разреза
		/// </summary>
		public List<KeyValuePair<Axis2, Axis2>> GetPairs()
		{
			var pairs = new List<KeyValuePair<Axis2, Axis2>>();
			// Pairs are rebuilt on every call from the cut points, the reference sample and the
			// current placement, so changing Placement changes the result.
			pairs.AddRange(OperationRegistry.BuildBoundaryEdges(paramPoints, GetReferencePoint(), Placement()));
			return pairs;
		}

		/// <summary>
		/// Базовый вектор профиля
		/// </summary>
		public Axis2 GetReferencePoint()
		{
			// The reference parameter sits at the center of the interval, e.g. an
			// interval of 0 to 8 gives 4.
			var parameter = this.interval.Start + ((this.interval.End - this.interval.Start) / 2);
			var point = Curve().Eval(parameter);
			if (Curve() is LineCurve) {
				var line = Curve() as LineCurve;
				// For a line the sample keeps the line direction at the middle point.
				return new Axis2(new Axis2((Point3D)point, line.Line.Direction));
			}
			if (Curve() is CircleCurve) {
				var circle = Curve() as CircleCurve;
				// For a circle the new curve keeps radius, center and normal, and its start
				// direction points from the center to the middle point, so the sample begins
				// there.
				return new CircleSampler(new CircleCurve(circle.Radius, new Point3D(circle.Center), new Direction(circle.Normal), ((BaseDirection)((BasePoint3D)point - circle.Center)).NormalizedVector()));
			}
			// Returns null for any other curve type, and callers that dereference the sample then
			// fail.
			return null;
		}

		/// <summary>
		/// Определяет пересечение вектора с гранями с учетом нормализации грани
		/// </summary>
		/// <param name="planes">Грани модели для определения пересечения</param>
		/// <param name="indent">Отступ от позиции вектора, используемый для определения пересечения</param>
		/// <param name="style">Тип пересечения</param>
		public PlanarDimension FindClosestPlane(IReadOnlyCollection<BasePlane> planes, double indent, JointStyle style)
		{
			// Line and circle curves use different search rules; any other curve gives null.
			if (Curve() is BaseLineCurve) {
				return FindClosestLinePlane(planes, indent, style);
			}
			if (Curve() is BaseCircleCurve) {
				return FindClosestCirclePlane(planes, indent, style);
			}
			return null;
		}

		/// <summary>
		/// Определяет пересечение вектора с гранью с учетом нормализации грани
		/// </summary>
		/// <param name="plane">Грани модели для определения пересечения</param>
		/// <param name="style">Тип пересечения</param>
		/// <param name="indent">Отступ от позиции вектора, используемый для определения пересечения</param>
		/// <param name="indentPoint">Точка включения отступа</param>
		public PlanarDimension FindClosestToPlane(BasePlane plane, JointStyle style, double indent, BasePoint3D indentPoint = null)
		{
			if (Curve() is BaseLineCurve) {
				// A single plane on a line goes through the list search so the same distance rules
				// apply.
				return FindClosestPlane(new List<BasePlane> { plane }.AsReadOnly(), indent, style);
			}
			if (Curve() is BaseCircleCurve) {
				return FindCircleMate(plane, style, indent, indentPoint);
			}
			return null;
		}

		/// <summary>
		/// Смещает начальную точку контура до точки в базовом векторе
		/// </summary>
		/// <param name="sample">Точка вектора смещения</param>
		public CurvePointCollection ProjectSample(Axis2 sample)
		{
			return MateBuilder.CollectEdgeMates(this, sample);
		}

		public void UpdateFeature(bool normalize = false)
		{
		}

		/// <summary>
		/// Проекция на плоскость
		/// </summary>
		/// <param name="plane">Плоскость проекции</param>
		/// <param name="position">Позиционирование проекции</param>
		public NotchKind ApplyToPlane(BasePlane plane, double position = 0)
		{
			if (Curve() is BaseLineCurve) {
				// On success the solution set is replaced by the mate's owner before the range is
				// clipped to the mate origin.
				var mate = MateBuilder.ComputePlaneMate(plane, anchorPoint, Placement().DirectionX, Placement().DirectionY, solution, 0);
				if (mate != null) {
					solution = mate.Owner();
					ShiftStartTo(mate.Origin());
					return mate.Mode();
				}
				// Chamfered is the result when no mate is found or the curve type is unsupported.
				return NotchKind.Chamfered;
			} else if (Curve() is BaseCircleCurve) {
				// The circle is searched in both directions with no indent, measured from the
				// plane origin.
				var hit = FindClosestToPlane(plane, JointStyle.Sealed, 0, plane.Origin);
				if (hit != null) {
					var kind = ApplyPlaneHit(hit, 0);
					// The range is only clipped for kinds other than Chamfered and Rounded.
					if (kind != NotchKind.Chamfered && kind != NotchKind.Rounded) {
						ShiftStartTo(plane.Origin);
					}
					return kind;
				}
				return NotchKind.Chamfered;
			}
			return NotchKind.Chamfered;
		}

		public NotchKind ApplyPlaneHit(PlanarDimension hit, double position = 0)
		{
			// Replaces the solution set only when a mate comes back; otherwise it is left as is.
			var mate = MateBuilder.ComputeCurveMate(hit, solution);
			if (mate != null) {
				solution = mate.Owner();
				return mate.Mode();
			}
			return NotchKind.Chamfered;
		}

		/// <summary>
		/// Копирует базовый вектор
		/// </summary>
		/// <param name="point">Точка копирования</param>
		public CircleSampler CreateCircularSample(BasePoint3D point = null)
		{
			var sample = GetReferencePoint();
			// Only a circular reference sample can be copied; a line sample gives null.
			if (sample.Kind == CurveKind2.Circle) {
				var circle = sample as CircleSampler;
				if (point != null) {
					// The new start direction points from the center to the point as handled by
					// the sample, so the copy begins at that point.
					var direction = ((BaseDirection)((BasePoint3D)((Axis2)circle).Project(point) - circle.Origin)).NormalizedVector();
					circle = new CircleSampler(new CircleCurve(circle.Radius, new Point3D(circle.Origin), new Direction(circle.Direction), direction));
				}
				return circle;
			}
			return null;
		}

		/// <summary>
		/// Определяет пересечения с плоскостями с учетом плоскостей и с явным заданием направления проекции
		/// </summary>
		/// <param name="planes">Плоскости</param>
		/// <param name="indent">Отступ от позиции базового вектора, используемый для определения пересечения</param>
		/// <param name="style">Направление проекции</param>
		private PlanarDimension FindClosestLinePlane(IReadOnlyCollection<BasePlane> planes, double indent, JointStyle style)
		{
			var sample = GetReferencePoint();
			var best = double.MaxValue;
			PlanarDimension result = null;
			BasePlane bestPlane = null;
			CurvePoint bestPoint = null;
			foreach (BasePlane plane in planes) {
				var points = sample.IntersectPlane(plane);
				// Only the first intersection of each plane is taken into account.
				if (points != null && points.Length > 0) {
					var distance = sample.ParameterAt((BasePoint3D)points[0]);
					// Plain keeps planes at a non-negative signed distance, Reinforced those at a
					// non-positive one, and Sealed takes either side by absolute distance. The
					// nearest wins; on a tie the first plane seen is kept.
					if (style == JointStyle.Plain && distance >= 0) {
						if (distance < best) {
							bestPlane = plane;
							best = distance;
							bestPoint = points[0];
						}
					} else if (style == JointStyle.Reinforced && distance <= 0) {
						distance = Math.Abs(distance);
						if (distance < best) {
							bestPlane = plane;
							best = distance;
							bestPoint = points[0];
						}
					} else if (style == JointStyle.Sealed) {
						distance = Math.Abs(distance);
						if (distance < Math.Abs(best)) {
							bestPlane = plane;
							best = distance;
							bestPoint = points[0];
						}
					}
				}
			}

			// Null when no plane is hit on the requested side.
			if (bestPoint != null) {
				result = new PlanarDimension(style, null, sample, bestPoint, bestPlane);
			}
			return result;
		}

		/// <summary>
		/// Определяет пересечения с плоскостями с учетом плоскостей и с явным заданием направления проекции
		/// </summary>
		/// <param name="planes">Плоскости</param>
		/// <param name="indent">Отступ от позиции базового вектора, используемый для определения пересечения</param>
		/// <param name="style">Направление проекции</param>
		private PlanarDimension FindClosestCirclePlane(IReadOnlyCollection<BasePlane> planes, double indent, JointStyle style)
		{
			PlanarDimension nearest = null;
			double best = double.MaxValue;
			// Only Sealed is handled for circles; other styles always give null.
			if (style == JointStyle.Sealed) {
				var forward = new List<PlanarDimension>();
				var backward = new List<PlanarDimension>();
				foreach (BasePlane plane in planes) {
					var hit = FindClosestToPlane(plane, JointStyle.Sealed, indent);
					if (hit != null) {
						if (hit.GetMode() == JointStyle.Plain) {
							forward.Add(hit);
						}
						else if (hit.GetMode() == JointStyle.Reinforced) {
							backward.Add(hit);
						}
					}
				}
				// Forward hits are checked before backward ones under the same strict comparison,
				// so on a tie the forward hit wins.
				forward.ForEach(candidate => {
					if (candidate.GetParameter() < best) {
						best = candidate.GetParameter();
						nearest = candidate;
					}
				});
				backward.ForEach(candidate => {
					if (candidate.GetParameter() < best) {
						best = candidate.GetParameter();
						nearest = candidate;
					}
				});
			}
			return nearest;
		}

		/// <summary>
		/// Определяет пересечения с плоскостями с учетом плоскостей и с явным заданием направления проекции
		/// </summary>
		/// <param name="plane">Плоскость</param>
		/// <param name="style">Направление проекции</param>
		/// <param name="indent">Отступ от позиции базового вектора, используемый для определения пересечения</param>
		/// <param name="indentPoint">Точка включения отступа</param>
		private PlanarDimension FindCircleMate(BasePlane plane, JointStyle style, double indent, BasePoint3D indentPoint = null)
		{
			return MateBuilder.FindMateByType(this, plane, style, indent, indentPoint);
		}

		/// <summary>
		/// Проекция на плоскость по нормали базового вектора
		/// </summary>
		/// <param name="plane">Плоскость проекции</param>
		/// <param name="position">Позиционирование проекции</param>
		private AngularDimension ProjectAlongNormal(BasePlane plane, double position)
		{
			var dimension = default(AngularDimension);
			var circle = CreateCircularSample(anchorPoint);
			var nearest = default(CurvePoint);
			var bestAngle = double.MaxValue;
			// A nonzero position moves the plane along its normal toward the anchor point side: if
			// the anchor-to-origin direction has a non-negative dot product with the normal, the
			// plane moves against the normal.
			if (position != 0) {
				var side = new Direction(((BaseDirection)((plane.Origin - anchorPoint))).NormalizedVector()) * plane.Normal;
				var normal = plane.Normal;
				if (side >= 0) {
					normal = normal * -1;
				}
				plane = new Plane((Point3D)(plane.Origin + (normal * position)), plane.Normal, plane.XAxis);
			}
			// Reversing the circle normal makes the angle search run the other way from the
			// against-normal variant.
			circle = new CircleSampler(new CircleCurve(circle.Radius, new Point3D(circle.Origin), circle.Direction * -1, new Direction(circle.XDirection)));
			foreach (CurvePoint point in ((Axis2)circle).IntersectPlane(plane)) {
				// Point intersections are skipped.
				if (point.Side != EdgeSide.Point) {
					var angle = ((Axis2)circle).ParameterAt(point.Point);
					// Wraps negative angles into the positive range, e.g. -pi/2 becomes 3pi/2.
					for (; angle < 0; angle += (2 * Math.PI)) {
					}
					// The smallest positive angle wins, so a hit at exactly the sample start is
					// ignored.
					if (angle > 0 && bestAngle > angle) {
						nearest = point;
						bestAngle = angle;
					}
				}
			}
			if (nearest != null) {
				IDimensionSet parameters = new App.Fragments.ParameterSet();
				var axis = ((Axis2)circle).AxisAt(nearest.Point);
				var tangent = ((Axis2)circle).NormalAt(nearest.Point);
				var definition = MateBuilder.ComputeLineMate(nearest.Point, new Direction(axis.Direction), new Direction(tangent), plane, parameters, 0);
				nearest = new CurvePoint(nearest.Point, tangent, circle.Direction, axis.Direction);
				dimension = new AngularDimension(definition, JointStyle.Plain, circle, nearest, plane);
			}
			return dimension;
		}

		/// <summary>
		/// Проекция на плоскость против нормали базового вектора
		/// </summary>
		/// <param name="plane">Плоскость проекции</param>
		/// <param name="position">Позиционирование проекции</param>
		private AngularDimension ProjectAgainstNormal(BasePlane plane, double position)
		{
			var dimension = default(AngularDimension);
			var circle = CreateCircularSample(anchorPoint);
			var nearest = default(CurvePoint);
			var bestAngle = double.MaxValue;
			// Moves the plane the same way as in the along-normal projection.
			if (position != 0) {
				var side = new Direction(((BaseDirection)((plane.Origin - anchorPoint))).NormalizedVector()) * plane.Normal;
				var normal = plane.Normal;
				if (side >= 0) {
					normal = normal * -1;
				}
				plane = new Plane((Point3D)(plane.Origin + (normal * position)), plane.Normal, plane.XAxis);
			}
			foreach (CurvePoint point in ((Axis2)circle).IntersectPlane(plane)) {
				if (point.Side != EdgeSide.Point) {
					var angle = ((Axis2)circle).ParameterAt(point.Point);
					for (; angle < 0; angle += (2 * Math.PI)) {
					}
					if (angle > 0 && bestAngle > angle) {
						nearest = point;
						bestAngle = angle;
					}
				}
			}
			if (nearest != null) {
				IDimensionSet parameters = new App.Fragments.ParameterSet();
				var axis = ((Axis2)circle).AxisAt(nearest.Point);
				var tangent = ((Axis2)circle).NormalAt(nearest.Point);
				var definition = MateBuilder.ComputeLineMate(nearest.Point, new Direction(axis.Direction), new Direction(tangent), plane, parameters, 0);
				nearest = new CurvePoint(nearest.Point, tangent, circle.Direction, axis.Direction);
				dimension = new AngularDimension(definition, JointStyle.Reinforced, circle, nearest, plane);
			}
			return dimension;
		}

		/// <summary>
		/// Смещает начальную точку линии до точки напротив базового вектора
		/// </summary>
		/// <param name="point">Точка вектора смещения</param>
		private void ShiftStartTo(BasePoint3D point)
		{
			BaseInterval current = range;
			// Without an uncut range there is nothing to clip.
			if (current == null) {
				return;
			}
			Axis2 sample = this.Primary();
			// The range changes only when the clip returns a result; a failed clip keeps the
			// current range.
			if (sample.Kind == CurveKind2.Line) {
				var lineRange = MateBuilder.ClipIntervalToPoint(sample, current, point);
				if (lineRange != null) {
					range = lineRange;
				}
			} else if (sample.Kind == CurveKind2.Circle) {
				var circleRange = MateBuilder.ClipCircleIntervalToPoint(sample as CircleSampler, current, point);
				if (circleRange != null) {
					range = circleRange;
				}
			}
		}

		/// <summary>
		/// A profile along a 3D line has no face geometry of its own: as for a section fragment, a face gives none.
		/// </summary>
		public INotchSurface ExtractFaceGeometry(BaseFace face, bool checkBounds = true, double tolerance = 0.0)
		{
			return null;
		}

		/// <summary>
		/// Faces are not searched for a mate here, as in OperationBase.
		/// </summary>
		public PlanarDimension FindClosestToFace(BaseFace face, JointStyle style)
		{
			return null;
		}
	}
}
