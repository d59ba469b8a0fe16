// Stand-in of the CAD host's API (see README).
using System.Collections.Generic;

namespace TFlex.Model.Model3D
{
    /// <summary>A material library file open in the host: its materials, in order.</summary>
    public class MaterialLibrary
    {
        private static readonly List<MaterialLibrary> opened = new List<MaterialLibrary>();

        private readonly List<MaterialParameters> materials = new List<MaterialParameters>();

        public string FileName { get; set; }

        public int Count => materials.Count;

        public MaterialParameters GetMaterial(int index) => index >= 0 && index < materials.Count ? materials[index] : null;

        /// <summary>The libraries open now (a new list each call).</summary>
        public static List<MaterialLibrary> GetAllOpenedLibraries() => new List<MaterialLibrary>(opened);
    }
}
