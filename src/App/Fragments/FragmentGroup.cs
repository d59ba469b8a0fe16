/*
 * Pairs an owning FragmentOperation, which stays null until SetOwner is called, with a list of
 * Fragment3D objects that starts empty.
 */
using System.Collections.Generic;
using Gui;
using TFlex.Model.Model3D;

namespace App.Fragments
{
    public class FragmentGroup
    {
        private FragmentOperation owner = null;
        private List<Fragment3D> fragments = new List<Fragment3D>();

        public FragmentOperation GetOwner()
        {
            return owner;
        }

        public void SetOwner(FragmentOperation b)
        {
            owner = b;
        }

        /// <summary>
        /// Returns the list itself rather than a copy, so callers add and remove fragments in
        /// place.
        /// </summary>
        public List<Fragment3D> GetFragments()
        {
            return fragments;
        }

        void SetFragments(List<Fragment3D> b)
        {
            fragments = b;
        }
    }
}
