using TFlex.Model.Model3D;

namespace BeamOnPathFavorites
{
    /// <summary>
    /// The operations that are profile models: the plug-in's bends along a path
    /// (049's operations whose fragments are profiles along a path), which the command takes over as beams on a path.
    /// </summary>
    internal class ProfileOperations
    {
        private static readonly ProfileOperations current = new ProfileOperations();

        public static ProfileOperations Current() => current;

        public bool Contains(Operation operation) => (operation as ExternalOperation)?.ConstObject is App.Extrusion.BendOperation;
    }
}
