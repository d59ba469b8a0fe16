// Stand-in of the CAD host's API (see README).

namespace TFlex.Model.Model3D
{
    /// <summary>A material of a library: its name and the folder it is filed under.</summary>
    public class MaterialParameters
    {
        public string Name { get; set; }

        public string Folder { get; set; }
    }
}
