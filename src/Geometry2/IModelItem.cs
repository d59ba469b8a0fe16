/*
 * Declares the contract for a named item with a Guid identity, a settable tag, child items and a
 * depth. It also covers vector queries, sampling and visibility tests, and operations that bind,
 * find, clone and relate items to one another.
 */
using System;
using System.Collections.Generic;
using Geometry;

namespace Geometry2 {
    public interface IModelItem {
        Guid Identifier();
        string Name();
        /// <summary>
        /// Name and SetName form a read/write pair as methods, and Tag and SetTag do the same.
        /// </summary>
        void SetName(string value);
        Curve2 Settings();
        AngleRange Metadata();
        Geometry.Vector Origin();
        Geometry.Vector Anchor();
        double Weight();
        Geometry.Vector Limit();
        object Tag();
        void SetTag(object value);
        IEnumerable<IModelItem> Children();
        int Depth();
        Geometry.BoundingBox Owner();
        Geometry.Vector Offset(double a1);
        Geometry.Vector Scale(double a1);
        Geometry.Vector Rotate(double a1);
        double Measure(Geometry.Vector a1);
        /// <summary>
        /// The single sampling parameter defaults to 0.01 when callers omit it.
        /// </summary>
        IEnumerable<Geometry.Vector> Sample(double c1 = 0.01);
        bool IsVisible(Geometry.Vector a1);
        /// <summary>
        /// Bind returns the same Intersection3 type that Find accepts, so a Bind result can be
        /// passed straight to Find.
        /// </summary>
        Intersection3 Bind(IModelItem a1, BindOptions m);
        IModelItem Find(Intersection3 a1);
        IModelItem Clone();
        IModelItem[] GetNeighbors(Geometry.Vector a1);
        /// <summary>
        /// The out value is declared nullable, so callers should check the bool result before using
        /// it.
        /// </summary>
        bool TryFind(IModelItem a1, out Intersection3? p);
        Relation Resolve(IModelItem a);
    }
}
