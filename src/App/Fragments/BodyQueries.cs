/*
 * Wraps one body to answer point queries: the extreme point for three directions, and the points
 * where a curve meets the body's faces within an interval.
 */
using App.Controls;
using App.Model.Processing;

using System.Collections.Generic;


using TFlex.Model;
using TFlex.Model.Model2D;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;

namespace App.Fragments
{
	#region class Surfaces
	[System.Reflection.Obfuscation(Exclude = false)]
	public class BodyQueries : IPointSolver
	{
		private BaseBody _body;

		public Point3D FindExtremePoint(BaseDirection direction_x, BaseDirection direction_y, BaseDirection direction_z)
		{
			return _body.FindExtreme(direction_x, direction_y, direction_z);
		}

		// определить ближайшую точку пересечения грани с кривой
		public Point3D[] IntersectCurve(BaseCurve curve, BaseInterval interval)
		{
			List<Point3D> points = new List<Point3D>();
			foreach (var item in _body.Faces)
			{
				// Each face's surface is intersected on its own and the hits are gathered in face
				// order, so a point on an edge shared by faces may appear more than once; an empty
				// array means no hit.
				IntersectCurveSurfaceData result = ((BaseFace)item).Surface.IntersectCurve(curve, interval, false);
				if (result != null)
				{
					if (result.Length > 0)
					{
						for (uint i = 0; i < result.Length; i++)
						{
							points.Add(new Point3D(result[i].Coord));
						}
					}
				}
			}

			return points.ToArray();
		}

		public BodyQueries(BaseBody body)
		{
			_body = body;
		}
	}
	#endregion
}
