/*
 * Builds and queries a rectangle in a sketch plane that encloses a set of model edges. FromEdges
 * finds each edge's extreme points along the plane's X and Y directions and turns their 2D
 * coordinates into a min/max box. Create converts that box into four 3D corners, four bounded side
 * lines and a centre, or returns null when the box is inverted or a side is shorter than 0.0001.
 * The source edges are kept so that ProjectEdgeExtent can later measure the real geometry along
 * any axis. ProjectVertexInterval, IntersectCurveInterval and CreateDecorations use only the four
 * sides, and operator+ merges two quads in the first quad's plane.
 */
using System;
using System.Collections.Generic;

namespace App.Config
{
	//------------------------------------------------------------------------------
	public class BoundingQuad
	{
		/// <summary>
		/// Each side interval runs from 0 to that side's length, measured from the side's starting
		/// corner, so evaluating the side at Start and End gives its two corners.
		/// </summary>
		public TFlex.Model.Model3D.Geometry.BaseInterval GetWtInterval()
		{
			return this.wtInterval;
		}

		public TFlex.Model.Model3D.Geometry.BaseInterval GetTuInterval()
		{
			return this.tuInterval;
		}

		public TFlex.Model.Model3D.Geometry.BaseInterval GetUvInterval()
		{
			return this.uvInterval;
		}

		public TFlex.Model.Model3D.Geometry.BaseInterval GetVwInterval()
		{
			return this.vwInterval;
		}

		/// <summary>
		/// Sides run corner to corner in the order T (minX,maxY), U (maxX,maxY), V (maxX,minY), W
		/// (minX,minY); each line's origin is its first corner and its direction is a unit vector
		/// toward the next corner.
		/// </summary>
		public TFlex.Model.Model3D.Geometry.LineCurve GetTuLine()
		{
			return this.tuLine;
		}

		public TFlex.Model.Model3D.Geometry.LineCurve GetUvLine()
		{
			return this.uvLine;
		}

		public TFlex.Model.Model3D.Geometry.LineCurve GetVwLine()
		{
			return this.vwLine;
		}

		public TFlex.Model.Model3D.Geometry.LineCurve GetWtLine()
		{
			return this.wtLine;
		}

		public TFlex.Model.Model3D.Geometry.Point3D GetCentre()
		{
			// Hands out a new Point3D built from centre, unlike the other getters, which return
			// the stored objects themselves.
			return new TFlex.Model.Model3D.Geometry.Point3D(this.centre);
		}

		public double GetLengthTu()
		{
			// Length of side TU, the extent along the plane's X coordinate; lengthTw is the extent
			// along Y.
			return this.lengthTu;
		}

		public double GetLengthTw()
		{
			return this.lengthTw;
		}

		public Geometry2.SketchPlane GetPlane()
		{
			// The plane whose 2D coordinates all stored corners and box bounds are expressed in.
			return this.plane;
		}
		//---------------------------------------------------------------------------
		public TFlex.Drawing.Point GetMinMaxCorner()
		{
			// Corner T as the 2D point (minX, maxY) in the plane's coordinates.
			return this.minMaxCorner;
		}
		public TFlex.Drawing.Point GetMaxMinCorner()
		{
			// Corner V as the 2D point (maxX, minY) in the plane's coordinates.
			return this.maxMinCorner;
		}
		#region Методы --------------------------------------------------------------
		//---------------------------------------------------------------------------
		public static BoundingQuad operator+(BoundingQuad first, BoundingQuad second)
		{
			// Only the second quad's two stored corners are carried over: each is lifted to 3D in
			// its own plane, projected onto the first plane, and read back as 2D coordinates
			// there.
			TFlex.Drawing.Point projMinMax = first.plane.ToPoint2D(((TFlex.Model.Model3D.Geometry.Plane)first.plane).PointProjection(second.plane.ToPoint3D(second.minMaxCorner)));
			TFlex.Drawing.Point projMaxMin = first.plane.ToPoint2D(((TFlex.Model.Model3D.Geometry.Plane)first.plane).PointProjection(second.plane.ToPoint3D(second.maxMinCorner)));
			// Union of the boxes: the projected (maxX,minY) corner can only widen maxX and minY,
			// the projected (minX,maxY) corner only minX and maxY. Example: first spans x 0..10, y
			// 0..5, second projects to x 8..14, y -2..3, giving x 0..14, y -2..5.
			double maxX = projMaxMin.X > first.maxMinCorner.X ? projMaxMin.X : first.maxMinCorner.X;
			double minY = projMaxMin.Y < first.maxMinCorner.Y ? projMaxMin.Y : first.maxMinCorner.Y;
			double maxY = projMinMax.Y > first.minMaxCorner.Y ? projMinMax.Y : first.minMaxCorner.Y;
			double minX = projMinMax.X < first.minMaxCorner.X ? projMinMax.X : first.minMaxCorner.X;
			// The result keeps the first plane and is null when Create rejects the merged box;
			// then no edges are copied and null is returned.
			BoundingQuad result = BoundingQuad.Create(minX, maxX, minY, maxY, first.GetPlane());
			if (result != null)
			{
				// Both edge lists are appended as they are, so an edge present in both operands
				// appears twice.
				result.edges.AddRange(first.edges);
				result.edges.AddRange(second.edges);
			}
			return result;
		}

