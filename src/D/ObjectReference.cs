using System;
using Status;

namespace D
{
    /// <summary>
    /// A catalogue profile with the material it is made of, as the profile search, the catalogue window and the
    /// placing tools read it (020's; 001's selection model reads its values through it): its sizes by their letters, its
    /// section area (mm², from the catalogue entry's dimensions), its outline and its weight per metre (kg/m, the area by the
    /// material's density). A material is steel (7850 kg/m³) unless a density is given.
    /// </summary>
    public class ObjectReference
    {
        /// <summary>The density of steel, kg/m³.</summary>
        public const double SteelDensity = 7850.0;

        public ObjectReference(SteelSection profile, string material, double? density, string format)
        {
            Profile = profile;
            Material = material;
            Density = density ?? SteelDensity;
            Format = format;
        }

        /// <summary>A section of these dimensions (of no catalogue profile) with its material.</summary>
        public ObjectReference(SectionDimensions dimensions, string material, double? density, string format)
            : this((SteelSection)null, material, density, format)
        {
            this.dimensions = dimensions;
        }

        private readonly SectionDimensions dimensions;

        public SteelSection Profile { get; }

        public string Material { get; }

        public double Density { get; }

        /// <summary>The text the values are shown with (a hidden string of the callers).</summary>
        public string Format { get; }

        private SectionDimensions Dimensions => Profile?.Dimensions ?? dimensions;

        public double H => Dimensions?.Height ?? 0;

        public double B => Dimensions?.Width ?? 0;

        /// <summary>The web's (wall's) thickness.</summary>
        public double S => Dimensions?.BarWidth ?? 0;

        /// <summary>The flange's thickness.</summary>
        public double A => Dimensions?.FlangeThickness ?? 0;

        public double Radius => Dimensions?.Radius ?? 0;

        public double Bz => Dimensions?.FlangeRadius ?? 0;

        public double Hz => Dimensions?.FlangeTransitionRadius ?? 0;

        /// <summary>
        /// The section's area, mm²: a round section by its diameter (a pipe when its wall is thinner than its radius);
        /// a section with flanges and a web as an I-section (two flanges, the web between them and the four root
        /// fillets of the flanges' transition radius); a closed section with a wall as a hollow rectangle; else the full rectangle.
        /// </summary>
        public double Area
        {
            get
            {
                if (Dimensions == null)
                    return 0;
                double d = Dimensions.Diameter;
                if (d > 0)
                {
                    double inner = S > 0 && S < d / 2 ? d - 2 * S : 0;
                    return Math.PI / 4 * (d * d - inner * inner);
                }
                if (A > 0 && S > 0)
                    return 2 * B * A + (H - 2 * A) * S + (4 - Math.PI) * Hz * Hz;
                if (S > 0 && 2 * S < Math.Min(B, H))
                    return B * H - (B - 2 * S) * (H - 2 * S);
                return B * H;
            }
        }

        /// <summary>
        /// The section's outline, mm (the surface a metre of it shows is this many mm², its painting surface): a round
        /// section its circle; a section with flanges and a web its flanges' and web's faces, the four root fillets of the
        /// flanges' transition radius as arcs; else its rectangle.
        /// </summary>
        public double Perimeter
        {
            get
            {
                if (Dimensions == null)
                    return 0;
                if (Dimensions.Diameter > 0)
                    return Math.PI * Dimensions.Diameter;
                if (A > 0 && S > 0)
                    return 4 * B + 2 * H - 2 * S + (2 * Math.PI - 8) * Hz;
                return 2 * (B + H);
            }
        }

        /// <summary>The weight of a metre, kg/m.</summary>
        public double Weight => Area * 1e-6 * Density;
    }
}
