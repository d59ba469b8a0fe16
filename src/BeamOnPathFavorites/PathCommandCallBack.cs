using System;
using System.Security.Cryptography;
using System.Text;

namespace BeamOnPathFavorites
{
    /// <summary>
    /// The icons of the beams-on-path command's automenu buttons:
    /// each is a blank placeholder registered with the host under a GUID made from its own name.
    /// </summary>
    internal static class PathCommandCallBack
    {
        public static readonly int SelectDirection = Register(nameof(SelectDirection));
        public static readonly int SelectPath = Register(nameof(SelectPath));
        public static readonly int Rotate = Register(nameof(Rotate));
        public static readonly int SelectPoints = Register(nameof(SelectPoints));
        public static readonly int WithParametrization = Register(nameof(WithParametrization));
        public static readonly int WithoutParametrization = Register(nameof(WithoutParametrization));

        private static int Register(string name)
        {
            using (var md5 = MD5.Create())
                return TFlex.Command.CustomCommand.RegisterAutomenuIcon(new Guid(md5.ComputeHash(Encoding.UTF8.GetBytes(name))), c.IconLoader.A(new System.Drawing.Bitmap(16, 16)));
        }
    }
}
