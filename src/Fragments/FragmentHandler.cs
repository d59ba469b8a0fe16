/*
 * Wraps a fragment as an OperationWrapper that reports itself as frozen. The path, joint,
 * parameter and direction setters, Apply, Refresh and ApplyParameters all have empty bodies, so
 * calling them leaves the wrapper unchanged. The constructor only passes its three arguments to
 * the base class.
 */
using App.Geometry.Contracts;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;

namespace Fragments
{
    internal class FragmentHandler : OperationWrapper
    {
        public override bool IsFrozen()
        {
            return true;
        }

        public FragmentHandler(INotchedPart part, D.IProfileSource profileSource, c.ServiceContainer services)
            : base(part, profileSource, services)
        {
        }

        public override void SetPath(Path3D path)
        {
        }

        public override void SetChange(JointType change)
        {
        }

        public override void Apply()
        {
        }

        public override void Refresh()
        {
        }

        public override void SetParameter(Parameter parameter)
        {
        }

        public override void ApplyParameters(D.IProfileSource profileSource)
        {
        }

        public override void SetDirection(BaseDirection direction)
        {
        }
    }
}
