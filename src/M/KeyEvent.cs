using App.Commands;
using TFlex.Command;

namespace M
{
    /// <summary>A key the railing commands get with nothing under the cursor: 042's KeyPressArgs (a() / GetKeyCode() / GetKey() its code).</summary>
    public class KeyEvent
    {
        private readonly KeyPressArgs args;

        public KeyEvent(KeyPressArgs args)
        {
            this.args = args;
        }

        public KeyCode a() => args.GetKeyCode();

        public KeyCode GetKeyCode() => args.GetKeyCode();

        public KeyCode GetKey() => args.GetKeyCode();

    }
}
