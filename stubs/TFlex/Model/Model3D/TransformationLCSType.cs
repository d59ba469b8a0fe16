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
        Incoming,
        // given in the world's system, in another element's system, from the target system to the source
        ToKRS,
        ToElement,
        TransformTargetToSource,
        GlobalLCS = Global,
        tctGlobalCS = Global,
        PointAndDirections,
        TargetLCS,
        CS_TYPE_CURRENT = CurrentLCS,
        // transformations relative to the parent coordinate system
        Parent = CoordinateSystem,}
}
