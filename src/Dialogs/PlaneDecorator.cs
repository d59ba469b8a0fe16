/*
 * Marks a plane in a document's decoration layer with a yellow point at its origin and a blue line
 * from the origin along its normal, both grouped in one container. Each decorator owns one
 * container name, and ClearDecorations removes the container by that name through the same
 * document's DecorationManager.
 */
namespace Dialogs
{
    using a;
    using Localization2;
    using System;
    using System.Drawing;
    using TFlex.Model;
    using TFlex.Model.Model3D;
    using TFlex.Model.Model3D.Geometry;
    using TFlex.Model.Model3D.Visual;

    internal class PlaneDecorator : IReferenceWriter<BasePlane>
    {
        /// <summary>
        /// A resource prefix plus a GUID drawn per instance, so clearing one decorator leaves
        /// containers of other decorators in place.
        /// </summary>
        private string decorationName;

        public PlaneDecorator()
        {
            this.decorationName = ResourceStrings.akG() + Guid.NewGuid().ToString();
        }

        public void ApplyPlaneDecorations(BasePlane plane, Document document, GeometryTools.CurveSampler options)
        {
            DecorationManager manager = DecorationManager.GetManager(document);
            // The point and line share one name and live inside a container named
            // decorationName.
            DecorationPoint item = new DecorationPoint(ResourceStrings.CachedText004(), new FloatVector(plane.Origin), 2f);
            item.Color = Color.Yellow;
            // The line ends at origin plus the normal, so its length is the length of the normal
            // vector.
            DecorationLine line = new DecorationLine(ResourceStrings.CachedText004(), new FloatVector(plane.Origin), new FloatVector(plane.Origin + plane.Normal));
            line.Color = Color.Blue;
            DecorationContainer decoration = new DecorationContainer(this.decorationName);
            decoration.AddDecoration(item);
            decoration.AddDecoration(line);
            manager.AddDecoration(decoration);
        }

        public void ApplyPlaneDecorations(BasePlane[] planes, Document document, GeometryTools.CurveSampler options)
        {
        }

        public void ClearDecorations(Document document)
        {
            DecorationManager.GetManager(document).RemoveDecoration(this.decorationName);
        }
    }
}
