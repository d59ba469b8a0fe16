using System;
using System.Collections.Generic;
using Geometry;

namespace Geometry2 {
    /// <summary>
    /// Contract for a model item with identity, shape, bounds and relations, as described by its
    /// members.
    /// </summary>
    public interface IModelItem {
        Guid Identifier { get; }
        string Name { get; set; }
        Curve2 Settings { get; }
        AngleRange Metadata { get; }
        Vector Origin { get; }
        Vector Anchor { get; }
        double Weight { get; }
        Vector Limit { get; }
        object Tag { get; set; }
        IEnumerable<IModelItem> Children { get; }
        int Depth { get; }
        BoundingBox Owner { get; }
        Vector Offset(double a1);
        Vector Scale(double a1);
        Vector Rotate(double a1);
        double Measure(Vector a1);
        /// <summary>
        /// The sampling step defaults to 0.01 when the caller passes none.
        /// </summary>
        IEnumerable<Vector> Sample(double c1 = 0.01);
        bool IsVisible(Vector a1);
        Intersection3 Bind(IModelItem a1, BindOptions m);
        IModelItem Find(Intersection3 a1);
        IModelItem Clone();
        IModelItem[] GetNeighbors(Vector a1);
        /// <summary>
        /// The out value is a nullable Intersection3, so callers must check HasValue before using
        /// it.
        /// </summary>
        bool TryFind(IModelItem a1, out Intersection3? p);
        Relation Resolve(IModelItem a);
    }
}
