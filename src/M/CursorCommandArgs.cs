using App.Selection;

namespace M
{
    /// <summary>
    /// An object picked by a stair command (042's PickEventArgs under 009's name); GetKeyArgs() is the
    /// host's key event of the pick, with the object under the cursor and the handled flag.
    /// </summary>
    public class CursorCommandArgs : System.EventArgs
    {
        private readonly PickEventArgs args;

        public CursorCommandArgs(PickEventArgs args)
        {
            this.args = args;
        }

        public TFlex.Command.KeyEventArgs GetKeyArgs() => args.GetKeyArgs();
    }
}
