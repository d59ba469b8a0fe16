using System;
using System.Collections.Generic;
using System.Linq;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;

namespace e
{
    /// <summary>
    /// Helpers on the plug-in's fragments: a fragment's LCS by name (among the objects of its
    /// source, the fragment's reference), the fragment a picked object belongs to, the point a
    /// screen pick hits an operation at, a fragment's LCSs of one kind, and rounding up to a step.
    /// </summary>
    public static class FragmentOps
    {
        /// <summary>The fragment's LCS of that name; null when it has none (or no fragment).</summary>
        public static LCS A(Fragment3D fragment, string name)
        {
            return fragment?.Reference.FindByName(name) as LCS;
        }

        /// <summary>The LCS of that name of the linked rod's fragment.</summary>
        public static LCS A(AssociationLink link, string name) => A(link?.c().a().a(), name);

        /// <summary>
        /// The fragment the picked object is, or (searching its parents when asked) belongs to, that
        /// the predicate accepts; the objects passed on the way are collected in related. Null when
        /// there is none.
        /// </summary>
        public static Fragment3D FindFragment(ModelObject selected, bool searchParents, Func<Operation, bool> predicate, List<ModelObject> related)
        {
            var seen = new HashSet<ModelObject>();
            var pending = new Queue<ModelObject>();
            if (selected != null)
                pending.Enqueue(selected);
            while (pending.Count > 0)
            {
                ModelObject current = pending.Dequeue();
                if (!seen.Add(current))
                    continue;
                if (current is Fragment3D fragment && predicate(fragment))
                    return fragment;
                related?.Add(current);
                if (!searchParents)
                    break;
                if (current is Operation operation && operation.TopOperation != null)
                    pending.Enqueue(operation.TopOperation);
                foreach (ParentObject parent in current.Parents)
                    if (parent.Object != null)
                        pending.Enqueue(parent.Object);
            }
            return null;
        }

        /// <summary>
        /// The point where the view's ray through the screen point first meets the operation's faces;
        /// null when it meets none.
        /// </summary>
        public static Point3D A(View3D view, Operation operation, int x, int y)
        {
            FloatVector origin = null, direction = null;
            if (view == null || !view.PointToRay(x, y, ref origin, ref direction))
                return null;
            var start = new BasePoint3D(origin.X, origin.Y, origin.Z);
            var along = new BaseDirection(direction.X, direction.Y, direction.Z);
            var distances = new List<double>();
            if (!Operation.RayTest(operation, start, along, distances))
                return null;
            double t = distances.Min();
            return new Point3D(start.X + along.X * t, start.Y + along.Y * t, start.Z + along.Z * t);
        }

        /// <summary>The fragment's LCSs whose names begin with the kind's name, in the order of its objects.</summary>
        public static List<LCS> GetLCSsIfPROPERTY(Fragment3D fragment, string kind)
        {
            if (fragment == null)
                return new List<LCS>();
            return fragment.Reference.OfType<LCS>().Where(lcs => lcs.Name != null && lcs.Name.StartsWith(kind ?? string.Empty, StringComparison.Ordinal)).ToList();
        }

        /// <summary>The value rounded to a multiple of the step: up when asked, else to the nearest.</summary>
        public static double Round(double value, double step, bool up)
        {
            if (step <= 0)
                return value;
            double steps = value / step;
            return (up ? Math.Ceiling(steps - 1e-9) : Math.Round(steps)) * step;
        }
    }
}
