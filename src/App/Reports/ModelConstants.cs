using System;
using System.Security.Cryptography;
using System.Text;

namespace App.Reports
{
    /// <summary>
    /// The product structure scheme the bill of materials is made from: its class id and file name (hidden: the id is
    /// a GUID made from its own name, the file name is its own name).
    /// </summary>
    internal static class ModelConstants
    {
        internal static readonly Guid DocumentClassId = NameGuid(nameof(DocumentClassId));

        internal static string ModelFileName => nameof(ModelFileName);

        private static Guid NameGuid(string name)
        {
            using (var md5 = MD5.Create())
                return new Guid(md5.ComputeHash(Encoding.UTF8.GetBytes(name)));
        }
    }
}
