using System.Collections.Generic;

namespace App.Extrusion
{
    /// <summary>
    /// The outline of a profile's section as a bend measures it (049's
    /// BendOperation, which keeps its points and checks its bend radius against its width): the section's box about its
    /// centre.
    /// </summary>
    public class SectionOutline
    {
        private readonly Status.SteelSection profile;

        public SectionOutline(Status.SteelSection profile)
        {
            this.profile = profile;
        }

        public IEnumerable<B.PlanarOffset> GetPoints(a.ProfileOptions options)
        {
            double halfWidth = profile.Dimensions.Width / 2, halfHeight = profile.Dimensions.Height / 2;
            yield return new B.PlanarOffset(-halfWidth, -halfHeight);
            yield return new B.PlanarOffset(halfWidth, -halfHeight);
            yield return new B.PlanarOffset(halfWidth, halfHeight);
            yield return new B.PlanarOffset(-halfWidth, halfHeight);
        }
    }
}