		/// <summary>
		/// Source edges read by ProjectEdgeExtent; filled only by FromEdges and operator+. They may
		/// include edge types that FromEdges skipped when sizing the box.
		/// </summary>
		private List<TFlex.Model.Model3D.Geometry.BaseEdge> edges = new List<TFlex.Model.Model3D.Geometry.BaseEdge>();
		/// <summary>
		/// Instances come only from Create, which sets every geometric field before returning one.
		/// </summary>
		private BoundingQuad()
		{
		}

		/// <summary>
		/// Gives the distance from the axis origin to point, negated when point lies behind the
		/// origin along the axis direction. Callers pass points already projected onto the axis, so
		/// the result is the coordinate along it. Example: origin (0,0,0), direction +X, point
		/// (-3,0,0): the dot is -3 and the distance 3, so the result is -3.
		/// </summary>
		private double SignedDistance(TFlex.Model.Model3D.Geometry.BaseAxis axis, TFlex.Model.Model3D.Geometry.BasePoint3D point)
		{
			TFlex.Model.Model3D.Geometry.Direction offset = point - axis.Origin;
			double dot = VectorMath.Dot(new TFlex.Model.Model3D.Geometry.Direction(axis.Direction), offset);
			double distance = axis.Origin.Distance(point);
			if (dot < 0.0)
			{
				distance = distance * -1.0;
			}
			return distance;
		}

		/// <summary>
		/// Measures the rectangle itself along axis. Each side line starts at a different corner,
		/// so the four origins are the four corners, and the smallest and largest signed coordinate
		/// form the interval. Example: corners at x 0 and 10 on an X axis through the origin give
		/// (0, 10).
		/// </summary>
		public TFlex.Model.Model3D.Geometry.BaseInterval ProjectVertexInterval(TFlex.Model.Model3D.Geometry.BaseAxis axis)
		{
			TFlex.Model.Model3D.Geometry.Point3D projTu = axis.PointProjection(this.tuLine.Line.Origin);
			TFlex.Model.Model3D.Geometry.Point3D projUv = axis.PointProjection(this.uvLine.Line.Origin);
			TFlex.Model.Model3D.Geometry.Point3D projVw = axis.PointProjection(this.vwLine.Line.Origin);
			TFlex.Model.Model3D.Geometry.Point3D projWt = axis.PointProjection(this.wtLine.Line.Origin);
			double distTu = this.SignedDistance(axis, projTu);
			double distUv = this.SignedDistance(axis, projUv);
			double distVw = this.SignedDistance(axis, projVw);
			double distWt = this.SignedDistance(axis, projWt);
			// Seeded inverted so that the first corner sets both bounds.
			double min = double.MaxValue;
			double max = double.MinValue;
			if (distTu < min)
			{
				min = distTu;
			}
			if (distTu > max)
			{
				max = distTu;
			}
			if (distUv < min)
			{
				min = distUv;
			}
			if (distUv > max)
			{
				max = distUv;
			}
			if (distVw < min)
			{
				min = distVw;
			}
			if (distVw > max)
			{
				max = distVw;
			}
			if (distWt < min)
			{
				min = distWt;
			}
			if (distWt > max)
			{
				max = distWt;
			}
			return new TFlex.Model.Model3D.Geometry.Interval(min, max);
		}

