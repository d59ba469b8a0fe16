namespace Geometry
{
    using System.Diagnostics;

    using Geometry2;

    /// <summary>
    /// Объект кривой соединения линий на плоскости.
    /// </summary>
    [DebuggerDisplay("{Segment} {EndPoint}")]
    public struct Intersection3
    {
        /// <summary>
        /// As a struct, this is copied on assignment. Setters called on a copy leave the original
        /// unchanged.
        /// </summary>
        private IModelItem segment;
        private BindOptions side;

        /// <summary>
        /// Кривая соединения линий на плоскости.
        /// </summary>
        public IModelItem Segment()
        {
            return this.segment;
        }

        /// <summary>
        /// Кривая соединения линий на плоскости.
        /// </summary>
        public void Segment(IModelItem item)
        {
            this.segment = item;
        }

        /// <summary>
        /// Позиция стыковки кривой.
        /// </summary>
        public BindOptions Side()
        {
            return this.side;
        }

        /// <summary>
        /// Позиция стыковки кривой.
        /// </summary>
        public void Side(BindOptions direction)
        {
            // This setter mutates only the instance it is called on. A value obtained from a
            // method must be stored before it is changed.
            this.side = direction;
        }

        /// <summary>
        /// Инициализирует новый экземпляр <see cref="Intersection3"/>.
        /// </summary>
        public Intersection3(IModelItem curve, BindOptions position)
            : this()
        {
            this.Segment(curve);
            this.Side(position);
        }
    }
}
