namespace c
{
    /// <summary>
    /// The surface a profile lies on (049's ProfileExtrusionOperation keeps it
    /// with its source profile, D.ConstraintSource.GetSurfaceData makes it).
    /// </summary>
    public class ProfileSurfaceData
    {
        public ProfileSurfaceData(TFlex.Model.Model3D.Geometry.BaseSurface surface)
        {
            Surface = surface;
        }

        public TFlex.Model.Model3D.Geometry.BaseSurface Surface { get; }
    }
}
