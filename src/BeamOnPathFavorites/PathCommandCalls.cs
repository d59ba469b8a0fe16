using TFlex.Model;

namespace BeamOnPathFavorites
{
    /// <summary>
    /// The plug-in's names for the beams-on-path command's inputs (the plug-in calls the
    /// command its BeamCommandHelper): an operation to take over is an object of the command; the mode it starts on.
    /// </summary>
    internal static class PathCommandCalls
    {
        public static void AddOperation(this PathCommand command, ModelObject operation) => command.AddObject(operation);

        public static void SetMode(this PathCommand command, BeamBuildMode mode) => command.Mode = mode;
    }
}
