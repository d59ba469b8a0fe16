using a;
using App.Config;
using App.Fragments;

using System;
using System.Collections.Generic;
using System.Linq;

using TFlex.Model;
using TFlex.Model.Model3D.Geometry;

namespace App.Controls
{
	/// <summary>
	/// Base class for line and arc edges. It gives end points, directions and axis intersections
	/// shared by both kinds.
	/// </summary>
	public abstract class GeometryEntity
	{
		public enum EndpointMatch
		{
			/// same line
			Direct = 0,
			/// inverse line
			Crossed = 1,
			/// no similar
			None = 2
		}

		// начальная точка
		public abstract BasePoint3D StartPoint { get; set; }
		public abstract BasePoint3D EndPoint { get; set; }

		// направление в начальной точке
		public abstract Direction StartDirection { get; }
		// направление в конечной точке
		public abstract Direction EndDirection { get; }

		public abstract Direction StartDirectionOf();
		public abstract Direction EndDirectionOf();

		// получить направление в конкретной точке 
		// (для дуги уточнить направление движения по часовой или против часовой)
		public abstract Direction DirectionFromPoint(BasePoint3D pt);

		public abstract BasePoint3D IntersectWith(GeometryEntity other);

		public abstract void Reverse();

		public abstract double ArcLength();

		public abstract double SweepAngleValue();

		public abstract double RadiusValue();

		#region Accessors

		/// <summary>
		/// Set separately from Reverse, and IsSameGeometry compares it for arcs.
		/// </summary>
		private bool _вылет = false;
		public bool IsReversed
		{
			get { return _вылет; }
			set { _вылет = value; }
		}

		private int _ContourPosition = 0;
		public int Index
		{
			get { return _ContourPosition; }
			set { _ContourPosition = value; }
		}

		public Direction ComputeDirection
		{
			get
			{
				if (EndPoint == null || StartPoint == null)
				{
					return null;
				}
				else
				{
					// The chord from start to end, so for an arc this is not the tangent.
					return new Direction((EndPoint - StartPoint));
				}
			}
		}

		public Axis ComputeAxis
		{
			get
			{
				if (StartPoint == null || ComputeDirection == null)
				{
					return null;
				}
				return new Axis(StartPoint, ComputeDirection);
			}
		}

		public Direction ComputeNormalizedDirection()
		{
			if (ComputeDirection == null)
			{
				return null;
			}
			return DirectionUtil.Normalize(ComputeDirection);
		}

		public Axis ComputeAxisFromNormal()
		{
			if (StartPoint == null || ComputeDirection == null)
			{
				return null;
			}
			return new Axis(StartPoint, ComputeNormalizedDirection());
		}
		#endregion


		/// <summary>
		/// Пересечение осей
		/// </summary>
		/// <param name="itis1"></param>
		/// <param name="itis2"></param>
		/// <returns></returns>
		public static LineEdge LineIntersect(GeometryEntity itis1, GeometryEntity itis2)
		{
			return LineIntersect(itis1.ComputeAxisFromNormal(), itis2.ComputeAxisFromNormal());
		}
		// возвращает пересечения без учета границ. т.е. простое пересечение осей
		public static LineEdge LineIntersect(Axis axis1, Axis axis2)
		{
			// Tolerance on 1 - cos² of the angle between the axes.
			double koff_delta_d = 0.00001;

			BaseDirection n1 = axis1.Direction.NormalizedVector();
			BaseDirection n2 = axis2.Direction.NormalizedVector();
			Direction delta = new Direction(axis1.Origin - axis2.Origin);

			double n1_dot_n2 = n1 * n2;
			double n1_dot_d = n1 * delta;
			double n2_dot_d = n2 * delta;

			// Equals sin² of the angle between the unit directions; the branch below runs only
			// when this is at least 1e-5, meaning the axes are not nearly parallel.
			double n1_cross_n2_qsqr = (1 - n1_dot_n2 * n1_dot_n2);
			if (n1_cross_n2_qsqr >= koff_delta_d)
			{
				// Nearest-point parameters for the two axes. delta is the full offset between the
				// origins, so s and t are scaled by the true distance.
				double s = (n1_dot_n2 * n2_dot_d - n1_dot_d) / n1_cross_n2_qsqr;
				double t = (n2_dot_d - n1_dot_n2 * n1_dot_d) / n1_cross_n2_qsqr;
				return new LineEdge((axis1.Origin + (n1 * s)), (axis2.Origin + (n2 * t)));
			}
			return null;
		}
		// возвращает пересечения без учета границ. т.е. простое пересечение осей
		// on_data - в какую сторону дожно смотреть пересечение
		public static LineEdge LineIntersect(GeometryEntity itis1, GeometryEntity itis2, LineEdge on_data)
		{
			// Line axes run from start to end. For an arc, the first entity uses the tangent at
			// its end point and the second uses the tangent at its start point.
			if (itis1 is LineEdge && itis2 is LineEdge)
			{
				return LineIntersect(itis1.ComputeAxisFromNormal(), itis2.ComputeAxisFromNormal(), on_data.ComputeDirection);
			}
			else
			if (itis1 is ArcEdge && itis2 is ArcEdge)
			{
				Direction a1_dir = (itis1 as ArcEdge).EndDirectionOf();
				Direction a2_dir = (itis2 as ArcEdge).StartDirectionOf();
				Axis axis1 = new Axis(itis1.EndPoint, a1_dir);
				Axis axis2 = new Axis(itis2.StartPoint, a2_dir);
				return LineIntersect(axis1, axis2, on_data.ComputeDirection);
			}
			else if (itis1 is ArcEdge && itis2 is LineEdge)
			{
				Direction a1_dir = (itis1 as ArcEdge).EndDirectionOf();
				Axis axis1 = new Axis(itis1.EndPoint, a1_dir);
				return LineIntersect(axis1, itis2.ComputeAxisFromNormal(), on_data.ComputeDirection);
			}
			else
			{
				Direction a2_dir = (itis2 as ArcEdge).StartDirectionOf();
				Axis axis2 = new Axis(itis2.StartPoint, a2_dir);
				return LineIntersect(itis1.ComputeAxisFromNormal(), axis2, on_data.ComputeDirection);
			}
		}

