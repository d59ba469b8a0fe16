/*
 * Supplies a pick filter for operations and 3D fragments that turns an operation into point,
 * vertex or operation-selection results. Matches and GetPresentation call OperationHelper.A and
 * act on its status: any status but None matches, and only Found yields a presentation.
 * GetPresentationAt builds a ray from the cursor in the active 3D view and tests it against the
 * operation. The requested AObject type then chooses between FindPointPick, CreateVertexPick and
 * the class's A member for nested fragments. GetParameters needs only an Operation.
 */
using System;
using System.Drawing;
using App.Commands;
using App.Resources;
using c;
using D;
using f;
using G;
using H;
using ObjectHandle = H.ObjectHandle;
using J;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;
using Fragment3D = TFlex.Model.Model3D.Fragment3D;

namespace App.Selection
{
    public partial class OperationPickFilter : FilterDescriptor
    {
        /// <summary>
        /// Geometry service passed to every point-pick and parameter lookup in this filter.
        /// </summary>
        private readonly Profiles.IRecordRepository _geometryService;

        /// <summary>
        /// The service is stored as given and reaches every OperationHelper pick and handle call
        /// unchanged.
        /// </summary>
        public OperationPickFilter(Profiles.IRecordRepository geometryService)
        {
            _geometryService = geometryService;
        }

        public override string Name => StringTable.GetString167();

        public override ObjectType[] ObjectTypes => new ObjectType[]
            { ObjectType.Operation, ObjectType.Fragment3D };

        public override Guid Guid => SelectionFilterIds.OperationFilterId;

        /// <summary>
        /// Non-Operation objects never match.
        /// </summary>
        public override bool Matches(ModelObject modelObject)
        {
            // Null also fails the is test below, so a null object gives false without calling the
            // helper.
            bool matches = false;

            if (modelObject is Operation)
            {
                Operation relatedOperation = null;
                // A NestedFragment status therefore matches here even though GetPresentation
                // builds nothing for it.
                matches = OperationHelper.A(modelObject as Operation, ref relatedOperation, true) != OperationStatus.None;
            }

            return matches;
        }

        public override Icon Icon() => IconLoader.A(UiResources.LoadPreviewBitmap());

        public override AObject GetPresentation<AObject>(ModelObject modelObject)
        {
            AObject objectSelection = default(AObject);

            if (modelObject is Operation)
            {
                Operation relatedOperation = null;
                if (OperationHelper.A(modelObject as Operation, ref relatedOperation, true) == OperationStatus.Found)
                {
                    // No point is passed, so this result does not depend on any cursor position.
                    PointPickResult pickResult = OperationHelper.CreatePickResult(relatedOperation, _geometryService, (BasePoint3D)null);
                    if (pickResult != null)
                        objectSelection = pickResult as AObject;
                }
            }

            return objectSelection;
        }

