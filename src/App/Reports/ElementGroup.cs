/*
 * Holds one group of model elements: a representative element, a status category, its element list
 * and its subgroups. BuildGroups splits the element list into subgroups by parent name. Duplicate
 * makes a copy that gets its own collection from Clone, so that copy can be regrouped.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace App.Reports
{
    /// <summary>
    /// Группа
    /// </summary>
    public class ElementGroup
    {
        private ElementCollection _elementDataList = new ElementCollection();//Список элементов группы

        private List<ElementGroup> _hierarchyGroupList = new List<ElementGroup>();//Список групп
        /// <summary>
        /// Тип группы
        /// </summary>
        public StatusCode Category { get; internal set; }
        /// <summary>
        /// Модель
        /// </summary>
        public StructureNode2 Representative { get; private set; }

        /// <summary>
        /// Элементы группы
        /// </summary>
        public StructureNode2[] Items
        {
            get { return _elementDataList.Items; }
        }

        /// <summary>
        /// Подгруппы
        /// </summary>
        public ElementGroup[] Groups
        {
            // Returns a new array on each call, so adding to it does not change the group, though
            // the subgroup objects themselves are shared.
            get { return _hierarchyGroupList.ToArray(); }
        }

        /// <summary>
        /// Сгруппировать элементы по имени родителя
        /// </summary>
        public void BuildGroups()
        {
            // Replaces all earlier subgroups. Example: A and B with parent P1, C with no parent
            // and D with parent P2 give P1 {A, B}, P2 {D}, then C {C}; named groups come first, in
            // order of first appearance.
            List<ElementGroup> groups = new List<ElementGroup>();
            //Элементы с именем
            var named = Items
                .Where(x => !String.IsNullOrEmpty(x.ParentName))
                .GroupBy(x => x.ParentName);

            foreach (var item in named)
            {
                // The first element under each parent name becomes the representative, and every
                // new subgroup starts with category Ok from the constructor.
                var group = new ElementGroup(item.First());
                foreach (var one in item)
                    group._elementDataList.AddElement(one);
                groups.Add(group);
            }

            //Элементы без имени
            foreach (var item in Items.Where(x => String.IsNullOrEmpty(x.ParentName)))
            {
                var group = new ElementGroup(item);
                group._elementDataList.AddElement(item);
                groups.Add(group);
            }

            _hierarchyGroupList = groups;
        }

        /// <summary>
        /// Конструктор
        /// </summary>
        public ElementGroup(StructureNode2 element)
        {
            this.Representative = element;
            this.Category = StatusCode.Ok;
        }
        /// <summary>
        /// Задать список элементов
        /// </summary>
        internal void ItemList(ElementCollection value)
        {
            // Stores the given collection itself, not a copy, so later changes the caller makes to
            // it show up in this group.
            this._elementDataList = value;
        }
        /// <summary>
        /// Клонировать
        /// </summary>
        public ElementGroup Duplicate()
        {
            var result = new ElementGroup(this.Representative);
            result.ItemList(_elementDataList.Clone());

            // Subgroups are added by reference, so the copy and the original share the same
            // subgroup objects until one of them calls BuildGroups.
            foreach (var item in _hierarchyGroupList)
                result._hierarchyGroupList.Add(item);

            result.Category = this.Category;
            return result;
        }
    }
}