		/// <summary>
		/// Measures the enclosed edges, not the rectangle, along axis: each edge adds its extreme
		/// points in both directions of the axis as signed coordinates. With no edges, or no
		/// extremes found, the result stays at (double.MaxValue, double.MinValue).
		/// </summary>
		public TFlex.Model.Model3D.Geometry.BaseInterval ProjectEdgeExtent(TFlex.Model.Model3D.Geometry.BaseAxis axis)
		{
			EdgeExtremes extremes = new EdgeExtremes();
			extremes.axis = axis;
			extremes.owner = this;
			extremes.min = double.MaxValue;
			extremes.max = double.MinValue;
			extremes.values = new List<double>();
			// The secondary direction handed to FindExtreme is axis.Direction transformed by a
			// rotation built from the plane normal and 90.0. It must be set before the edges are
			// visited because CollectEdgeExtremes reads it.
			global::Core.AxisRotationMatrix rotation = new global::Core.AxisRotationMatrix((Geometry2.Vector)((TFlex.Model.Model3D.Geometry.Plane)this.plane).Normal, 90.0);
			extremes.perpendicular = (Geometry2.Vector)extremes.axis.Direction * (Geometry2.Matrix)rotation;
			this.edges.ForEach(new Action<TFlex.Model.Model3D.Geometry.BaseEdge>(extremes.CollectEdgeExtremes));
			// Values are all gathered first and reduced afterwards, so min and max must already be
			// seeded above.
			extremes.values.ForEach(new Action<double>(extremes.TrackRange));
			return new TFlex.Model.Model3D.Geometry.Interval(extremes.min, extremes.max);
		}

