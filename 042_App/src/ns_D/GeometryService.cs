using System;
using System.Collections.Generic;
using System.Linq;
using Status;

namespace D
{
    /// <summary>
    /// The profile types (steel sections) the plug-in knows (written for the build from its callers). Its readable twin is
    /// 023's profile repository (IRecordRepository.Find), which is not in the build yet; point the callers at it when it joins.
    /// </summary>
    public class GeometryService
    {
        private readonly List<SteelSection> profileTypes = new List<SteelSection>();

        /// <summary>
        /// A null filter gives every profile type.
        /// </summary>
        public IEnumerable<SteelSection> GetProfileTypes(Func<SteelSection, bool> filter)
        {
            return filter == null ? profileTypes.ToArray() : profileTypes.Where(filter).ToArray();
        }
    }
}
