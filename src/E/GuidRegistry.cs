using System;
using System.Collections.Generic;

namespace E
{
    /// <summary>
    /// The GUIDs registered from the configuration at start.
    /// </summary>
    public static class GuidRegistry
    {
        private static readonly HashSet<Guid> guids = new HashSet<Guid>();

        public static void Register(Guid guid)
        {
            lock (guids) guids.Add(guid);
        }
    }
}
