// Stand-in of the CAD host's API (see README).
namespace TFlex.Command
{
    /// <summary>The buttons a running command shows in the host's automenu.</summary>
    public class Automenu
    {
        public Automenu(params Button[] buttons)
        {
            Buttons = buttons;
        }

        public Button[] Buttons { get; }
    }
}
