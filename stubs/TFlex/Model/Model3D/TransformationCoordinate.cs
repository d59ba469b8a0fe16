// Stand-in of the CAD host's API (see README).
namespace TFlex.Model.Model3D
{
    public enum TransformationCoordinate
    {
        X,
        Y,
        Z,
        Local,
        WorldCS,
        ObjectCS,
        CoordinateX = X,
        CoordinateY = Y,
        tcX = X,
        tcY = Y,
        tcZ = Z,}
}
