// Stand-in of the CAD host's API (see README).

namespace TFlex.Model.Model3D
{
    /// <summary>What a plug-in's property dialog changed.</summary>
    public enum PropertyChange
    {
        None
    }
}
