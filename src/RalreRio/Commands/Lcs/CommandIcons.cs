using System;
using System.Drawing;
using TFlex.Command;

namespace RalreRio.Commands.Lcs
{
    /// <summary>
    /// The automenu icons of the placement command, registered once with the host: each is a blank placeholder,
    /// registered under a GUID made from its name.
    /// </summary>
    public static class CommandIcons
    {
        public static readonly int StartPoint = Register(nameof(StartPoint));

        public static readonly int EndPoint = Register(nameof(EndPoint));

        public static readonly int RotateX = Register(nameof(RotateX));

        public static readonly int RotateY = Register(nameof(RotateY));

        public static readonly int RotateZ = Register(nameof(RotateZ));

        public static readonly int Direction = Register(nameof(Direction));

        private static int Register(string name)
        {
            byte[] hash = System.Security.Cryptography.MD5.Create().ComputeHash(System.Text.Encoding.UTF8.GetBytes(typeof(CommandIcons).FullName + name));
            return CustomCommand.RegisterAutomenuIcon(new Guid(hash), Icon.FromHandle(new Bitmap(16, 16).GetHicon()));
        }
    }
}