		/// <summary>
		/// Returns the span of Param2 over all hits of curve with the four sides, each side clipped
		/// to its own interval and curve clipped to interval, which is unbounded when null. Hits
		/// from all sides are pooled, so the order in which sides are tested does not change the
		/// result.
		/// </summary>
		public TFlex.Model.Model3D.Geometry.BaseInterval IntersectCurveInterval(TFlex.Model.Model3D.Geometry.Curve curve, TFlex.Model.Model3D.Geometry.BaseInterval interval = null)
		{
			if (interval == null)
			{
				interval = new TFlex.Model.Model3D.Geometry.BaseInterval(double.MinValue, double.MaxValue);
			}
			double num = double.MaxValue;
			double num2 = double.MinValue;
			// Records whether any side had a hit; without it the seeds would come back as an
			// inverted interval.
			bool flag = false;
			TFlex.Model.Model3D.Geometry.IntersectCurveData intersectCurveData = this.wtLine.IntersectCurve(this.wtInterval, curve, interval, false, null, false, null);
			if (intersectCurveData != null && intersectCurveData.Length > 0U)
			{
				flag = true;
				for (uint num3 = 0U; num3 < intersectCurveData.Length; num3 += 1U)
				{
					if (intersectCurveData[num3].Param2 < num)
					{
						num = intersectCurveData[num3].Param2;
					}
					if (intersectCurveData[num3].Param2 > num2)
					{
						num2 = intersectCurveData[num3].Param2;
					}
				}
			}
			TFlex.Model.Model3D.Geometry.IntersectCurveData intersectCurveData2 = this.tuLine.IntersectCurve(this.tuInterval, curve, interval, false, null, false, null);
			if (intersectCurveData2 != null && intersectCurveData2.Length > 0U)
			{
				flag = true;
				for (uint num3 = 0U; num3 < intersectCurveData2.Length; num3 += 1U)
				{
					if (intersectCurveData2[num3].Param2 < num)
					{
						num = intersectCurveData2[num3].Param2;
					}
					if (intersectCurveData2[num3].Param2 > num2)
					{
						num2 = intersectCurveData2[num3].Param2;
					}
				}
			}
			TFlex.Model.Model3D.Geometry.IntersectCurveData intersectCurveData3 = this.uvLine.IntersectCurve(this.uvInterval, curve, interval, false, null, false, null);
			if (intersectCurveData3 != null && intersectCurveData3.Length > 0U)
			{
				flag = true;
				for (uint num3 = 0U; num3 < intersectCurveData3.Length; num3 += 1U)
				{
					if (intersectCurveData3[num3].Param2 < num)
					{
						num = intersectCurveData3[num3].Param2;
					}
					if (intersectCurveData3[num3].Param2 > num2)
					{
						num2 = intersectCurveData3[num3].Param2;
					}
				}
			}
			TFlex.Model.Model3D.Geometry.IntersectCurveData intersectCurveData4 = this.vwLine.IntersectCurve(this.vwInterval, curve, interval, false, null, false, null);
			if (intersectCurveData4 != null && intersectCurveData4.Length > 0U)
			{
				flag = true;
				for (uint num3 = 0U; num3 < intersectCurveData4.Length; num3 += 1U)
				{
					if (intersectCurveData4[num3].Param2 < num)
					{
						num = intersectCurveData4[num3].Param2;
					}
					if (intersectCurveData4[num3].Param2 > num2)
					{
						num2 = intersectCurveData4[num3].Param2;
					}
				}
			}
			if (flag)
			{
				return new TFlex.Model.Model3D.Geometry.BaseInterval(num, num2);
			}
			// No hit on any side yields the zero-length interval (0, 0), the same value a single
			// hit at parameter 0 would give.
			return new TFlex.Model.Model3D.Geometry.BaseInterval(0.0, 0.0);
		}

