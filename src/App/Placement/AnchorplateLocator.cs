/*
 * Finds the fragment that anchors a 3D operation. It tests the operation itself, climbs its
 * TopOperation chain and, on the outermost call only, scans the Fragment3D items an
 * OperationCollector gathers from it. SolverState doubles as the search outcome: Running means a
 * marker GUID match, Failed means a fragment with the full attribute set checked by
 * operation_IsTopItem, and Idle means no match. GetAnchorplate and GetAnchorplateAt wrap the found
 * fragment for callers, while IntersectAxisWithFace is a separate helper that builds an axis from
 * float vectors and asks VectorMath for the face it hits.
 */
using a;
using App.Config;
using App.Dialogs;
using App.Fragments;
using App.Model.Processing;
using Dimensioning;
using Fragments;
using Localization2;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;
using FragmentReference = App.Fragments.FragmentReference;

namespace App.Placement
{
    public static class AnchorplateLocator
    {
        public const string AnchorplateGuidAttribute = "AnchorplateGuid";
        public const string GuidToken = "$GUID";

        /// <summary>
        /// Поиск верхнего элемента среди родителей.
        /// </summary>
        public static AnchorplateInfo GetAnchorplate(TFlex.Model.Model3D.Operation operation)
        {
            AnchorplateInfo TopItem = null;

            TFlex.Model.Model3D.Operation Parent = null;
            // Only a marker match (Running) gives a result; a fragment found through its attribute
            // set (Failed) leaves this null, unlike GetAnchorplateAt.
            if (FindAnchorplateOperation(operation, out Parent, true) == SolverState.Running)
                TopItem = new FragmentReference(Parent as Fragment3D);

            return TopItem;
        }


        public static ILcsHolder GetAnchorplateAt(TFlex.Model.Model3D.Operation operation, TFlex.Model.Model3D.Geometry.BasePoint3D point = null)
        {
            ILcsHolder ConnectedObject = null;

            TFlex.Model.Model3D.Operation Parent = null;
            var result = FindAnchorplateOperation(operation, out Parent, true);
            // Both outcomes that found a fragment produce a FragmentOperation carrying the state,
            // so marker and attribute-set matches stay distinguishable; Idle leaves the result
            // null.
            if (result == SolverState.Running || result == SolverState.Failed)
                ConnectedObject = new FragmentOperation(Parent as Fragment3D, result);

            return ConnectedObject;
        }


        /// <summary>
        /// Рекурсивный поиск верхнего элемента среди родителей.
        /// </summary>
        /// <returns></returns>
        public static SolverState FindAnchorplateOperation(TFlex.Model.Model3D.Operation operation, out TFlex.Model.Model3D.Operation Parent, bool allFindWay)
        {
            // A null operation ends the search as Idle with a null Parent.
            if (operation == null)
            {
                Parent = null;
                return SolverState.Idle;
            }
            else
            {
                // Starts as the operation itself, so an Idle search still returns a non-null
                // Parent: the operation or the highest one reached through TopOperation.
                TFlex.Model.Model3D.Operation Parent_1 = operation;
                SolverState Result = SolverState.Idle;

                var Att = operation.GetAttributes();
                // First test: the marker stored as a text attribute equal to the string form of
                // FragmentOperation.MarkerGuid. Because of the 'as Fragment3D' below, a
                // non-fragment operation carrying it yields Running with a null Parent.
                if (Att != null && Att.GetTextAttribute(ResourceStrings.MarkerAttributeKey()) == FragmentOperation.MarkerGuid.ToString())
                {
                    Result = SolverState.Running;
                    Parent_1 = operation as Fragment3D;
                }

                if (Result == SolverState.Idle && operation is Fragment3D)
                {
                    // Second test, for fragments only: the marker held as a text variable value; a
                    // missing or non-text value falls through to the next test.
                    var attr = global::A.AttributeFinder.GetFragmentVariableValue(operation as Fragment3D, ResourceStrings.MarkerParameterKey(), false, false, true);
                    if (!(attr == null))
                    {
                        if (attr.IsText() == true && attr.GetText() == FragmentOperation.MarkerGuid.ToString())
                        {
                            Result = SolverState.Running;
                            Parent_1 = operation as Fragment3D;
                        }
                    }
                }

                // Third test: without any marker, a fragment holding every attribute
                // operation_IsTopItem requires is returned as Failed, so marker matches take
                // priority at each level.
                if (Result == SolverState.Idle && operation is Fragment3D)
                {
                    if (operation_IsTopItem(operation as Fragment3D))
                    {
                        Result = SolverState.Failed;
                        Parent_1 = operation as Fragment3D;
                    }
                }

                // Climb one level, passing false so ancestors are never scanned with the
                // collector; the ObjectId check stops the climb when an operation is its own top.
                // Parent_1 is overwritten even when the climb ends Idle.
                if (Result == SolverState.Idle && operation.TopOperation != null && operation.ObjectId != operation.TopOperation.ObjectId)
                {
                    Result = FindAnchorplateOperation(operation.TopOperation, out Parent_1, false);
                }

                // Last resort, on the outermost call only: collected fragments other than the
                // operation itself are searched upward in list order and the first non-Idle result
                // wins, e.g. with [A, B] where A gives Idle and B gives Running, Parent is what
                // B's search returned.
                if (Result == SolverState.Idle & allFindWay)
                {
                    var bodies = new List<Fragment3D>();

                    IModelBuilder seeker = new OperationCollector(operation);
                    seeker.Reset();
                    seeker.Apply<Fragment3D>(bodies);

                    if (bodies.Count > 0)
                    {
                        foreach (Fragment3D body in bodies)
                        {
                            if (operation.ObjectId != body.ObjectId)
                            {
                                TFlex.Model.Model3D.Operation Parent_2 = null;
                                var subResult = FindAnchorplateOperation(body, out Parent_2, false);
                                if (subResult != SolverState.Idle)
                                {
                                    Result = subResult;
                                    Parent_1 = Parent_2;
                                    break;
                                }
                            }
                        }
                    }
                }

                Parent = Parent_1;
                return Result;
            }
        }

