using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;

namespace Core
{
  /// <summary>
  /// Extension methods that turn local LCS coordinates into global ones.
  /// </summary>
  public static class LcsErweiterungen
  {
    /// <summary>
    /// Transformiert das übergebene direction aus dem LCS in das Global KS. In diesem Verfahren wird Pos und Ori konvertiert.
    /// Somit dürfen bei der Direciton niemals die WorldAxen benutzt werden!!!
    /// </summary>
    /// <param name="lcs"></param>
    /// <param name="direction"></param>
    /// <param name="punktAufAchse"></param>
    /// <returns>Globales KS Direction</returns>
    public static Direction NachGlobal(this LCS lcs, BaseDirection direction, bool punktAufAchse = true)
    {
      // The direction is added to the origin, so the result is built from the position of that
      // point, not from the direction alone.
      BasePoint3D pf = lcs.Geometry.Origin + direction;
      AxisFrame achseX = new AxisFrame(lcs.Geometry.AxisX);
      AxisFrame achseY = new AxisFrame(lcs.Geometry.AxisY);
      AxisFrame achseZ = new AxisFrame(lcs.Geometry.AxisZ);
      if(!punktAufAchse)
      {
        // Each component is the signed distance along one LCS axis, from AxisFrame.AngleOf.
        return new Direction(achseX.AngleOf(pf), achseY.AngleOf(pf), achseZ.AngleOf(pf));
      }
      // By default the result is scaled to unit length.
      return new Direction(achseX.AngleOf(pf), achseY.AngleOf(pf), achseZ.AngleOf(pf)).NormalizedVector();

    }

    /// <summary>
    /// Transformiert den übergebenen Punkt aus dem LCS in das Global KS. In diesem Verfahren wird Pos und Ori konvertiert.
    /// Somit dürfen bei der Direciton niemals die WorldAxen benutzt werden!!!
    /// </summary>
    /// <param name="lcs"></param>
    /// <param name="punkt"></param>
    /// <returns>Globales KS Point3D</returns>
    public static Point3D NachGlobal(this LCS lcs, BasePoint3D punkt)
    {
      AxisFrame achseX = new AxisFrame(lcs.Geometry.AxisX);
      AxisFrame achseY = new AxisFrame(lcs.Geometry.AxisY);
      AxisFrame achseZ = new AxisFrame(lcs.Geometry.AxisZ);
      // Each coordinate is the signed distance from the LCS origin along the matching axis,
      // measured on the point's projection onto that axis.
      return new Point3D(achseX.AngleOf(punkt), achseY.AngleOf(punkt), achseZ.AngleOf(punkt));
    }


    /// <summary>
    /// Transformiert das übergebene direction aus dem LCS in das Global KS. In diesem Verfahren wird NUR die Ori konvertiert.
    /// Somit dürfen bei der Direciton niemals die WorldAxen benutzt werden!!!
    /// </summary>
    /// <param name="_lcs"></param>
    /// <param name="direction"></param>
    /// <param name="punktAufAchse"></param>
    /// <returns></returns>
    public static Direction NachGlobalOrientierung(this LCS _lcs, BaseDirection direction, bool punktAufAchse = true)
    {
      // Builds origin + X·axisX + Y·axisY + Z·axisZ; subtracting the origin again below leaves
      // only the rotated direction.
      Point3D pf = _lcs.Geometry.Origin + (_lcs.Geometry.AxisX.Direction * direction.X) + (_lcs.Geometry.AxisY.Direction * direction.Y) + (_lcs.Geometry.AxisZ.Direction * direction.Z);
      if(!punktAufAchse)
      {
        // Not normalised: keeps the length of the input direction.
        return pf - _lcs.Geometry.Origin;
      }
      return (pf - _lcs.Geometry.Origin).NormalizedVector();
    }

    /// <summary>
    /// Transformiert den übergebenen Punkt aus dem LCS in das Global KS. In diesem Verfahren wird NUR die Ori konvertiert.
    /// Somit dürfen bei der Direciton niemals die WorldAxen benutzt werden!!!
    /// </summary>
    /// <param name="_lcs"></param>
    /// <param name="punkt"></param>
    /// <returns></returns>
    public static Point3D NachGlobalOrientierung(this LCS _lcs, BasePoint3D punkt)
    {
      // Position and orientation both apply: the local components are laid along the LCS axes
      // starting at the origin.
      return _lcs.Geometry.Origin + _lcs.Geometry.AxisX.Direction * (punkt.X) + _lcs.Geometry.AxisY.Direction * (punkt.Y) + _lcs.Geometry.AxisZ.Direction * (punkt.Z);
    }
  }
}
