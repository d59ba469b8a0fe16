/*
 * Pairs a fragment with a flag that starts false and changes only through SetFlagged.
 */
using TFlex.Model.Model3D;

namespace App.FragmentModel
{
    internal class FragmentMarker
    {
        private readonly Fragment3D fragment;
        private bool flagged;

        public FragmentMarker(Fragment3D fragment)
        {
            this.fragment = fragment;
            SetFlagged(false);
        }

        public Fragment3D Fragment => fragment;

        public bool IsFlagged => flagged;

        public void SetFlagged(bool value)
        {
            flagged = value;
        }
    }
}
