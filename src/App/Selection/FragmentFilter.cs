/*
 * Selection filter descriptor for 3D fragments and the operations tied to them. Each check passes
 * the operation to FragmentResolver, which fills relatedOperation and returns a ResolveResult.
 * Matches accepts any result other than None, while the presentation methods build a
 * FragmentPickResult only when the related operation is a Fragment3D. GetParameters delegates to
 * FragmentResolver.CreateHandle for operations.
 */
using System;
using System.Drawing;
using App.Commands;
using App.Resources;
using c;
using g;
using H;
using J;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;
using Fragment3D = TFlex.Model.Model3D.Fragment3D;

namespace App.Selection
{
    public class FragmentFilter : FilterDescriptor
    {
        public override string Name => StringTable.GetString163();

        public override ObjectType[] ObjectTypes => new ObjectType[]
            { ObjectType.Operation, ObjectType.Fragment3D };

        /// <summary>
        /// Shares the GUID under which SelectionFilterIds registers the fragment automenu icon.
        /// </summary>
        public override Guid Guid => SelectionFilterIds.FragmentFilterId;

        public override bool Matches(ModelObject cursorSelectedObject)
        {
            Operation relatedOperation = null;
            // The as-cast passes null for objects that are not operations; only the returned
            // result decides the match.
            var currentFragmentSelectionResult = FragmentResolver.A
                (cursorSelectedObject as Operation, ref relatedOperation, true);

            return currentFragmentSelectionResult != ResolveResult.None;
        }

        public override Icon Icon() => IconLoader.A(UiResources.LoadBitmap());

        public override AObject GetPresentation<AObject>(ModelObject modelObject)
        {
            AObject objectSelection = default(AObject);

            if (modelObject == null || !(modelObject is Operation))
                return objectSelection;

            Operation relatedOperation = null;
            var currentFragmentSelectionResult = FragmentResolver.A
                (modelObject as Operation, ref relatedOperation, true);

            // Both the Ralrerio and RecessedMutRalrerio results lead to a pick result, which is
            // built without a point.
            if (currentFragmentSelectionResult == ResolveResult.Ralrerio
                || currentFragmentSelectionResult == ResolveResult.RecessedMutRalrerio)
            {
                if (relatedOperation != null && relatedOperation is Fragment3D)
                {
                    FragmentPickResult pickResult = FragmentResolver.CreatePickResult(relatedOperation, (BasePoint3D)null);
                    if (pickResult != null)
                        objectSelection = pickResult as AObject;
                }
            }

            return objectSelection;
        }

        public override AObject GetPresentationAt<AObject>(ModelObject modelObject, double cursorPositionX, double cursorPositionY)
        {
            AObject objectSelection = default(AObject);

            // Unlike GetPresentation, this also requires the active view to be 3D and accepts only
            // the Ralrerio result; the cursor coordinates are not used.
            if (modelObject == null || !(modelObject is Operation) || !(modelObject.Document.ActiveView is View3D))
                return objectSelection;

            Operation relatedOperation = null;
            if (FragmentResolver.A(modelObject as Operation, ref relatedOperation, true) == ResolveResult.Ralrerio
                && relatedOperation != null && relatedOperation is Fragment3D)
            {
                FragmentPickResult pickResult = FragmentResolver.CreatePickResult(relatedOperation, (BasePoint3D)null);
                if (pickResult != null)
                    objectSelection = pickResult as AObject;
            }

            return objectSelection;
        }

        /// <summary>
        /// Objects that are not operations get null rather than a generic handle.
        /// </summary>
        public override ObjectHandle GetParameters(ModelObject modelObject)
        {
            ObjectHandle parameters = null;

            if (modelObject is Operation)
                parameters = FragmentResolver.CreateHandle(modelObject as Operation);

            return parameters;
        }
    }
}
