/*
 * Lists three surface modes, with Default as 0, the value of an unset SurfaceMode.
 */
namespace App.ReportEngine
{
    public enum SurfaceMode
    {
        Default,
        Alternate,
        Reversed
    }
}
