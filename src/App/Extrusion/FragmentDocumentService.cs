using TFlex.Model.Model3D;

namespace App.Extrusion
{
    /// <summary>A placed fragment and its document (049's hole pattern).</summary>
    public static class FragmentDocumentService
    {
        public static bool HasVariable(Fragment3D fragment, string name, bool withConnector) => fragment?.GetVariableValue(name, false, withConnector) != null;

        /// <summary>Releases the fragment from its file (see j.LcsBuilder.Release).</summary>
        public static void Release(Fragment3D fragment) => j.LcsBuilder.Release(fragment);
    }
}
