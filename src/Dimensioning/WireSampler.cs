/*
 * Places evenly spaced pattern points on the first wire of a 3D path and returns them as a
 * PatternPointList. The settings sit in private fields behind get/set pairs. The constructor
 * chooses On mode, centre alignment and the along-wire layout, and Generate dispatches on the mode
 * and the contour flag. GenerateAlongWire spreads one point count over the whole wire and carries
 * the leftover step from each edge into the next. GenerateOnEdges lays out each edge on its own,
 * trimming an offset from both ends and adding edge-start points. When frame orientation is on,
 * both attach a coordinate frame that is carried from edge to edge.
 */
using System;
using App.Config;
using TFlex.Model.Model3D.Geometry;

namespace Dimensioning
{
    /// <summary>
    /// Параметры нанесения точек.
    /// </summary>
    public class WireSampler
    {
        #region Enum

        /// <summary>
        /// Режим распределения точек.
        /// </summary>
        public enum SamplingMode
        {
            /// <summary>
            /// Выключено.
            /// </summary>
            Off = 0,
            /// <summary>
            /// Включено.
            /// </summary>
            On,
        }

        /// <summary>
        /// Выравнивание первой точки.
        /// </summary>
        public enum Alignment
        {
            /// <summary>
            /// По началу.
            /// </summary>
            Start = 0,
            /// <summary>
            /// По центру.
            /// </summary>
            Center,
            /// <summary>
            /// По концу.
            /// </summary>
            End,
        }

        #endregion

        #region Fields

        /// <summary>
        /// Контур.
        /// </summary>
        TFlex.Model.Model3D.Path3D path;

        /// <summary>
        /// Режим распределения.
        /// </summary>
        SamplingMode mode;

        /// <summary>
        /// Режим выравнивания.
        /// </summary>
        Alignment alignment;

        /// <summary>
        /// Равномерно.
        /// </summary>
        bool useContour;

        /// <summary>
        /// Шаг.
        /// </summary>
        double spacing;

        /// <summary>
        /// Поле.
        /// </summary>
        double margin;

        /// <summary>
        /// Отступ.
        /// </summary>
        double offset;

        /// <summary>
        /// Ортогонализировать нормаль.
        /// </summary>
        bool orientFrames;

        #endregion

        #region Properties

        /// <summary>
        /// Режим распределения.
        /// </summary>
        public SamplingMode GetMode()
        {
            return mode;
        }

        /// <summary>
        /// Режим распределения.
        /// </summary>
        public void SetMode(SamplingMode value)
        {
            // With Off, Generate skips both generators and returns an empty list.
            mode = value;
        }

        /// <summary>
        /// Режим выравнивания.
        /// </summary>
        public Alignment GetAnchor()
        {
            return alignment;
        }

        /// <summary>
        /// Режим выравнивания.
        /// </summary>
        public void SetAnchor(Alignment value)
        {
            // Start puts the first point at the beginning. Center and End shift the whole row so
            // that the leftover length falls on both sides or before the first point.
            alignment = value;
        }

        /// <summary>
        /// Равномерно.
        /// </summary>
        public bool GetUseContour()
        {
            return useContour;
        }

        /// <summary>
        /// Равномерно.
        /// </summary>
        public void SetUseContour(bool value)
        {
            // True sends Generate to GenerateOnEdges. False sends it to GenerateAlongWire.
            useContour = value;
        }

        /// <summary>
        /// Шаг.
        /// </summary>
        public double GetSpacing()
        {
            return spacing;
        }

        /// <summary>
        /// Шаг.
        /// </summary>
        public void SetSpacing(double value)
        {
            // Both generators divide lengths by this step to get a point count, so it needs a
            // positive value before Generate is called.
            spacing = value;
        }

        /// <summary>
        /// Поле.
        /// </summary>
        public double GetMargin()
        {
            return margin;
        }

        /// <summary>
        /// Поле.
        /// </summary>
        public void SetMargin(double value)
        {
            margin = value;
        }

        /// <summary>
        /// Отступ.
        /// </summary>
        public double GetOffset()
        {
            return offset;
        }

        /// <summary>
        /// Отступ.
        /// </summary>
        public void SetOffset(double value)
        {
            // Only GenerateOnEdges reads this. It is removed from both ends of every edge before
            // points are counted.
            offset = value;
        }

        /// <summary>
        /// Ортогонализировать нормаль.
        /// </summary>
        public bool GetOrientFrames()
        {
            return orientFrames;
        }

