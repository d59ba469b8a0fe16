/*
 * Delegate type taking a ModelObjectInfo, a Fragment3D and a string value, returning nothing.
 */
using a;
using ModelObjectInfo = Status.SteelSection;
using TFlex.Model.Model3D;

namespace App.FragmentModel
{
    internal delegate void FieldSetter(ModelObjectInfo info, Fragment3D fragment, string value);
}