		/// <summary>
		/// Turns a 2D box in projectionPlane into the 3D rectangle. Example: minX 0, maxX 10, minY
		/// 0, maxY 5 gives centre (5, 2.5) and corners T (0,5), U (10,5), V (10,0), W (0,0), mapped
		/// to 3D; side intervals and lengths are distances between those 3D corners.
		/// </summary>
		private static BoundingQuad Create(double minX, double maxX, double minY, double maxY, Geometry2.SketchPlane projectionPlane)
		{
			// Sides shorter than this in 3D count as degenerate.
			double tolerance = 0.0001;
			BoundingQuad quad = new BoundingQuad();
			double num2 = minX + (maxX - minX) / 2.0;
			double num3 = minY + (maxY - minY) / 2.0;
			quad.centre = new TFlex.Model.Model3D.Geometry.Point3D(projectionPlane.ToPoint3D(new TFlex.Drawing.Point(num2, num3)));
			// These 2D corners are what operator+ projects when merging.
			quad.minMaxCorner = new TFlex.Drawing.Point(minX, maxY);
			quad.maxMinCorner = new TFlex.Drawing.Point(maxX, minY);
			TFlex.Model.Model3D.Geometry.Point3D cornerT = projectionPlane.ToPoint3D(new TFlex.Drawing.Point(minX, maxY));
			TFlex.Model.Model3D.Geometry.Point3D cornerU = projectionPlane.ToPoint3D(new TFlex.Drawing.Point(maxX, maxY));
			TFlex.Model.Model3D.Geometry.Point3D cornerV = projectionPlane.ToPoint3D(new TFlex.Drawing.Point(maxX, minY));
			TFlex.Model.Model3D.Geometry.Point3D cornerW = projectionPlane.ToPoint3D(new TFlex.Drawing.Point(minX, minY));
			// Rejects inverted boxes, including the MaxValue/MinValue seeds left when FromEdges
			// found no extremes, and boxes with any side below tolerance; callers treat null as no
			// quad.
			if (maxX < minX || maxY < minY || Math.Abs((cornerU - cornerT).Magnitude) < tolerance || Math.Abs((cornerV - cornerU).Magnitude) < tolerance || Math.Abs((cornerW - cornerV).Magnitude) < tolerance || Math.Abs((cornerT - cornerW).Magnitude) < tolerance)
			{
				return null;
			}
			// Each side starts at its corner with a unit direction toward the next, so parameter 0
			// is the start corner and the side length reaches the end corner.
			TFlex.Model.Model3D.Geometry.LineCurve lineCurve = new TFlex.Model.Model3D.Geometry.LineCurve(new TFlex.Model.Model3D.Geometry.Axis(cornerT, (cornerU - cornerT).NormalizedVector()));
			TFlex.Model.Model3D.Geometry.LineCurve lineCurve2 = new TFlex.Model.Model3D.Geometry.LineCurve(new TFlex.Model.Model3D.Geometry.Axis(cornerU, (cornerV - cornerU).NormalizedVector()));
			TFlex.Model.Model3D.Geometry.LineCurve lineCurve3 = new TFlex.Model.Model3D.Geometry.LineCurve(new TFlex.Model.Model3D.Geometry.Axis(cornerV, (cornerW - cornerV).NormalizedVector()));
			TFlex.Model.Model3D.Geometry.LineCurve lineCurve4 = new TFlex.Model.Model3D.Geometry.LineCurve(new TFlex.Model.Model3D.Geometry.Axis(cornerW, (cornerT - cornerW).NormalizedVector()));
			quad.tuLine = lineCurve;
			quad.wtLine = lineCurve4;
			quad.vwLine = lineCurve3;
			quad.uvLine = lineCurve2;
			quad.tuInterval = new TFlex.Model.Model3D.Geometry.Interval(0.0, cornerT.Distance(cornerU));
			quad.uvInterval = new TFlex.Model.Model3D.Geometry.Interval(0.0, cornerU.Distance(cornerV));
			quad.vwInterval = new TFlex.Model.Model3D.Geometry.Interval(0.0, cornerV.Distance(cornerW));
			quad.wtInterval = new TFlex.Model.Model3D.Geometry.Interval(0.0, cornerW.Distance(cornerT));
			quad.lengthTu = cornerT.Distance(cornerU);
			// TW is the same side as WT, traversed from the other end, so lengthTw equals the WT
			// interval length.
			quad.lengthTw = cornerT.Distance(cornerW);
			quad.plane = projectionPlane;
			return quad;
		}

		private void AddEdges(List<TFlex.Model.Model3D.Geometry.BaseEdge> edgeList)
		{
			// Appends every edge in the list, including those FromEdges could not measure.
			edgeList.ForEach(new Action<TFlex.Model.Model3D.Geometry.BaseEdge>(this.AddEdge));
		}

