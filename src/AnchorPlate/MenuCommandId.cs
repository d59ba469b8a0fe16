using App.Commands;

namespace AnchorPlate
{
    /// <summary>
    /// The anchor plate's command ids among the plug-in's (042's CommandCodes): the generator on the ribbon, and its two
    /// context-menu entries (for the picked plates, for a fitting hole).
    /// </summary>
    internal static class MenuCommandId
    {
        public static readonly int SketchGenerator = CommandCodes.Code35;
        public static readonly int SketchGeneratorForSelectedFragment3D = CommandCodes.Code36;
        public static readonly int SketchGeneratorForFittingHole = CommandCodes.Code37;
    }
}