        public override AObject GetPresentationAt<AObject>(ModelObject modelObject, double cursorPositionX, double cursorPositionY)
        {
            AObject objectSelection = default(AObject);

            if (modelObject is Operation)
            {
                // Any active view that is not a View3D leaves the default result without a ray
                // test.
                View3D view = modelObject.Document.ActiveView as View3D;
                if (view != null)
                {
                    FloatVector origin = default(FloatVector);
                    FloatVector direction = default(FloatVector);
                    // The int casts truncate toward zero, so a cursor at 10.9 uses pixel 10.
                    view.PointToRay((int)cursorPositionX, (int)cursorPositionY, ref origin, ref direction);

                    // hitPoint, filled by the ray test below, is passed to each branch that
                    // follows.
                    Point3D hitPoint = null;
                    double distance = 0d;
                    // hitPoint stays null when the ray misses; FindPointPick and CreateVertexPick
                    // handle that case.
                    Operation.RayTest(modelObject as Operation, origin, direction, ref hitPoint, ref distance);

                    // The requested result type selects the pick: point, vertex, or operation
                    // selection.
                    if (typeof(AObject) == typeof(PointPickResult))
                    {
                        objectSelection = FindPointPick(modelObject as Operation, hitPoint, direction, origin) as AObject;
                    }
                    else if (typeof(AObject) == typeof(VertexPickResult))
                    {
                        objectSelection = CreateVertexPick(modelObject as Operation, hitPoint) as AObject;
                    }
                    else if (typeof(AObject) == typeof(OperationSelectionResult))
                    {
                        // Found reuses the point-pick path. NestedFragment goes to the fragment
                        // member only when the related operation is a Fragment3D and the vertex
                        // test passes; a null from CreateVertexPick passes it, because null is
                        // never an AObject. Any other status leaves the default result.
                        Operation relatedOperation = null;
                        OperationStatus status = OperationHelper.A(modelObject as Operation, ref relatedOperation, true);
                        if (status == OperationStatus.Found)
                        {
                            objectSelection = FindPointPick(modelObject as Operation, hitPoint, direction, origin) as AObject;
                        }
                        else if (status == OperationStatus.NestedFragment
                            && !(CreateVertexPick(modelObject as Operation, hitPoint) is AObject)
                            && relatedOperation is Fragment3D)
                        {
                            objectSelection = A(relatedOperation as Fragment3D, hitPoint) as AObject;
                        }
                    }
                }
            }

            return objectSelection;
        }

        /// <summary>
        /// With a hit point the pick is made at it; without one, a first pick gives a point on the
        /// ray that is then picked again.
        /// </summary>
        private PointPickResult FindPointPick(Operation operation, Point3D point, FloatVector direction, FloatVector origin)
        {
            PointPickResult result = null;
            Operation relatedOperation = null;

            // Both branches need a Found status; any other status returns null.
            if (point != null)
            {
                if (OperationHelper.A(operation, ref relatedOperation, true) == OperationStatus.Found)
                {
                    PointPickResult pickResult = OperationHelper.CreatePickResult(relatedOperation, _geometryService, point);
                    if (pickResult != null)
                        result = pickResult;
                }
            }
            else if (OperationHelper.A(operation, ref relatedOperation, true) == OperationStatus.Found)
            {
                // The point is null in this branch, so the first pick is made with no point, as in
                // GetPresentation.
                PointPickResult firstPick = OperationHelper.CreatePickResult(relatedOperation, _geometryService, point);
                if (firstPick != null)
                {
                    // A point derived from the ray and the first pick replaces the null point. If
                    // the second pick fails, null is returned even though the first pick
                    // succeeded.
                    point = OperationHelper.NearestPointOnRay(origin, direction, firstPick);
                    PointPickResult secondPick = OperationHelper.CreatePickResult(relatedOperation, _geometryService, point);
                    if (secondPick != null)
                        result = secondPick;
                }
            }

            return result;
        }

        /// <summary>
        /// Returns null when the operation has no fragment descriptor; the point is set only when
        /// known.
        /// </summary>
        private VertexPickResult CreateVertexPick(Operation operation, Point3D point)
        {
            VertexPickResult result = null;
            // A null descriptor means no vertex pick. In the OperationSelectionResult branch of
            // GetPresentationAt that null lets the fragment member run.
            FragmentDescriptor descriptor = OperationHelper.GetInstance().GetDescriptor(operation);

            if (descriptor != null)
            {
                result = new VertexPickResult(descriptor);
                if (point != null)
                    result.a(point);
            }

            return result;
        }

        public override ObjectHandle GetParameters(ModelObject modelObject)
        {
            ObjectHandle parameters = null;

            // Unlike the pick paths, no status check comes first, so any Operation gets a handle,
            // built with no point.
            if (modelObject is Operation)
                parameters = OperationHelper.CreateHandle(modelObject as Operation, _geometryService, (BasePoint3D)null);

            return parameters;
        }
    }
}
