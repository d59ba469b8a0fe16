namespace Core
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using Geometry;
    using Geometry2;
    using Vector = Geometry.Vector;
    using BoundingBox = Geometry.BoundingBox;
    using Shapes;

    /// <summary>
    /// Объект кривой.
    /// </summary>
    [DebuggerDisplay("{Display}")]
    public abstract class Feature : IModelItem
    {
        /// <summary>
        /// Readonly only guards against reassignment outside constructors. The copy constructor
        /// overwrites this value, so a copy shares the source's identifier.
        /// </summary>
        private readonly Guid id = Guid.NewGuid();

        /// <summary>
        /// Идентификатор объекта.
        /// </summary>
        public Guid Identifier()
        {
            return this.id;
        }

        private string name = ac.Formatter.C();
        private Vector offset = new Vector(0, 0);
        private object tag;
        private List<IModelItem> children = new List<IModelItem>();

        /// <summary>
        /// Имя объекта.
        /// </summary>
        public string Name()
        {
            if (!string.IsNullOrWhiteSpace(this.name))
            {
                return this.name;
            }

            return this.GetType().Name;
        }

        /// <summary>
        /// Имя объекта.
        /// </summary>
        public void SetName(string value)
        {
            this.name = value;
        }

        /// <summary>
        /// Смещение геометрии на плоскости <see cref="Feature"/>.
        /// </summary>
        public virtual Vector Limit()
        {
            return this.offset;
        }

        /// <summary>
        /// Смещение геометрии на плоскости <see cref="Feature"/>.
        /// </summary>
        internal virtual void SetOrigin(Vector value)
        {
            this.offset = value;
        }

        /// <summary>
        /// Пользовательский объект.
        /// </summary>
        public object Tag()
        {
            return this.tag;
        }

        /// <summary>
        /// Пользовательский объект.
        /// </summary>
        public void SetTag(object value)
        {
            this.tag = value;
        }

        /// <summary>
        /// Получить набор, содержащий все объекты в текущей коллекции.
        /// </summary>
        public IEnumerable<IModelItem> Children()
        {
            return this.children;
        }

        /// <summary>
        /// Получить количество элементов в коллекции.
        /// </summary>
        public int Depth()
        {
            return this.children.Count;
        }

        /// <summary>
        /// Ограничивающий прямоугольник.
        /// </summary>
        public abstract BoundingBox Owner();

        /// <summary>
        /// Возвращает вектор значения точки кривой.
        /// </summary>
        /// <param name="parameter">Значение параметра точки кривой.</param>
        public abstract Vector Rotate(double parameter);

        /// <summary>
        /// Возвращает параметр точки кривой.
        /// </summary>
        /// <param name="point">Точка кривой в модели.</param>
        public abstract double Measure(Vector point);

        /// <summary>
        /// Возвращает вектор нормали кривой в точке.
        /// </summary>
        /// <param name="parameter">Значение параметра точки кривой.</param>
        public abstract Vector Offset(double parameter);

        /// <summary>
        /// Возвращает вектор касательной кривой в точке.
        /// </summary>
        /// <param name="parameter">Значение параметра кривой.</param>
        public abstract Vector Scale(double parameter);

        /// <summary>
        /// Получить значение первой точки кривой.
        /// </summary>
        public abstract Vector Origin();

        /// <summary>
        /// Получить значение последней точки кривой.
        /// </summary>
        public abstract Vector Anchor();

        /// <summary>
        /// Интервал кривой.
        /// </summary>
        public abstract AngleRange Metadata();

        /// <summary>
        /// Базовая кривая.
        /// </summary>
        public abstract Curve2 Settings();

        /// <summary>
        /// Длина кривой.
        /// </summary>
        public abstract double Weight();

        /// <summary>
        /// Создать копию объекта.
        /// </summary>
        public abstract IModelItem Clone();

        /// <summary>
        /// Установить начало и конец интервала кривой.
        /// </summary>
        protected abstract void SetDomain(double start, double end);

        /// <summary>
        /// Инициализировать новый экземпляр объекта <see cref="Feature"/>.
        /// </summary>
        public Feature()
        {
        }

        /// <summary>
        /// Инициализировать новый экземпляр объекта <see cref="Feature"/>.
        /// </summary>
        /// <param name="cv">Исходная кривая.</param>
        public Feature(Feature cv)
        {
            this.SetName(cv.Name());

            // The copy takes the source's identifier rather than a fresh one. AddChild and
            // RemoveChild match by identifier, so they treat the source and its copy as the same
            // item.
            this.id = cv.Identifier();

            this.SetOrigin(cv.Limit());

            // The tag is copied only when set; otherwise the copy keeps its own default of null.
            if (cv.Tag() != null)
            {
                this.SetTag(cv.Tag());
            }
        }

        /// <summary>
        /// Сгенерировать набор точек кривой.
        /// </summary>
        /// <param name="step">Шаг значения параметра.</param>
        public virtual IEnumerable<Vector> Sample(double step = 0.01)
        {
            _ = this.Metadata().Start;
            _ = this.Metadata().End;

            var result = new List<Vector>();

            // The loop walks the interval in fixed steps from its start. For an interval 0..1 with
            // step 0.3 it samples 0, 0.3, 0.6 and 0.9 and then stops at 1.2.
            double value = this.Metadata().Start;
            for (; value <= this.Metadata().End; value += step)
            {
                result.Add(this.Rotate(value));
            }

            // When the loop exits, value has already passed the interval end. The end point is
            // appended so the samples finish on the curve's last point even when step does not
            // divide the interval.
            if (value != this.Metadata().End)
            {
                result.Add(this.Anchor());
            }

            return result;
        }

        /// <summary>
        /// Разбить кривую относительно точки на плоскости.
        /// </summary>
        /// <param name="point">Точка.</param>
        /// <returns>
        /// Набор кривых, полученных в результате разбивки кривой относительно точки.
        /// Может вернуть <see langword="null" />.
        /// </returns>
        /// <remarks>
        /// Если точка лежит в промежутке кривой, результат – 2 кривых.
        /// Если параметр точки равен нулю, результат будет содержать только текущую кривую.
        /// </remarks>
        public virtual IModelItem[] GetNeighbors(Vector point)
        {
            IModelItem[] result = null;
            
            // The parameter is measured on the point returned by the base curve, not on the raw
            // point.
            var p = this.Settings().Reverse(point);
            var q = Measure(p);
            // An exact zero parameter returns only this curve. A nonzero parameter outside the
            // interval leaves the result null, so callers must handle null.
            if (q != 0)
            {
                if (this.Metadata().Contains(q))
                {
                    // Both halves are built from the same parameter q, so the first ends exactly
                    // where the second begins.
                    var first = new OffsetSegment(this, new AngleRange(this.Metadata().Start, q));
                    first.SetName(ac.Formatter.Q() + this.Name());
                    var second = new OffsetSegment(this, new AngleRange(q, this.Metadata().End));
                    second.SetName(ac.Formatter.q() + this.Name());
                    result = new IModelItem[] { first, second };
                }
            }
            else
            {
                result = new IModelItem[] { this };
            }

            return result;
        }

        /// <summary>
        /// Создать объект объединения (соединения) кривых на плоскости.
        /// </summary>
        /// <param name="curve">Кривая для объединения.</param>
        /// <param name="position">Позиция стыковки.</param>
        /// <returns>Результат объединения кривой.</returns>
        public virtual Intersection3 Bind(IModelItem curve, BindOptions position)
        {
            // Callers detect "no binding" by comparing Side with EB. An untouched default result
            // has a null segment.
            Intersection3 result = default;

            switch (position)
            {
                // EB asks for no binding and returns the default result.
                case BindOptions.None:
                    break;
                case BindOptions.Forward:
                case BindOptions.Backward:
                // Any other position falls through to here and uses the end point, as EC does.
                default:
                    {
                        var tmp = this.Anchor();

                        switch (position)
                        {
                            case BindOptions.Forward:
                                tmp = this.Origin();
                                break;
                            case BindOptions.Backward:
                                tmp = this.Anchor();
                                break;
                        }

                        var point = tmp;
                        var nearest = this.Scale(this.Measure(point)).Normalized();
                        var st = curve.Scale(curve.Measure(point)).Normalized();
                        // Taking the absolute dot product of unit tangents makes opposite
                        // directions count as aligned. Tangents (1,0) and (-1,0) give 1 and are
                        // accepted; perpendicular tangents give 0 and are rejected.
                        var alignment = Math.Abs(nearest.Normalized() * st.Normalized());

                        if (Math.Abs(1 - alignment) <= RouteTolerance.Scale)
                        {
                            var d = point.DistanceTo(curve.Origin());
                            var e = point.DistanceTo(curve.Anchor());

                            // The start of the other curve is checked first. If both of its ends
                            // are within tolerance, Eb wins.
                            if (d <= RouteTolerance.Tolerance)
                            {
                                result.Side(BindOptions.Forward);
                            }
                            else if (e <= RouteTolerance.Tolerance)
                            {
                                result.Side(BindOptions.Backward);
                            }

                            if (result.Side() != BindOptions.None)
                            {
                                var target = result.Side() == BindOptions.Forward ? curve.Anchor() : curve.Origin();

                                // The far end of the other curve must lie on this base curve. If
                                // it does not, the binding is dropped and the segment cleared.
                                if (!this.Settings().TryGetLength(target, out double paramB))
                                {
                                    result.Side(BindOptions.None);
                                    curve = default;
                                }
                            }

                            result.Segment(curve);
                        }
                        else
                        {
                            result.Segment(null);
                            result.Side(BindOptions.None);
                        }
                    }
                    break;
            }

            return result;
        }

        /// <summary>
        /// Создать объект объединения (соединения) кривых на плоскости.
        /// Использует данные о пересечении, предоставленные объектом.
        /// </summary>
        /// <param name="intersect">Данные о пересечении кривых.</param>
        /// <returns>Текущий объект или <see langword="null" />, если точка соединения не лежит на кривой.</returns>
        /// <remarks>
        /// В качестве объекта связи кривые используется кривая, определенная в объекте <see cref="Intersection3"/>.
        /// В случае успешной операции интервал объекта <see cref="Feature"/> будет изменен.
        /// </remarks>
        public IModelItem Find(Intersection3 intersect)
        {
            Feature result = this;

            if (intersect.Segment() != null && intersect.Side() != BindOptions.None)
            {
                // The first binding records this curve as its own first child. AddChild skips it
                // if it is already present.
                if (this.Depth() == 0)
                {
                    result.AddChild(this);
                }

                Vector end = null;
                Vector tStart = null;

                // With Eb the segment's origin is the joint and its anchor is the far end, so this
                // interval is stretched to the far end's parameter.
                if (intersect.Side() == BindOptions.Forward)
                {
                    end = intersect.Segment().Origin();
                    tStart = intersect.Segment().Anchor();
                }
                else
                {
                    end = intersect.Segment().Anchor();
                    tStart = intersect.Segment().Origin();
                }

                // If the far end is not on the base curve, null is returned. The self child added
                // above stays in the collection.
                if (result.Settings().TryGetLength(tStart, out double param))
                {
                    var pos = result.ClassifyPoint(end);
                    // Whichever end of this curve is nearer the joint is moved. For Eb the start
                    // is replaced and the end is kept.
                    if (pos == BindOptions.Forward)
                    {
                        result.SetDomain(param, result.Metadata().End);
                        result.AddChild(intersect.Segment());
                    }
                    else if (pos == BindOptions.Backward)
                    {
                        result.SetDomain(result.Metadata().Start, param);
                        result.AddChild(intersect.Segment());
                    }
                }
                else
                {
                    result = null;
                }
            }
            
            return result;
        }

        /// <summary>
        /// Добавить объект в коллекцию.
        /// </summary>
        protected void AddChild(IModelItem item)
        {
            // Duplicates are detected by identifier. A copy made with the copy constructor is
            // therefore never added beside its source.
            if (this.children.Find(x => x.Identifier() == item.Identifier()) is null)
            {
                this.children.Add(item);
            }
        }

        /// <summary>
        /// Удалить объект из коллекции.
        /// </summary>
        protected void RemoveChild(IModelItem item)
        {
            var idx = this.children.FindIndex(x => x.Identifier() == item.Identifier());
            if (idx >= 0)
            {
                this.children.RemoveAt(idx);
            }
        }

        /// <summary>
        /// Определить, к какому концу кривой ближе точка.
        /// </summary>
        /// <param name="point">Точка.</param>
        /// <returns>Расположение точки.</returns>
        protected BindOptions ClassifyPoint(Vector point)
        {
            // On a tie the point is classed as nearer the start.
            var s = this.Origin().DistanceTo(point);
            var e = this.Anchor().DistanceTo(point);
            if (s <= e)
            {
                return BindOptions.Forward;
            }

            return BindOptions.Backward;
        }

        /// <summary>
        /// Найти соединение с кривой в начальной или конечной точке.
        /// </summary>
        public virtual bool TryFind(IModelItem curve, out Intersection3? intersect)
        {
            // The start is tried before the end, so when both bind the start result is returned.
            intersect = null;

            var p = this.Bind(curve, BindOptions.Forward);
            var q = this.Bind(curve, BindOptions.Backward);

            if (p.Side() != BindOptions.None)
            {
                intersect = p;
            }
            else if (q.Side() != BindOptions.None)
            {
                intersect = q;
            }

            if (intersect != null)
            {
                return intersect.Value.Side() != BindOptions.None;
            }

            return false;
        }

        /// <summary>
        /// Определить видимость точки.
        /// </summary>
        /// <param name="point">Точка кривой.</param>
        /// <returns><see langword="true" /> если точка принадлежит линии, иначе <see langword="false" />.</returns>
        public bool IsVisible(Vector point)
        {
            var result = false;

            var s = this.Origin().DistanceTo(point);
            var e = this.Anchor().DistanceTo(point);
            
            // Both end points are tested by distance first, so they count as visible even if the
            // parameter test fails at the interval edges.
            if (s <= RouteTolerance.Tolerance || e <= RouteTolerance.Tolerance)
            {
                result = true;
            }

            if ((!result) && this.Settings().TryGetLength(point, out double param))
            {
                result = this.Metadata().Contains(param);
            }

            return result;
        }

        /// <summary>
        /// Проверить принадлежит ли сегмент кривой.
        /// </summary>
        /// <param name="segment">Сегмент кривой.</param>
        /// <returns>Тип принадлежности сегмента кривой.</returns>
        public Relation Resolve(IModelItem segment)
        {
            Relation result = Relation.EP;

            // Only segments on the same base curve are classified; any other segment yields EP.
            if (this.Settings().IsAdjacentTo(segment.Settings()))
            {
                var ps = this.Measure(segment.Origin());
                var pe = this.Measure(segment.Anchor());
                var bvalx_ps = false;
                var bvalx_pe = false;
                var bvalx_psb = false;
                var bvalx_peb = false;

                // An end is interior only when its parameter lies farther than the tolerance from
                // both interval ends. The same tolerance is used here for parameter differences as
                // for distances.
                if (this.Metadata().Contains(ps))
                {
                    bvalx_psb = true;
                    var ds = Math.Abs(this.Metadata().Start - ps);
                    var de = Math.Abs(this.Metadata().End - ps);

                    bvalx_ps = ds > RouteTolerance.Tolerance && de > RouteTolerance.Tolerance;
                }
                if (this.Metadata().Contains(pe))
                {
                    bvalx_peb = true;
                    var ds = Math.Abs(this.Metadata().Start - pe);
                    var de = Math.Abs(this.Metadata().End - pe);

                    bvalx_pe = ds > RouteTolerance.Tolerance && de > RouteTolerance.Tolerance;
                }

                // Ep is returned when only the start is interior, EQ when only the end is
                // interior, and ER when both ends are in the interval but neither is interior.
                if (bvalx_peb | bvalx_psb)
                {
                    if (bvalx_ps && bvalx_pe)
                    {
                        result = Relation.Eq;
                    }
                    else if (bvalx_ps && !bvalx_pe)
                    {
                        result = Relation.Ep;
                    }
                    else if (!bvalx_ps && bvalx_pe)
                    {
                        result = Relation.EQ;
                    }
                    else if (bvalx_peb && bvalx_psb)
                    {
                        result = Relation.ER;
                    }
                }

                // Having both ends in the interval overrides every case above with Eq.
                if (bvalx_peb & bvalx_psb)
                {
                    result = Relation.Eq;
                }
            }

            return result;
        }
    }
}
