using System;
using System.Collections.Generic;
using System.Linq;
using TFlex.Model;
using TFlex.Model.Model3D;

namespace G
{
    /// <summary>
    /// A profile laid along a path: the profile fragments, one a segment of the path (the grating
    /// builder stores and deletes its profile and its path; the staircase builder gathers its objects
    /// and its model object into groups and disposes it when the builder is done).
    /// </summary>
    public class PathFragment : IDisposable
    {
        private readonly Path3D path;

        private List<Fragment3D> fragments;

        public PathFragment(Path3D path, IEnumerable<Fragment3D> fragments)
        {
            this.path = path;
            this.fragments = fragments.Where(fragment => fragment != null).ToList();
        }

        public PathKind Kind { get; set; }

        /// <summary>The first profile fragment, or null when none was laid.</summary>
        public ModelObject GetProfileObject() => fragments?.FirstOrDefault();

        public ModelObject GetPathObject() => path;

        public ModelObject GetModelObject() => GetProfileObject();

        public ModelObject[] GetObjects() => fragments?.Cast<ModelObject>().ToArray() ?? new ModelObject[0];

        /// <summary>Writes the text attribute on every profile fragment.</summary>
        public void SetAttribute(string name, string value)
        {
            foreach (Fragment3D fragment in fragments ?? new List<Fragment3D>())
                fragment.GetAttributes().SetTextAttribute(name, value);
        }

        /// <summary>Lets go of the fragments; the objects stay in the document.</summary>
        public void Dispose()
        {
            fragments = null;
        }
    }
}
