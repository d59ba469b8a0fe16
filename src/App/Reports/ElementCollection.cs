/*
 * Keeps a list of StructureNode2 nodes in which no two share a row ObjectId, and no two nodes
 * without a row share a model ObjectId. The public AddElement also folds nodes of one model whose
 * rows are parent and child. The child goes into the parent's Attributes, the parent is flagged
 * Locked and its attribute nodes Hidden, and the lowest flag bit is cleared on all of them. Items
 * returns a new array on each call, so callers can iterate it while the list changes.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using TFlex.Model;

namespace App.Reports
{
    /// <summary>
    /// Класс выполняющий поиск прокатанных деталей и сборок, в том числе и по определённому стилю
    /// </summary>
    [DebuggerDisplay("{_items.Count.ToString()}")]
    public class ElementCollection
    {
        private const LayerFlags PrimaryFlag = (LayerFlags)1;

        #region Prop
        /// <summary>
        /// Заменили работу с IEnumerable, т.к. наблюдаются проблемы при итерировании по коллекции
        /// </summary>
        public StructureNode2[] Items
        {
            // Gives a fresh array on each call, so a loop over it is not disturbed by additions or
            // removals made inside the loop.
            get { return this._items.ToArray(); }
        }
        /// <summary>
        /// Найти элемент по ID объекта модели
        /// </summary>
        public StructureNode2 FindById(uint id)
        { 
            // Skips nodes that have no Model and returns the first match, or null when none
            // matches.
            return this._items.Find(s => s.Model != null && s.Model.ObjectId == (ObjectId)id);            
        }
        #endregion
        private List<StructureNode2> _items = new List<StructureNode2>();

        internal ElementCollection() { }


        public ElementCollection Clone()
        {
            ElementCollection cloned = new ElementCollection();
            foreach (StructureNode2 f in this._items)
            {
                cloned._items.Add(f.Clone());
            }
            return cloned;
        }

        /// <summary>
        /// Очистить коллекцию
        /// </summary>
        public void Clear()
        {
            this._items.Clear();
        }

        /// <summary>
        /// Поиск по предикату
        /// </summary>
        public StructureNode2 Find(Predicate<StructureNode2> predicate)
        {
            return this._items.Find(predicate);
        }
        /// <summary>
        /// Удалить удовлетворяющие условиям предиката элементы из общей коллекции
        /// </summary>
        public void RemoveWhere(Predicate<StructureNode2> predicate)
        {
            // After RemoveAt the next node shifts into index i, and i-- makes the loop test it.
            // With matches at 2 and 3 both are removed; without this step the one at 3 would be
            // skipped.
            for (int i = 0; i < this._items.Count; i++)
            {
                if (!predicate.Invoke(this._items[i])) continue;
                this._items.RemoveAt(i);
                i--;
            }
        }
        /// <summary>
        /// Получить и удалить элемент коллекции по уникальному ключу - ID Элемента
        /// </summary>
        public StructureNode2 RemoveById(uint ownerObject)
        {
            // Removes and returns only the first node whose Model ObjectId matches, and returns
            // null when there is none.
            StructureNode2 result = null;
            for (int i = 0; i < this._items.Count; i++)
            {
                if (this._items[i].Model == null) continue;
                if (this._items[i].Model.ObjectId != (ObjectId)ownerObject) continue;

                result = this._items[i];
                this._items.RemoveAt(i);
                break;
            }
            return result;
        }

        /// <summary>
        /// Добавить элемент
        /// </summary>
        /// <param name="element">Исходный элемент</param>
        /// <param name="isUnique">Добавлять с учётом иерархии или только по уникальности строки</param>
        internal void AddElement(StructureNode2 element, bool isUnique = true)
        {
            if (isUnique)
            {
                // With one argument this call binds to the public overload, because that overload
                // needs no optional parameter filled in, so it does not recurse.
                AddElement(element);
                return;
            }

            // Without the hierarchy step, a node is kept only if it has a Row whose ObjectId is
            // not yet present. Nodes without a Row are dropped.
            if (element.Row == null
                || this._items.Find(s => s.Row != null && s.Row.ObjectId == element.Row.ObjectId) != null)
                return;

            this._items.Add(element);
        }

        /// <summary>
        /// Добавить элемент с учётом иерархии строк структуры изделия
        /// </summary>
        /// <param name="element">Исходный элемент</param>
        public void AddElement(StructureNode2 element)
        {
            if (element.Row == null)
            {
                // A node without a Row is unique by its model ObjectId, and it is dropped when it
                // also has no Model.
                if (element.Model == null || this.FindById((uint)element.Model.ObjectId) != null)
                    return;
                this._items.Add(element);
                return;
            }

            if (this._items.Find(s => s.Row != null && s.Row.ObjectId == element.Row.ObjectId) != null)
                return;

            if (element.Model == null)
            {
                this._items.Add(element);
                return;
            }

            // Only nodes that have a Row and the same model ObjectId are candidates for merging.
            // When there are none, the node is simply appended.
            List<StructureNode2> sameModelElements = this._items.FindAll(s => s.Row != null && s.Model != null && s.Model.ObjectId == element.Model.ObjectId);
            if (sameModelElements == null || sameModelElements.Count == 0)
            {
                this._items.Add(element);
                return;
            }

            StructureNode2 parent = null;
            // The first candidate that forms a parent-child pair with the new node ends the loop.
            // When that candidate becomes the parent, it is removed from the candidate list so the
            // move step below cannot put it into its own Attributes.
            for (int i = 0; i < sameModelElements.Count; i++)
            {
                if (sameModelElements[i].Row.ParentRowElement != null && element.Row.ParentRowElement != null)
                {
                    // уже добавленный элемент является дочерним для добавляемого
                    if (sameModelElements[i].Row.ParentRowElement.ObjectId == element.Row.ObjectId)
                    {
                        // The new element becomes the parent and is added to _items; the
                        // loop below merges the existing child into it.
                        parent = element;
                        this._items.Add(element);
                        break;
                    }

                    if (element.Row.ParentRowElement.ObjectId != sameModelElements[i].Row.ObjectId)
                        continue;

                    // уже добавленный элемент является родителем добавляемого
                    parent = sameModelElements[i];
                    parent.Attributes.AddElement(element);
                    sameModelElements.RemoveAt(i);
                    this._items.Add(element);
                    break;
                }

                // A candidate with no parent row can still be the new node's parent. Unlike the
                // branch above, this case does not append the new node to the list.
                if (sameModelElements[i].Row.ParentRowElement == null
                    && element.Row.ParentRowElement != null
                    && element.Row.ParentRowElement.ObjectId == sameModelElements[i].Row.ObjectId)
                {
                    parent = sameModelElements[i];
                    parent.Attributes.AddElement(element);
                    sameModelElements.RemoveAt(i);
                    break;
                }
            }

            if (parent == null)
            {
                this._items.Add(element);
                return;
            }

            // Moves at most one node. It takes the first list entry that matches a remaining
            // candidate whose ParentRowElement is the same object as parent.Row, compared by
            // reference and not by ObjectId. That entry is removed and added to the parent's
            // Attributes without the hierarchy check.
            for (int i = 0; i < this._items.Count; i++)
            {
                bool isRemoved = false;
                foreach (StructureNode2 sibling in sameModelElements)
                {
                    if (this._items[i].Row != null
                        && this._items[i].Row.ObjectId == sibling.Row.ObjectId
                        && sibling.Row.ParentRowElement != null
                        && object.ReferenceEquals(sibling.Row.ParentRowElement, parent.Row))
                    {
                        this._items.RemoveAt(i);
                        isRemoved = true;
                        parent.Attributes.AddElement(sibling, false);
                        break;
                    }
                }
                if (isRemoved)
                    break;
            }

            // Flags are set after the merge, so every node in the parent's Attributes is hidden,
            // including children added by earlier merges.
            parent.Flags &= ~PrimaryFlag;
            parent.Flags |= LayerFlags.Locked;
            foreach (StructureNode2 child in parent.Attributes.Items)
            {
                child.Flags &= ~PrimaryFlag;
                child.Flags |= LayerFlags.Hidden;
            }
        }
    }

}
