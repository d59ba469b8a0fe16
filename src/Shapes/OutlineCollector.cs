/*
 * Profile builder that accepts drawing outlines, filters them by geometry type and turns them into
 * profile pieces. Lines, circular arcs and elliptic arcs are handed to the base builder through
 * Add. Full circles and ellipses become closed contours that are kept aside and appended to the
 * collection the base CreateOutlines returns. Both CreateOutlines overloads follow the same order:
 * collect, build, then append.
 */
#pragma warning disable
using TFlex.Model.Model2D;
using System.Collections.Generic;
using Geometry;
using Geometry2;
using TFlex.Drawing;
using SegmentOutline = Shapes.SegmentOutline;
using Vector2D = Geometry2.Vector2D;
using Contour = Geometry2.Contour;

namespace Shapes
{
	public class OutlineCollector : ProfileBuilder
	{
		private List<Outline> outlines = new List<Outline>();

		public bool TryAddOutline(Outline outline)
		{
			bool result = false;
			// Rejects an outline whose ObjectId is already held, one with no geometry, and any
			// geometry type not converted below. Elliptic geometry is accepted only with the
			// matching outline class, so the casts in CollectContours find their types.
			if (outlines.Find((Outline o) => o.ObjectId == outline.ObjectId) == null && outline.Geometry != null && (outline.Geometry is LineGeometry || outline.Geometry is CircleArcGeometry || outline.Geometry is CircleGeometry || (outline.Geometry is EllipseArcGeometry && outline is EllipseArcOutline) || (outline.Geometry is EllipseGeometry && (outline is EllipseOutline || outline is TwoPointEllipseOutline))))
			{
				outlines.Add(outline);
				result = true;
			}
			return result;
		}

		private void CollectContours(List<Contour> contours)
		{
			// Runs over the outlines in the order they were added. Open pieces go to the builder
			// and closed ones to the given list.
			outlines.ForEach(delegate(Outline obj)
			{
				if (obj.Geometry is LineGeometry)
				{
					LineGeometry lineGeometry = obj.Geometry as LineGeometry;
					SegmentOutline value = new SegmentOutline(new Vector2D(lineGeometry.X1, lineGeometry.Y1), new Vector2D(lineGeometry.X2, lineGeometry.Y2));
					Add(value);
				}
				else if (obj.Geometry is CircleArcGeometry)
				{
					CircleArcGeometry circleArcGeometry = obj.Geometry as CircleArcGeometry;
					Arc value2 = new Arc(new Point(circleArcGeometry.StartX, circleArcGeometry.StartY), new Point(circleArcGeometry.EndX, circleArcGeometry.EndY), new Point(circleArcGeometry.CenterX, circleArcGeometry.CenterY));
					Add(value2);
				}
				else if (obj.Geometry is CircleGeometry)
				{
					CircleGeometry circleGeometry = obj.Geometry as CircleGeometry;
					CircleSegment item = new CircleSegment(new Point(circleGeometry.CenterX, circleGeometry.CenterY), circleGeometry.Radius);
					contours.Add(item);
				}
				else if (obj.Geometry is EllipseArcGeometry)
				{
					if (obj is EllipseArcOutline)
					{
						EllipseArcOutline ellipseArcOutline = obj as EllipseArcOutline;
						EllipseArcGeometry ellipseArcGeometry = ellipseArcOutline.ModelGeometry as EllipseArcGeometry;
						Point point = new Point(ellipseArcGeometry.StartX, ellipseArcGeometry.EndY);
						Point x = new Point(ellipseArcGeometry.X1, ellipseArcGeometry.Y1);
						Point y = new Point(ellipseArcGeometry.X2, ellipseArcGeometry.Y2);
						Point v = new Point(ellipseArcGeometry.StartX, ellipseArcGeometry.StartY);
						Point w = new Point(ellipseArcGeometry.EndX, ellipseArcGeometry.EndY);
						// The last constructor argument is the start point when it differs from
						// both x and y; otherwise it is the end point, if that passes the same
						// test.
						if (Vector2D.DistanceBetween(x, v) > 0.0 && Vector2D.DistanceBetween(y, v) > 0.0)
						{
							point = v;
						}
						else if (Vector2D.DistanceBetween(x, w) > 0.0 && Vector2D.DistanceBetween(y, w) > 0.0)
						{
							point = w;
						}
						EllipseArcElement value3 = new EllipseArcElement(new Point(ellipseArcGeometry.CenterX, ellipseArcGeometry.CenterY), x, y, v, w, point);
						Add(value3);
					}
				}
				else if (obj.Geometry is EllipseGeometry)
				{
					if (obj is EllipseOutline)
					{
						EllipseOutline ellipseOutline = obj as EllipseOutline;
						// Built from the center node, the axis node and the minor radius value.
						CircleElement item2 = new CircleElement(new Point2D(ellipseOutline.Center.AbsX, ellipseOutline.Center.AbsY), new Point2D(ellipseOutline.Axis.AbsX, ellipseOutline.Axis.AbsY), ellipseOutline.MinorRadius.Value);
						contours.Add(item2);
					}
					else if (obj is TwoPointEllipseOutline)
					{
						TwoPointEllipseOutline twoPointEllipseOutline = obj as TwoPointEllipseOutline;
						// The center is the midpoint of the start and end nodes, so nodes (0,0)
						// and (4,2) give (2,1). The start node is passed as the second point.
						double nx = twoPointEllipseOutline.StartNode.AbsX + (twoPointEllipseOutline.EndNode.AbsX - twoPointEllipseOutline.StartNode.AbsX) / 2.0;
						double ny = twoPointEllipseOutline.StartNode.AbsY + (twoPointEllipseOutline.EndNode.AbsY - twoPointEllipseOutline.StartNode.AbsY) / 2.0;
						CircleElement item3 = new CircleElement(new Point2D(nx, ny), new Point2D(twoPointEllipseOutline.StartNode.AbsX, twoPointEllipseOutline.StartNode.AbsY), twoPointEllipseOutline.Radius);
						contours.Add(item3);
					}
				}
			});
		}

		public override ProfileCollection CreateOutlines()
		{
			List<Contour> list = new List<Contour>();
			// Contours are collected first, so every Add call is made before the base build runs.
			CollectContours(list);
			ProfileCollection collection = base.CreateOutlines();
			// Closed contours are added after the base result, so they follow the built profiles
			// in the collection.
			list.ForEach(delegate(Contour x)
			{
				collection.Add(x);
			});
			return collection;
		}

		public override T CreateOutlines<T>()
		{
			List<Contour> list = new List<Contour>();
			CollectContours(list);
			T collection = base.CreateOutlines<T>();
			list.ForEach(delegate(Contour x)
			{
				collection.Add(x);
			});
			return collection;
		}
	}
}
