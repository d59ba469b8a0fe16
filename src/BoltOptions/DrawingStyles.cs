using System;
using System.Security.Cryptography;
using System.Text;

namespace BoltOptions
{
    /// <summary>
    /// The names of the bolt-layout drawing and its pages, and the id of the linear bolt array's default favourite.
    /// They are hidden strings: each returns its own name, and the default favourite's id is a GUID made from its name.
    /// Normal and Highlighted are the two ways the drawing shows the value being edited.
    /// </summary>
    public static class DrawingStyles
    {
        public const int Normal = 0;

        public const int Highlighted = 1;

        public static readonly string ZR = NameGuid(nameof(ZR));

        public static readonly string Zr = nameof(Zr);

        public static readonly string ZO = nameof(ZO);

        public static string a() => nameof(a);

        private static string NameGuid(string name)
        {
            using (var md5 = MD5.Create())
                return new Guid(md5.ComputeHash(Encoding.UTF8.GetBytes(name))).ToString();
        }
    }
}
