using App.ExternalImport;
using App.Geometry;

namespace App.FragmentModel
{
    /// <summary>
    /// Makes the operations by which the converter's steps put the plug-in's objects in the place
    /// of imported ones (written from the steps' calls): a placement of a profile fragment at a
    /// coordinate system.
    /// </summary>
    internal interface IOperationFactory
    {
        ExternalImport.Placement Create(LcsPlacementContext context);
    }
}
