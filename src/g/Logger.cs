using System;
using J;
using NLog;
using TFlex.Model.Model3D.Geometry;

namespace g
{
    /// <summary>
    /// The rod connections' kernel helpers: their log (NLog), the degree/radian conversion, and the
    /// angles between two picked rods. Kernel.Logger is the same helper under the other namespace
    /// the files name.
    /// </summary>
    public static class Logger
    {
        private static readonly NLog.Logger log = LogManager.GetLogger("RodConnections");

        /// <summary>Writes a message to the log.</summary>
        public static void A(string message) => log.Info(message);

        public static void Information(string message) => log.Info(message);

        public static void Write(string message) => log.Warn(message);

        public static void Log(string message) => log.Info(message);

        /// <summary>Degrees to radians.</summary>
        public static double A(double degrees) => degrees * Math.PI / 180.0;

        public static double ToRadians(double degrees) => A(degrees);

        public static double DegreesToRadians(double degrees) => A(degrees);

        /// <summary>The point's coordinate along the axis (the dot product of the two directions).</summary>
        public static double GetAxisPosition(BaseDirection axis, BaseDirection point) => axis.X * point.X + axis.Y * point.Y + axis.Z * point.Z;

        /// <summary>
        /// The angle between two rods in degrees, measured between their directions away from the
        /// point where they meet (0 to 180). The flag is set to 1 when the rods do not meet (parallel
        /// axes), and the angle is then taken between their directions from start to end.
        /// </summary>
        public static double CalculateAngle(ConnectionEnd first, ConnectionEnd second, ref ushort flag)
        {
            BasePoint3D joint = Joint(first, second);
            if (joint == null)
                flag = 1;
            Direction d1 = Away(first, joint);
            Direction d2 = Away(second, joint);
            double cos = d1.X * d2.X + d1.Y * d2.Y + d1.Z * d2.Z;
            return Math.Acos(Math.Max(-1.0, Math.Min(1.0, cos))) * 180.0 / Math.PI;
        }

        /// <summary>
        /// How two rods meet: each rod's clearance to the point where they meet (the distance from the
        /// joint to the rod's nearer end) and each rod's angle to the mitre, half the angle between
        /// them, so the two angles add up to it.
        /// </summary>
        public static void MeasureJoint(ConnectionEnd first, ConnectionEnd second, ref double clearanceX, ref double clearanceY, ref double firstAngle, ref double secondAngle)
        {
            ushort flag = 0;
            double angle = CalculateAngle(first, second, ref flag);
            firstAngle = angle / 2.0;
            secondAngle = angle / 2.0;
            BasePoint3D joint = Joint(first, second);
            if (joint == null)
                return;
            clearanceX = Math.Min(joint.Distance(first.Start), joint.Distance(first.End));
            clearanceY = Math.Min(joint.Distance(second.Start), joint.Distance(second.End));
        }

        /// <summary>The connection fragment found at a pick, with the kind it was found for.</summary>
        public static RodConnections.FragmentResult CreateFragmentResult(TFlex.Model.Model3D.Fragment3D fragment, Kernel.AlignMode mode) => new RodConnections.FragmentResult(fragment, mode);

        /// <summary>
        /// The fragment file a connection of the kind is built from: in the rod connections' fragment
        /// folder, named (a hidden name in the plug-in) by the kind's own name, as the other hidden
        /// names return theirs.
        /// </summary>
        public static string A(Kernel.AlignMode mode) => System.IO.Path.Combine(h.ApplicationHost.FragmentFolder, Enum.GetName(typeof(Kernel.AlignMode), mode) + ".grb");

        /// <summary>The angle between the two rods (CalculateAngle: the flag set when they do not meet).</summary>
        public static double A(ConnectionEnd first, ConnectionEnd second, ref ushort flag) => CalculateAngle(first, second, ref flag);

        public static double AngleBetween(ConnectionEnd first, ConnectionEnd second, ref ushort flag) => CalculateAngle(first, second, ref flag);

        private static BasePoint3D Joint(ConnectionEnd first, ConnectionEnd second)
        {
            if (first?.Start == null || second?.Start == null)
                return null;
            return G.GC.GetJoint(new f.Rod(first.C(), first.Start, first.End), new f.Rod(second.C(), second.Start, second.End))?.GetPoint();
        }

        /// <summary>The rod's direction away from the joint (start to end without one).</summary>
        private static Direction Away(ConnectionEnd end, BasePoint3D joint)
        {
            BasePoint3D near = end.Start;
            BasePoint3D far = end.End;
            if (joint != null && joint.Distance(end.End) < joint.Distance(end.Start))
            {
                near = end.End;
                far = end.Start;
            }
            return (far - near).NormalizedVector();
        }
    }
}
