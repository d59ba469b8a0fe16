/*
 * Selection filter descriptor that accepts edges reached through a TopolReference whose curve is a
 * circle or an ellipse. GetPresentation returns either the edge itself or its curve, depending on
 * the requested type. GetParameters wraps the object in a handle type chosen by whether it is a
 * TopolReference.
 */
using System;
using System.Drawing;
using App.Commands;
using App.Resources;
using E;
using H;
using j;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;

namespace App.Selection
{
    public class EdgeFilter : FilterDescriptor
    {
        public override string Name => StringTable.GetString164();

        public override Guid Guid => new Guid(StringTable.GetString165());

        public override ObjectType[] ObjectTypes => new ObjectType[] { ObjectType.Edge };

        /// <summary>
        /// Anything that is not a TopolReference, a topology that is not an edge, or an edge with
        /// any other curve type gives false.
        /// </summary>
        public override bool Matches(ModelObject modelObject)
        {
            bool matches = false;

            if (modelObject is TopolReference)
            {
                ModelTopol topol = (modelObject as TopolReference).Topol;
                if (topol is BaseEdge)
                {
                    BaseCurve curve = (topol as BaseEdge).Curve;
                    if (curve is BaseCircleCurve || curve is BaseEllipseCurve)
                        matches = true;
                }
            }

            return matches;
        }

        /// <summary>
        /// Only BaseEdge and BaseCurve requests are served; any other type argument, or an object
        /// that is not a TopolReference, returns default.
        /// </summary>
        public override AObject GetPresentation<AObject>(ModelObject modelObject)
        {
            AObject objectSelection = default(AObject);

            if (modelObject is TopolReference)
            {
                if (typeof(AObject) == typeof(BaseEdge))
                {
                    // A fresh reference is created from the topology before its Topol is read.
                    objectSelection = (modelObject as TopolReference).Topol.CreateReference().Topol as AObject;
                }
                else if (typeof(AObject) == typeof(BaseCurve))
                {
                    BaseEdge edge = (modelObject as TopolReference).Topol.CreateReference().Topol as BaseEdge;
                    if (edge != null)
                        objectSelection = edge.Curve as AObject;
                }
            }

            return objectSelection;
        }

        /// <summary>
        /// Always returns default, whatever the cursor position.
        /// </summary>
        public override AObject GetPresentationAt<AObject>(ModelObject modelObject, double cursorPositionX, double cursorPositionY)
        {
            return default(AObject);
        }

        public override ObjectHandle GetParameters(ModelObject modelObject)
        {
            if (!(modelObject is TopolReference))
                return new GenericObjectHandle(modelObject);

            return new TopolObjectHandle(modelObject as TopolReference);
        }

        public override Icon Icon() => FilterIcons.R();
    }
}
