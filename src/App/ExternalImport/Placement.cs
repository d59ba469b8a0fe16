using System;
using App.Geometry;
using TFlex.Model.Model3D;

namespace App.ExternalImport
{
    /// <summary>
    /// One placement the converter makes: Execute places the
    /// fragment through 015's placer, Result gives the fragment placed; the converter keeps its
    /// placements until it is disposed.
    /// </summary>
    internal class Placement : IDisposable
    {
        private readonly IFaceEvaluator placer;
        private readonly LcsPlacementContext context;
        private PlacementResult result;

        public Placement(IFaceEvaluator placer, LcsPlacementContext context)
        {
            this.placer = placer;
            this.context = context;
        }

        public Placement Execute()
        {
            result = placer.Evaluate(context);
            return this;
        }

        /// <summary>The fragment placed; null before Execute.</summary>
        public Fragment3D Result() => result?.Placement?.Fragment?.Fragment;

        public void Dispose()
        {
            result = null;
        }
    }
}
