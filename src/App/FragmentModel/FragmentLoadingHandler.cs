/*
 * Matches FieldSetter's signature, but as a separate delegate type the two aren't interchangeable.
 */
using a;
using ModelObjectInfo = Status.SteelSection;
using TFlex.Model.Model3D;

namespace App.FragmentModel
{
    internal delegate void FragmentLoadingHandler(ModelObjectInfo info, Fragment3D fragment, string value);
}
