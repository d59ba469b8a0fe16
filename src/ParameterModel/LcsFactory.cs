using TFlex.Model.Model3D;

namespace ParameterModel
{
    /// <summary>A fragment's LCS by name: 018's Attachments.LcsFinder under the bolt commands' names.</summary>
    public static class LcsFactory
    {
        public static LCS FindLcs(Fragment3D fragment, string name) => Attachments.LcsFinder.A(fragment, name);

        public static LCS A(Fragment3D fragment, string name) => Attachments.LcsFinder.A(fragment, name);
    }
}
