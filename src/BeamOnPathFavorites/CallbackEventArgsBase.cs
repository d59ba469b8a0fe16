using TFlex.Command;

namespace BeamOnPathFavorites
{
    /// <summary>A key the user pressed in the beams-on-path command: its code and the host's event.</summary>
    public class CallbackEventArgsBase
    {
        public CallbackEventArgsBase(KeyCode code, KeyEventArgs args)
        {
            Code = code;
            Args = args;
        }

        public KeyCode Code { get; }

        public KeyEventArgs Args { get; }
    }
}
