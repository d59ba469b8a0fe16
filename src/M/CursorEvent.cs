using App.Selection;
using TFlex.Command;

namespace M
{
    /// <summary>
    /// A pick as the railing commands read it: 042's PickEventArgs, whose host key event (A() / GetArgs()) carries the
    /// object under the cursor and the document.
    /// </summary>
    public class CursorEvent
    {
        private readonly PickEventArgs pick;

        public CursorEvent(PickEventArgs pick)
        {
            this.pick = pick;
        }

        public KeyEventArgs A() => pick.GetKeyArgs();

        public KeyEventArgs GetArgs() => pick.GetKeyArgs();

    }
}
