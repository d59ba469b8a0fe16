// Stand-in of the CAD host's API (see README).

namespace TFlex.Model.Model3D
{
    /// <summary>The plug-in's side of an external operation: the plug-in derives its operations from it.</summary>
    public class ProxyOperation
    {
    }
}
