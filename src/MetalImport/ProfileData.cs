using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;
using MetalImport.StringResources;
using MatchCandidate = Status.SteelSection;

namespace MetalImport
{
    /// <summary>
    /// A catalogue profile as the import places it: its sizes, the LCS of its fragment it is placed by, and its material.
    /// </summary>
    internal class ProfileData
    {
        private readonly MatchCandidate candidate;
        private string position;
        private string material;
        private double length;

        private ProfileData(MatchCandidate candidate)
        {
            this.candidate = candidate;
        }

        /// <summary>
        /// Null for no candidate.
        /// </summary>
        public static ProfileData FromCandidate(MatchCandidate candidate) => candidate == null ? null : new ProfileData(candidate);

        public void SetPosition(string lcsName)
        {
            position = lcsName;
        }

        public void SetMaterial(string materialName)
        {
            material = materialName;
        }

        public string GetMaterialName() => material;

        public double GetHeight() => candidate.Dimensions.Height;

        public double GetWidth() => candidate.Dimensions.Width;

        public double GetWallThickness() => candidate.Dimensions.BarWidth;

        public double GetFlangeThickness() => candidate.Dimensions.FlangeThickness;

        public double GetRadius() => candidate.Dimensions.Radius;

        /// <summary>
        /// The catalogue's profiles have no second height or thickness, so these are 0.
        /// </summary>
        public double GetSecondHeight() => 0;

        public double GetSecondThickness() => 0;

        /// <summary>
        /// The length of the last fragment created, in document units; 0 before any.
        /// </summary>
        public double GetLength() => length;

        /// <summary>
        /// Inserts the profile's fragment from start to end: it is fixed by its LCS of the set position to an LCS at start
        /// whose X axis points to end and whose Y axis follows up (when given), and it gets its length, sizes and material.
        /// </summary>
        public Fragment3D CreateFragment(Document document, BasePoint3D start, BasePoint3D end, Direction up)
        {
            var fragment = new Fragment3D(candidate.FilePath, document);
            var lcs = new PointsLCS(document);
            lcs.PointToOrigin = start;
            lcs.PointToAxisX = end;
            if (up != null)
            {
                lcs.DirectionToAxisY = up;
            }
            lcs.VisibleInScene = false;
            lcs.Regenerate(false);
            fragment.FixByFragmentLCS(position, lcs);
            length = start.Distance(end) / new UnitConverter(document).Scale;
            FragmentHelper.WriteProperty(fragment, ResourceKeys.LengthProperty(), length, ResourceKeys.LengthUnit());
            FragmentHelper.WriteProperty(fragment, ResourceKeys.WidthProperty(), GetWidth(), ResourceKeys.LengthUnit());
            FragmentHelper.WriteProperty(fragment, ResourceKeys.HeightProperty(), GetHeight(), ResourceKeys.LengthUnit());
            FragmentHelper.WriteProperty(fragment, ResourceKeys.MaterialNameProperty(), material);
            fragment.Regenerate(false);
            return fragment;
        }
    }
}
