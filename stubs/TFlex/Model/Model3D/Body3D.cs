// Stand-in of the CAD host's API (see README).
namespace TFlex.Model.Model3D
{
    /// <summary>The body an operation belongs to, with the operation it starts from.</summary>
    public class Body3D
    {
        public Operation BaseOperation { get; set; }
    }
}
