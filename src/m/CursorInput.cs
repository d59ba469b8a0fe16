using App.Selection;
using D;
using TFlex.Command;
using TFlex.Model;
using TFlex.Model.Model3D;

namespace m
{
    /// <summary>
    /// A pick in a command, as 038's beam edit command reads it: the key event
    /// (A) and the picked object as T (a): a beam fragment as a beam (FeatureHandle) read back through the profile
    /// catalogue, any other object as the pick gives it.
    /// </summary>
    public class CursorInput
    {
        private readonly PickEventArgs pick;
        private readonly Bootstrap.IResolver services;

        public CursorInput(PickEventArgs pick, Bootstrap.IResolver services)
        {
            this.pick = pick;
            this.services = services;
        }

        public KeyEventArgs A() => pick.GetKeyArgs();

        /// <summary>The picked object as T: a beam (a rod) read back from a picked beam fragment, picked at the point of the pick.</summary>
        public T a<T>() where T : class
        {
            if (typeof(T).IsAssignableFrom(typeof(FeatureHandle)))
            {
                Fragment3D fragment = pick.ResolveObject<Fragment3D>() ?? pick.GetKeyArgs().SelectedObject as Fragment3D;
                FeatureHandle beam = global::RalreRio.Commands.Lcs.FeatureFactory.FromOperation(fragment, services.Resolve<Profiles.IRecordRepository>(), null);
                if (beam != null && pick.GetKeyArgs().SelectedObject is TopolReference reference && reference.Topol is TFlex.Model.Model3D.Geometry.ModelVertex vertex)
                    beam.PickPoint = vertex.Point;
                return beam as T;
            }
            return pick.ResolveObject<T>();
        }

        public T B<T>() where T : class => a<T>();

        public T GetPicked<T>() where T : class => a<T>();

        public KeyEventArgs GetArgs() => pick.GetKeyArgs();
    }
}
