using ModelObjectInfo = Status.SteelSection;
using TFlex.Model.Model3D;

namespace App.FragmentModel
{
    /// <summary>
    /// Copies one value of an imported fragment (the variable named by the key) into a dimension of
    /// the profile (an entry of DimensionSetters, beside FieldSetter of the same form).
    /// </summary>
    internal delegate void DimensionSetter(ModelObjectInfo info, Fragment3D fragment, string name);
}
