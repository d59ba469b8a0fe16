/*
 * Sorts the reference elements of a 3D fragment by type into separate lists and picks out up to
 * five named coordinate systems. The constructor does all the work once. It regenerates the
 * fragment, reads the fragment's name from a fragment variable, then walks the reference
 * collection. After that, the properties only expose what it stored. The collection properties
 * return read-only views over the internal lists rather than copies.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Localization2;
using TFlex.Model;
using TFlex.Model.Model3D;

namespace App.Config
{
    /// <summary>
    /// Ссылочные элементы фрагмента, разобранные по типам
    /// </summary>
    public class FragmentReferences
    {
        private List<ReferenceLCS> lcss;
        private List<ReferenceNode3D> nodes;
        private List<ReferenceWorkplane> workplanes;
        private List<ReferenceProfile> profiles;
        private List<ReferencePath> paths;
        /// <summary>
        /// Named slots, together with startLcs and endLcs below, are filled by matching an LCS
        /// reference's original name; each stays null if no reference carries that name.
        /// </summary>
        private LCS mainLcs;
        private LCS secondLcs;
        private LCS thirdLcs;
        private Fragment3D fragment;
        private LCS startLcs;
        private LCS endLcs;
        /// <summary>
        /// The default name comes from resources and is kept when the fragment lacks the looked-up
        /// variable or when the constructor returns early.
        /// </summary>
        private string fragmentName = ResourceStrings.CachedText004();

        public string FragmentName
        {
            get { return fragmentName; }
        }

        public Fragment3D Fragment
        {
            get { return fragment; }
        }

        public ReadOnlyCollection<ReferenceLCS> Lcss
        {
            get { return lcss.AsReadOnly(); }
        }

        public ReadOnlyCollection<ReferenceNode3D> Nodes
        {
            get { return nodes.AsReadOnly(); }
        }

        public ReadOnlyCollection<ReferenceWorkplane> Workplanes
        {
            get { return workplanes.AsReadOnly(); }
        }

        public ReadOnlyCollection<ReferencePath> Paths
        {
            get { return paths.AsReadOnly(); }
        }

        public ReadOnlyCollection<ReferenceProfile> Profiles
        {
            get { return profiles.AsReadOnly(); }
        }

        public LCS MainLcs
        {
            get { return mainLcs; }
        }

        public LCS SecondLcs
        {
            get { return secondLcs; }
        }

        public LCS ThirdLcs
        {
            get { return thirdLcs; }
        }

        public LCS StartLcs
        {
            get { return startLcs; }
        }

        public LCS EndLcs
        {
            get { return endLcs; }
        }

        public FragmentReferences(Fragment3D fragment)
        {
            // With a null fragment the constructor leaves every list and the Fragment property
            // null, so the collection properties must not be read on such an instance.
            if (fragment == null)
                return;

            fragment.Regenerate(false);
            lcss = new List<ReferenceLCS>();
            nodes = new List<ReferenceNode3D>();
            workplanes = new List<ReferenceWorkplane>();
            profiles = new List<ReferenceProfile>();
            paths = new List<ReferencePath>();
            this.fragment = fragment;

            // A missing variable, seen as a null result, keeps the default name.
            FragmentVariableValue nameValue = fragment.GetVariableValue(FragmentHelper.LookupKey025, false);
            if (nameValue != null)
                fragmentName = nameValue.TextValue;

            foreach (Object3D reference in fragment.Reference)
            {
                // Null entries, and elements of any type not tested below, are skipped.
                if (reference == null)
                    continue;

                if (reference is ReferenceLCS)
                {
                    ReferenceLCS lcs = (ReferenceLCS)reference;
                    // Every LCS reference goes into the list, whether or not its name matches a
                    // slot.
                    lcss.Add(lcs);
                    // Names are tested in order with else-if, so one element fills at most one
                    // slot; when two elements share a name, the later one in enumeration order
                    // overwrites the slot.
                    if (lcs.OriginalName == ResourceStrings.yi())
                        startLcs = lcs;
                    else if (lcs.OriginalName == ResourceStrings.yJ())
                        endLcs = lcs;
                    else if (lcs.OriginalName == TextResources.LabelOne)
                        mainLcs = lcs;
                    else if (lcs.OriginalName == TextResources.LabelTwo)
                        secondLcs = lcs;
                    else if (lcs.OriginalName == TextResources.LabelThree)
                        thirdLcs = lcs;
                }
                else if (reference is ReferenceNode3D)
                {
                    nodes.Add((ReferenceNode3D)reference);
                }
                else if (reference is ReferenceWorkplane)
                {
                    workplanes.Add((ReferenceWorkplane)reference);
                }
                else if (reference is ReferenceProfile)
                {
                    profiles.Add((ReferenceProfile)reference);
                }
                else if (reference is ReferencePath)
                {
                    paths.Add((ReferencePath)reference);
                }
            }
        }
    }
}
