using App.Selection;
using D;
using TFlex.Command;
using TFlex.Model;
using TFlex.Model.Model3D;

namespace m
{
    /// <summary>
    /// A pick in a command, as 038's beam edit command reads it (written for the build from its caller): the key event
    /// (A) and the picked object as T (a): a beam fragment as a beam (FeatureHandle) read back through the profile
    /// catalogue, any other object as the pick gives it.
    /// </summary>
    public class mA
    {
        private readonly PickEventArgs pick;
        private readonly Bootstrap.IResolver services;

        public mA(PickEventArgs pick, Bootstrap.IResolver services)
        {
            this.pick = pick;
            this.services = services;
        }

        public KeyEventArgs A() => pick.GetKeyArgs();

        public T a<T>() where T : class
        {
            if (typeof(T) == typeof(FeatureHandle))
            {
                Fragment3D fragment = pick.ResolveObject<Fragment3D>() ?? pick.GetKeyArgs().SelectedObject as Fragment3D;
                return global::RalreRio.Commands.Lcs.FeatureFactory.FromOperation(fragment, services.Resolve<Profiles.IRecordRepository>(), null) as T;
            }
            return pick.ResolveObject<T>();
        }
    }
}
