using a;
using D;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;

namespace J
{
    /// <summary>
    /// A rod picked for a connection: the rod's object (its fragment or body operation), its start and
    /// end points, the point picked on it (near which end the connection is made), and the
    /// catalogue profile it is made of (the part of the connection it is, D.ConnectionValue).
    /// </summary>
    public class ConnectionEnd : ConnectionValue
    {
        private readonly ModelObject modelObject;

        public ConnectionEnd(ModelObject modelObject, CatalogItem profile, BasePoint3D start, BasePoint3D end, BasePoint3D picked)
            : base(profile)
        {
            this.modelObject = modelObject;
            Start = start;
            End = end;
            Picked = picked;
        }

        public BasePoint3D Start { get; }

        public BasePoint3D End { get; }

        public BasePoint3D Picked { get; }

        /// <summary>The rod's object.</summary>
        public ModelObject C() => modelObject;

        public ModelObject GetModelObject() => modelObject;

        /// <summary>The rod's operation (null when the rod is not an operation).</summary>
        public Operation Operation => modelObject as Operation;

        public Operation GetOperation() => Operation;

        /// <summary>The GUID of the rod's catalogue profile.</summary>
        public System.Guid GetGuid() => Item?.Guid ?? System.Guid.Empty;

        /// <summary>The rod's section.</summary>
        public j.DesignResult r() => new j.DesignResult(Item);

        /// <summary>The point picked on the rod (null when the rod was picked as a whole).</summary>
        public BasePoint3D B() => Picked;
    }
}
