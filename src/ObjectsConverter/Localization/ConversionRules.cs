/*
 * Supplies, for a given Fragment3D, solid and surface ParameterSets and an ExternalOperation,
 * alongside read-only name, category, display name, tag and description strings.
 */
using i;
using TFlex.Model.Model3D;

namespace ObjectsConverter.Localization
{
    internal partial interface ConversionRules
    {
        ParameterSet GetSolid(Fragment3D fragment);

        string Name { get; }

        string Category { get; }

        ExternalOperation GetExternalOperation(Fragment3D fragment);

        string DisplayName { get; }

        ParameterSet GetSurface(Fragment3D fragment);

        string Tag { get; }

        string Description { get; }
    }
}
