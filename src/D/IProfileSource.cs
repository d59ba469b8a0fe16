using TFlex.Model;
using TFlex.Model.Model3D;

namespace D
{
    /// <summary>
    /// A catalogue profile chosen for a part (used by FragmentBase,
    /// ProfileElement, ProfileSheet, SurfaceParameters, OperationWrapper, OperationRegistry): the catalogue item, its
    /// section values, the name and label the part carries, its mode, the flat outline cached for it, and the
    /// builder that inserts the profile's fragment into a document.
    /// </summary>
    public interface IProfileSource
    {
        global::Status.SteelSection GetItem();

        string GetName();

        void SetName(string name);

        string GetLabel();

        void SetLabel(string label);

        double GetHeight();

        double GetWidth();

        double GetDepth();

        double GetScale();

        double GetRotation();

        double GetOffsetX();

        double GetThickness();

        double GetOffsetY();

        double GetOpacity();

        /// <summary>The mode's display text (empty when no mode is set).</summary>
        string GetModeText();

        /// <summary>Sets the mode.</summary>
        void SetMode(DocumentEventArgs mode);

        /// <summary>The flat outline kept for this profile (null until one is set).</summary>
        ContourSegment GetOutline();

        void SetOutline(ContourSegment outline);

        /// <summary>The builder of the profile's fragment.</summary>
        IProfileBuilder C();

        IProfileBuilder GetBuilder();
    }
}
