/*
 * Stores comparable values and answers lookups through a balanced binary search tree. Values are
 * first collected with Add; Build sorts them, makes the median of each range a node and recurses
 * on both halves, and Find walks the tree using CompareTo. Find sees only what the last Build
 * placed in the tree, so values added afterwards need another Build. Reset empties both the list
 * and the tree.
 */
using System;
using System.Collections.Generic;

namespace Dimensioning
{
    public class SortedIndex<T0> where T0 : IComparable
    {
        /// <summary>
        /// Класс для хранения одного элемента бинарного дерева.
        /// </summary>
        /// <typeparam name="T1"></typeparam>
        private class IndexNode<T1> where T1 : IComparable
        {
            /// <summary>
            /// Each node keeps its value, its parent and two children; Left holds smaller values
            /// and Right larger ones, as laid out by Build.
            /// </summary>
            private T1 m_value;
            private IndexNode<T1> m_parent;
            private IndexNode<T1> m_Lposition;
            private IndexNode<T1> m_Rposition;

            public IndexNode<T1> Parent
            {
                get => m_parent;
                set => m_parent = value;
            }

            public IndexNode<T1> Left
            {
                get => m_Lposition;
                set => m_Lposition = value;
            }

            public IndexNode<T1> Right
            {
                get => m_Rposition;
                set => m_Rposition = value;
            }


            /// <summary>
            /// start becomes the parent; BuildBranch attaches the children afterwards.
            /// </summary>
            public IndexNode(T1 value, IndexNode<T1> start)
            {
                m_value = value;
                m_parent = start;
            }

            /// <summary>
            /// Метод для удаления всего дерева.
            /// </summary>
            public static void ClearTree(IndexNode<T1> me)
            {
                me.Clear();
            }

            /// <summary>
            /// Detaches child links from the bottom up; the value and parent links stay set.
            /// </summary>
            private void Clear()
            {
                if (m_Rposition != null)
                    m_Rposition.Clear();

                if (m_Lposition != null)
                    m_Lposition.Clear();

                m_Rposition = null;
                m_Lposition = null;
            }

            /// <summary>
            /// Find object in binary tree.
            /// </summary>
            public IndexMatch<T1> Find(T1 value)
            {
                // A positive comparison goes left, a negative one goes right and zero wraps the
                // stored value; a missing child on the needed side ends the search with null.
                IndexMatch<T1> result = null;
                var Obj_result = m_value.CompareTo(value);

                if (Obj_result > 0 && m_Lposition != null)
                    result = m_Lposition.Find(value);
                else if (Obj_result < 0 && m_Rposition != null)
                    result = m_Rposition.Find(value);
                else if (Obj_result == 0)
                    result = new IndexMatch<T1>(m_value);

                return result;
            }

        }

        /// <summary>
        /// m_items is the input list until Build sorts it in place; m_root stays null until a Build
        /// with items, and num counts the nodes created.
        /// </summary>
        private List<T0> m_items;
        private IndexNode<T0> m_root;
        private int num;
        /// <summary>
        /// Add object to list.
        /// </summary>
        public void Add(T0 value) => m_items.Add(value);

        public SortedIndex()
        {
            m_items = new List<T0>();
        }

        /// <summary>
        /// Clear and clean for new task
        /// </summary>
        public void Reset()
        {
            m_items.Clear();
            if (m_root != null)
                IndexNode<T0>.ClearTree(m_root);
            m_root = null;
            num = 0;            
        }

        /// <summary>
        /// Create Balnc tree.
        /// </summary>
        public void Build()
        {
            // An empty list builds nothing, so m_root stays null and Find returns null.
            if (m_items.Count == 0)
                return;

            m_items.Sort((b, c) => b.CompareTo(c));
            // With five sorted items at indices 0-4, index 2 becomes the root, indices 0-1 go left
            // and indices 3-4 go right.
            var medium = m_items.Count / 2;

            var root = new IndexNode<T0>(m_items[medium], null);
            m_root = root;
            num++;

            var root_indexes = new List<int>();
            root_indexes.Add(medium);

            //As root add lefthand and righthand limits
            BuildBranch(m_root, 0, medium - 1, root_indexes);
            BuildBranch(m_root, medium + 1, m_items.Count - 1, root_indexes, true);
        }

        /// <summary>
        /// Recursive creation of portion of binary tree.
        /// </summary>
        private void BuildBranch(IndexNode<T0> root, int first_index, int arsecond_index, List<int> roots, bool isRightBranch = false)
        {
            if (first_index > arsecond_index)
                return;

            // The midpoint is written as first + (last - first) / 2; for the range 3-4 it is 3.
            int medium = first_index + (arsecond_index - first_index) / 2;
            IndexNode<T0> root_position = new IndexNode<T0>(m_items[medium], root);
            num++;

            if (isRightBranch)
                root.Right = root_position;
            else
                root.Left = root_position;

            // check if need create children
            bool lefthand_need = medium - first_index == 1;
            bool righthand_need = arsecond_index - medium == 1;

            // A left part of exactly one element becomes a leaf directly, and a larger part
            // recurses. For the range 0-3, the midpoint is 1 and index 0 becomes its left leaf.
            if (lefthand_need)
            {
                IndexNode<T0> l_position = new IndexNode<T0>(m_items[first_index], root_position);
                root_position.Left = l_position;
                num++;
            }
            else if (medium - first_index > 1)
                BuildBranch(root_position, first_index, medium - 1, roots);

            // The right side works the same way: in the range 0-3, indices 2-3 recurse with
            // midpoint 2, and index 3 becomes its right leaf.
            if (righthand_need)
            {
                IndexNode<T0> r_position = new IndexNode<T0>(m_items[arsecond_index], root_position);
                num++;
                root_position.Right = r_position;
            }
            else if (arsecond_index - medium > 1)
                BuildBranch(root_position, medium + 1, arsecond_index, roots, true);
        }

        /// <summary>
        /// Returns null before any Build with items or when no equal value exists; when values
        /// repeat, the first equal node on the search path is returned.
        /// </summary>
        public IndexMatch<T0> Find(T0 value)
        {
            IndexMatch<T0> result = null;
            if (m_root != null)
                result = m_root.Find(value);

            return result;
        }

        /// <summary>
        /// Wraps the matched value; Find creates one only when a match exists.
        /// </summary>
        public class IndexMatch<T>
        {
            private T m_value;
            public IndexMatch(T value) => m_value = value;
        }
    }
}
