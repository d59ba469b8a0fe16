using TFlex.Model.Model3D;

namespace e
{
    /// <summary>
    /// The rod of an association link: its fragment (a(), GetFragment()).
    /// </summary>
    public class LinkRod
    {
        public LinkRod(Fragment3D fragment)
        {
            Fragment = fragment;
        }

        public Fragment3D Fragment { get; }

        public Fragment3D a() => Fragment;

        public Fragment3D GetFragment() => Fragment;
    }
}
