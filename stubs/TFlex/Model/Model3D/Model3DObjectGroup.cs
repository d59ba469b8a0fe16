// Stand-in of the CAD host's API (see README).
using System.Collections.Generic;

namespace TFlex.Model.Model3D
{
    /// <summary>A named group of 3D objects.</summary>
    public class Model3DObjectGroup : ModelObject
    {
        public Model3DObjectGroup(Document document) : base(document)
        {
        }

        public List<ModelObject> Objects { get; } = new List<ModelObject>();

        public void Add(ModelObject obj)
        {
            Objects.Add(obj);
        }

        public Model3DObjectGroup(Document document, string name) : this(document)
        {
            Name = name;
        }

        /// <summary>A group of the given name for objects of the given type.</summary>
        public Model3DObjectGroup(Document document, string name, ObjectType objectType) : this(document, name)
        {
            ObjectType = objectType;
        }

        public ObjectType ObjectType { get; }
    }
}
