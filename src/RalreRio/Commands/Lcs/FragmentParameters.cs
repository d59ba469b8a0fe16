using TFlex.Model.Model3D;

namespace RalreRio.Commands.Lcs
{
    /// <summary>
    /// The placement of a beam being edited by the placement command: the beam's
    /// fragment and the name of the fragment's own coordinate system it is fixed by; applying it fixes the fragment by
    /// that system again at the coordinate system it is fixed to, so editing starts from where the beam stands.
    /// </summary>
    public class FragmentParameters
    {
        private readonly Fragment3D fragment;
        private string sourceLcsName;

        private FragmentParameters(Fragment3D fragment)
        {
            this.fragment = fragment;
        }

        public static FragmentParameters Create(Fragment3D fragment, Profiles.IRecordRepository profiles, string name) => new FragmentParameters(fragment);

        public void SetSourceLcsName(string value) => sourceLcsName = value;

        public static void Apply(FragmentParameters parameters)
        {
            if (parameters.fragment?.TargetLCS != null)
                parameters.fragment.FixByFragmentLCS(parameters.sourceLcsName, parameters.fragment.TargetLCS);
        }
    }
}
