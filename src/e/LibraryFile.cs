using Dimensioning;

namespace e
{
    /// <summary>
    /// A catalogue file of the library, opened through a temporary copy (as AssemblyModelBuilder's
    /// catalogue lookups use it: Exists, Path, disposed when done; it is 056's TempFileCopy, whose IsValid and TempPath these are).
    /// </summary>
    public class LibraryFile : TempFileCopy
    {
        public LibraryFile(string name) : base(name)
        {
        }

        public bool Exists => IsValid;

        public string Path => TempPath;
    }
}
