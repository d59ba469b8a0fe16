using System;
using System.Collections.Generic;

namespace App.Naming
{
    /// <summary>The custom posts the user has saved (their GUIDs, read from the plug-in's settings section at start).</summary>
    internal static class PostRegistry
    {
        private static readonly HashSet<Guid> posts = new HashSet<Guid>();

        public static void Register(Guid guid) => posts.Add(guid);

        public static bool Contains(Guid guid) => posts.Contains(guid);

        public static IReadOnlyCollection<Guid> Posts => posts;
    }
}
