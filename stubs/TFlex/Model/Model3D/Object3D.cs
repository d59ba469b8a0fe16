using System;
using System.Collections.Generic;
// Stand-in of the CAD host's API (see README).

namespace TFlex.Model.Model3D
{
    /// <summary>A 3D object of a document.</summary>
    public class Object3D : ModelObject
    {
        public Object3D()
        {
        }

        public Object3D(Document document) : base(document)
        {
        }

        public bool VisibleInScene { get; set; } = true;

        public bool Auxiliary { get; set; }

        /// <summary>A reference to this object for use in another document.</summary>
        public Object3D CreateReference(Document document)
        {
            return new TopolReference(document, null);
        }

        public TransformationList Transformations { get; } = new TransformationList();

        private readonly System.Collections.Generic.Dictionary<int, ModelObject> references = new System.Collections.Generic.Dictionary<int, ModelObject>();
        private readonly System.Collections.Generic.Dictionary<int, GeomReference> geomReferences = new System.Collections.Generic.Dictionary<int, GeomReference>();

        /// <summary>The object in the reference slot; null when the slot is empty.</summary>
        public ModelObject GetReference(int index) => references.TryGetValue(index, out ModelObject reference) ? reference : null;

        /// <summary>Sets the reference slot (the referenced object gets this one as a parent); null empties it.</summary>
        public void SetReference(int index, ModelObject.Reference reference)
        {
            if (reference?.Object == null)
            {
                references.Remove(index);
                return;
            }
            references[index] = reference.Object;
            if (!reference.Object.Parents.Exists(p => p.Object == this))
                reference.Object.Parents.Add(new ParentObject(this));
        }

        /// <summary>The geometry in the geometry slot; null when the slot is empty.</summary>
        public object GetGeomReference(int index) => geomReferences.TryGetValue(index, out GeomReference reference) ? reference.Geometry : null;

        public void SetGeomReference(int index, GeomReference reference)
        {
            if (reference == null)
                geomReferences.Remove(index);
            else
                geomReferences[index] = reference;
        }

        /// <summary>A reference to a geometric element (point, direction, plane), as an operation keeps it in one of its slots.</summary>
        public class GeomReference
        {
            public GeomReference(object geometry)
            {
                Geometry = geometry;
            }

            /// <summary>The referenced geometry (a point, a direction, a face ...).</summary>
            public object Geometry { get; }

            public static implicit operator GeomReference(Geometry.ModelDirection direction) => direction == null ? null : new GeomReference(direction);

            public static implicit operator GeomReference(Geometry.ModelPoint3D point) => point == null ? null : new GeomReference(point);

            public static implicit operator GeomReference(Geometry.ModelSurface surface) => surface == null ? null : new GeomReference(surface);
        }

        /// <summary>The layer the object is on.</summary>
        public Layer Layer { get; set; }

        /// <summary>A reference to this object for use in the document it is in.</summary>
        public ModelObject CreateReference() => CreateReference(null);

        /// <summary>The colour of the object in the model (a colour value or a variable).</summary>
        public Parameter Color { get; set; }

        /// <summary>The level of the object in the model (-1 for none).</summary>
        public Parameter Level { get; set; }
    }
}
