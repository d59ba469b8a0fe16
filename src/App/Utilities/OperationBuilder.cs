using System.Linq;
using D;
using TFlex.Model.Model3D;

namespace App.Utilities
{
    /// <summary>
    /// Reads back the element a placed stringer fragment was built of (FragmentBindingExtensions
    /// takes its profile and material into the model): the catalogue profile whose
    /// file the fragment was made from, with the material the builder wrote into the fragment; null when the fragment's
    /// file is no profile of the catalogue, and the model keeps its profile.
    /// </summary>
    public static class OperationBuilder
    {
        public static ElementOperation Build(Fragment3D fragment, ModelContext context, object options)
        {
            if (fragment == null || context == null)
                return null;
            var profile = context.FindProfile(entry => entry.FilePath == fragment.FilePath);
            if (profile == null)
                return null;
            var element = new j.ElementHandle
            {
                Profile = profile,
                Material = a.FragmentAttributes.GetText(fragment, e.AttributeKeys.sx),
                Label = fragment.FilePath,
                Designation = profile.Description?.Name,
            };
            return new ElementOperation(element);
        }
    }
}
