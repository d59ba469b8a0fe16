/*
 * Wraps a fragment as a file link and, when the inherited link reports no format, gives it keyed
 * content built from the fragment's surface parameters.
 */
using App.Geometry.Contracts;
using Fragments;

namespace App.Fragments
{
    public class DefaultContainerItem : RodFileLink
    {
        public DefaultContainerItem(FragmentBase fragment) : base(fragment)
        {
            if (GetFormat() == null)
            {
                SurfaceParameters parameters = new SurfaceParameters(fragment);
                SetContent(new KeyedItem(fragment.GetOwner(), parameters));
            }
        }
    }
}
