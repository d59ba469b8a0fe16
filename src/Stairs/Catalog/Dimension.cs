using Fragments;
using CatalogEntry = a.SectionRecord;

namespace Stairs.Catalog
{
    /// <summary>
    /// A profile of the catalogue as the stairs take it: its catalogue entry, its material and the builder of its
    /// fragment. The sizes are the entry's: the letter accessors D .. g read
    /// them in the order SectionDimensions takes them (height, width, bar width, flange thickness, transition radius,
    /// flange radius, flange gradient, radius); the builder is 021's, over a SectionModel of the entry.
    /// </summary>
    public abstract class Dimension
    {
        private readonly SectionModel model;

        private string materialName;

        protected Dimension(CatalogEntry entry, string materialName, string label, string description)
        {
            this.materialName = materialName;
            this.model = new SectionModel(entry, materialName, label, description);
        }

        public CatalogEntry Profile => model.Units;

        public CatalogEntry A() => model.Units;

        public string MaterialName() => materialName;

        public string a() => materialName;

        public void a(string value) => materialName = value;

        /// <summary>Places the profile's fragment between two nodes.</summary>
        public IFragmentBuilder GetBuilder() => model.Builder;

        public double Height => Profile.Dimensions.Height;

        public double Width => Profile.Dimensions.Width;

        public double Major => Height;

        public double Minor => Width;

        /// <summary>The wall of the profile: its bar (web) width.</summary>
        public double Thickness => Profile.Dimensions.BarWidth;

        public double WebThickness => Profile.Dimensions.BarWidth;

        public double FlangeThickness => Profile.Dimensions.FlangeThickness;

        public double InnerRadius => Profile.Dimensions.FlangeRadius;

        public double Radius => Profile.Dimensions.Radius;

        /// <summary>The weight of a metre of the profile, kg/m: its section's area from its dimensions, of steel.</summary>
        public double Weight => new global::D.ObjectReference(Profile.Dimensions, materialName, null, null).Weight;

        public double D() => Profile.Dimensions.Height;

        public double d() => Profile.Dimensions.Width;

        public double E() => Profile.Dimensions.BarWidth;

        public double e() => Profile.Dimensions.FlangeThickness;

        public double F() => Profile.Dimensions.FlangeTransitionRadius;

        public double f() => Profile.Dimensions.FlangeRadius;

        public double G() => Profile.Dimensions.FlangeGradient;

        public double g() => Profile.Dimensions.Radius;
    }
}
