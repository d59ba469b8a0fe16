/*
 * Measures how far the solid bodies of an operation extend, either around a reference circle or
 * within a local coordinate frame, and keeps the results in one object that is read through
 * IProfileSet. CreateFromCircle collects the polar angle of every edge polyline point and finds
 * where the occupied angles begin and end. It turns that span into an arc length and a middle
 * point, and takes the height from extreme points projected onto the circle axis. CreateFromFrame
 * collects six extreme points per body, measures their spread along the frame axes with
 * ExtremeAccumulator, and converts the centre of that box back to global coordinates. Normalize
 * builds a copy with copied points and normalized children.
 */
using System;
using System.Collections.Generic;
using App.Model.Processing;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;
using Point3D = TFlex.Model.Model3D.Geometry.Point3D;
using Смещение = c.CircleSampler;
using Ось = C.Axis2;

namespace App.Fragments
{
    /// <summary>
    /// The constructor is private, so instances come only from the two factory methods and
    /// Normalize; the explicit IProfileSet members at the end expose these properties as methods.
    /// </summary>
    [System.Reflection.Obfuscation(Exclude = false)]
    internal class OperationBounds : IProfileSet
    {
        /// <summary>
        /// From a circle, the occupied angle span times the radius; from a frame, the spread along
        /// the frame X axis rounded to 5 decimals.
        /// </summary>
        public double ArcLength { get; private set; }

        /// <summary>
        /// NaN for circle results; for frame results it holds the spread along the frame Y axis.
        /// </summary>
        public double GetMaxX { get; private set; }

        /// <summary>
        /// For circle results, the largest per-body distance between two extreme points projected
        /// onto the circle axis; for frame results, the spread along the frame Z axis.
        /// </summary>
        public double GetMinY { get; private set; }

        /// <summary>
        /// The middle of the occupied arc on the circle, or the centre of the frame box converted
        /// to global coordinates.
        /// </summary>
        public BasePoint3D GetOrigin { get; private set; }

        /// <summary>
        /// Set only by CreateFromFrame and only when all three end point properties exist;
        /// otherwise it stays null.
        /// </summary>
        public BasePoint3D GetEndPoint { get; private set; }

        public IProfileSet this[int index] => _children[index];

        public int GetCount => _children.Count;

        /// <summary>
        /// ToArray returns a new array, so callers cannot change the child list through it.
        /// </summary>
        public IProfileSet[] GetChildren => _children.ToArray();

        /// <summary>
        ///   Операция по которой определялось описанное пространство.
        /// </summary>
        public Operation GetOperation { get; private set; }

        /// <summary>
        ///   Идентификатор обрабатываемого объекта.
        /// </summary>
        public uint GetTolerance { get; private set; }

        /// <summary>
        /// In this class it is filled only by Normalize, with the normalized copies of another
        /// instance's children.
        /// </summary>
        private List<IProfileSet> _children = new List<IProfileSet>();
        
        private OperationBounds()
        {
        }