		/// <summary>
		/// Sizes the box from each ModelEdge's extreme points toward +X, +Y, -X and -Y of the
		/// plane, each found with the other plane axis and the normal as further arguments. Edges
		/// of other types and null extremes add nothing. An empty list, or one with no extremes,
		/// leaves the seeds inverted, so Create returns null.
		/// </summary>
		public static BoundingQuad FromEdges(List<TFlex.Model.Model3D.Geometry.BaseEdge> edgeList, Geometry2.SketchPlane projectionPlane)
		{
			double minX = double.MaxValue;
			double minY = double.MaxValue;
			double maxX = double.MinValue;
			double maxY = double.MinValue;
			foreach (TFlex.Model.Model3D.Geometry.BaseEdge baseEdge in edgeList)
			{
				TFlex.Model.Model3D.Geometry.ModelEdge modelEdge = baseEdge as TFlex.Model.Model3D.Geometry.ModelEdge;
				if (modelEdge != null)
				{
					TFlex.Model.Model3D.Geometry.Point3D point3D = modelEdge.FindExtreme(((TFlex.Model.Model3D.Geometry.Plane)projectionPlane).XAxis, projectionPlane.YAxis, ((TFlex.Model.Model3D.Geometry.Plane)projectionPlane).Normal);
					if (point3D != null)
					{
						// Each extreme point is converted to plane coordinates, and both of its
						// coordinates update the box, not only the one it is extreme along.
						TFlex.Drawing.Point point = projectionPlane.ToPoint2D(point3D);
						if (point.X < minX)
						{
							minX = point.X;
						}
						if (point.Y < minY)
						{
							minY = point.Y;
						}
						if (point.X > maxX)
						{
							maxX = point.X;
						}
						if (point.Y > maxY)
						{
							maxY = point.Y;
						}
					}
					TFlex.Model.Model3D.Geometry.Point3D point3D2 = modelEdge.FindExtreme(projectionPlane.YAxis, ((TFlex.Model.Model3D.Geometry.Plane)projectionPlane).XAxis, ((TFlex.Model.Model3D.Geometry.Plane)projectionPlane).Normal);
					if (point3D2 != null)
					{
						TFlex.Drawing.Point point2 = projectionPlane.ToPoint2D(point3D2);
						if (point2.X < minX)
						{
							minX = point2.X;
						}
						if (point2.Y < minY)
						{
							minY = point2.Y;
						}
						if (point2.X > maxX)
						{
							maxX = point2.X;
						}
						if (point2.Y > maxY)
						{
							maxY = point2.Y;
						}
					}
					TFlex.Model.Model3D.Geometry.Point3D point3D3 = modelEdge.FindExtreme(((TFlex.Model.Model3D.Geometry.Plane)projectionPlane).XAxis * -1.0, projectionPlane.YAxis, ((TFlex.Model.Model3D.Geometry.Plane)projectionPlane).Normal);
					if (point3D3 != null)
					{
						TFlex.Drawing.Point point3 = projectionPlane.ToPoint2D(point3D3);
						if (point3.X < minX)
						{
							minX = point3.X;
						}
						if (point3.Y < minY)
						{
							minY = point3.Y;
						}
						if (point3.X > maxX)
						{
							maxX = point3.X;
						}
						if (point3.Y > maxY)
						{
							maxY = point3.Y;
						}
					}
					TFlex.Model.Model3D.Geometry.Point3D point3D4 = modelEdge.FindExtreme(projectionPlane.YAxis * -1.0, ((TFlex.Model.Model3D.Geometry.Plane)projectionPlane).XAxis, ((TFlex.Model.Model3D.Geometry.Plane)projectionPlane).Normal);
					if (point3D4 != null)
					{
						TFlex.Drawing.Point point4 = projectionPlane.ToPoint2D(point3D4);
						if (point4.X < minX)
						{
							minX = point4.X;
						}
						if (point4.Y < minY)
						{
							minY = point4.Y;
						}
						if (point4.X > maxX)
						{
							maxX = point4.X;
						}
						if (point4.Y > maxY)
						{
							maxY = point4.Y;
						}
					}
				}
			}
			// Edges are attached only after Create succeeds; on null the list is dropped and null
			// returned.
			BoundingQuad quad = BoundingQuad.Create(minX, maxX, minY, maxY, projectionPlane);
			if (quad != null)
			{
				quad.AddEdges(edgeList);
			}
			return quad;
		}

