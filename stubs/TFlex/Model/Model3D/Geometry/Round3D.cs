// Stand-in of the CAD host's API (see README).

namespace TFlex.Model.Model3D.Geometry
{
    /// <summary>A circular arc.</summary>
    public class Round3D
    {
        public BasePoint3D Center { get; set; }
    }
}
