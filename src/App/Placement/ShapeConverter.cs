using System;
using System.Collections.Generic;
using b;
using Geometry;
using c;
using C;
using TFlex.Model;
using TFlex.Model.Model2D;

namespace App.Placement
{
	using System.Reflection;

	[Obfuscation(Exclude = false)]
	public class ShapeConverter : GeometryConverterBase
	{
		private static ShapeConverter instance;

		private List<Type> supportedTypes = new List<Type>()
		{
			typeof(LineGeometry),
			typeof(CircleGeometry),
			typeof(CircleArcGeometry),
			typeof(Outline),
			typeof(EllipseArcGeometry),
			typeof(EllipseGeometry)
		};

		private ShapeConverter()
		{
		}

		/// <summary>
		/// The lazy creation has no locking, so two threads calling first can each build an
		/// instance.
		/// </summary>
		public static ShapeConverter Instance()
		{
			if (instance == null)
			{
				instance = new ShapeConverter();
			}

			return instance;
		}

		public Type TargetType()
		{
			return typeof(ProfileSegment);
		}

		Type global::Geometry.ITypedValue.ValueType() => TargetType();

		bool global::Geometry.ITypedValue.IsCompatible(Type type) => CanConvert(type);

		object global::Geometry.ITypedValue.Cast(object value) => Convert(value);

		/// <summary>
		/// A type counts as supported when it is one of the listed geometry types or derives from
		/// one.
		/// </summary>
		public bool CanConvert(Type type)
		{
			var result = false;
			foreach (Type supported in supportedTypes)
			{
				if (supported.IsAssignableFrom(type))
				{
					result = true;
					break;
				}
			}

			return result;
		}

		// Преобразовываем объект типа Outline или LineGeometry в базовый внутренний объект контуров
		public object Convert(object source)
		{
			ProfileSegment result = null;
			var outline = source as Outline;
			if (outline != null)
			{
				result = ConvertOutline(outline);
			}
			else
			{
				var line = source as LineGeometry;
				if (line != null)
				{
					result = ConvertLine(line);
				}
				else
				{
					var circleArc = source as CircleArcGeometry;
					if (circleArc != null)
					{
						result = ConvertCircleArc(circleArc);
					}
					else
					{
						var circle = source as CircleGeometry;
						if (circle != null)
						{
							result = ConvertCircle(circle);
						}
						else
						{
							var ellipseArc = source as EllipseArcGeometry;
							if (ellipseArc != null)
							{
								result = ConvertEllipseArc(ellipseArc);
							}
							else
							{
								var ellipse = source as EllipseGeometry;
								if (ellipse != null)
								{
									result = ConvertEllipse(ellipse);
								}
							}
						}
					}
				}
			}

			// The source object is attached to the segment; unsupported input returns null without
			// this step.
			if (result != null)
			{
				result.Source = source;
			}

			return result;
		}

		private EllipseCurve ConvertEllipseArc(EllipseArcGeometry geometry, double scale = 1d)
		{
			// Преобразовываем объект класса EllipseArcGeometry в объект контура с геометрией эллипсной дуги

			// Определеяем центр эллипса
			var center = new Point2D(geometry.CenterX, geometry.CenterY);

			// Определеяем координаты первой точки
			var firstPoint = new Point2D(geometry.X1, geometry.Y1);

			// Определеяем координаты второй точки
			var secondPoint = new Point2D(geometry.X2, geometry.Y2);

			// Определеяем координаты относительно центра и с поправочим коэффициентом
			var firstAxis = (firstPoint - center) * (1 / scale);
			var secondAxis = (secondPoint - center) * (1 / scale);
			center = center * (1 / scale);

			// Определяем геометрию эллипса (с поданными на вход коэффициентами)
			var ellipse = new Ellipse(firstAxis, secondAxis, center);

			// Определяем интервал
			var range = new AngleRange(
				ellipse.ParameterAt(new Point2D(geometry.StartX, geometry.StartY) * (1 / scale)),
				ellipse.ParameterAt(new Point2D(geometry.EndX, geometry.EndY) * (1 / scale))
			);

			// Создаём объект класса EllipseCurve - прообраза контура, содержащего геометрию бесконечного эллипса и интервала параметра эллипса
			var result = new EllipseCurve(ellipse, range);
			return result;
		}