		/// <summary>
		/// Builds four purple lines of width 1, one per side, each from Eval at its interval start
		/// to Eval at its end, that is from one corner to the next, in the order TU, UV, VW, WT.
		/// Points are cast to FloatVector for display.
		/// </summary>
		public TFlex.Model.Model3D.Visual.Decoration[] CreateDecorations()
		{
			List<TFlex.Model.Model3D.Visual.Decoration> list = new List<TFlex.Model.Model3D.Visual.Decoration>();
			TFlex.Model.Model3D.Geometry.Point3D startTu = this.tuLine.Eval(this.tuInterval.Start);
			TFlex.Model.Model3D.Geometry.Point3D endTu = this.tuLine.Eval(this.tuInterval.End);
			TFlex.Model.Model3D.Visual.DecorationLine decorationLine = new TFlex.Model.Model3D.Visual.DecorationLine(Localization2.ResourceStrings.aBs(), (TFlex.Model.Model3D.FloatVector)startTu, (TFlex.Model.Model3D.FloatVector)endTu);
			decorationLine.Color = System.Drawing.Color.Purple;
			decorationLine.LineWidth = 1f;
			list.Add(decorationLine);
			TFlex.Model.Model3D.Geometry.Point3D startUv = this.uvLine.Eval(this.uvInterval.Start);
			TFlex.Model.Model3D.Geometry.Point3D endUv = this.uvLine.Eval(this.uvInterval.End);
			TFlex.Model.Model3D.Visual.DecorationLine decorationLine2 = new TFlex.Model.Model3D.Visual.DecorationLine(Localization2.ResourceStrings.aBs(), (TFlex.Model.Model3D.FloatVector)startUv, (TFlex.Model.Model3D.FloatVector)endUv);
			decorationLine2.Color = System.Drawing.Color.Purple;
			decorationLine2.LineWidth = 1f;
			list.Add(decorationLine2);
			TFlex.Model.Model3D.Geometry.Point3D startVw = this.vwLine.Eval(this.vwInterval.Start);
			TFlex.Model.Model3D.Geometry.Point3D endVw = this.vwLine.Eval(this.vwInterval.End);
			TFlex.Model.Model3D.Visual.DecorationLine decorationLine3 = new TFlex.Model.Model3D.Visual.DecorationLine(Localization2.ResourceStrings.aBs(), (TFlex.Model.Model3D.FloatVector)startVw, (TFlex.Model.Model3D.FloatVector)endVw);
			decorationLine3.Color = System.Drawing.Color.Purple;
			decorationLine3.LineWidth = 1f;
			list.Add(decorationLine3);
			TFlex.Model.Model3D.Geometry.Point3D startWt = this.wtLine.Eval(this.wtInterval.Start);
			TFlex.Model.Model3D.Geometry.Point3D endWt = this.wtLine.Eval(this.wtInterval.End);
			TFlex.Model.Model3D.Visual.DecorationLine decorationLine4 = new TFlex.Model.Model3D.Visual.DecorationLine(Localization2.ResourceStrings.aBs(), (TFlex.Model.Model3D.FloatVector)startWt, (TFlex.Model.Model3D.FloatVector)endWt);
			decorationLine4.Color = System.Drawing.Color.Purple;
			decorationLine4.LineWidth = 1f;
			list.Add(decorationLine4);
			return list.ToArray();
		}

