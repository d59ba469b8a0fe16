using App.Commands;
using TFlex.Command;

namespace m
{
    /// <summary>A key or automenu button in a command, as 038's beam edit command reads it: its key code (a).</summary>
    public class ButtonInput
    {
        private readonly KeyPressArgs args;

        public ButtonInput(KeyPressArgs args)
        {
            this.args = args;
        }

        public KeyCode a() => args.GetKeyCode();

        public KeyCode GetCode() => args.GetKeyCode();

        public KeyEventArgs A() => args.GetKeyArgs();
    }
}
