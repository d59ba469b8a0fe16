using App.ExternalImport;
using App.Geometry;
using D;
using l;

namespace App.FragmentModel
{
    /// <summary>
    /// Makes the operations by which the converter's steps put the plug-in's objects in the place
    /// of imported ones: a placement of a profile fragment at a
    /// coordinate system; a profile operation at a point, between points or along a path; a profile
    /// fragment in the place of an imported one.
    /// </summary>
    internal interface IOperationFactory
    {
        ExternalImport.Placement Create(LcsPlacementContext context);

        OperationResult Create(ProfileOperationBuilder builder);

        BuildResult<AttributeBinding> Create(LinkOperationBuilder builder);

        BuildResult<PlacementRecord> Create(ConnectorOperationBuilder builder);

        l.PlacementResult Create(PlacementCommand command);

        LabelResult Execute(LookupRequest request);
    }
}
