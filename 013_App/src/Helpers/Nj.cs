using System;
using System.Security.Cryptography;
using System.Text;
using TFlex.Command;

namespace N
{
    /// <summary>
    /// The automenu icons of the favourites' buttons (add, open, save) of 013's stair command, registered once with
    /// the host. Their Guids and images are not in the code: Guids made from their names (as 042's hidden Guids), blank
    /// images.
    /// </summary>
    internal static class Nj
    {
        public static readonly int bcV = Register(nameof(bcV));
        public static readonly int bcv = Register(nameof(bcv));
        public static readonly int bcW = Register(nameof(bcW));

        private static int Register(string name)
        {
            Guid guid;
            using (var md5 = MD5.Create())
                guid = new Guid(md5.ComputeHash(Encoding.UTF8.GetBytes(name)));
            return CustomCommand.RegisterAutomenuIcon(guid, c.IconLoader.A(new System.Drawing.Bitmap(16, 16)));
        }
    }
}
