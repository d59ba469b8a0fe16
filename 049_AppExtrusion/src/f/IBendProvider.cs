namespace f
{
    /// <summary>An operation that finds arcs to end planes (written for the build from its implementation, 049's arc bend, and its caller G.ArcSolver).</summary>
    public interface IBendProvider
    {
        ArcCurve CreateArcFromPlane(TFlex.Model.Model3D.Geometry.BasePlane plane, G.ArcKind kind, double offset, TFlex.Model.Model3D.Geometry.BasePoint3D point = null);
    }
}