        /// <summary>
        ///   Создает результат по эталонному кругу.
        /// </summary>
        /// <param name="circle">Эталон - круг.</param>
        internal static OperationBounds CreateFromCircle(Operation operation, CircleCurve circle)
        {
            // Holds every polyline point's angle around the circle, in radians, across all bodies,
            // so that gaps can be found after sorting.
            List<double> m_angleList = new List<double>();

            var smeshenie = new Смещение(circle);

            // Sentinel starts: the height grows through Math.Max, first_edge shrinks to the
            // smallest boundary angle, and arsecond_edge grows to the largest one.
            double expected_height = Double.MinValue;
            double first_edge = Double.MaxValue;
            double arsecond_edge = Double.MinValue;

            foreach (BaseBody body in operation.Geometry.Solid)
            {
                foreach (BaseEdge edg in body.Edges)
                {
                    foreach (Point3D pL in edg.GetPolyline())
                    {
                        var pLc = ((Ось) smeshenie).Project(pL); //Точка перемещённая в круг.
                        var angle = ((Ось) smeshenie).ParameterAt(pLc); //Угол точки в круге.
                        // Shifts negative angles by a full turn, so -π/2 becomes 3π/2 and every
                        // angle lies in [0, 2π).
                        if (angle < 0)
                            angle = 2 * Math.PI + angle;

                        m_angleList.Add(angle);
                    }
                }

                // FindExtreme is asked once with the circle normal, the semi-axis and their cross
                // product, and once with all three negated.
                var POINT_X_1 = body.FindExtreme(circle.Normal, circle.SemiAxis, circle.Normal.CrossProduct(circle.SemiAxis));
                var POINT_X_2 = body.FindExtreme(circle.Normal * -1, circle.SemiAxis * -1, (circle.Normal.CrossProduct(circle.SemiAxis) * -1));

                // Both extremes are projected onto the line through the centre along the normal,
                // so their distance is the body's extent along the normal; the largest value over
                // all bodies is kept.
                Ось smis = new Ось(circle.Center, circle.Normal);

                Point3D sp = smis.Project(POINT_X_1);
                Point3D ep = smis.Project(POINT_X_2);

                expected_height = System.Math.Max(((BasePoint3D) sp).Distance(ep), expected_height);

            }

            // After sorting, each angle can be compared with its neighbours to find gaps wider
            // than the 5° held in dif.
            m_angleList.Sort();
            var dif = global::Geometry.AngleExtensions.ToRadians(5);
            bool first_edge_Big_Max = false;
            bool first_edge_Big_Min = false;
            bool arsecond_edge_Big_Max = false;
            bool arsecond_edge_Big_Min = false;

            for (int i = 0; i < m_angleList.Count; i++)
            {
                bool lmb = false;
                bool rmb = false;
                double llmb = Double.NaN;
                double point = m_angleList[i];
                double mrmb = Double.NaN;

                // For the first angle the previous neighbour is the last angle, shifted down by 2π
                // when it lies within 5° of a full turn, so a cluster crossing zero yields a small
                // gap instead of one near 2π.
                if (i > 0)
                    llmb = m_angleList[i - 1];
                else
                {
                    llmb = m_angleList[m_angleList.Count - 1];
                    if (Math.PI * 2 - llmb < dif)
                        llmb = llmb - Math.PI * 2;
                }

                if (i < m_angleList.Count - 1)
                    mrmb = m_angleList[i + 1];
                else
                {
                    // Likewise, the next neighbour of the last angle is the first angle, shifted
                    // up by 2π when it lies within 5° of zero.
                    mrmb = m_angleList[0];
                    if (mrmb < dif)
                        mrmb = mrmb + Math.PI * 2;
                }

                // lmb becomes true when the gap to the next angle exceeds 5°, and rmb when the gap
                // to the previous angle does; an angle with either flag ends an occupied range.
                var lmbSt = Math.Abs(point - llmb);

                lmb = Math.Abs(point - mrmb) > dif;
                rmb = lmbSt > dif;

                if (lmb || rmb)
                {
                    // Among the boundary angles, first_edge keeps the smallest and arsecond_edge
                    // the largest, each together with the two gap flags it had.
                    if (first_edge >= point)
                    {
                        first_edge = point;
                        first_edge_Big_Max = lmb;
                        first_edge_Big_Min = rmb;
                    }

                    if (arsecond_edge <= point)
                    {
                        arsecond_edge = point;
                        arsecond_edge_Big_Max = lmb;
                        arsecond_edge_Big_Min = rmb;
                    }
                }
            }

            var true_angle = arsecond_edge - first_edge;
            double middle = Double.NaN;

            // If the smallest boundary has a gap before it and the largest has a gap after it, the
            // occupied range runs directly between them, and the middle is their average.
            if (arsecond_edge_Big_Max && first_edge_Big_Min)
            {
                middle = first_edge + (true_angle / 2);
            }

            else if (first_edge_Big_Max && arsecond_edge_Big_Min)
            {
                // Otherwise the range wraps through zero. For example, first_edge at 10° and
                // arsecond_edge at 350° (held in radians) give a span of 10 + 360 - 350 = 20° and
                // a middle of 350 + 10 = 360°.
                true_angle = first_edge + Math.PI * 2 - arsecond_edge;
                middle = arsecond_edge + (true_angle / 2);
            }

            // Folds a middle past a full turn back into range; when neither case matched, middle
            // stays NaN.
            if (middle > Math.PI * 2)
                middle -= Math.PI * 2;

            // Converts radians to length: a span of π/2 on a radius of 0.2 gives about 0.314.
            double length = true_angle * circle.Radius;
            OperationBounds result = new OperationBounds();
            result.GetOperation = operation;
            result.GetTolerance = (uint) operation.ObjectId;
            result.ArcLength = length;
            result.GetMinY = expected_height;
            result.GetMaxX = Double.NaN;

            // PointAt turns the middle angle back into a point on the circle.
            result.GetOrigin = ((Ось) smeshenie).PointAt(middle);
            return result;
        }

