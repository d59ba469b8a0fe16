/*
 * Copies the handrail corner settings between this payload and a Gui.EdgeKind model: Radius and
 * Ueberstand pass through LengthMath.FromTFlex and LengthMath.ToTFlex, while the corner type and
 * the selected choice are copied unchanged.
 */
using System.Reflection;

namespace WELBETOR.RalreRio.Plugins.Railings.Plugins.Rails.DimensionsTab
{
    [Obfuscation(ApplyToMembers = true, Exclude = true)]
    public class RailingsHandrailCornerFavoriteItemPayload
    {
        public D.Dimension Radius { get; set; } = new D.Dimension(50);
        public D.Dimension Ueberstand { get; set; } = new D.Dimension(50);


        public Gui.EdgeKind.EdgeKindValue HandlaufeckenTyp { get; set; } = Gui.EdgeKind.EdgeKindValue.Bend;
        public Gui.BendConstants.ParameterChoice ComboBoxSelectedIndex { get; set; } = Gui.BendConstants.ParameterChoice.Item_2;

        public void UpdateFromModel(Gui.EdgeKind cornerValues)
        {
            if (cornerValues == null) return;

            // A null length leaves the current Dimension in place, 50 by default. Otherwise the
            // property is replaced by a new Dimension rather than updated in place.
            if (cornerValues.GetRadiusEcke() != null)
            {
                Radius = new D.Dimension(a.LengthMath.FromTFlex(cornerValues.GetRadiusEcke()));
            }
            if (cornerValues.GetUberstand() != null)
            {
                Ueberstand = new D.Dimension(a.LengthMath.FromTFlex(cornerValues.GetUberstand()));
            }
            HandlaufeckenTyp = cornerValues.GetHandlaufeckenTyp();
            ComboBoxSelectedIndex = cornerValues.GetComboBoxEckeIndex();
        }
        public void ApplyToModel(Gui.EdgeKind cornerValues)
        {
            if (cornerValues == null) return;

            // Radius and Ueberstand are null only if a caller has set them so, and the matching
            // model value is then left alone. The type and index are always written.
            if (Radius != null)
            {
                cornerValues.SetRadiusEcke(a.LengthMath.ToTFlex(Radius));
            }
            if (Ueberstand != null)
            {
                cornerValues.SetÜberstand(a.LengthMath.ToTFlex(Ueberstand));
            }
            cornerValues.SetHandlaufeckenTyp(HandlaufeckenTyp);
            cornerValues.SetComboBoxEckeIndex(ComboBoxSelectedIndex);
        }
    }
}
