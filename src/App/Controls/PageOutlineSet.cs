/*
 * Holds the outlines of one drawing page and exposes them as an enumerable set. The outlines can
 * come from a page, from a page looked up by display name, from a projection filtered by a default
 * OutlineFilter, or from a caller's list. The page and projection sources are iterator methods, so
 * every enumeration queries the document or projection again. ToSelection, ForEachOutline and
 * GetBoundRect consume the sequence. SelectWithinProjection keeps circles, and ellipses with equal
 * semi-axes, whose center and radius agree with a shape's dimensions within the sampler's circle
 * step.
 */
namespace App.Controls
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using App.Placement;
    using global::Geometry;
    using JetBrains.Annotations;
    using TFlex.Drawing;
    using TFlex.Model;
    using TFlex.Model.Model2D;
    using TFlex.Model.Model3D;
    using a;

    public class PageOutlineSet : IEnumerable<Outline>
    {
        /// <summary>
        /// Stays null when no source was found. Both enumerators then yield an empty sequence.
        /// </summary>
        [CanBeNull]
        private IEnumerable<Outline> outlines;

        /// <summary>
        /// <see cref="Page"/> выбранного чертежа
        /// </summary>
        [CanBeNull]
        public Page Page()
        {
            return page;
        }

        private void Page([CanBeNull] Page value)
        {
            page = value;
        }

        private Page page;

        /// <summary>
        /// Only GetProjectionOutlines uses this filter. It is initialized before any constructor
        /// body runs, so it is ready when that iterator is first enumerated.
        /// </summary>
        [NotNull] private OutlineFilter filter = new OutlineFilter();

        /// <summary>
        /// Получение всех <c>Outline</c> чертежа
        /// </summary>
        public PageOutlineSet([NotNull] Page page)
        {
            this.outlines = this.GetPageOutlines(page);
            this.Page(page);
        }

        /// <summary>
        /// Получение всех <c>Outline</c> страницы чертежа с заданным именем
        /// </summary>
        /// <param name="drawingName">имя чертежа</param>
        /// <param name="document">2D-документ</param>
        public PageOutlineSet([NotNull] string drawingName, [NotNull] Document document)
        {
            // The first page whose display name matches, ignoring case under the current culture,
            // is used. If none matches, outlines and Page both stay null and the set enumerates as
            // empty.
            foreach (var page in document.GetPages())
            {
                if (string.Compare(page.DisplayName, drawingName, StringComparison.CurrentCultureIgnoreCase) == 0)
                {
                    this.outlines = this.GetPageOutlines(page);
                    this.Page(page);
                    return;
                }
            }
        }

        /// <summary>
        /// Получение линий проекции, удовлетворяющих фильтру
        /// </summary>
        /// <param name="projection">проекция</param>
        public PageOutlineSet([NotNull] Projection projection)
        {
            this.outlines = this.GetProjectionOutlines(projection);
            this.Page(projection.Page);
        }

        /// <summary>
        /// Набор из заданных линий чертежа
        /// </summary>
        /// <param name="lines">контуры чертежа</param>
        public PageOutlineSet(IList<Outline> lines)
        {
            // A null or empty list leaves the set empty with no page. Otherwise the lines are
            // copied with ToList, so later changes to the caller's list do not affect this set.
            // The page is taken from the first line.
            if (lines == null || lines.Count == 0)
            {
                return;
            }
            this.outlines = lines.ToList();
            this.Page(lines.First().Page);
        }

        [NotNull]
        public IEnumerator<Outline> GetEnumerator()
        {
            if (this.outlines == null)
            {
                return Enumerable.Empty<Outline>().GetEnumerator();
            }
            return this.outlines.GetEnumerator();
        }

        /// <summary>
        /// Все линии набора, собранные в <see cref="ContourBuilder"/>
        /// </summary>
        [NotNull]
        public virtual ContourBuilder ToSelection()
        {
            // Each outline in the set is added to a new builder from the factory, in enumeration
            // order.
            ContourBuilder curvilinearCurves = ContourBuilderFactory.Create();
            foreach (var curvilinearCurve in this)
            {
                curvilinearCurves.Add(curvilinearCurve);
            }
            return curvilinearCurves;
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            if (this.outlines == null)
            {
                return Enumerable.Empty<Outline>().GetEnumerator();
            }
            var enumerator = this.outlines.GetEnumerator();
            return enumerator;
        }

        [NotNull]
        private IEnumerable<Outline> GetPageOutlines([NotNull] Page page)
        {
            // The document's outlines are filtered by reference identity with the page. Outlines
            // on other pages of the same document are skipped.
            foreach (var outline in page.Document.GetOutlines())
            {
                if (ReferenceEquals(outline.Page, page))
                {
                    yield return outline;
                }
            }
        }

        [NotNull]
        private IEnumerable<Outline> GetProjectionOutlines([NotNull] Projection projection)
        {
            // Each projection outline is kept only if the default filter accepts it.
            foreach (ProjectionOutline projectionOutline in new ProjectionOutlineArray(projection))
            {
                if (!this.filter.Matches(projectionOutline))
                {
                    continue;
                }
                yield return projectionOutline;
            }
        }

        /// <summary>
        /// A null action is ignored. Otherwise the action runs on every outline in enumeration
        /// order.
        /// </summary>
        public void ForEachOutline(Action<Outline> action)
        {
            if (action == null)
            {
                return;
            }
            foreach (var outline in this)
            {
                action(outline);
            }
        }

        /// <summary>Возвращает прямоугольник, описывающий все фигуры с минимально возможной площадью.</summary>
        /// <returns>Прямоугольник, описывающий все фигуры с минимально возможной площадью.</returns>
        public TFlex.Drawing.Rectangle GetBoundRect()
        {
            // The extremes start at the opposite ends of the double range, so the first outline
            // replaces all four. With no outlines, the result has left and bottom at
            // double.MaxValue and right and top at double.MinValue. For example, bounds (0,0,10,5)
            // and (-2,1,4,8) give (-2,0,10,8).
            var minLeft = double.MaxValue;
            var minBottom = double.MaxValue;
            var maxRight = double.MinValue;
            var maxTop = double.MinValue;
            foreach (var outline in this)
            {
                var boundRect = outline.BoundRect;
                if (boundRect.Left < minLeft)
                {
                    minLeft = boundRect.Left;
                }
                if (boundRect.Top > maxTop)
                {
                    maxTop = boundRect.Top;
                }
                if (boundRect.Right > maxRight)
                {
                    maxRight = boundRect.Right;
                }
                if (boundRect.Bottom < minBottom)
                {
                    minBottom = boundRect.Bottom;
                }
            }
            return new TFlex.Drawing.Rectangle(minLeft, minBottom, maxRight, maxTop);
        }


        /// <summary>
        /// Возвращает окружности, эллипсы и их дуги, центр и радиус которых
        /// совпадают с размерами сечения с заданной точностью.
        /// Эллипсы учитываются только при равных полуосях.
        /// </summary>
        /// <param name="lineBandZone">размеры сечения</param>
        /// <param name="projection">проекция</param>
        /// <param name="tolerance">параметры точности</param>
        public IEnumerable<Outline> SelectWithinProjection(
            IShapeDimensions lineBandZone, Projection projection, GeometryTools.CurveSampler tolerance = null)
        {
            var result = new List<Outline>();
            // Only circles, circle arcs, ellipses and elliptical arcs are considered. Each is sent
            // to the helper for its kind, and the helper replaces a null tolerance with the
            // default sampler.
            foreach (var proj in this.Where(o => o.GeometryType == ObjectGeometryType.Circle ||
                                                 o.GeometryType == ObjectGeometryType.CircleArc ||
                                                 o.GeometryType == ObjectGeometryType.Ellipse ||
                                                 o.GeometryType == ObjectGeometryType.EllipseArc))
            {
                if (proj.GeometryType == ObjectGeometryType.Circle || proj.GeometryType == ObjectGeometryType.CircleArc)
                {
                    // The projection's bounding-rectangle center is passed through as
                    // coordsMainPoint. The match itself compares the curve's center with the
                    // shape's own measures.
                    if (this.IsMatchingCircle(proj, lineBandZone, new Point2D(projection.BoundRect.Center.X, projection.BoundRect.Center.Y), tolerance))
                    {
                        result.Add(proj);
                    }
                }
                else if (proj.GeometryType == ObjectGeometryType.Ellipse ||
                         proj.GeometryType == ObjectGeometryType.EllipseArc)
                {
                    if (this.IsMatchingEllipse(proj, lineBandZone, new Point2D(projection.BoundRect.Center.X, projection.BoundRect.Center.Y), tolerance))
                    {
                        result.Add(proj);
                    }
                }
            }
            return result;
        }

        private bool IsMatchingCircle([NotNull] Outline proj, [NotNull] IShapeDimensions lineBandZone, [NotNull] Point2D coordsMainPoint,
            [CanBeNull] GeometryTools.CurveSampler tolerance)
        {
            // NaN marks a value that was not read. If the geometry cast yields nothing usable, the
            // method returns false.
            var modelPlaneSegmentReading = false;
            var centerX = double.NaN;
            var centerY = double.NaN;
            var radius = double.NaN;
            if (proj.GeometryType == ObjectGeometryType.Circle)
            {
                var circle = proj.Geometry as CircleGeometry;
                centerX = circle.CenterX;
                centerY = circle.CenterY;
                radius = circle.Radius;
            }
            else if (proj.GeometryType == ObjectGeometryType.CircleArc)
            {
                var arc = proj.Geometry as CircleArcGeometry;
                centerX = arc.CenterX;
                centerY = arc.CenterY;
                radius = arc.Radius;
            }
            if (!double.IsNaN(centerX) && !double.IsNaN(centerY) && !double.IsNaN(radius))
            {
                if (tolerance == null)
                {
                    // When no tolerance is given, the default sampler's circle step is used.
                    tolerance = GeometryTools.CurveSampler.CreateDefault();
                }
                modelPlaneSegmentReading = this.IsMatching(centerX, centerY, radius, lineBandZone, coordsMainPoint, ref tolerance);
            }
            return modelPlaneSegmentReading;
        }

        /// <summary>
        /// For example, center (0,0), (X1,Y1)=(5,0) and (X2,Y2)=(0,5) give two semi-axes of 5, so
        /// the ellipse is matched as a circle of radius 5. With (X2,Y2)=(0,4) the semi-axes are 5
        /// and 4, and the ellipse is rejected.
        /// </summary>
        private bool IsMatchingEllipse([NotNull] Outline proj, [NotNull] IShapeDimensions lineBandZone, [NotNull] Point2D coordsMainPoint,
            [CanBeNull] GeometryTools.CurveSampler tolerance)
        {
            var modelPlaneSegmentReading = false;
            var centerX = double.NaN;
            var centerY = double.NaN;
            var minorR = double.NaN;
            var majorR = double.NaN;
            if (proj.GeometryType == ObjectGeometryType.Ellipse)
            {
                var ellipse = proj.Geometry as EllipseGeometry;
                // Each semi-axis is the distance from the center to the point (X1,Y1) or (X2,Y2).
                majorR = new Point2D(ellipse.X1 - ellipse.CenterX, ellipse.Y1 - ellipse.CenterY).DistanceTo(new Point2D(0, 0));
                minorR = new Point2D(ellipse.X2 - ellipse.CenterX, ellipse.Y2 - ellipse.CenterY).DistanceTo(new Point2D(0, 0));
                centerX = ellipse.CenterX;
                centerY = ellipse.CenterY;
            }
            else if (proj.GeometryType == ObjectGeometryType.EllipseArc)
            {
                var ellipse = proj.Geometry as EllipseArcGeometry;
                majorR = new Point2D(ellipse.X1 - ellipse.CenterX, ellipse.Y1 - ellipse.CenterY).DistanceTo(new Point2D(0, 0));
                minorR = new Point2D(ellipse.X2 - ellipse.CenterX, ellipse.Y2 - ellipse.CenterY).DistanceTo(new Point2D(0, 0));
                centerX = ellipse.CenterX;
                centerY = ellipse.CenterY;
            }
            if (!double.IsNaN(centerX) && !double.IsNaN(centerY) && !double.IsNaN(minorR) && !double.IsNaN(majorR))
            {
                if (tolerance == null)
                {
                    tolerance = GeometryTools.CurveSampler.CreateDefault();
                }
                // Ellipses whose semi-axes differ by more than 0.00001 never match.
                if (Math.Abs(minorR - majorR) <= 0.00001)
                {
                    modelPlaneSegmentReading = this.IsMatching(centerX, centerY, minorR, lineBandZone, coordsMainPoint, ref tolerance);
                }
            }
            return modelPlaneSegmentReading;
        }

        /// <summary>
        /// Both center offsets, from FourthMeasure and FifthMeasure, must be within the circle
        /// step. Then the radius must match half of ThirteenthMeasure, or otherwise half of
        /// TenthMeasure if that is positive, or else half of SeventhMeasure. For example, with step
        /// 0.1, Fourth 10, Fifth 20, Thirteenth 8, Tenth 12 and a curve at (10.05,20) with r=6:
        /// deltaX is 0.05, deltaRadius is 2 (rejected), deltaOtherRadius is 0, so the curve
        /// matches.
        /// </summary>
        private bool IsMatching(double centerX, double centerY, double radius, [NotNull] IShapeDimensions lineBandZone,
            [NotNull] Point2D coordsMainPoint, ref GeometryTools.CurveSampler tolerance)
        {
            var matches = false;
            if (!double.IsNaN(centerX) && !double.IsNaN(centerY) && !double.IsNaN(radius))
            {
                var deltaX = Math.Abs(lineBandZone.FourthMeasure() - centerX);
                var deltaY = Math.Abs(lineBandZone.FifthMeasure() - centerY);
                var deltaRadius = Math.Abs(lineBandZone.ThirteenthMeasure() / 2d - radius);
                var deltaOtherRadius = double.NaN;
                // When neither alternative measure is positive, deltaOtherRadius stays NaN and
                // only ThirteenthMeasure can match.
                if (lineBandZone.TenthMeasure() > 0d)
                {
                    deltaOtherRadius = Math.Abs(lineBandZone.TenthMeasure() / 2d - radius);
                }
                else if (lineBandZone.SeventhMeasure() > 0d)
                {
                    deltaOtherRadius = Math.Abs(lineBandZone.SeventhMeasure() / 2d - radius);
                }
                if (deltaX <= tolerance.GetCircleStep() && deltaY <= tolerance.GetCircleStep())
                {
                    if (deltaRadius <= tolerance.GetCircleStep())
                    {
                        matches = true;
                    }
                    else if (!double.IsNaN(deltaOtherRadius))
                    {
                        matches = deltaOtherRadius <= tolerance.GetCircleStep();
                    }
                }
            }
            return matches;
        }
    }
}
