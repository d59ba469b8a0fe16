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
        public ModelObject CreateReference(Document document)
        {
            return new TopolReference(document, null);
        }

        public TransformationList Transformations { get; } = new TransformationList();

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
