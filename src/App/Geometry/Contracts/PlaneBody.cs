/*
 * Represents a flat sheet made from a region's contours, lying in the XY plane at the origin, and
 * exposes it through the ContourSegment interface. The constructor stores the region, reads width
 * and height from its bounds and sets up the plane projector, and Refresh rereads the size. Curve
 * loops are rebuilt on each request by converting every 2D segment through the projector. Sampled
 * points pass from GatherEdges to GetPoints, which lifts them into 3D, and on to ComputeBounds,
 * which projects them onto a plane whose X axis is turned by the given angle.
 */
using a;
using Geometry;
using b;
using c;
using C;
using D;
using System;
using System.Collections.Generic;
using System.Linq;
using TFlex.Drawing;
using TFlex.Model.Model3D.Geometry;

namespace App.Geometry.Contracts
{
    /// <summary>
    /// Представляет листовой материал, который создается из всех контуров чертежа, с z координатой 0
    /// </summary>
    class PlaneBody : ContourSegment
    {
        private global::Contours.IRegion source;
        private double width;
        private double height;
        private Geometry2.PlaneProjector plane;
        private readonly Guid id;
        private readonly string label;

        public double Width()
        {
            return this.width;
        }
        private void SetWidth(double value)
        {
            this.width = value;
        }
        public double Height()
        {
            return this.height;
        }
        private void SetHeight(double value)
        {
            this.height = value;
        }
        /// <summary>
        /// Fixed at 0 and exposed to the interface as OwnerId.
        /// </summary>
        public uint Index()
        {
            return 0U;
        }
        /// <summary>
        /// A new empty array on each call, for both children and dependents.
        /// </summary>
        public ContourSegment[] Children()
        {
            return new ContourSegment[0];
        }
        public ContourSegment[] Dependents()
        {
            return new ContourSegment[0];
        }
        /// <summary>
        /// Contours and Regions both rebuild the same loops on each call with nothing cached, so
        /// each call creates new CurveSet objects.
        /// </summary>
        public global::Core.CurveSet[] Contours()
        {
            return this.BuildContours();
        }
        public global::Core.CurveSet[] Regions()
        {
            return this.BuildContours();
        }
        public Geometry2.PlaneProjector Plane()
        {
            return this.plane;
        }
        private void SetPlane(Geometry2.PlaneProjector value)
        {
            this.plane = value;
        }
        public Guid Id()
        {
            return this.id;
        }
        public string Label()
        {
            return this.label;
        }

        /// <summary>
        /// Запоминает контекст листа, его размеры и создает плоскость листа
        /// </summary>
        /// <param name="sheet">Контекст листового материала</param>
        public PlaneBody(global::Contours.IRegion sheet)
        {
            this.source = sheet;
            Rectangle bounds = sheet.Bounds();
            this.SetWidth(bounds.Width);
            bounds = sheet.Bounds();
            this.SetHeight(bounds.Height);
            // The plane is set up only here, so every instance, clones included, starts on the XY
            // plane.
            this.InitializePlane();
        }
        /// <summary>
        /// Создает плоскость листа в начале координат с нормалью по оси Z
        /// </summary>
        private void InitializePlane()
        {
            // Origin at zero, normal along +Z and X axis along +X, so sheet coordinates (x, y) map
            // to world points (x, y, 0).
            Plane xyPlane = new Plane(new Point3D(0.0, 0.0, 0.0), new Direction(0.0, 0.0, 1.0), new Direction(1.0, 0.0, 0.0));
            this.SetPlane(new Geometry2.PlaneProjector(xyPlane));
        }
        public void Refresh(GeometryTools.CurveSampler options)
        {
            // With no source the previous size stays; otherwise both dimensions are read again
            // from the region's current bounds.
            if (this.source != null)
            {
                Rectangle bounds = this.source.Bounds();
                this.SetWidth(bounds.Width);
                bounds = this.source.Bounds();
                this.SetHeight(bounds.Height);
            }
        }

        /// <summary>
        /// Получает информацию по контурам чертежа. Все информмация на одной плоскости.
        /// </summary>
        /// <returns>Контекст, который содержит описание чертежа</returns>
        public global::Contours.IRegion Source()
        {
            return this.source;
        }

        /// <summary>
        /// Строит контуры листа на его плоскости
        /// </summary>
        /// <returns>Набор контуров</returns>
        private global::Core.CurveSet[] BuildContours()
        {
            List<global::Core.CurveSet> loops = new List<global::Core.CurveSet>();
            // Returns an empty array when the source or plane is missing; otherwise one CurveSet
            // per contour, with segments kept in contour order.
            if (this.source != null && this.Plane() != null)
            {
                foreach (global::Contours.IContour value in this.source.GetContours())
                {
                    List<global::Core.CurveRange> edges = new List<global::Core.CurveRange>();
                    foreach (global::Geometry.Curve2D segment in value.GetSegments())
                    {
                        global::Core.CurveRange item = this.Plane().ConvertFromGeometry(segment, 1.0);
                        edges.Add(item);
                    }
                    loops.Add(new global::Core.CurveSet(edges.ToArray()));
                }
            }
            return loops.ToArray();
        }
        public global::Geometry.Point2D[] GatherEdges(GeometryTools.CurveSampler options)
        {
            List<global::Geometry.Point2D> list = new List<global::Geometry.Point2D>();
            if (this.source != null)
            {
                foreach (global::Contours.IContour current in this.source.GetContours())
                {
                    foreach (global::Geometry.Curve2D segment in current.GetSegments())
                    {
                        // Segments for which the sampler returns null add no points, and points
                        // from all contours go into one flat list, so contour boundaries are not
                        // kept.
                        global::Geometry.Point2D[] array = options.SampleSketchCurve(segment);
                        if (array != null)
                        {
                            global::Geometry.Point2D[] array2 = array;
                            for (int i = 0; i < array2.Length; i++)
                            {
                                global::Geometry.Point2D current2 = array2[i];
                                list.Add(new global::Geometry.Point2D(current2.X, current2.Y));
                            }
                        }
                    }
                }
            }
            return list.ToArray();
        }

