using System;
using System.Drawing;
using TFlex.Command;

namespace N
{
    /// <summary>The automenu icon of 038's beam edit command's reset button: a blank placeholder registered under a GUID made from its name.</summary>
    public static class Nj
    {
        public static readonly int bcX = CustomCommand.RegisterAutomenuIcon(
            new Guid(System.Security.Cryptography.MD5.Create().ComputeHash(System.Text.Encoding.UTF8.GetBytes(typeof(Nj).FullName + nameof(bcX)))),
            Icon.FromHandle(new Bitmap(16, 16).GetHicon()));

        /// <summary>The automenu icons of 039's trim commands' options (mirrored, reversed): blank placeholders as bcX.</summary>
        public static readonly int bDB = Register(nameof(bDB));

        public static readonly int bDa = Register(nameof(bDa));

        /// <summary>The automenu icons of the favourites' buttons (add, open, save) of 013's stair command: blank placeholders as bcX.</summary>
        public static readonly int bcV = Register(nameof(bcV));

        public static readonly int bcv = Register(nameof(bcv));

        public static readonly int bcW = Register(nameof(bcW));

        private static int Register(string name) => CustomCommand.RegisterAutomenuIcon(
            new Guid(System.Security.Cryptography.MD5.Create().ComputeHash(System.Text.Encoding.UTF8.GetBytes(typeof(Nj).FullName + name))),
            Icon.FromHandle(new Bitmap(16, 16).GetHicon()));
    }
}
