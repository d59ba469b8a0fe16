using App.Config;
using App.Dialogs;
using Dimensioning;
using System.Collections.Generic;
using TFlex.Model.Model3D.Geometry;
using TFlex.Model.Model3D;

namespace f
{
    /// <summary>
    /// Finds the part a picked operation is or belongs to, the one a railing is aligned to or cut at: a sheet part
    /// (056's FragmentBinding.IsSheetFragment: its kind named and its five size variables), the
    /// operation itself, else its top operation, else (when asked) the first of the fragments under it. A is the find;
    /// Find and TryFind are its names in the edit command and the manipulator. ReadRod reads a built rail back as a rod to be cut
    /// (the path builder cuts two rails meeting at a corner by the plane between them, as 059's RodEndCutter cuts two rods).
    /// </summary>
    public static class OperationFinder
    {
        public static Gui.OperationResult A(Operation operation, out Operation found, bool searchChildren)
        {
            found = null;
            if (operation == null)
                return Gui.OperationResult.None;
            if (operation is Fragment3D fragment && FragmentBinding.IsSheetFragment(fragment))
            {
                found = fragment;
                return Gui.OperationResult.Object;
            }
            // The top operation is searched without its children, so the search stays bounded; an operation that is its
            // own top ends the climb.
            Operation top = operation.TopOperation;
            if (top != null && top.ObjectId != operation.ObjectId && A(top, out found, false) == Gui.OperationResult.Object)
                return Gui.OperationResult.Object;
            if (searchChildren)
            {
                IModelBuilder collector = new OperationCollector(operation);
                collector.Reset();
                var fragments = new List<Fragment3D>();
                collector.Apply(fragments);
                foreach (Fragment3D child in fragments)
                {
                    if (child != null && child.ObjectId != operation.ObjectId && FragmentBinding.IsSheetFragment(child))
                    {
                        found = child;
                        return Gui.OperationResult.Object;
                    }
                }
            }
            found = operation;
            return Gui.OperationResult.None;
        }

        public static Gui.OperationResult Find(Operation operation, out Operation found, bool searchChildren) => A(operation, out found, searchChildren);

        public static Gui.OperationResult TryFind(Operation operation, out Operation found, bool searchChildren) => A(operation, out found, searchChildren);

        /// <summary>
        /// The rail of the operation as a rod (038's FeatureFactory.a: the beam a profile fragment is, its axis from its
        /// coordinate system's origin along X by its length, its profile looked up in the railing's catalogue), marked at
        /// the point it was probed at (near the end to be cut); null for an operation that is no profile fragment.
        /// </summary>
        public static Rod ReadRod(Operation operation, D.DisplaySettings settings, BasePoint3D point)
        {
            Rod rod = RalreRio.Commands.Lcs.FeatureFactory.a(operation, settings?.Repository, point);
            if (rod != null && point != null)
                rod.SetPickPoint(point);
            return rod;
        }
    }
}