        /// <summary>
        /// Определяет, заданы ли у фрагмента все необходимые атрибуты.
        /// </summary>
        /// <param name="fr"></param>
        /// <returns></returns>
        private static bool operation_IsTopItem(Fragment3D fr)
        {
            // Stops at the first missing key; all twelve keys, Subtitle through Rows, must exist.
            // Title and the other keys FragmentExporter reads are not required here.
            if (fr == null)
                return false;

            if (!AttributeChecker.Exists(fr, ResourceStrings.SubtitleKey(), true))
                return false;
            if (!AttributeChecker.Exists(fr, ResourceStrings.WidthKey(), true))
                return false;
            if (!AttributeChecker.Exists(fr, ResourceStrings.MarginKey(), true))
                return false;
            if (!AttributeChecker.Exists(fr, ResourceStrings.HeightKey(), true))
                return false;
            if (!AttributeChecker.Exists(fr, ResourceStrings.DepthKey(), true))
                return false;
            if (!AttributeChecker.Exists(fr, ResourceStrings.SpacingKey(), true))
                return false;
            if (!AttributeChecker.Exists(fr, ResourceStrings.PaddingKey(), true))
                return false;
            if (!AttributeChecker.Exists(fr, ResourceStrings.AngleKey(), true))
                return false;
            if (!AttributeChecker.Exists(fr, ResourceStrings.ThicknessKey(), true))
                return false;
            if (!AttributeChecker.Exists(fr, ResourceStrings.ScaleKey(), true))
                return false;
            if (!AttributeChecker.Exists(fr, ResourceStrings.FontSizeKey(), true))
                return false;
            if (!AttributeChecker.Exists(fr, ResourceStrings.RowsKey(), true))
                return false;

            return true;
        }


        /// <summary>
        /// Метод строит ось по точке и направлению и находит её пересечение с гранью операции.
        /// </summary>
        /// <param name="floatVector_x">Точка, через которую проходит ось</param>
        /// <param name="floatVector_vector3D">Направление оси</param>
        /// <param name="item_operation">Операция, по которой выделяется грань</param>
        /// <param name="resultModelFace">Контейнер для возвращаемого значения грани</param>
        /// <returns>Точка пересечения</returns>

        public static Point3D IntersectAxisWithFace(FloatVector floatVector_x, FloatVector floatVector_vector3D, TFlex.Model.Model3D.Operation item_operation, ref ModelFace resultModelFace)
        {
            ModelFace resultModelFace2 = null;
            // Components are cast to double, and the direction is normalized, so only its
            // orientation matters: (0, 0, 5) becomes (0, 0, 1).
            var extremPoint = new Point3D((double)floatVector_x.x, (double)floatVector_x.y, (double)floatVector_x.z);

            var direction = new Direction((double)floatVector_vector3D.x, (double)floatVector_vector3D.y, (double)floatVector_vector3D.z);
            direction = direction.NormalizedVector();
            var axis_0 = new Axis(extremPoint, direction);

            BasePoint3D point3DResult = VectorMath.GetNearestPlaneHit(item_operation, axis_0, out resultModelFace2);
            // A hit that is not a Point3D leaves point3d null, yet the face from the query is
            // still copied into resultModelFace.
            var point3d = point3DResult as Point3D;
            resultModelFace = resultModelFace2;
            return point3d;
        }

    }

}
