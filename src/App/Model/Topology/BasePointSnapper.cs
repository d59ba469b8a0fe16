/*
 * Moves the base point of a GeometryNode3D onto topology resolved in the fragment: a resolved edge
 * supplies its middle point, and a resolved vertex supplies its point.
 */
using NLog;
using Ninject;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;

namespace App.Model.Topology
{
    internal class BasePointSnapper : Processing.NodeProcessorBase
    {
        public BasePointSnapper(
            Names.NX migrationHandler,
            ILogger logger,
            Processing.nu topolReferenceTransformator) : base(migrationHandler, logger, topolReferenceTransformator)
        {
        }

        protected override void ApplyToNode(ModelObject kompasObject, Fragment3D fragment)
        {
            // Other node kinds are left untouched here, but the base class still forwards them to
            // the next processor.
            if (!(kompasObject is GeometryNode3D madeByPointNode))
            {
                return;
            }

            var topol = this.topolResolver.Execute(
                madeByPointNode.BasePoint.Reference,
                fragment);

            ModelPoint3D newBasePoint = null;

            if (topol is ModelEdge modelEdge)
            {
                newBasePoint = modelEdge.Geometry.MiddlePoint;
            }

            // Any other result, such as a face or null, leaves newBasePoint null, and the node
            // keeps its old base point.
            if (topol is ModelVertex modelVertex)
            {
                newBasePoint = modelVertex.Geometry.Point;
            }

            if (newBasePoint != null)
            {
                madeByPointNode.BasePoint = newBasePoint;
            }
        }
    }
}
