/*
 * Public contract that turns a name plus a ModelObjectInfo into a resolved string.
 */
using a;
using ModelObjectInfo = Status.SteelSection;

namespace App.FragmentModel
{
    public interface IFragmentNameResolver
    {
        string Resolve(string name, ModelObjectInfo info);
    }
}
