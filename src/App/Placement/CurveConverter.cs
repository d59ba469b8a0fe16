using System;
using System.Collections.Generic;
using System.Reflection;
using b;
using Geometry;
using c;
using C;
// The curve API this file reads is 032's: a bounded curve (Curve2D) over its line, circle and ellipse curves, and Geometry2's segment.
using LineData = Core.LineCurve2;
using ArcEntity = Core.CircleCurve2;
using EllipseData = Core.EllipseCurve2;
using CurveKind = Core.CurveKind;
using Segment2 = Geometry2.Segment2;
namespace App.Placement
{
	[Obfuscation(Exclude = false)]
	public class CurveConverter : GeometryConverterBase
	{
		private static CurveConverter instance;

		private List<Type> supportedTypes = new List<Type>()
		{
			typeof(Curve2D)
		};

		private CurveConverter()
		{
		}

		public static CurveConverter Instance()
		{
			if (instance == null)
			{
				instance = new CurveConverter();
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

		// Преобразовываем объект типа Curve2D в базовый внутренний объект контуров
		public object Convert(object source)
		{
			var curve = source as Curve2D;

			ProfileSegment result = null;
			if (curve != null)
			{
				// The curve's own start and end parameters become the segment range for every
				// curve kind.
				var range = new AngleRange(curve.Domain.Start, curve.Domain.End);
				if (curve.Owner.Kind() == CurveKind.Line)
				{
					result = new LineSegment(ToSegment(curve.Owner as LineData), range);
				}
				else if (curve.Owner.Kind() == CurveKind.Circle)
				{
					result = new ArcSegment(ToArc(curve.Owner as ArcEntity), range);
				}

				// This is a separate if rather than else-if; it can only match when neither
				// earlier branch did.
				if (curve.Owner.Kind() == CurveKind.Ellipse)
				{
					result = new EllipseCurve(ToEllipse(curve.Owner as EllipseData), range);
				}
			}

			// An unsupported curve kind or a null source leaves result null, which is returned as
			// it is.
			if (result != null)
			{
				result.Source = source;
				// The source type name is stored as the segment's name.
				result.Name = source.GetType().Name;
			}

			return result;
		}

		private Segment2 ToSegment(LineData line)
		{
			// Определеяем координаты первой точки
			var startX = line.Start.X;
			var startY = line.Start.Y;
			var start = new Point2D(startX, startY);

			// Определеяем координаты второй точки
			// The line's second defining point, at parameter 1.
			var endX = line.PointAt(1d).X;
			var endY = line.PointAt(1d).Y;
			var end = new Point2D(endX, endY);

			var result = new Segment2(start, end);
			return result;
		}

		private Arc ToArc(ArcEntity arc)
		{
			// Определяем радиус окружности
			var radius = arc.Radius;

			// Определеяем центр
			var centerX = arc.Center.X;
			var centerY = arc.Center.Y;
			var center = new Point2D(centerX, centerY);

			// Определяем геометрию окружности
			var result = new Arc(radius, center);
			return result;
		}

		private Ellipse ToEllipse(EllipseData ellipse)
		{

			// Определеяем центр
			var centerData = ellipse.Center;
			var centerX = centerData.X;
			var centerY = centerData.Y;
			var center = new Point2D(centerX, centerY);

			// Определеяем координаты первой точки
			// The minor semi-axis: the major one turned a quarter counterclockwise, scaled by the ratio.
			var scaled = ellipse.MajorAxis.Perpendicular() * ellipse.Ratio;
			var firstAxis = scaled;
			{
				var secondX = ellipse.MajorAxis.X;
				var secondY = ellipse.MajorAxis.Y;
				// Определеяем координаты второй точки
				var secondAxis = new Vector2D(secondX, secondY);
				// Определяем геометрию бесконечного эллипса (the major axis first, so the curve's parameters hold)
				var result = new Ellipse(secondAxis, firstAxis, center);
				return result;
			}
		}
	}
}
