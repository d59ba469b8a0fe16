/*
 * Supplies a pick filter for operations and 3D fragments whose matching, presentation and
 * parameter methods all go through OperationResolver. Matches accepts any object for which the
 * resolver reports a status other than None. The two presentation methods need a Found status with
 * a Fragment3D as the related operation, and the cursor variant also needs a 3D active view to
 * build its pick ray. GetParameters needs only an Operation.
 */
using System;
using System.Drawing;
using App.Commands;
using App.Resources;
using c;
using g;
using G;
using H;
using J;
using j;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;
using Fragment3D = TFlex.Model.Model3D.Fragment3D;

namespace App.Selection
{
    /// <summary>
    /// Pick-point filter for operations and 3D fragments, resolved through the operation resolver.
    /// </summary>
    public class FragmentPickFilter : FilterDescriptor
    {
        public override string Name => StringTable.GetString166();

        /// <summary>
        /// A new array is built on every read, so a caller that changes it does not affect later
        /// reads.
        /// </summary>
        public override ObjectType[] ObjectTypes => new ObjectType[]
            { ObjectType.Operation, ObjectType.Fragment3D };

        public override Guid Guid => SelectionFilterIds.PointFilterId;

        public override bool Matches(ModelObject modelObject)
        {
            // A non-Operation reaches the resolver as null through the as cast, so the resolver's
            // status alone decides the match; the related operation it fills in is not used.
            Operation relatedOperation = null;
            return OperationResolver.A(modelObject as Operation, ref relatedOperation, true) != ResolveStatus.None;
        }

        public override Icon Icon() => IconLoader.A(UiResources.LoadSecondaryBitmap());

        public override AObject GetPresentation<AObject>(ModelObject modelObject)
        {
            // Stays default(AObject) unless a pick result is built and is an AObject, since the as
            // cast gives null for any other type.
            AObject objectSelection = default(AObject);

            if (modelObject == null || !(modelObject is Operation))
                return objectSelection;

            Operation relatedOperation = null;
            // Only a Found result whose related operation is a Fragment3D yields a presentation.
            if (OperationResolver.A(modelObject as Operation, ref relatedOperation, true) == ResolveStatus.Found
                && relatedOperation != null && relatedOperation is Fragment3D)
            {
                // No point is passed, so the result comes from the related fragment alone.
                OperationPickResult pickResult = OperationResolver.CreatePickResult(relatedOperation, (BasePoint3D)null);
                if (pickResult != null)
                    objectSelection = pickResult as AObject;
            }

            return objectSelection;
        }

        public override AObject GetPresentationAt<AObject>(ModelObject modelObject, double cursorPositionX, double cursorPositionY)
        {
            AObject objectSelection = default(AObject);

            if (modelObject == null || !(modelObject is Operation))
                return objectSelection;

            // Without a 3D active view no pick ray can be built, so the default result is
            // returned.
            View3D view = modelObject.Document.ActiveView as View3D;
            if (view == null)
                return objectSelection;

            Operation relatedOperation = null;
            if (OperationResolver.A(modelObject as Operation, ref relatedOperation, true) == ResolveStatus.Found
                && relatedOperation != null && relatedOperation is Fragment3D)
            {
                FloatVector origin = default(FloatVector);
                FloatVector direction = default(FloatVector);
                // Screen coordinates are truncated to whole pixels to build the pick ray.
                view.PointToRay((int)cursorPositionX, (int)cursorPositionY, ref origin, ref direction);

                // This result is also built with no point, so the cursor position does not change
                // which result is returned.
                OperationPickResult pickResult = OperationResolver.CreatePickResult(relatedOperation, (BasePoint3D)null);
                if (pickResult != null)
                    objectSelection = pickResult as AObject;

                // For face results the ray is also tested against the operation's faces; the face
                // found is not returned.
                if (pickResult is FaceSelectionResult)
                {
                    ModelFace face = null;
                    FragmentResolver.RayTest(origin, direction, modelObject as Operation, ref face);
                }
            }

            return objectSelection;
        }

        public override ObjectHandle GetParameters(ModelObject modelObject)
        {
            // Stays null for null and non-Operation objects.
            ObjectHandle parameters = null;

            if (modelObject is Operation)
                parameters = OperationResolver.CreateHandle(modelObject as Operation);

            return parameters;
        }
    }
}
