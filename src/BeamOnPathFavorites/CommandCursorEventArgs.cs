using TFlex.Command;

namespace BeamOnPathFavorites
{
    /// <summary>A pick in the beams-on-path command: the host's event with the object under the cursor.</summary>
    public class CommandCursorEventArgs
    {
        public CommandCursorEventArgs(KeyEventArgs args)
        {
            Args = args;
        }

        public KeyEventArgs Args { get; }
    }
}
