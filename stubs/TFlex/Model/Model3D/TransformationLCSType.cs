// Stand-in of the CAD host's API (see README).
namespace TFlex.Model.Model3D
{
    /// <summary>What a group of transformations is given in.</summary>
    public enum TransformationLCSType
    {
        Global,
        CoordinateSystem,
        ObjecCS3,
        CurrentLCS,
        GlobalLCS = Global,
        tctGlobalCS = Global,
        // transformations relative to the parent coordinate system
        Parent = CoordinateSystem,}
}
