using Profiles;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;

namespace FaceDecoration
{
    /// <summary>
    /// A selected operation as an item to trim, as the ribbon handler takes it: a beam
    /// fragment read back as its rod (038's FeatureFactory, through the profile catalogue), marked at the point given;
    /// null for any other operation.
    /// </summary>
    internal static class PlaneGetter
    {
        public static global::f.Rod GetPlaneFlat(Operation operation, IRecordRepository profiles, BasePoint3D point)
        {
            var beam = global::RalreRio.Commands.Lcs.FeatureFactory.FromOperation(operation as Fragment3D, profiles, point);
            if (beam != null)
                beam.PickPoint = point;
            return beam;
        }
    }
}
