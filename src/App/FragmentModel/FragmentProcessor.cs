/*
 * Public contract that imports a Fragment3D and returns a Fragment3D as the result.
 */
using TFlex.Model.Model3D;

namespace App.FragmentModel
{
    public interface FragmentProcessor
    {
        Fragment3D ImportFragment(Fragment3D fragment);
    }
}
