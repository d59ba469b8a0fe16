using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;

namespace AssemblyTools
{
    /// <summary>A picked operation's bolt assembly and its mark: 042's g.FragmentResolver under the command's names.</summary>
    public static class AssemblyLookup
    {
        public static AssemblyResult Resolve(Operation operation, ref Operation related, bool searchNested) =>
            g.FragmentResolver.A(operation, ref related, searchNested) != g.ResolveResult.None ? AssemblyResult.Found : AssemblyResult.None;

        public static J.PickResult CreateMark(Operation operation, BasePoint3D point) => g.FragmentResolver.CreatePickResult(operation, point);
    }
}