        /// <summary>
        /// Возвращает габаритный прямоугольник листа, повернутого на заданный угол
        /// </summary>
        /// <param name="angle">Поворот детали</param>
        /// <param name="options">Параметры проецирования</param>
        /// <returns>Прямоугольник, описывающий габаритный размер</returns>
        public Rectangle ComputeBounds(double angle, GeometryTools.CurveSampler options)
        {
            // The sheet's X axis is rotated about its normal by the angle, and the new projection
            // plane keeps the sheet's origin and normal; with angle 0 the bounds are the sheet's
            // own extent in its plane.
            global::Core.AxisRotationMatrix rotation = new global::Core.AxisRotationMatrix((Geometry2.Vector)((Plane)this.Plane()).Normal, angle);
            Geometry2.Vector xAxis = (Geometry2.Vector)((Plane)this.Plane()).XAxis * (Geometry2.Matrix)rotation;
            Axis2 zAxis = new Axis2(((Plane)this.Plane()).Origin, (Direction)xAxis);
            Geometry2.PlaneProjector sheetPlane = new Geometry2.PlaneProjector((BasePlane)new Plane(((Plane)this.Plane()).Origin, ((Plane)this.Plane()).Normal, (Direction)xAxis));
            List<global::Geometry.Point2D> list = new List<global::Geometry.Point2D>();
            Array.ForEach(this.GetPoints(options), delegate(Point3D p)
            {
                global::Geometry.Point2D item = sheetPlane.ToPlanePoint(p);
                list.Add(item);
            });
            // With no points the loop never runs, leaving minX and minY at double.MaxValue and
            // maxX and maxY at double.MinValue.
            double maxX = double.MinValue;
            double maxY = double.MinValue;
            double minX = double.MaxValue;
            double minY = double.MaxValue;
            foreach (global::Geometry.Point2D current in list)
            {
                if (maxX < current.X)
                {
                    maxX = current.X;
                }
                if (minX > current.X)
                {
                    minX = current.X;
                }
                if (maxY < current.Y)
                {
                    maxY = current.Y;
                }
                if (minY > current.Y)
                {
                    minY = current.Y;
                }
            }
            // Example: projected points (0,0), (4,1) and (2,-3) give minX 0, minY -3, maxX 4, maxY
            // 1.
            return new Rectangle(minX, minY, maxX, maxY);
        }

        /// <summary>
        /// Возвращает точки контуров листа в пространстве
        /// </summary>
        /// <param name="options">Параметры проецирования</param>
        /// <returns>Набор точек</returns>
        public Point3D[] GetPoints(GeometryTools.CurveSampler options)
        {
            List<Point3D> list = new List<Point3D>();
            // Empty when the source or plane is missing; otherwise each sampled 2D point is mapped
            // into world space through the sheet plane.
            if (this.source != null && this.Plane() != null)
            {
                foreach (global::Geometry.Point2D point in this.GatherEdges(options))
                {
                    Point3D item = this.Plane().ToWorldPoint(point);
                    list.Add(item);
                }
            }
            return list.ToArray();
        }
        /// <summary>
        /// Отдает плоскую копию детали
        /// </summary>
        /// <returns>Копия детали</returns>
        public ContourSegment Clone()
        {
            // The copy is rebuilt from the same region, so its size is read again and its plane
            // reset to XY, while Order starts again at its default of zero.
            return new PlaneBody(this.source);
        }

        // ContourSegment reads these through properties and other names; PlaneBody holds them as methods.
        private int order;

        double ContourSegment.Width => Width();

        double ContourSegment.Height => Height();

        Geometry2.PlaneProjector ContourSegment.Plane => Plane();

        uint ContourSegment.OwnerId => Index();

        ContourSegment[] ContourSegment.InnerProfiles => Children();

        ContourSegment[] ContourSegment.OuterProfiles => Dependents();

        /// <summary>
        /// Order is the only writable interface member and is stored in the order field.
        /// </summary>
        int ContourSegment.Order { get => order; set => order = value; }

        global::Core.CurveSet[] ContourSegment.CurveLoops => Contours();

        global::Core.CurveSet[] ContourSegment.EdgeLoops => Regions();

        Guid ContourSegment.Identifier => Id();

        string ContourSegment.Label => Label();

        /// <summary>
        /// Returns the flat sampled 2D points, not the 3D points from GetPoints.
        /// </summary>
        global::Geometry.Point2D[] ContourSegment.MapToPoints(GeometryTools.CurveSampler options) => GatherEdges(options);

        void ContourSegment.UpdateSize(GeometryTools.CurveSampler options) => Refresh(options);

        global::Contours.IRegion ContourSegment.ToBody() => Source();

        /// <summary>
        /// The interface's offset argument is passed on as the rotation angle.
        /// </summary>
        Rectangle ContourSegment.GetBounds(double offset, GeometryTools.CurveSampler options) => ComputeBounds(offset, options);
    }
}
