namespace a
{
    /// <summary>The layout panel's notice that the frame's geometry is to be read again (written for the build from its callers in 045).</summary>
    public class GeometryChangedArgs : System.EventArgs
    {
    }
}
