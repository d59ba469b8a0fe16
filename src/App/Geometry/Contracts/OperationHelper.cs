/*
 * Decides whether a model operation is, or contains, a fragment identified by the GUID that
 * FragmentHandrail reports, and wraps the match. ResolveKind runs its checks in a fixed order and
 * returns Quadrant.Second on a match and Quadrant.First otherwise. FindFragment and FindFragmentAt
 * call it with child search on, wrap the found Fragment3D in FragmentIdentity or FragmentHandrail,
 * and return null when nothing matches. The search climbs through TopOperation and looks down into
 * collected child fragments only at the first level.
 */
using System.Collections.Generic;
using A;
using a;
using App.Dialogs;
using App.Fragments;
using Dimensioning;
using Fragments;
using Localization2;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;

namespace App.Geometry.Contracts
{
    /// <summary>
    /// Поиск фрагментов среди операций модели.
    /// </summary>
    public static class OperationHelper
    {
        public const string DesignerPostGuidKey = "designerpfosten_guid";
        public const string GuidToken = "$GUID";

        public static FragmentHandle FindFragment(Operation operation)
        {
            FragmentHandle result = null;
            Operation found = null;
            if (ResolveKind(operation, out found, true) == Quadrant.Second)
            {
                result = new FragmentIdentity(found as Fragment3D);
            }

            return result;
        }

        public static AngleValue FindFragmentAt(Operation operation, BasePoint3D point = null)
        {
            AngleValue result = null;
            Operation found = null;
            if (ResolveKind(operation, out found, true) == Quadrant.Second)
            {
                result = new FragmentHandrail(found as Fragment3D);
            }

            return result;
        }

        /// <summary>
        /// Checks run in this order and stop at the first match: the GUID text attribute, the GUID
        /// fragment variable, the three required attributes, the top operation, then child
        /// fragments. When First is returned, found holds the operation itself or an ancestor and
        /// must not be read as a match.
        /// </summary>
        public static Quadrant ResolveKind(Operation operation, out Operation found, bool searchChildren)
        {
            // A null operation counts as no match.
            if (operation == null)
            {
                found = null;
                return Quadrant.First;
            }

            Operation result = operation;
            var kind = Quadrant.First;
            var attributes = operation.GetAttributes();
            if (attributes != null)
            {
                if (attributes.GetTextAttribute(ResourceStrings.GuidAttributeName()) == FragmentHandrail.GetFragmentGuid().ToString())
                {
                    kind = Quadrant.Second;
                    // The attribute check applies to any operation, so found is null here when the
                    // operation is not a Fragment3D.
                    result = operation as Fragment3D;
                }
            }

            if (kind == Quadrant.First && operation is Fragment3D)
            {
                // Only reached when the attribute check failed. The variable's value is compared
                // as a string with the GUID text, so a non-string value never matches.
                var parameter = AttributeFinder.GetFragmentVariableValue(operation as Fragment3D, ResourceStrings.GuidParameterName(), false, false, true);
                if (parameter != null && parameter.HasValue())
                {
                    if ((parameter.GetValue() as string) == FragmentHandrail.GetFragmentGuid().ToString())
                    {
                        kind = Quadrant.Second;
                        result = operation as Fragment3D;
                    }
                }
            }

            if (kind == Quadrant.First && operation is Fragment3D)
            {
                if (HasRequiredAttributes(operation as Fragment3D))
                {
                    kind = Quadrant.Second;
                    result = operation as Fragment3D;
                }
            }

            // The recursive call passes searchChildren false. Each ancestor repeats its own checks
            // and keeps climbing, but never scans children. The ObjectId comparison stops at an
            // operation that is its own top.
            if (kind == Quadrant.First && operation.TopOperation != null && operation.ObjectId != operation.TopOperation.ObjectId)
            {
                kind = ResolveKind(operation.TopOperation, out result, false);
            }

            if (kind == Quadrant.First && searchChildren)
            {
                var fragments = new List<Fragment3D>();
                // The collector is reset and then fills the list with the Fragment3D objects it
                // gathers for this operation.
                IModelBuilder collector = new OperationCollector(operation);
                collector.Reset();
                collector.Apply(fragments);
                if (fragments.Count > 0)
                {
                    foreach (var fragment in fragments)
                    {
                        // The operation itself may be among the collected fragments. It is skipped
                        // by ObjectId, since its own checks already failed. The first matching
                        // child wins and ends the loop.
                        if (operation.ObjectId != fragment.ObjectId)
                        {
                            Operation childFound = null;
                            var childKind = ResolveKind(fragment, out childFound, false);
                            if (childKind != Quadrant.First)
                            {
                                kind = childKind;
                                result = childFound;
                                break;
                            }
                        }
                    }
                }
            }

            found = result;
            return kind;
        }

        /// <summary>
        /// All three attributes must exist; the first missing one ends the check with false.
        /// </summary>
        private static bool HasRequiredAttributes(Fragment3D fragment)
        {
            if (fragment == null)
            {
                return false;
            }

            if (!AttributeChecker.Exists(fragment, ResourceStrings.RequiredAttribute1(), true))
            {
                return false;
            }

            if (!AttributeChecker.Exists(fragment, ResourceStrings.RequiredAttribute2(), true))
            {
                return false;
            }

            if (!AttributeChecker.Exists(fragment, ResourceStrings.RequiredAttribute3(), true))
            {
                return false;
            }

            return true;
        }
    }
}
