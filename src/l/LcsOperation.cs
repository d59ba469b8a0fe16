using MetalImport;
using MetalImport.StringResources;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;

namespace l
{
    /// <summary>
    /// A catalogue profile placed at a coordinate system (020's point/LCS tool): the
    /// profile's fragment (its catalogue file) is fixed by its own coordinate system to the given one, or to one at
    /// the given origin with the same axes, and gets the profile's sizes.
    /// </summary>
    internal class LcsOperation : PlacingOperation
    {
        private readonly D.ObjectHandle profile;
        private readonly Document document;
        private readonly LCS lcs;
        private Point3D origin;
        private bool toConnector;

        public LcsOperation(D.ObjectHandle profile, Document document, LCS lcs)
        {
            this.profile = profile;
            this.document = document;
            this.lcs = lcs;
        }

        /// <summary>The point the profile starts at.</summary>
        public void SetOrigin(Point3D origin) => this.origin = origin;

        /// <summary>Whether the fragment is fixed to the coordinate system as to a connector.</summary>
        public void SetToConnector(bool toConnector) => this.toConnector = toConnector;

        public override G.ResultHandle Execute()
        {
            if (profile?.Profile == null || lcs == null)
                return null;
            LCS target = lcs;
            if (origin != null && origin.Distance(lcs.Geometry.Origin) > 1e-9)
            {
                var moved = new PointsLCS(document) { PointToOrigin = origin, DirectionToAxisX = lcs.Geometry.DirectionX, DirectionToAxisY = lcs.Geometry.DirectionY };
                moved.VisibleInScene = false;
                moved.Regenerate(false);
                target = moved;
            }
            var fragment = new Fragment3D(profile.Profile.FilePath, document);
            if (toConnector)
                fragment.FixByFragmentLCSToConnector(fragment.GetDefaultLCS(), target);
            else
                fragment.FixByFragmentLCS(fragment.GetDefaultLCS(), target);
            FragmentHelper.WriteProperty(fragment, ResourceKeys.WidthProperty(), profile.B, ResourceKeys.LengthUnit());
            FragmentHelper.WriteProperty(fragment, ResourceKeys.HeightProperty(), profile.H, ResourceKeys.LengthUnit());
            fragment.Regenerate(false);
            return new G.ParameterHolder(fragment);
        }
    }
}
