// Stand-in of the CAD host's API (see README).
using System.Drawing;

namespace TFlex
{
    /// <summary>Host side: one command a plug-in registered.</summary>
    public class RegisteredCommand
    {
        public RegisteredCommand(int id, string caption, Icon smallIcon, Icon largeIcon)
        {
            Id = id;
            Caption = caption;
            SmallIcon = smallIcon;
            LargeIcon = largeIcon;
        }

        public int Id { get; }
        public string Caption { get; }
        public Icon SmallIcon { get; }
        public Icon LargeIcon { get; }
    }
}