		private EllipseCurve ConvertEllipse(EllipseGeometry geometry, double scale = 1d)
		{
			// Определеяем центр эллипса
			var center = new Point2D(geometry.CenterX, geometry.CenterY);

			// Определеяем координаты первой точки
			var firstPoint = new Point2D(geometry.X1, geometry.Y1);

			// Определеяем координаты второй точки
			var secondPoint = new Point2D(geometry.X2, geometry.Y2);

			// Определеяем координаты относительно центра и с поправочим коэффициентом
			var firstAxis = (firstPoint - center) * (1 / scale);
			var secondAxis = (secondPoint - center) * (1 / scale);
			center = center * (1 / scale);

			// Определяем геометрию эллипса (с поданными на вход коэффициентами)
			var ellipse = new Ellipse(firstAxis, secondAxis, center);

			// Определяем интервал
			var range = new AngleRange(
				0.0,
				2.0 * Math.PI
			);

			// Создаём объект класса EllipseCurve - прообраза контура, содержащего геометрию бесконечного эллипса и интервала параметра эллипса
			var result = new EllipseCurve(ellipse, range);
			return result;
		}

		private ArcSegment ConvertCircle(CircleGeometry geometry, double scale = 1d)
		{
			// Определеяем центр
			var center = new Point2D(geometry.CenterX, geometry.CenterY) * (1 / scale);

			//Определяем геометрию окружности (на основе поданных на вход коэффициентов)
			var arc = new Arc(geometry.Radius / scale, center);

			// Определяем интервал
			var range = new AngleRange(0.0, 2.0 * Math.PI);

			// Создаём объект класса ArcSegment - прообраза контура, содержащего геометрию окружности и интервала угла поворота окружности
			var result = new ArcSegment(arc, range);
			return result;
		}

		private ArcSegment ConvertCircleArc(CircleArcGeometry geometry, double scale = 1d)
		{
			// Определеяем центр
			var start = new Point2D(geometry.StartX, geometry.StartY) * (1 / scale);
			var end = new Point2D(geometry.EndX, geometry.EndY) * (1 / scale);
			var center = new Point2D(geometry.CenterX, geometry.CenterY) * (1 / scale);

			// Определяем геометрию окружности
			var arc = new Arc(geometry.Radius / scale, center, start - center);

			// Определяем интервал
			var endAngle = arc.AngleOf(end);
			var range = new AngleRange(0.0, endAngle);

			// Создаём объект класса ArcSegment - прообраза контура, содержащего геометрию дуги и интервала угла поворота дуги
			var result = new ArcSegment(arc, range);
			return result;
		}

		private LineSegment ConvertLine(LineGeometry geometry, double scale = 1d)
		{
			var start = new Point2D(geometry.X1, geometry.Y1) * (1 / scale);
			var end = new Point2D(geometry.X2, geometry.Y2) * (1 / scale);

			// Создаём объект класса LineSegment - прообраза контура, содержащего геометрию линии и интервала параметра линии
			var result = new LineSegment(start, end);
			return result;
		}

		private ProfileSegment ConvertOutline(Outline outline)
		{
			// Отдельная функция для контуров

			ProfileSegment result = null;
			// Scale stays 1 unless the outline is a projection outline whose projection and scale
			// are both present.
			var scale = 1.0;
			var projectionOutline = outline as TFlex.Model.Model3D.ProjectionOutline;
			var scaledOutline = projectionOutline;
			if (projectionOutline != null)
			{
				if (scaledOutline.Projection != null)
				{
					if (scaledOutline.Projection.Scale != null)
					{
						scale = scaledOutline.Projection.Scale.Value;
					}
				}
			}

			var displayName = ((ModelObject) outline).DisplayName;
			// Outlines of any other geometry type return null and get no name.
			if (outline.GeometryType == ObjectGeometryType.Line)
			{
				var lineGeometry = outline.Geometry;
				var line = lineGeometry as LineGeometry;
				result = ConvertLine(line, scale);
			}
			else if (outline.GeometryType == ObjectGeometryType.CircleArc)
			{
				var circleArcGeometry = outline.Geometry;
				var circleArc = circleArcGeometry as CircleArcGeometry;
				result = ConvertCircleArc(circleArc, scale);
			}
			else if (outline.GeometryType == ObjectGeometryType.Circle)
			{
				var circleGeometry = outline.Geometry;
				var circle = circleGeometry as CircleGeometry;
				result = ConvertCircle(circle, scale);
			}
			else if (outline.GeometryType == ObjectGeometryType.EllipseArc)
			{
				var ellipseArcGeometry = outline.Geometry;
				var ellipseArc = ellipseArcGeometry as EllipseArcGeometry;
				result = ConvertEllipseArc(ellipseArc, scale);
			}
			else if (outline.GeometryType == ObjectGeometryType.Ellipse)
			{
				var ellipseGeometry = outline.Geometry;
				var ellipse = ellipseGeometry as EllipseGeometry;
				result = ConvertEllipse(ellipse, scale);
			}

			if (result != null)
			{
				// The outline's display name is stored on the result.
				result.Name = displayName;
			}

			return result;
		}
	}
}
