using System.Linq;
using D;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;

namespace RalreRio.Commands.Lcs
{
    /// <summary>
    /// Reads a straight beam back from its fragment and gives an existing beam another section
    /// (FragmentCommand2 calls it by its one-letter names a and A): the beam's coordinate system
    /// is the one the fragment is fixed by, its profile the catalogue's profile of the fragment's file, its material the
    /// fragment's, its length the fragment's length variable.
    /// </summary>
    public static class FeatureFactory
    {
        public static FeatureHandle FromOperation(Fragment3D fragment, Profiles.IRecordRepository profiles, BasePoint3D point)
        {
            if (fragment == null || fragment.TargetLCS == null)
                return null;
            var profile = profiles?.Find(p => p.FilePath == fragment.FilePath).FirstOrDefault();
            var context = new EditContext(profile, fragment.MaterialName, null, null);
            FragmentVariableValue length = fragment.GetVariableValue(FeatureHandle.LengthVariable, false);
            return new FeatureHandle(fragment, fragment.TargetLCS, context, length?.RealValue);
        }

        public static FeatureHandle a(Operation operation, Profiles.IRecordRepository profiles, BasePoint3D point) => FromOperation(operation as Fragment3D, profiles, point);

        public static void ApplyContext(EditContext context, FeatureHandle feature, Document document) => feature.ApplyContext(context);

        public static void A(EditContext context, FeatureHandle feature, Document document) => ApplyContext(context, feature, document);
    }
}
