using App.Commands;
using TFlex.Command;

namespace App.Modeling
{
    /// <summary>
    /// A key the stair command receives (042's KeyPressArgs under the name its command reads: GetKey).
    /// </summary>
    internal class KeyPressedArgs : KeyPressArgs
    {
        public KeyPressedArgs(KeyEventArgs args) : base(args)
        {
        }

        public KeyCode GetKey() => GetKeyCode();
    }
}
