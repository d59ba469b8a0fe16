// Stand-in of the CAD host's API (see README).
namespace TFlex.Model.Model3D
{
    /// <summary>A group of transformations of an object.</summary>
    public class TransformationGroup : TransformationGroupBase
    {
    }
}
