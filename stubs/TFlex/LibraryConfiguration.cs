// Stand-in of the CAD host's API (see README).
using System;
using System.Collections.Generic;

namespace TFlex
{
    public class LibraryConfiguration
    {
        private readonly List<LibraryGroup> groups = new List<LibraryGroup>();
        public LibraryConfiguration(string name, string path) { Name = name; Path = path; }
        public string Name { get; set; }
        public string Path { get; set; }
        public int GroupsCount => groups.Count;
        public IEnumerator<LibraryGroup> GetGroups() => groups.GetEnumerator();

        private readonly List<Library> libraries = new List<Library>();

        /// <summary>The number of libraries that stand in no group.</summary>
        public int Count => libraries.Count;

        public IEnumerator<Library> GetLibrariesWithoutGroup() => libraries.GetEnumerator();
    }
}
