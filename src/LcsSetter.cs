using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;

/// <summary>
/// Sets up a coordinate system given by points (the path builder lays a bent rail's coordinate system at an arc's start
/// so): SetOrigin its origin, SetAxisX its X axis, SetAxisY its Y axis. As its definition when asked
/// (a PointsLCS keeps them over a regeneration; its axes then follow them), else on its present geometry only.
/// </summary>
internal static class LcsSetter
{
    public static void SetOrigin(LCS lcs, BasePoint3D origin, bool definition)
    {
        if (definition && lcs is PointsLCS points)
            points.PointToOrigin = origin;
        else
            lcs.Geometry.Origin = origin;
    }

    public static void SetAxisX(LCS lcs, BaseDirection xDirection, bool definition)
    {
        if (definition && lcs is PointsLCS points)
            points.DirectionToAxisX = xDirection;
        else
            lcs.Geometry.DirectionX = new ModelDirection(xDirection);
    }

    public static void SetAxisY(LCS lcs, BaseDirection yDirection, bool definition)
    {
        if (definition && lcs is PointsLCS points)
            points.DirectionToAxisY = yDirection;
        else
            lcs.Geometry.DirectionY = new ModelDirection(yDirection);
    }
}
