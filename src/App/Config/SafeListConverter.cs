/*
 * Copies a collection into a new List<T> by index, using ElementAt, and keeps only the elements
 * that are non-null instances of T. An element whose retrieval throws is skipped silently, and the
 * loop moves on to the next index.
 */
using System;
using System.Collections.Generic;
using System.Linq;



namespace App.Config
{
    [Obsolete]
    public class SafeListConverter<T> where T : class
    {
        public static System.Collections.Generic.List<T> ToSafeList(System.Collections.Generic.ICollection<T> collection)
        {
            System.Collections.Generic.List<T> list = new System.Collections.Generic.List<T>();
            // Count is re-read on every pass. For collections without indexed access, ElementAt
            // walks from the start each time.
            for (int i = 0; i < collection.Count; i++)
            {
                try
                {
                    object obj = collection.ElementAt(i);
                    if (obj is T)
                    {
                        list.Add(obj as T);
                    }
                }
                catch (System.Exception)
                {
                }
            }
            return list;
        }
    }
}
