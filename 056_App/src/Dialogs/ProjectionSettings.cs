namespace Dialogs
{
    /// <summary>
    /// The settings an IProjectionFactory makes a projection of a page with (no member of it is read yet).
    /// </summary>
    public class ProjectionSettings
    {
    }
}