        /// <summary>
        ///   Создает результат по локалу.
        /// </summary>
        /// <param name="frame">Локал, указывающий путь и перемещение, вращение для проекции.</param>
        internal static OperationBounds CreateFromFrame(Operation operation, App.Config.CoordinateSystem frame)
        {
            OperationBounds result = null;
            // Returns null when the operation, its geometry or its solid list is null.
            if (operation != null && operation.Geometry != null && operation.Geometry.Solid != null)
            {
                var сsorter = new ExtremeAccumulator();

                result = new OperationBounds();
                result.GetOperation = operation;
                result.GetTolerance = (uint) operation.ObjectId;

                List<Point3D> pL = new List<Point3D>();

                // The sentinels must be set before any point arrives, because Accumulate only
                // widens the current bounds.
                сsorter.MaxX = Double.MinValue;
                сsorter.MaxY = Double.MinValue;
                сsorter.MaxZ = Double.MinValue;
                сsorter.MinX = Double.MaxValue;
                сsorter.MinY = Double.MaxValue;
                сsorter.MinZ = Double.MaxValue;

                foreach (BaseBody body in operation.Geometry.Solid)
                {
                    // An exception for one body is caught and ignored, so that body adds no points
                    // while the other bodies still count; bodies with a zero handle are skipped.
                    try
                    {
                        if (body.BodyHandle != 0)
                        {
                            Direction direct1 = new Direction(frame.DirectionX);
                            Direction direct2 = new Direction(frame.DirectionY);
                            Direction direct3 = new Direction(frame.DirectionZ);

                            Direction antiDirection1 = new Direction(direct1 * -1);
                            Direction antiDirection2 = new Direction(direct2 * -1);
                            Direction antiDirection3 = new Direction(direct3 * -1);

                            // Each frame direction goes first into FindExtreme once, with the
                            // other two following in cyclic order, and the negated directions are
                            // used the same way, giving six candidate points per body.
                            Point3D POINT_X_1 = body.FindExtreme(direct1, direct2, direct3);
                            Point3D POINT_X_2 = body.FindExtreme(direct2, direct3, direct1);
                            Point3D POINT_X_3 = body.FindExtreme(direct3, direct1, direct2);

                            Point3D POINT_Y_1 = body.FindExtreme(antiDirection1, antiDirection2, antiDirection3);
                            Point3D POINT_Y_2 = body.FindExtreme(antiDirection2, antiDirection3, antiDirection1);
                            Point3D POINT_Y_3 = body.FindExtreme(antiDirection3, antiDirection1, antiDirection2);

                            pL.Add(POINT_X_1);
                            pL.Add(POINT_X_2);
                            pL.Add(POINT_X_3);
                            pL.Add(POINT_Y_1);
                            pL.Add(POINT_Y_2);
                            pL.Add(POINT_Y_3);
                        }
                    }
                    catch (Exception ex)
                    {
                    }
                }

                // All three axes pass through the frame origin, one along each frame direction,
                // and Accumulate measures every point against them.
                сsorter.AxisX = new TFlex.Model.Model3D.Geometry.Axis(frame.Origin, frame.DirectionX);
                сsorter.AxisY = new TFlex.Model.Model3D.Geometry.Axis(frame.Origin, frame.DirectionY);
                сsorter.AxisZ = new TFlex.Model.Model3D.Geometry.Axis(frame.Origin, frame.DirectionZ);

                pL.ForEach(сsorter.Accumulate);
                // Each extent is max minus min rounded to 5 decimals, so bounds of -0.2 and 0.3
                // give 0.5; the Z extent goes to GetMinY and the Y extent to GetMaxX.
                result.ArcLength =
                    Math.Round(сsorter.MaxX - сsorter.MinX, 5);
                result.GetMinY =
                    Math.Round(сsorter.MaxZ - сsorter.MinZ, 5);
                result.GetMaxX =
                    Math.Round(сsorter.MaxY - сsorter.MinY, 5);

                // хх receives the X property, zz the Y property and yy the Z property, and the
                // point is built from them in that X, Y, Z order.
                var хх = operation.GetRealProperty(Localization2.ResourceStrings.EndPointPropertyX());
                var zz = operation.GetRealProperty(Localization2.ResourceStrings.EndPointPropertyY());
                var yy = operation.GetRealProperty(Localization2.ResourceStrings.EndPointPropertyZ());

                if (хх != null && zz != null && yy != null)
                {
                    // Each coordinate is multiplied by the factor UnitScale.GetUnitToMeter returns
                    // for the operation's document.
                    var m_masshtab = global::a.UnitScale.GetUnitToMeter(operation.Document);
                    result.GetEndPoint =
                        new Point3D(хх.Value * m_masshtab, zz.Value * m_masshtab, yy.Value * m_masshtab);
                }

                // These hold the midpoint of each range, not a minimum: bounds of -0.2 and 0.3
                // give 0.05.
                var minX = сsorter.MinX + (сsorter.MaxX - сsorter.MinX) / 2;
                var minY = сsorter.MinY + (сsorter.MaxY - сsorter.MinY) / 2;
                var minZ = сsorter.MinZ + (сsorter.MaxZ - сsorter.MinZ) / 2;

                // The midpoint is expressed in frame coordinates, and ToGlobalPoint converts it to
                // the global system.
                var ant = frame.ToGlobalPoint(new Point3D(minX, minY, minZ));
                result.GetOrigin = ant;
            }

            return result;
        }

