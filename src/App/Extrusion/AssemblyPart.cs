namespace App.Extrusion
{
    /// <summary>One part of a fastener set: its catalogue data, its fragment file and how thick it stacks (049's hole pattern places and sizes its parts by it).</summary>
    public class AssemblyPart
    {
        public AssemblyPart(string designation, string standard, string material, string size, string fragmentPath, double thickness)
        {
            Designation = designation;
            Standard = standard;
            Material = material;
            Size = size;
            FragmentPath = fragmentPath;
            Thickness = thickness;
        }

        public string Designation { get; }

        public string Standard { get; }

        public string Material { get; }

        public string Size { get; }

        public string FragmentPath { get; }

        /// <summary>How far the next part of its side stacks on.</summary>
        public double Thickness { get; }

        public string GetDesignation() => Designation;

        public string GetStandard() => Standard;

        public string GetMaterial() => Material;

        public string GetSize() => Size;

        public string GetFragmentPath() => FragmentPath;
    }
}
