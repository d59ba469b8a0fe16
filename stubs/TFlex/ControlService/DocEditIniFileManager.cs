// Stand-in of the CAD host's API (see README).

namespace TFlex.ControlService
{
    /// <summary>The host's manager of the document editing settings file; the plug-in reaches its members only by reflection.</summary>
    public static class DocEditIniFileManager
    {
    }
}
