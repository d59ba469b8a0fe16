using System;
using System.Security.Cryptography;
using System.Text;

namespace N
{
    /// <summary>
    /// The icons of the bent beam's automenu buttons:
    /// each is a blank placeholder registered with the host under a GUID made from its own name.
    /// </summary>
    internal static class ButtonIds
    {
        public static readonly int bcT = Register(nameof(bcT));
        public static readonly int bct = Register(nameof(bct));
        public static readonly int bcU = Register(nameof(bcU));
        public static readonly int bcV = Register(nameof(bcV));
        public static readonly int bcv = Register(nameof(bcv));
        public static readonly int bcW = Register(nameof(bcW));
        public static readonly int bcz = Register(nameof(bcz));
        public static readonly int bDA = Register(nameof(bDA));

        private static int Register(string name)
        {
            using (var md5 = MD5.Create())
                return TFlex.Command.CustomCommand.RegisterAutomenuIcon(new Guid(md5.ComputeHash(Encoding.UTF8.GetBytes(name))), c.IconLoader.A(new System.Drawing.Bitmap(16, 16)));
        }
    }
}
