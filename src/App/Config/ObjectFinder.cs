/*
 * Finds model objects of type T0 that are linked to a given object through their Parents, and can
 * keep only those whose Name contains a filter text. FindChildren scans every object of a document
 * and keeps the T0 objects that list the given parent. FindFirstParent walks upward from a child:
 * it checks the child's direct parents first, then recurses into each parent in turn, and stops at
 * the first match. A visited list, keyed by ObjectId, is passed through the recursion so the
 * upward walk never revisits an object.
 */
using App.Config;
namespace App.Config
{
    using TFlex.Model;
    using System; using System.Collections.Generic;
    public class ObjectFinder<T0> where T0: ModelObject
    {
        public static List<T0> FindChildren(ModelObject parent, Document document, string nameFilter)
        {
            List<T0> result = new List<T0>();
            var list = document.GetObjects();
            List<T0> list2 = new List<T0>();
            foreach (ModelObject modelObject in list)
            {
                // Objects that are not of type T0 are dropped here, so list2 holds only candidates
                // of the requested type.
                if ((object)((object)modelObject is T0 ? (T0)modelObject : null) != null)
                {
                    list2.Add((T0)((object)modelObject is T0 ? (T0)modelObject : null));
                }
            }
            foreach (T0 candidate in list2)
            {
                bool flag = true;
                // A null or empty filter accepts every name; otherwise the name must contain the
                // filter as a substring.
                if (!string.IsNullOrEmpty(nameFilter) && !candidate.Name.Contains(nameFilter))
                {
                    flag = false;
                }
                if (flag)
                {
                    foreach (ParentObject parentObject in candidate.Parents)
                    {
                        // Parents are matched by ObjectId. The break adds a candidate only once,
                        // even if it lists the same parent twice.
                        if (parentObject.Object.ObjectId == parent.ObjectId)
                        {
                            result.Add(candidate);
                            break;
                        }
                    }
                }
            }
            return result;
        }

        
        public static T0 FindFirstParent(ModelObject child, string nameFilter)
        {
            return ObjectFinder<T0>.FindParentRecursive(child, nameFilter, null);
        }

        /// <summary>
        /// Returns default(T0), which is null for this reference type, when no ancestor matches.
        /// </summary>
        private static T0 FindParentRecursive(ModelObject child, string nameFilter=null, List<ModelObject> visited=null)
        {
            T0 result = default(T0);
            if (visited == null)
            {
                visited = new List<ModelObject>();
            }
            ModelObject modelObject;
            // A child already in visited, compared by ObjectId, is skipped and null is returned,
            // which ends cycles in the parent graph.
            if (visited.Find(delegate (ModelObject x) { return x.ObjectId == child.ObjectId; }) == null)
            {
                visited.Add(child);
                foreach (ParentObject parentObject in child.Parents)
                {
                    ModelObject parentModelObject = parentObject.Object;
                    if ((object)((object)parentModelObject is T0 ? (T0)parentModelObject : null) != null)
                    {
                        // With a filter, T0 parents whose name lacks the filter are passed over;
                        // without a filter, the first T0 parent wins.
                        if (!string.IsNullOrEmpty(nameFilter) && parentObject.Object.Name.Contains(nameFilter))
                        {
                            modelObject = parentObject.Object;
                            result = (T0)((object)modelObject is T0 ? (T0)modelObject : null);
                            break;
                        }
                        if (string.IsNullOrEmpty(nameFilter))
                        {
                            modelObject = parentObject.Object;
                            result = (T0)((object)modelObject is T0 ? (T0)modelObject : null);
                            break;
                        }
                    }
                }
                if ((object)result == null)
                {
                    // The search is depth first: with parents A and B, all of A's ancestry is
                    // searched before B, so a match above A is returned even if B's own parent
                    // also matches.
                    foreach (ParentObject nextParent in child.Parents)
                    {
                        if ((object)result != null)
                        {
                            break;
                        }
                        result = ObjectFinder<T0>.FindParentRecursive(nextParent.Object, nameFilter, visited);
                    }
                }
            }
            return result;
        }
    }
}
