using App.Commands;
using App.Selection;
using TFlex.Command;

namespace App.Modeling
{
    /// <summary>
    /// An object picked under the cursor (042's PickEventArgs): GetArgs() is the host's key event that carries the
    /// object and takes the handled flag.
    /// </summary>
    internal class CursorEvent
    {
        private readonly PickEventArgs args;

        public CursorEvent(PickEventArgs args)
        {
            this.args = args;
        }

        public KeyEventArgs GetArgs() => args.GetKeyArgs();
    }
}
