/*
 * Places 3D objects into nested object groups named by a delimited path. Both public methods put
 * the root group name and a separator in front of the caller's path, split the result with a regex
 * pattern from the resources, and pass the segments to FindOrCreateGroup. That method resolves the
 * root, walks or creates one child group per remaining segment, and returns the deepest group,
 * which then receives the objects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using TFlex.Model;
using TFlex.Model.Model3D;
using Localization;
using Localization2;

namespace App.Controls
{
    public class GroupPlacer
    {
        /// <summary>
        /// Resolved once when the type is first used; both the root lookup and root creation use
        /// this name.
        /// </summary>
        private static readonly string rootGroupName = ResourceStrings2.Message109();

        /// <summary>
        /// Walks the path one name at a time, reusing the parent's group of that display name or
        /// creating one. The first element always resolves to the root group, whatever its text, so
        /// callers must prefix the root name.
        /// </summary>
        private static Model3DObjectGroup FindOrCreateGroup(string[] pathPart, Document document)
        {
            // Null means the root has not been resolved yet; the first loop pass fills it, and an
            // empty array leaves it null.
            Model3DObjectGroup model3DObjectGroup = null;
            List<Model3DObjectGroup> list = new List<Model3DObjectGroup>();
            // Snapshot of groups taken before the loop, in which the root group is looked up.
            foreach (Model3DObjectGroup item in Document3D.GetModel3DObjectGroups(document))
            {
                list.Add(item);
            }
            string[] array = pathPart;
            for (int i = 0; i < array.Length; i++)
            {
                string name = array[i];
                if (model3DObjectGroup == null)
                {
                    Model3DObjectGroup model3DObjectGroup2 = list.Find((Model3DObjectGroup obj) => obj.DisplayName == rootGroupName);
                    if (model3DObjectGroup2 == null)
                    {
                        model3DObjectGroup2 = new Model3DObjectGroup(document, rootGroupName);
                    }
                    model3DObjectGroup = model3DObjectGroup2;
                }
                else
                {
                    // Only direct children of the current group are searched, and only by display
                    // name; if several share the name, the first one returned is reused.
                    Model3DObjectGroup model3DObjectGroup3 = App.Modeling.GroupHelper.GetChildGroups(model3DObjectGroup).FirstOrDefault((Model3DObjectGroup obj) => obj.DisplayName == name);
                    if (model3DObjectGroup3 == null)
                    {
                        // A group created here starts with just its name and is linked under its
                        // parent on the next line.
                        model3DObjectGroup3 = new Model3DObjectGroup(document, name);
                    }
                    // Each found or created group is added under its parent.
                    model3DObjectGroup.Add(model3DObjectGroup3);
                    model3DObjectGroup = model3DObjectGroup3;
                }
            }
            return model3DObjectGroup;
        }

        public static void AddObjectToGroup(Document document, string path, Object3D item)
        {
            // The prefix makes the first split segment stand for the root, so the caller's path
            // names groups below the root. For segments [root, A, B], the item ends up in B, which
            // sits inside A, which sits inside the root group.
            path = rootGroupName + Localization2.ResourceStrings.yk() + path;
            string[] array = Regex.Split(path, Localization2.ResourceStrings.aMo());
            if (array.Length == 0)
            {
                return;
            }
            // A null result occurs only when there are no segments, in which case nothing is
            // added.
            Model3DObjectGroup model3DObjectGroup = FindOrCreateGroup(array, document);
            if (model3DObjectGroup != null)
            {
                model3DObjectGroup.Add(item);
            }
        }

        public static void AddObjectsToGroup(Document document, string path, Object3D[] items)
        {
            // Resolves the group exactly as AddObjectToGroup does, then adds the items in array
            // order. A null items array throws in the foreach only after the groups have been
            // created.
            path = rootGroupName + Localization2.ResourceStrings.yk() + path;
            string[] array = Regex.Split(path, Localization2.ResourceStrings.aMo());
            if (array.Length == 0)
            {
                return;
            }
            Model3DObjectGroup model3DObjectGroup = FindOrCreateGroup(array, document);
            if (model3DObjectGroup != null)
            {
                Object3D[] array2 = items;
                foreach (Object3D item in array2)
                {
                    model3DObjectGroup.Add(item);
                }
            }
        }
    }
}
