// Stand-in of the CAD host's API (see README).
using System;
using System.Collections.Generic;

namespace TFlex
{
    public class LibraryGroup
    {
        public string Name { get; set; }

        private readonly List<Library> libraries = new List<Library>();

        private readonly List<LibraryGroup> groups = new List<LibraryGroup>();

        public int LibrariesCount => libraries.Count;

        public IEnumerator<Library> GetLibraries() => libraries.GetEnumerator();

        public int GroupsCount => groups.Count;

        public IEnumerator<LibraryGroup> GetGroups() => groups.GetEnumerator();
    }
}
