using a;
using J;
using TFlex.Model;
using TFlex.Model.Model3D.Geometry;

namespace j
{
    /// <summary>
    /// A picked threaded rod (bolt, stud, anchor): a rod end whose profile carries thread dimensions.
    /// </summary>
    public class RodProfile : ConnectionEnd
    {
        public RodProfile(ModelObject modelObject, CatalogItem profile, BasePoint3D start, BasePoint3D end, BasePoint3D picked, ThreadDimensions dimensions)
            : base(modelObject, profile, start, end, picked)
        {
            Dimensions = dimensions;
        }

        /// <summary>The thread's dimensions (null when the catalogue gives none).</summary>
        public new ThreadDimensions Dimensions { get; }

        /// <summary>The rod's section.</summary>
        public DesignResult GetSection() => r();

        public DesignResult Section() => r();
    }
}
