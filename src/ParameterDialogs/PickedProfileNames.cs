using System.Collections.Generic;
using TFlex.Model;
using TFlex.Model.Model3D;

namespace ParameterDialogs
{
    /// <summary>
    /// The railing manipulator's pick of a profile (Gui.AngleHelper.A(picked object, display settings)): the profile
    /// of the part picked, for the infill to take over (the page's ReapplyFillValue takes a
    /// J.ParameterValue). Read as the App manipulator reads a picked fragment's profile and as a placed part is read back
    /// (J.ParameterValue.A(fragment, settings, no suffix): its variables looked up in the catalogue): the first fragment
    /// from the pick up through its parents (E.ConnectorLookup.A: the object, fragments under an operation, then parent
    /// operations/LCSs/nodes) that names a profile the catalogue holds; null when none does.
    /// </summary>
    internal static class PickedProfileNames
    {
        extension(Gui.AngleHelper)
        {
            public static J.ParameterValue A(ModelObject picked, D.DisplaySettings settings)
            {
                string suffix = App.Text.Railings.StringTable.GetString0();
                Fragment3D fragment = E.ConnectorLookup.A(picked, true, operation => J.ParameterValue.A(operation as Fragment3D, settings, suffix) != null, new List<ModelObject>());
                return J.ParameterValue.A(fragment, settings, suffix);
            }
        }
    }
}
