// Stand-in of the CAD host's API (see README).
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using TFlex.Model.Model3D.Geometry;

namespace TFlex.Model.Model3D
{
    /// <summary>
    /// The objects of a fragment's source document, as seen from the document the fragment is in: where the fragment
    /// stands, moved from the source's coordinate system the fragment is fixed by (its LCS of that name, else the source's
    /// own axes) onto the fragment's target LCS (unmoved while the fragment has none).
    /// </summary>
    public class FragmentReference : IEnumerable<Object3D>
    {
        private readonly List<Object3D> items = new List<Object3D>();

        /// <summary>The source's objects; its coordinate systems know the fragment they belong to when it is given.</summary>
        public FragmentReference(Document document, Document source, Fragment3D owner = null)
        {
            if (source == null)
                return;
            LCSGeometry to = owner?.TargetLCS?.Geometry;
            LCSGeometry from = owner?.FragmentLCSName == null ? null
                : source.GetObjects().OfType<LCS>().FirstOrDefault(l => l.Name == owner.FragmentLCSName)?.Geometry;
            foreach (Object3D obj in source.GetObjects().OfType<Object3D>())
            {
                if (obj is LCS lcs)
                    items.Add(new ReferenceLCS(document, lcs, to == null ? null : new LCSGeometry
                    {
                        Origin = Place(lcs.Geometry.Origin, from, to),
                        DirectionX = Turn(lcs.Geometry.DirectionX, from, to),
                        DirectionY = Turn(lcs.Geometry.DirectionY, from, to),
                        DirectionZ = Turn(lcs.Geometry.DirectionZ, from, to),
                    }) { Fragment = owner });
                else if (obj is Profile profile)
                    items.Add(new ReferenceProfile(document, profile));
                else if (obj is Node3D node)
                {
                    var reference = new ReferenceNode3D(document, node);
                    if (to != null)
                        reference.Geometry.Point = Place(node.Geometry.Point, from, to);
                    items.Add(reference);
                }
            }
        }

        public Object3D FindByName(string name) => items.FirstOrDefault(o => o.Name == name);

        public IEnumerator<Object3D> GetEnumerator() => items.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => items.GetEnumerator();

        /// <summary>A point of the source taken from the fixing system's axes (the source's own when none) onto the target's.</summary>
        private static BasePoint3D Place(BasePoint3D point, LCSGeometry from, LCSGeometry to)
        {
            BasePoint3D origin = from?.Origin ?? new BasePoint3D(0, 0, 0);
            BaseDirection moved = Turn(new Direction(point.X - origin.X, point.Y - origin.Y, point.Z - origin.Z), from, to);
            return new BasePoint3D(to.Origin.X + moved.X, to.Origin.Y + moved.Y, to.Origin.Z + moved.Z);
        }

        /// <summary>A direction of the source turned as the fixing system's axes are turned onto the target's.</summary>
        private static ModelDirection Turn(BaseDirection direction, LCSGeometry from, LCSGeometry to)
        {
            double x = from == null ? direction.X : Dot(direction, from.DirectionX);
            double y = from == null ? direction.Y : Dot(direction, from.DirectionY);
            double z = from == null ? direction.Z : Dot(direction, from.DirectionZ);
            return new ModelDirection(
                to.DirectionX.X * x + to.DirectionY.X * y + to.DirectionZ.X * z,
                to.DirectionX.Y * x + to.DirectionY.Y * y + to.DirectionZ.Y * z,
                to.DirectionX.Z * x + to.DirectionY.Z * y + to.DirectionZ.Z * z);
        }

        private static double Dot(BaseDirection a, BaseDirection b) => a.X * b.X + a.Y * b.Y + a.Z * b.Z;
    }
}
