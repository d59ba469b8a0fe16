using App.Config;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;

namespace App.Fragments
{
    /// <summary>
    /// The part a railing is aligned to, measured across its anchor (the edit command's and the manipulator's
    /// alignment): the part is a sheet part (056's FragmentBinding, whose thickness and height GetProfile
    /// gives); its width is its extent along the anchor's direction laid into the document's horizontal plane (the
    /// document coordinate system's XY plane; the direction as it is where it stands upright), from its bodies' edge
    /// points, else the part's own width variable where it has no body. Null for no part, no direction, or no sheet part.
    /// </summary>
    public class AlignmentHelper
    {
        private readonly FragmentBinding profile;
        private readonly double width;

        private AlignmentHelper(FragmentBinding profile, double width)
        {
            this.profile = profile;
            this.width = width;
        }

        public double GetWidth() => width;

        public FragmentBinding GetProfile() => profile;

        public static AlignmentHelper Create(Fragment3D fragment, BaseDirection direction, LCS documentLcs)
        {
            if (fragment == null || direction == null)
                return null;
            FragmentBinding binding = FragmentBinding.Create(fragment);
            if (binding == null)
                return null;
            Direction across = new Direction(direction.X, direction.Y, direction.Z);
            BaseDirection up = documentLcs?.Geometry?.DirectionZ;
            if (up != null && up.Magnitude > 1E-12)
            {
                Direction z = new Direction(up.X, up.Y, up.Z).NormalizedVector();
                Direction level = across - z * (across * z);
                if (level.Length > 1E-09)
                    across = level;
            }
            if (across.Length < 1E-12)
                return null;
            across = across.NormalizedVector();
            double min = double.MaxValue;
            double max = double.MinValue;
            if (fragment.Geometry?.Solid != null)
            {
                foreach (ModelBody body in fragment.Geometry.Solid)
                {
                    foreach (ModelEdge edge in body.Edges)
                    {
                        foreach (Point3D point in edge.GetPolyline())
                        {
                            double along = point.X * across.X + point.Y * across.Y + point.Z * across.Z;
                            min = System.Math.Min(min, along);
                            max = System.Math.Max(max, along);
                        }
                    }
                }
            }
            return new AlignmentHelper(binding, max >= min ? max - min : binding.GetWidth());
        }
    }
}