        /// <summary>
        /// Карман чтобы вычислить координаты.
        /// </summary>
        private sealed class ExtremeAccumulator
        {
            /// <summary>
            /// Before Accumulate is called, the axes must be set, the Max fields must start at
            /// double.MinValue and the Min fields at double.MaxValue, as CreateFromFrame does.
            /// </summary>
            public TFlex.Model.Model3D.Geometry.Axis AxisX;
            public TFlex.Model.Model3D.Geometry.Axis AxisY;
            public TFlex.Model.Model3D.Geometry.Axis AxisZ;
            public double MaxX;
            public double MinX;
            public double MaxY;
            public double MinY;
            public double MaxZ;
            public double MinZ;

            public ExtremeAccumulator()
            {
            }

            /// <summary>
            /// For each axis, takes the signed value from SignedDistanceToAxis and widens that
            /// axis's min and max to include it.
            /// </summary>
            internal void Accumulate(Point3D f)
            {
                var a1 = global::Geometry.GeometryExtensions.SignedDistanceToAxis(AxisX, f);
                var a2 = global::Geometry.GeometryExtensions.SignedDistanceToAxis(AxisY, f);
                var a3 = global::Geometry.GeometryExtensions.SignedDistanceToAxis(AxisZ, f);

                if (MaxX < a1) MaxX = a1;
                if (MinX > a1) MinX = a1;

                if (MaxY < a2) MaxY = a2;
                if (MinY > a2) MinY = a2;

                if (MaxZ < a3) MaxZ = a3;
                if (MinZ > a3) MinZ = a3;
            }
        }

        /// <summary>
        /// Children are replaced by their own Normalize results, points are copied into new Point3D
        /// objects and the scalars are copied; GetOrigin is copied without a null check, while a
        /// null GetEndPoint stays null.
        /// </summary>
        public IProfileSet Normalize()
        {
            var result = new OperationBounds();
            foreach (var item in _children)
            {
                var res = item.Normalize();
                result._children.Add(res);
            }
            result.GetOperation = GetOperation;
            result.GetTolerance = GetTolerance;
            result.GetOrigin = new Point3D(GetOrigin);
            result.GetEndPoint = GetEndPoint != null ? new Point3D(GetEndPoint) : null;
            result.ArcLength = ArcLength;
            result.GetMinY = GetMinY;
            result.GetMaxX = GetMaxX;
            return result;
        }

        // IProfileSet reads these values through methods; they stand here as properties.
        double IProfileSet.ArcLength() => ArcLength;

        double IProfileSet.GetMaxX() => GetMaxX;

        double IProfileSet.GetMinY() => GetMinY;

        BasePoint3D IProfileSet.GetOrigin() => GetOrigin;

        BasePoint3D IProfileSet.GetEndPoint() => GetEndPoint;

        int IProfileSet.GetCount() => GetCount;

        IProfileSet[] IProfileSet.GetChildren() => GetChildren;

        Operation IProfileSet.GetOperation() => GetOperation;

        uint IProfileSet.GetTolerance() => GetTolerance;
    }
}
