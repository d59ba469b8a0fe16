using System.Collections.Generic;
using TFlex.Model.Model3D.Geometry;
using TFlex.Model.Model3D.Visual;

namespace i
{
    /// <summary>
    /// A bent rail corner drawn as a preview (the railing builder draws the estimated corner piece of a post with a bent
    /// handrail corner so): 056's arc decoration (Dimensioning.ArcDecoration: the profile carried round the arc from the
    /// start to the end about the centre, of the corner's radius and angle, in the frame) of the railing profile (056's
    /// profile element of its catalogue profile), drawn in the style's colours (its main colour the outlines, its second
    /// the guide line).
    /// </summary>
    public class BentCornerDecoration : Dimensioning.ArcDecoration
    {
        public BentCornerDecoration(J.ParameterValue profile, e.LcsFrame frame, Point3D start, Point3D end, Point3D center, double radius, double angle)
            : base(profile == null ? null : new App.Fragments.ProfileElement(profile.Section), frame, start, end, center, radius, angle)
        {
        }

        public List<Decoration> CreateColoredDecorations(I.DecorationStyle style)
        {
            var drawn = new Dimensioning.DecorationStyle();
            drawn.SetLineColor(style.GetPrimaryColor());
            drawn.SetArrowColor(style.GetPrimaryColor());
            drawn.SetTextColor(style.GetSecondaryColor());
            return CreateDecorations(drawn);
        }
    }
}
