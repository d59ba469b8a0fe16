using TFlex.Model;
using TFlex.Model.Model3D;

namespace F
{
    /// <summary>
    /// Reads a part's placement and profile from its fragment:
    /// OffsetX and OffsetY give the offsets of the fragment's origin along the X and Y axes of the
    /// coordinate system it is fixed to; GetProfile(path) the profile of a fragment file.
    /// </summary>
    internal static class FragmentPlacementReader
    {
        public static Parameter OffsetX(Fragment3D fragment) => new Parameter(Offset(fragment).X);

        public static Parameter OffsetY(Fragment3D fragment) => new Parameter(Offset(fragment).Y);

        public static j.PartProfile GetProfile(string filePath) => new j.PartProfile(filePath);

        /// <summary>The fragment's origin in the coordinate system it is fixed to, found as FragmentInfoFactory measures a part's offset.</summary>
        private static TFlex.Model.Model3D.Geometry.Point3D Offset(Fragment3D fragment)
        {
            var manipulator = new TFlex.Model.Model3D.Visual.Manipulators.ObjectTransformManipulator();
            manipulator.SetObject(fragment);
            manipulator.SetParentObject(fragment.TargetLCS);
            TFlex.Model.Model3D.Geometry.Point3D origin = null;
            TFlex.Model.Model3D.Geometry.Direction x = null, y = null, z = null;
            manipulator.GetOrientation(false, ref origin, ref x, ref y, ref z);
            manipulator.Dispose();
            return C.LcsCoordinates.ToLocal(fragment.TargetLCS, origin);
        }
    }
}