        /// <summary>
        /// Ортогонализировать нормаль.
        /// </summary>
        public void SetOrientFrames(bool value)
        {
            // When false, every generated point keeps a null Normal and Binormal and carries only
            // its Tangent.
            orientFrames = value;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Конструктор.
        /// </summary>
        public WireSampler(TFlex.Model.Model3D.Path3D model)
        {
            // The path's geometry is read only when points are generated, not here. Spacing and
            // offset stay 0 and frame orientation stays off until set.
            this.path = model;
            this.SetUseContour(false);
            this.SetMode(SamplingMode.On);
            this.SetAnchor(Alignment.Center);
        }

        /// <summary>
        /// Вычислить позиции точек.
        /// </summary>
        public PatternPointList Generate()
        {
            PatternPointList points = new PatternPointList();
            // Any mode other than On matches no case, so the empty list created above is returned.
            SamplingMode currentMode = GetMode();
            switch (currentMode)
            {
                case SamplingMode.On:
                    // The along-wire layout places a single count of points over the total wire
                    // length. The contour layout counts and aligns points separately on each edge.
                    points = !this.GetUseContour() ? this.GenerateAlongWire() : this.GenerateOnEdges();
                    break;
            }
            return points;
        }

        /// <summary>
        /// Вычислить позиции точек относительно примитива.
        /// </summary>
        public PatternPointList GenerateAlongWire()
        {
            PatternPointList points = new PatternPointList();
            CoordinateSystem frame = null;

            // Only the first wire is used. Missing geometry, a missing wire array or an empty one
            // gives an empty list.
            if (this.path.Geometry != null && this.path.Geometry.Wire != null && this.path.Geometry.Wire.Length > 0)
            {
                double length = this.path.Geometry.Wire[0].LengthIfWire;

                if (length != 0)
                {
                    // The cast truncates, so the count is the number of whole steps that fit in
                    // the wire length.
                    int count = (int)(length / this.GetSpacing());

                    // Span is the distance from the first point to the last. Example: length 95
                    // and spacing 10 give count 9 and span 80. Start keeps start at 0, Center
                    // gives (95 - 80) / 2 = 7.5, and End gives 15.
                    double span = (count - 1) * this.GetSpacing();

                    double start = 0;

                    switch (this.GetAnchor())
                    {
                        case Alignment.Center:
                            start = (length - span) / 2;
                            break;
                        case Alignment.End:
                            start = length - span;
                            break;
                    }

                    // Carry holds the overshoot past the previous edge's end. Done counts the
                    // points placed across all edges so far.
                    double carry = 0;
                    int done = 0;

                    // Each edge keeps adding points until the wire count is reached, and the
                    // bounds checks decide which points fall on this edge.
                    for (int y = 0; y < this.path.Geometry.Wire[0].Edges.Length; y++)
                    {
                        Direction normal = null;
                        Direction binormal = null;
                        Direction tangent = null;
                        TFlex.Model.Model3D.Geometry.BaseEdge edge = this.path.Geometry.Wire[0].Edges[y];

                        var interval = edge.Interval;
                        edge.Curve.Length(interval);
                        double last = 0;
                        // The tangent is taken once at the edge start and is shared by every point
                        // placed on this edge.
                        tangent = edge.Curve.Tangent(interval.Start);
                        var origin = edge.Curve.Eval(interval.Start);

                        if (this.GetOrientFrames())
                        {
                            // The first edge builds a frame from scratch. X is the tangent, Z is a
                            // normalized vector orthogonal to it, and Y is the normalized cross
                            // product X × Z.
                            if (frame == null)
                            {
                                frame = new CoordinateSystem(0.001);
                                frame.Origin = origin;
                                frame.DirectionX = tangent;
                                frame.DirectionZ = frame.DirectionX.MakeOrtho().NormalizedVector();
                                frame.DirectionY = frame.DirectionX.CrossProduct(frame.DirectionZ).NormalizedVector();
                                binormal = frame.DirectionY;
                                normal = frame.DirectionZ;
                            }
                            else
                            {
                                // Each later edge moves the previous frame onto its own start
                                // tangent and origin, so the resulting normals depend on edge
                                // order.
                                frame = frame.FrameAlongDirection(tangent, origin);
                                binormal = frame.DirectionY;
                                normal = frame.DirectionZ;
                            }
                        }

                        // The loop ends once the whole-wire count is reached. After that, later
                        // edges place nothing, though their frames are still updated.
                        for (int z = 0; done < count; z++)
                        {
                            double parameter = z * this.GetSpacing() + carry + interval.Start;
                            if (y == 0)
                            {
                                // The alignment shift applies only on the first edge. Later edges
                                // line up with the step pattern through carry alone.
                                parameter += start;
                            }

                            if (parameter <= interval.End)
                            {
                                // A parameter before the interval start adds no point but still
                                // uses up a step of z.
                                if (parameter >= interval.Start)
                                {
                                    TFlex.Model.Model3D.Geometry.Point3D point = edge.Curve.Eval(parameter);

                                    if (point != null)
                                    {
                                        PatternPoint patternPoint = new PatternPoint();
                                        patternPoint.Point = point;
                                        patternPoint.Tangent = tangent;
                                        patternPoint.Normal = normal;
                                        patternPoint.Binormal = binormal;
                                        points.Add(patternPoint);
                                        done++;
                                        last = parameter;
                                    }
                                }
                            }
                            else
                            {
                                // The next edge starts with what remains of the step past this
                                // edge's end, so the step carries across the joint. For
                                // example, with spacing 10, interval end 25 and the last point at
                                // 20, carry is 5.
                                carry = parameter - interval.End;
                                break;
                            }
                        }
                    }
                }
            }

            return points;
        }

        /// <summary>
        /// Вычислить позиции точек равномерно.
        /// </summary>
        PatternPointList GenerateOnEdges()
        {
            PatternPointList points = new PatternPointList();
            CoordinateSystem frame = null;

            // Only the first wire is used. Missing geometry or an empty wire array gives an empty
            // list.
            if (this.path.Geometry != null && this.path.Geometry.Wire != null && this.path.Geometry.Wire.Length > 0)
            {
                for (int y = 0; y < this.path.Geometry.Wire[0].Edges.Length; y++)
                {
                    Direction normal = null;
                    Direction binormal = null;
                    Direction tangent = null;
                    TFlex.Model.Model3D.Geometry.BaseEdge edge = this.path.Geometry.Wire[0].Edges[y];

                    var interval = edge.Interval;
                    // The usable length is the edge's curve length minus the offset at each end.
                    double length = edge.Curve.Length(interval) - 2 * this.GetOffset();
                    // Example: edge length 50, offset 5 and spacing 10 give usable length 40 and
                    // count 4.
                    int count = (int)(length / this.GetSpacing());
                    tangent = edge.Curve.Tangent(interval.Start);
                    var origin = edge.Curve.Eval(interval.Start);

                    if (this.GetOrientFrames())
                    {
                        if (frame == null)
                        {
                            frame = new CoordinateSystem(0.001);
                            frame.Origin = origin;
                            frame.DirectionX = tangent;
                            frame.DirectionZ = frame.DirectionX.MakeOrtho().NormalizedVector();
                            frame.DirectionY = frame.DirectionX.CrossProduct(frame.DirectionZ).NormalizedVector();
                            binormal = frame.DirectionY;
                            normal = frame.DirectionZ;
                        }
                        else
                        {
                            frame = frame.FrameAlongDirection(tangent, origin);
                            binormal = frame.DirectionY;
                            normal = frame.DirectionZ;
                        }
                    }

                    PatternPoint patternPoint = new PatternPoint();
                    // Each edge first gets a point at its own interval start, apart from the
                    // counted points, so every joint between edges is marked once.
                    patternPoint.Point = edge.Curve.Eval(interval.Start);
                    patternPoint.Tangent = tangent;
                    patternPoint.Normal = normal;
                    patternPoint.Binormal = binormal;
                    points.Add(patternPoint);

                    // Continuing the example, span is (4 - 1) × 10 = 30, leaving 10 to distribute
                    // by alignment.
                    double span = (count - 1) * this.GetSpacing();

                    // This starting value equals the Center case, so it only stands for an
                    // Alignment value that the switch does not name.
                    double start = this.GetOffset() + (length - span) / 2;

                    Alignment anchor = this.GetAnchor();
                    switch (anchor)
                    {
                        case Alignment.Start:
                            // In the example, Start gives points at 5, 15, 25 and 35 from the edge
                            // start.
                            start = this.GetOffset();
                            break;
                        case Alignment.Center:
                            // In the example, Center gives 5 + 5 = 10, so points land at 10, 20,
                            // 30 and 40.
                            start = this.GetOffset() + (length - span) / 2;
                            break;
                        case Alignment.End:
                            // In the example, End gives 5 + 10 = 15, so points land at 15, 25, 35
                            // and 45, ending one offset before the edge end.
                            start = this.GetOffset() + (length - span);
                            break;
                    }

                    // The offsets are relative to the edge, so the interval start turns them into
                    // curve parameters.
                    start += interval.Start;

                    for (int z = 0; z < count; z++)
                    {
                        double parameter = z * this.GetSpacing() + start;
                        // Points whose parameter falls outside the edge interval, for example when
                        // the offset is larger than half the edge, are dropped.
                        if (parameter >= interval.Start && parameter <= interval.End)
                        {
                            TFlex.Model.Model3D.Geometry.Point3D point = edge.Curve.Eval(parameter);
                            edge.Curve.Binormal(parameter);

                            if (point != null)
                            {
                                PatternPoint innerPoint = new PatternPoint();
                                innerPoint.Point = point;
                                innerPoint.Tangent = tangent;
                                innerPoint.Normal = normal;
                                innerPoint.Binormal = binormal;
                                points.Add(innerPoint);
                            }
                        }
                    }

                    // Only after the last edge is the wire end considered. An open contour gets an
                    // extra point at that edge's interval end, and a closed one gets none.
                    if (y == this.path.Geometry.Wire[0].Edges.Length - 1)
                    {
                        if (!this.path.Geometry.Contour[0].IsClosedIfWire)
                        {
                            TFlex.Model.Model3D.Geometry.Point3D endPoint = edge.Curve.Eval(interval.End);

                            if (endPoint != null)
                            {
                                PatternPoint lastPoint = new PatternPoint();
                                lastPoint.Point = endPoint;
                                lastPoint.Tangent = tangent;
                                lastPoint.Normal = normal;
                                lastPoint.Binormal = binormal;
                                points.Add(lastPoint);
                            }
                        }
                    }
                }
            }

            return points;
        }

        #endregion
    }
}
