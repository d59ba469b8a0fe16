namespace f
{
    /// <summary>An operation that finds arcs to end planes (implemented by 049's arc bend; G.ArcSolver calls it).</summary>
    public interface IBendProvider
    {
        ArcCurve CreateArcFromPlane(TFlex.Model.Model3D.Geometry.BasePlane plane, G.ArcKind kind, double offset, TFlex.Model.Model3D.Geometry.BasePoint3D point = null);
    }
}
