namespace G
{
    /// <summary>
    /// Files of 006 that import G name the railing constants G.BendConstants: the same class as
    /// Gui.BendConstants, reached under that name.
    /// </summary>
    public class BendConstants : Gui.BendConstants
    {
        protected BendConstants()
        {
        }
    }
}
