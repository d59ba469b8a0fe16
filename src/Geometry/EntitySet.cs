/*
 * Wraps a list of model items and treats two items as the same when their Identifier matches.
 * Adds, removals, lookups and the + and - operators all compare by Identifier. A set filled
 * through AddUnique holds each id once, while the constructor and the + operator keep duplicates
 * already present in their source or left operand.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;

using Geometry2;

namespace Geometry
{
    [DebuggerDisplay("Items = {this.Count.ToString()}")]
    public class EntitySet
        : IEnumerable<IModelItem>
    {
        #region - Свойства -

        public int Count
        {
            get { return items.Count; }
        }

        #endregion

        #region - Поля -

        //Внутренняя коллекция
        private List<IModelItem> items = new List<IModelItem>();

        #endregion

        #region - Конструкторы -

        public EntitySet()
        { }

        public EntitySet(IEnumerable<IModelItem> source)
        {
            items.AddRange(source);
        }

        #endregion

        #region - Реализация IEnumerable<T> -

        public IEnumerator<IModelItem> GetEnumerator()
        {
            return items.GetEnumerator();
        }

        #endregion

        #region - Реализация IEnumerable -

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return items.GetEnumerator();
        }

        #endregion

        #region - Методы -

        //Добавить
        public void AddUnique(IModelItem item)
        {
            // An item whose Identifier is already present is ignored, even if it is a different
            // object.
            if (items.Find(existing => existing.Identifier == item.Identifier) == null)
            {
                items.Add(item);
            }
        }

        //Удалить
        public void RemoveById(IModelItem item)
        {
            // Removes only the first item with the same Identifier; any later duplicates remain.
            for (int index = 0; index < items.Count; index++)
            {
                if (items[index].Identifier == item.Identifier)
                {
                    items.RemoveAt(index);
                    break;
                }
            }
        }

        //Найти
        public IModelItem FindFirst(Predicate<IModelItem> match)
        {
            return items.Find(match);
        }

        //Находится ли стороная в данной коллекции
        public bool ContainsId(IModelItem item)
        {
            var found = FindFirst(existing => existing.Identifier == item.Identifier);
            return found != null;
        }

        public IEnumerable<IModelItem> FindAllMatching(Predicate<IModelItem> match)
        {
            return items.FindAll(match);
        }

        // Очистить коллекцию
        public void Clear()
        {
            items.Clear();
        }

        #endregion

        #region -  Селекторы -

        //Объединить коллекции
        public static EntitySet operator +(EntitySet left, IEnumerable<IModelItem> right)
        {
            // Keeps all of left, duplicates included, then appends the items of right whose
            // Identifier is not yet present. For left {A} and right {A2, B}, where A2 shares A's
            // id, the result is {A, B}.
            var merged = new List<IModelItem>();
            merged.AddRange(left);
            foreach (var candidate in right)
            {
                if (merged.Find(existing => existing.Identifier == candidate.Identifier) == null)
                {
                    merged.Add(candidate);
                }
            }
            return new EntitySet(merged);
        }

        public static EntitySet operator -(EntitySet left, IEnumerable<IModelItem> right)
        {
            // Works on a new set, so left is unchanged; each item of right removes at most one id
            // match.
            var result = new EntitySet(left);
            foreach (var item in right)
            {
                result.RemoveById(item);
            }
            return result;
        }

        //Синтаксический сахар проверка на вхождение
        public static bool operator &(EntitySet set, IModelItem item)
        {
            // Same test as ContainsId: membership by Identifier, not by object reference.
            return set.ContainsId(item);
        }

        #endregion
    }
}