		private void AddEdge(TFlex.Model.Model3D.Geometry.BaseEdge edge)
		{
			this.edges.Add(edge);
		}
		#endregion
		//---------------------------------------------------------------------------
		#region Закрытые переменные -------------------------------------------------
		//---------------------------------------------------------------------------
		TFlex.Model.Model3D.Geometry.BaseInterval wtInterval;
		TFlex.Model.Model3D.Geometry.BaseInterval tuInterval;
		TFlex.Model.Model3D.Geometry.BaseInterval uvInterval;
		TFlex.Model.Model3D.Geometry.BaseInterval vwInterval;
		TFlex.Model.Model3D.Geometry.LineCurve tuLine;
		TFlex.Model.Model3D.Geometry.LineCurve uvLine;
		TFlex.Model.Model3D.Geometry.LineCurve vwLine;
		TFlex.Model.Model3D.Geometry.LineCurve wtLine;
		/// <summary>
		/// 3D point at the midpoint of the 2D box, mapped through the plane.
		/// </summary>
		TFlex.Model.Model3D.Geometry.Point3D centre;
		TFlex.Drawing.Point minMaxCorner;
		TFlex.Drawing.Point maxMinCorner;
		double lengthTu;
		double lengthTw;
		/// <summary>
		/// Supplies the normal used by ProjectEdgeExtent and EdgeExtremes, and the coordinates for
		/// the stored corners.
		/// </summary>
		Geometry2.SketchPlane plane;
		#endregion
		//---------------------------------------------------------------------------
		#region Вложенные типы
		private sealed class EdgeExtremes
		{
			/// <summary>
			/// For one edge, finds its extreme point along the axis direction and along the
			/// reversed direction, with perpendicular (reversed too) and the plane normal as
			/// further arguments. Each found point is projected onto the axis and stored as its
			/// signed coordinate. A ModelEdge is handled first; an edge that is neither type adds
			/// nothing, and null extremes are skipped.
			/// </summary>
			internal void CollectEdgeExtremes(TFlex.Model.Model3D.Geometry.BaseEdge edge)
			{
				TFlex.Model.Model3D.Geometry.ModelEdge modelEdge = edge as TFlex.Model.Model3D.Geometry.ModelEdge;
				if (modelEdge != null)
				{
					TFlex.Model.Model3D.Geometry.Point3D point3D = modelEdge.FindExtreme(this.axis.Direction, (TFlex.Model.Model3D.Geometry.Direction)this.perpendicular, ((TFlex.Model.Model3D.Geometry.Plane)this.owner.plane).Normal);
					TFlex.Model.Model3D.Geometry.Point3D oppositeExtreme = modelEdge.FindExtreme(this.axis.Direction * -1.0, (TFlex.Model.Model3D.Geometry.Direction)(this.perpendicular * -1.0), ((TFlex.Model.Model3D.Geometry.Plane)this.owner.plane).Normal);
					if (oppositeExtreme != null)
					{
						TFlex.Model.Model3D.Geometry.Point3D point = this.axis.PointProjection(oppositeExtreme);
						this.values.Add(this.owner.SignedDistance(this.axis, point));
					}
					if (point3D != null)
					{
						TFlex.Model.Model3D.Geometry.Point3D point2 = this.axis.PointProjection(point3D);
						this.values.Add(this.owner.SignedDistance(this.axis, point2));
					}
					return;
				}
				TFlex.Model.Model3D.Geometry.Edge plainEdge = edge as TFlex.Model.Model3D.Geometry.Edge;
				if (plainEdge == null)
				{
					return;
				}
				TFlex.Model.Model3D.Geometry.Point3D point3D2 = plainEdge.FindExtreme(this.axis.Direction, (TFlex.Model.Model3D.Geometry.Direction)this.perpendicular, ((TFlex.Model.Model3D.Geometry.Plane)this.owner.plane).Normal);
				TFlex.Model.Model3D.Geometry.Point3D oppositeExtreme2 = plainEdge.FindExtreme(this.axis.Direction * -1.0, (TFlex.Model.Model3D.Geometry.Direction)(this.perpendicular * -1.0), ((TFlex.Model.Model3D.Geometry.Plane)this.owner.plane).Normal);
				if (oppositeExtreme2 != null)
				{
					TFlex.Model.Model3D.Geometry.Point3D point4 = this.axis.PointProjection(oppositeExtreme2);
					this.values.Add(this.owner.SignedDistance(this.axis, point4));
				}
				if (point3D2 != null)
				{
					TFlex.Model.Model3D.Geometry.Point3D point5 = this.axis.PointProjection(point3D2);
					this.values.Add(this.owner.SignedDistance(this.axis, point5));
				}
			}

			internal void TrackRange(double value)
			{
				// Folds one value into min and max; relies on them being seeded with
				// double.MaxValue and double.MinValue.
				if (value < this.min)
				{
					this.min = value;
				}
				if (value > this.max)
				{
					this.max = value;
				}
			}

			/// <summary>
			/// Set by ProjectEdgeExtent before CollectEdgeExtremes and TrackRange run as delegates;
			/// owner supplies the plane normal and SignedDistance.
			/// </summary>
			public TFlex.Model.Model3D.Geometry.BaseAxis axis;

			public Geometry2.Vector perpendicular;

			public BoundingQuad owner;

			public double min;

			public double max;

			/// <summary>
			/// Up to two coordinates per edge, the reversed-direction extreme first and then the
			/// forward one.
			/// </summary>
			public List<double> values;
		}
		#endregion ---------------------------------------------------------------
	}
}
