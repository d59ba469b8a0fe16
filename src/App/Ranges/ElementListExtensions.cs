/*
 * Provides removal helpers for lists of element states and for lists pairing 3D objects with mark
 * styles.
 */
namespace App.Ranges
{
    using System.Collections.Generic;
    using TFlex.Model.Model3D;

    public static class ElementListExtensions
    {
        /// <summary>
        /// Removes only the first state whose Id matches; an unknown id leaves the list unchanged.
        /// </summary>
        public static void RemoveElementById(this List<ElementState> list, ulong id)
        {
            ElementState val = null;
            foreach (ElementState item in list)
            {
                if (item.Id == id)
                {
                    val = item;
                    break;
                }
            }

            if (val != null)
            {
                list.Remove(val);
            }
        }

        /// <summary>
        /// Finds the first pair whose key equals object3d. With no match, Find returns the default
        /// pair, whose removal leaves the list as it was unless the list holds such a pair.
        /// </summary>
        public static void RemoveMark(this List<KeyValuePair<Object3D, TFlex.Model.Model3D.Visual.MarkManager.Style>> list, Object3D object3d)
        {
            KeyValuePair<Object3D, TFlex.Model.Model3D.Visual.MarkManager.Style> val = list.Find((KeyValuePair<Object3D, TFlex.Model.Model3D.Visual.MarkManager.Style> s) => s.Key == object3d);
            list.Remove(val);
        }
    }
}
