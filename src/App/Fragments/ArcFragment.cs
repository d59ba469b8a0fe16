/*
 * Builds a single-arc profile set for one fragment, where the arc is its own only child. CreateArc
 * adds the two angles and folds the sum below a full turn. It then turns that angle into a length
 * on the circle radius and samples the circle at the span's middle for the origin. CreateArc never
 * sets the end point, so it stays null. Normalize produces a detached copy.
 */
using System;
using App.Model.Processing;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;
using Point3D = TFlex.Model.Model3D.Geometry.Point3D;
using Смещение = c.CircleSampler;
using Ось = C.Axis2;

namespace App.Fragments
{
    [System.Reflection.Obfuscation(Exclude = false)]
    internal class ArcFragment : IProfileSet
    {
        public double ArcLength { get; private set; }

        public double GetMaxX { get; private set; }

        public double GetMinY { get; private set; }

        public BasePoint3D GetOrigin { get; private set; }

        public BasePoint3D GetEndPoint { get; private set; }

        public int GetCount => 1;

        /// <summary>
        /// A new one-element array is built on every read, so callers cannot alter a shared array.
        /// </summary>
        public IProfileSet[] GetChildren => new IProfileSet[] { this };

        public Operation GetOperation { get; private set; }

        /// <summary>
        ///   Идентификатор обрабатываемого объекта.
        /// </summary>
        public uint GetTolerance { get; private set; }

        
        /// <summary>
        /// Operation and identifier both come from the fragment, the identifier cast to uint.
        /// </summary>
        private ArcFragment(Fragment3D fragment)
        {
            GetOperation = (Operation) fragment;
            GetTolerance = (uint) fragment.ObjectId;
        }

        public IProfileSet this[int index]
        {
            get
            {
                // The arc is its own only child, so index 0 is the sole valid one.
                if (index == 0)
                    return this;
                else
                    throw new ArgumentOutOfRangeException(Localization2.ResourceStrings.LookupString4384());
            }
        }

        /// <summary>
        /// Left empty for Normalize, which fills every property itself.
        /// </summary>
        private ArcFragment()
        {
        }

        public static ArcFragment CreateArc(
            Fragment3D fragment,
            double width,
            double height,
            CircleCurve circle,
            double first_angle,
            double arsecond_angle)
        {
            var result = new ArcFragment(fragment);

            // Height lands in GetMinY and width in GetMaxX, the same slots
            // OperationBounds.CreateFromFrame fills with its height and width spans.
            result.GetMinY = height;
            result.GetMaxX = width;

            var true_angle = first_angle + arsecond_angle;
            while (true_angle >= Math.PI * 2) true_angle -= Math.PI * 2;

            // Arc length is angle times radius; half a turn on radius 10 gives about 31.4.
            var length = true_angle * circle.Radius;
            result.ArcLength = length;

            // The middle point sits half the span past the negated first angle.
            var angle = 0- first_angle + (true_angle / 2);

            // Example: angles 0.5 and 1.5 give a span of 2.0, so the middle is −0.5 + 1.0 = 0.5
            // rad.
            Смещение sl = new Смещение(circle);
            result.GetOrigin = ((Ось) sl).PointAt(angle);
            return result;
        }

        public IProfileSet Normalize()
        {
            var result = new ArcFragment();
            result.ArcLength = ArcLength;
            result.GetMaxX = GetMaxX;
            result.GetMinY = GetMinY;
            // Points are copied into new objects so the copy does not share them with this arc.
            result.GetOrigin = new Point3D(GetOrigin);
            // A missing end point stays null rather than being copied.
            result.GetEndPoint = GetEndPoint != null ? new Point3D(GetEndPoint) : null;
            result.GetOperation = GetOperation;
            result.GetTolerance = GetTolerance;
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
