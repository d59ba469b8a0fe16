// Stand-in of the CAD host's API (see README).
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace TFlex.Model.Model3D
{
    /// <summary>The objects of a fragment's source document, as seen from the document the fragment is in.</summary>
    public class FragmentReference : IEnumerable<Object3D>
    {
        private readonly List<Object3D> items = new List<Object3D>();

        /// <summary>The source's objects; its coordinate systems know the fragment they belong to when it is given.</summary>
        public FragmentReference(Document document, Document source, Fragment3D owner = null)
        {
            if (source == null)
                return;
            foreach (Object3D obj in source.GetObjects().OfType<Object3D>())
            {
                if (obj is LCS lcs)
                    items.Add(new ReferenceLCS(document, lcs) { Fragment = owner });
                else if (obj is Profile profile)
                    items.Add(new ReferenceProfile(document, profile));
                else if (obj is Node3D node)
                    items.Add(new ReferenceNode3D(document, node));
            }
        }

        public Object3D FindByName(string name) => items.FirstOrDefault(o => o.Name == name);

        public IEnumerator<Object3D> GetEnumerator() => items.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => items.GetEnumerator();
    }
}
