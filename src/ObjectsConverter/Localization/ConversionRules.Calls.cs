using i;
using TFlex.Model.Model3D;

namespace ObjectsConverter.Localization
{
    /// <summary>
    /// The rules under the names the fragment converter calls them by (a plate fragment is one
    /// carrying the plate attribute; its parameters are read from the external operation it links
    /// to, whose attributes name its parent fragment, two linked parts and its frame).
    /// </summary>
    internal partial interface ConversionRules
    {
        ParameterSet ReadParameters(Fragment3D fragment);

        string PlateAttributeName();

        ExternalOperation FindPlateOperation(Fragment3D fragment);

        string ParentFragmentAttributeName();

        string FirstLinkAttributeName();

        string SecondLinkAttributeName();

        string FrameAttributeName();
    }
}