		/// <summary>
		/// Пересекает две оси с дополнительным направлением
		/// </summary>
		/// <param name="axis1"></param>
		/// <param name="axis2"></param>
		/// <param name="vector"></param>
		/// <returns></returns>
		public static LineEdge LineIntersect(Axis axis1, Axis axis2, BaseDirection vector)
		{
			double koff_delta_d = 0.0001;

			BaseDirection d1 = axis1.Direction.NormalizedVector();
			BaseDirection d2 = axis2.Direction.NormalizedVector();
			BasePoint3D M1 = axis1.Origin;
			BasePoint3D M2 = axis2.Origin;
			//вычисление векторных произведений 
			Direction n1 = d1.CrossProduct(vector).NormalizedVector();
			Direction n2 = d2.CrossProduct(vector).NormalizedVector();
			if (n1 != null && n2 != null && n1.Magnitude > koff_delta_d && n2.Magnitude > koff_delta_d)
			{
				Plane Z1 = new Plane(M1, n1, n1.MakeOrtho());
				Plane Z2 = new Plane(M2, n2, n2.MakeOrtho());

				// Each axis is cut by the plane that holds the other axis and the vector. The
				// result runs from the point on axis1 to the point on axis2.
				Point3D X = Z2.LineIntersection(axis1);
				Point3D Y = Z1.LineIntersection(axis2);

				if (X != null && Y != null)
				{
					return new LineEdge(X, Y);
				}
			}
			return null;
		}

		#region вычисление длины отрезка или дуги 

		public double DistanceToEntity()
		{
			// Straight distance between the end points, so for an arc it is the chord and not the
			// arc length.
			return VectorMath.Distance(StartPoint, EndPoint);
		}

		#endregion

		#region вертикальность

		public bool IsVertical()
		{
			if (VectorMath.IsParallel(
									new Direction(0, 0, 1),
									this.ComputeDirection
				))
			{
				return true;
			}
			return false;
		}

		#endregion

		#region ==

		/// <summary>
		/// Equal when the end points match within 1e-5, in the same order. Arcs must also have the
		/// same Index and IsReversed.
		/// </summary>
		public bool IsSameGeometry(GeometryEntity eq)
		{
			if (this is LineEdge && eq is ArcEdge)
				return false;
			if (this is ArcEdge && eq is LineEdge)
				return false;
			if (DirectionUtil.Distance(StartPoint, eq.StartPoint) > 0.00001)
				return false;
			if (DirectionUtil.Distance(EndPoint, eq.EndPoint) > 0.00001)
				return false;

			if (this is ArcEdge && eq is ArcEdge)
			{
				ArcEdge a1 = this as ArcEdge;
				ArcEdge a2 = eq as ArcEdge;
				if (a2.Index != a1.Index)
					return false;

				if (a2.IsReversed != a1.IsReversed)
					return false;
			}

			return true;
		}

		public EndpointMatch CompareEndpoints(GeometryEntity eq)
		{
			// Direct wins when both orders match, for example when start and end are the same
			// point.
			if (DirectionUtil.Distance(StartPoint, eq.StartPoint) < 0.00001 && DirectionUtil.Distance(EndPoint, eq.EndPoint) < 0.00001)
				return EndpointMatch.Direct;
			if (DirectionUtil.Distance(StartPoint, eq.EndPoint) < 0.00001 && DirectionUtil.Distance(EndPoint, eq.StartPoint) < 0.00001)
				return EndpointMatch.Crossed;
			return EndpointMatch.None;
		}

		#region получение совпадающей точки

		/// список точек без учета возможных границ кривой
		/// 
		/// получить ближайшую точку из списка 
		///  с учетом границ кривой
		internal BasePoint3D GetNearPoint(List<BasePoint3D> points, BasePoint3D to, BaseCurve curve, BaseInterval interval)
		{
			BasePoint3D result = null; ;

			if (points != null && to != null)
			{
				BasePoint3D probject = null;
				double estmin = double.MaxValue;
				double esprior = double.MaxValue;

				if (points.Count > 0)
				{
					result = points.First();
					estmin = DirectionUtil.Distance(result, to);
				}

				// On a tie within 1e-5 the later point wins and the earlier one is kept in
				// probject as the runner-up.
				for (int i = 1; i < points.Count; i++)
				{
					BasePoint3D e_probject = points[i];
					double estimat = DirectionUtil.Distance(e_probject, to);
					if (estimat < estmin || Math.Abs(estimat - estmin) < 0.00001)
					{
						probject = result;
						esprior = estmin;

						result = e_probject;
						estmin = estimat;
					}
				}

				// если точки равны, то ближайшая - должна лежать в границах кривой
				if (Math.Abs(esprior - estmin) < 0.00001)
				{
					try
					{
						double par = curve.Parameterize(result);
						double prior_par = curve.Parameterize(probject);
						if (interval.Start < prior_par && prior_par < interval.End)
						{
							if (interval.Start < par && par < interval.End)
							{

							}
							else
								result = probject;
						}
					}
					catch { }
				}
			}

			return result;
		}
		#endregion

		#endregion
	}
}
