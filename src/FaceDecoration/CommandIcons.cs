using System;
using System.Drawing;
using TFlex.Command;

namespace FaceDecoration
{
    /// <summary>
    /// The automenu icons of 039's trim command, registered once with the host: each is a blank placeholder,
    /// registered under a GUID made from its name.
    /// </summary>
    internal static class CommandIcons
    {
        public static readonly int Solid = Register(nameof(Solid));

        public static readonly int Points = Register(nameof(Points));

        public static readonly int Planes = Register(nameof(Planes));

        public static readonly int SketchOn = Register(nameof(SketchOn));

        public static readonly int SketchOff = Register(nameof(SketchOff));

        private static int Register(string name)
        {
            byte[] hash = System.Security.Cryptography.MD5.Create().ComputeHash(System.Text.Encoding.UTF8.GetBytes(typeof(CommandIcons).FullName + name));
            return CustomCommand.RegisterAutomenuIcon(new Guid(hash), Icon.FromHandle(new Bitmap(16, 16).GetHicon()));
        }
    }
}
