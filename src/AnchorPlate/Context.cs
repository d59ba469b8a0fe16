using System;
using TFlex.Model;

namespace AnchorPlate
{
    /// <summary>The id a command finds its document by (042's DocumentHelper, as the plug-ins' commands take it).</summary>
    internal static class Context
    {
        public static Guid Create(Document document) => a.DocumentHelper.a(document);
    }
}
