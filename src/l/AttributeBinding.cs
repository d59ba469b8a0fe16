using System;
using System.Collections.Generic;
using TFlex.Model;
using TFlex.Model.Model3D;

namespace l
{
    /// <summary>
    /// The attributes of an object made along a path, written together: the owner is the fragment made,
    /// its elements the objects of the path it follows; writes between BeginUpdate and EndUpdate go
    /// to the owner at EndUpdate. The owner carries the marker attribute, so a placement found for
    /// it is known to have a binding.
    /// </summary>
    public class AttributeBinding : IDisposable
    {
        /// <summary>The attribute that marks an object made along a path (a hidden name: its own name).</summary>
        public static readonly string MarkerAttribute = nameof(MarkerAttribute);

        /// <summary>The prefix of the owner's attributes that number its elements (a hidden name: its own name).</summary>
        public static readonly string IndexAttributePrefix = nameof(IndexAttributePrefix);

        private readonly Fragment3D owner;
        private readonly List<ModelObject> elements;
        private readonly Dictionary<string, string> pending = new Dictionary<string, string>();
        private bool updating;

        public AttributeBinding(Fragment3D owner, IEnumerable<ModelObject> elements)
        {
            this.owner = owner;
            this.elements = new List<ModelObject>(elements);
            owner?.GetAttributes().SetTextAttribute(MarkerAttribute, owner.ObjectId.ToString());
        }

        public Fragment3D GetOwner() => owner;

        public IEnumerable<ModelObject> GetElements() => elements;

        public void BeginUpdate() => updating = true;

        public void SetAttribute(string name, string value)
        {
            if (updating)
                pending[name] = value;
            else
                owner.GetAttributes().SetTextAttribute(name, value);
        }

        public void EndUpdate()
        {
            foreach (var item in pending)
                owner.GetAttributes().SetTextAttribute(item.Key, item.Value);
            pending.Clear();
            updating = false;
        }

        public void Dispose()
        {
            pending.Clear();
            elements.Clear();
        }
    }
}
