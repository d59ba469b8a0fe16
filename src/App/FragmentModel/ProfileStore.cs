using System.IO;
using ModelObjectInfo = Status.SteelSection;

namespace App.FragmentModel
{
    /// <summary>
    /// Where the profile of its own file that the converter registers is kept (the name resolver
    /// PartMatcher.StorePart asks for a new profile's file): the full path of the file named, or of
    /// a file named by the profile's Guid when no name is given.
    /// </summary>
    internal class ProfileStore : IFragmentNameResolver
    {
        public string Resolve(string name, ModelObjectInfo info)
        {
            return Path.GetFullPath(string.IsNullOrWhiteSpace(name) ? info.Guid.ToString() : name);
        }
    }
}
