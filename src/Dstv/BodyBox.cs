using System;
using System.Linq;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;

namespace Dstv
{
    /// <summary>The overall sizes of an operation's bodies along the model axes, sorted from the largest; null when it has none.</summary>
    internal static class BodyBox
    {
        /// <summary>
        /// Bodies are merged into one axis-aligned box. Null is returned when the operation, its
        /// geometry or its solid is null, or when no body has a bound box.
        /// </summary>
        internal static double[] SortedSizes(Operation operation)
        {
            Box3D box = null;
            // A null operation, geometry or solid falls back to an empty collection, so the loop
            // does not run and the method returns null.
            foreach (ModelBody body in operation?.Geometry?.Solid ?? new ModelBodies())
            {
                Box3D part = body.FindBoundBox();
                // A body without a bound box is skipped. It neither widens the box nor stops the
                // merge.
                if (part == null)
                    continue;
                if (box == null)
                {
                    box = part;
                    continue;
                }
                // Each merge builds a new box, so the first body's box, kept by reference, is
                // never changed in place.
                box = new Box3D
                {
                    Minimum = new Point3D(Math.Min(box.Minimum.X, part.Minimum.X), Math.Min(box.Minimum.Y, part.Minimum.Y), Math.Min(box.Minimum.Z, part.Minimum.Z)),
                    Maximum = new Point3D(Math.Max(box.Maximum.X, part.Maximum.X), Math.Max(box.Maximum.Y, part.Maximum.Y), Math.Max(box.Maximum.Z, part.Maximum.Z)),
                };
            }
            if (box == null)
                return null;
            // Example: extents X 200, Y 6000, Z 100 give {6000, 200, 100}.
            return new[] { box.Maximum.X - box.Minimum.X, box.Maximum.Y - box.Minimum.Y, box.Maximum.Z - box.Minimum.Z }.OrderByDescending(s => s).ToArray();
        }
    }
}
