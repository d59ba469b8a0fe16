namespace a
{
    /// <summary>The layout panel's notice that the frame's geometry is to be read again.</summary>
    public class GeometryChangedArgs : System.EventArgs
    {
    }
}
