using App.ExternalImport;
using App.Geometry;

namespace App.FragmentModel
{
    /// <summary>
    /// The converter's operation factory: a placement runs through 015's placer (IFaceEvaluator),
    /// which creates the plug-in's fragment at the context's coordinate system and writes its
    /// definition's parameters into the fragment's variables.
    /// </summary>
    internal class OperationFactory : IOperationFactory
    {
        private readonly IFaceEvaluator placer;

        public OperationFactory(IFaceEvaluator placer)
        {
            this.placer = placer;
        }

        public ExternalImport.Placement Create(LcsPlacementContext context) => new ExternalImport.Placement(placer, context);
    }
}
