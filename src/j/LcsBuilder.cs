using System;
using Status;
using TFlex.Model;
using TFlex.Model.Model3D;

namespace j
{
    /// <summary>
    /// The profile a bend places, and how (049's arc bend and handrail keep it,
    /// copy it, store it and write its profile's data into their properties; the bend places its fragments by a corner
    /// of it). Holds the catalogue profile, the corner of the section box it is placed by, its material and the code the
    /// fragment is marked with. The section's values it reports are the profile's dimensions.
    /// </summary>
    public class LcsBuilder
    {
        private static LcsBuilder current = new LcsBuilder();

        /// <summary>The catalogue profile; none until one is chosen.</summary>
        private SteelSection profile;
        private global::D.RectCorner corner = global::D.RectCorner.Center;
        private string material = string.Empty;
        private string code = string.Empty;

        /// <summary>The settings new bends start from.</summary>
        public static LcsBuilder GetCurrent() => current;

        /// <summary>A copy of the settings.</summary>
        public LcsBuilder S()
        {
            var copy = (LcsBuilder)MemberwiseClone();
            copy.profile = profile?.Clone();
            return copy;
        }

        public LcsBuilder Clone() => S();

        /// <summary>Takes the catalogue profile and material.</summary>
        public void SetProfile(SteelSection section, string materialName)
        {
            profile = section;
            material = materialName ?? string.Empty;
        }

        /// <summary>The corner the profile is placed by.</summary>
        public void SetCorner(global::D.RectCorner value) => corner = value;

        public global::D.RectCorner GetCorner() => corner;

        /// <summary>The code the placed fragment is marked with.</summary>
        public void SetCode(string value) => code = value ?? string.Empty;

        public string GetCode() => code;

        /// <summary>The placement corner's offset from the section's centre (half the width and height).</summary>
        public TFlex.Drawing.Point W()
        {
            double halfWidth = Dimension(d => d.Width) / 2, halfHeight = Dimension(d => d.Height) / 2;
            switch (corner)
            {
                case global::D.RectCorner.TopLeft:
                    return new TFlex.Drawing.Point(-halfWidth, halfHeight);
                case global::D.RectCorner.TopRight:
                    return new TFlex.Drawing.Point(halfWidth, halfHeight);
                case global::D.RectCorner.BottomLeft:
                    return new TFlex.Drawing.Point(-halfWidth, -halfHeight);
                case global::D.RectCorner.BottomRight:
                    return new TFlex.Drawing.Point(halfWidth, -halfHeight);
                default:
                    return new TFlex.Drawing.Point(0, 0);
            }
        }

        /// <summary>The profile's fragment placed on the coordinate system by its connector of that name.</summary>
        public Fragment3D A(Document document, LCS lcs, string connector)
        {
            var fragment = new Fragment3D(profile?.FilePath, document);
            if (!string.IsNullOrEmpty(code))
                fragment.Name = code;
            fragment.FixByFragmentLCS(connector, lcs);
            return fragment;
        }

        /// <summary>The name of the profile fragment's connector for the placement corner.</summary>
        public string GetConnectorName() => GetPlacement(corner);

        /// <summary>The name of a profile fragment's connector for a corner.</summary>
        public static string GetPlacement(global::D.RectCorner placement) => placement.ToString();

        /// <summary>Releases a placed fragment from its profile file (it keeps its own copy).</summary>
        public static void Release(Fragment3D fragment)
        {
            if (fragment != null)
                fragment.Separated = true;
        }

        public static void a(Fragment3D fragment) => Release(fragment);

        public SteelSection V() => profile;

        public Guid A() => profile?.Guid ?? Guid.Empty;

        public int L() => profile?.Id ?? 0;

        public string C() => profile?.Description?.Abbreviation ?? string.Empty;

        public string m() => profile?.Description?.Name ?? string.Empty;

        public string c() => profile?.Description?.Standard ?? string.Empty;

        public string D() => profile?.Description?.Type.ToString() ?? string.Empty;

        /// <summary>A dimension of the profile's section; 0 without a profile.</summary>
        private double Dimension(Func<SectionDimensions, double> of) => profile?.Dimensions == null ? 0.0 : of(profile.Dimensions);

        public string K() => material;

        public global::A.MaterialSort l() => global::A.MaterialSort.Length;

        public double e() => Dimension(d => d.Height);

        public double E() => Dimension(d => d.Width);

        public double P() => Dimension(d => d.BarWidth);

        public double i() => Dimension(d => d.FlangeThickness);

        public double J() => Dimension(d => d.FlangeTransitionRadius);

        public double j() => Dimension(d => d.FlangeRadius);

        public double F() => Dimension(d => d.FlangeGradient);

        public double f() => Dimension(d => d.Radius);

        /// <summary>The placement corner's offset from the section's centre.</summary>
        public TFlex.Drawing.Point GetOffset() => W();

        /// <summary>The profile's fragment placed on the coordinate system by its connector of that name.</summary>
        public Fragment3D CreateFragment(Document document, LCS lcs, string connector) => A(document, lcs, connector);
    }
}
