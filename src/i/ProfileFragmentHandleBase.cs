using TFlex.Model.Model3D;

namespace i
{
    /// <summary>
    /// A handle to a rod profile fragment that the fragment factory made; O sets it up.
    /// </summary>
    public abstract class ProfileFragmentHandleBase
    {
        protected ProfileFragmentHandleBase(Fragment3D fragment)
        {
            Fragment = fragment;
        }

        public Fragment3D Fragment { get; }

        public abstract void O();
    }
}
