namespace Dialogs
{
    /// <summary>
    /// The view an IProjectionFactory makes a projection of a page in (ProjectionItem.CreateProjection): the
    /// element's XY, YZ or XZ plane; other values keep the projection's default view plane.
    /// </summary>
    public enum ProjectionSettings
    {
        akb,
        akC,
        akc,
    }
}
