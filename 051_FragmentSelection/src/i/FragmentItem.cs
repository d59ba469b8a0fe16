using System;
using System.Collections.Generic;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Visual;

namespace i
{
    /// <summary>
    /// One rod of the split command: the rod's fragment and the objects it is to be split at (written for the build
    /// from its callers). The same object given twice is kept once; the rod's own fragment is never one of its objects.
    /// </summary>
    public class FragmentItem
    {
        private readonly List<ModelObject> objects = new List<ModelObject>();
        private readonly D.MaterialFormatGetter materialFormatGetter;
        private Fragment3D fragment;
        private bool externallySelected;

        public FragmentItem(Fragment3D fragment, D.MaterialFormatGetter materialFormatGetter)
        {
            this.fragment = fragment;
            this.materialFormatGetter = materialFormatGetter;
        }

        public Fragment3D GetFragment() => fragment;

        public void SetFragment(Fragment3D value) => fragment = value;

        public void AddObject(ModelObject modelObject)
        {
            if (modelObject == null || modelObject == fragment || objects.Contains(modelObject))
                return;
            objects.Add(modelObject);
        }

        public void RemoveObject(ModelObject modelObject)
        {
            objects.Remove(modelObject);
        }

        /// <summary>Marks the item as selected from outside the command (the command clears it after each refresh).</summary>
        public void ExternalSelect(bool selected) => externallySelected = selected;

        /// <summary>The decorations that show the rod's split objects; the repo has no drawing of them, so none.</summary>
        public IEnumerable<Decoration> GetDecorations(object style) => Array.Empty<Decoration>();

        /// <summary>
        /// Splits the rod at its objects. The rod model that cuts a rod's axis at an object is not in the repo, so an item
        /// with objects refuses; the command then cancels its change block and leaves the document as it was.
        /// </summary>
        public void Apply(Document document)
        {
            if (objects.Count == 0)
                return;
            throw new NotSupportedException(nameof(Apply));
        }
    }
}
