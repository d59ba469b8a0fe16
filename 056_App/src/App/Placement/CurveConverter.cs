using System;
using System.Collections.Generic;
using System.Reflection;
using b;
using Geometry;
using c;
using C;
// The curve API this file reads is 032's: its line, circle and ellipse curves and Geometry2's segment.
using LineData = Core.Line;
using ArcEntity = Core.Circle;
using EllipseData = Core.Ellipse;
using Segment2 = Geometry2.Segment2;
namespace App.Placement
{
	[Obfuscation(Exclude = false)]
	public class CurveConverter : GeometryConverterBase
	{
		private static CurveConverter instance;

		private List<Type> supportedTypes = new List<Type>()
		{
			typeof(Curve2)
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

		// Преобразовываем объект типа Curve2 в базовый внутренний объект контуров
		public object Convert(object source)
		{
			var curve = source as Curve2;

			ProfileSegment result = null;
			if (curve != null)
			{
				// The curve's own start and end parameters become the segment range for every
				// curve kind.
				var range = new AngleRange(curve.C().Start, curve.C().End);
				if (curve.A().A() == CurveKind.Line)
				{
					result = new LineSegment(ToSegment(curve.A() as LineData), range);
				}
				else if (curve.A().A() == CurveKind.Arc)
				{
					result = new ArcSegment(ToArc(curve.A() as ArcEntity), range);
				}

				// This is a separate if rather than else-if; it can only match when neither
				// earlier branch did.
				if (curve.A().A() == CurveKind.Ellipse)
				{
					result = new EllipseCurve(ToEllipse(curve.A() as EllipseData), range);
				}
			}

			// An unsupported curve kind or a null source leaves result null, and this call then
			// throws.
			result.A(source);
			// The source type name is stored as the segment's name.
			result.A(source.GetType().Name);
			return result;
		}

		private Segment2 ToSegment(LineData line)
		{
			// Определеяем координаты первой точки
			var startX = line.B().A();
			var startY = line.B().a();
			var start = new Point2D(startX, startY);

			// Определеяем координаты второй точки
			var endX = line.b().A();
			var endY = line.b().a();
			var end = new Point2D(endX, endY);

			var result = new Segment2(start, end);
			return result;
		}

		private Arc ToArc(ArcEntity arc)
		{
			// Определяем радиус окружности
			var radius = arc.C();

			// Определеяем центр
			var centerX = arc.B().A();
			var centerY = arc.B().a();
			var center = new Point2D(centerX, centerY);

			// Определяем геометрию окружности
			var result = new Arc(radius, center);
			return result;
		}

		private Ellipse ToEllipse(EllipseData ellipse)
		{

			// Определеяем центр
			var centerData = ellipse.B();
			var centerX = centerData.A();
			var centerY = centerData.a();
			var center = new Point2D(centerX, centerY);

			// Определеяем координаты первой точки
			var scaled = center.c() * ellipse.C();
			var firstAxis = scaled;
			{
				var secondX = ellipse.b().A();
				var secondY = ellipse.b().a();
				// Определеяем координаты второй точки
				var secondAxis = new Point2D(secondX, secondY);
				// Определяем геометрию бесконечного эллипса
				var result = new Ellipse(center, firstAxis, secondAxis);
				return result;
			}
		}
	}
}
