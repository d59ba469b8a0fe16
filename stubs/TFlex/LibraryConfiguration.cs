// Stand-in of the CAD host's API (see README).
namespace TFlex
{
    public class LibraryConfiguration
    {
        public LibraryConfiguration(string name, string path)
        {
            Name = name;
            Path = path;
        }

        public string Name { get; }

        public string Path { get; }
    }
}
