/*
 * Holds the marker, caption and fragment collections of one fragment selection, plus its hidden
 * fragments. The collections are stored by reference as passed. Selected and Wrappers stay null
 * until set, and both the wrapper overload of SetSelected and SetWrappers write Wrappers.
 */
using System.Collections.Generic;
using TFlex.Model.Model3D;

namespace App.FragmentModel
{
    internal class FragmentSet
    {
        private readonly IEnumerable<FragmentMarker> markers;
        private readonly IEnumerable<FragmentCaption> items;
        private readonly IEnumerable<Fragment3D> fragments;
        private readonly IEnumerable<Fragment3D> hiddenFragments;
        /// <summary>
        /// Null until SetSelected is called with fragments.
        /// </summary>
        private IEnumerable<Fragment3D> selected;
        private IEnumerable<FragmentWrapper> wrappers;

        /// <summary>
        /// Delegates to the four-argument constructor with a new empty list, so HiddenFragments is
        /// not null when this constructor is used.
        /// </summary>
        public FragmentSet(IEnumerable<FragmentMarker> markers, IEnumerable<FragmentCaption> items, IEnumerable<Fragment3D> fragments)
            : this(markers, items, fragments, new List<Fragment3D>())
        {
        }

        public FragmentSet(IEnumerable<FragmentMarker> markers, IEnumerable<FragmentCaption> items, IEnumerable<Fragment3D> fragments, IEnumerable<Fragment3D> hiddenFragments)
        {
            this.markers = markers;
            this.items = items;
            this.fragments = fragments;
            this.hiddenFragments = hiddenFragments;
        }

        public IEnumerable<FragmentMarker> Markers => markers;

        public IEnumerable<FragmentCaption> Items => items;

        public IEnumerable<Fragment3D> Fragments => fragments;

        public IEnumerable<Fragment3D> HiddenFragments => hiddenFragments;

        public IEnumerable<Fragment3D> Selected => selected;

        public void SetSelected(IEnumerable<Fragment3D> value)
        {
            selected = value;
        }

        public IEnumerable<FragmentWrapper> Wrappers => wrappers;

        public void SetSelected(IEnumerable<FragmentWrapper> value)
        {
            wrappers = value;
        }

        /// <summary>
        /// Sets Wrappers (as the overload of SetSelected that takes wrappers).
        /// </summary>
        public void SetWrappers(IEnumerable<FragmentWrapper> value)
        {
            wrappers = value;
        }
    }
}
