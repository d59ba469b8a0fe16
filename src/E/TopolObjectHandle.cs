using H;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;

namespace E
{
    /// <summary>
    /// The handle of a picked topology element.
    /// </summary>
    public class TopolObjectHandle : ObjectHandle
    {
        public TopolObjectHandle(TopolReference reference) : base(reference)
        {
            Topol = reference?.Topol;
        }

        public ModelTopol Topol { get; }
    }
}
