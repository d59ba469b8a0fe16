/*
 * Keeps two lists of element groups: a source list filled through AddNode and a grouped list
 * rebuilt by BuildGroups. SetMode points the current list at one of them, and AddNode, the Find
 * methods, ForEachNode, NodeCount and SelectNodes all act on that current list. SetMode stores the
 * list reference while BuildGroups assigns a new grouped list, so Grouped mode must be selected
 * after BuildGroups to see the new result. GetNodeResults picks its list from its argument, not
 * from the mode.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using App.ReportEngine;

using TP = TFlex.Model;

namespace App.Reports
{
    /// <summary>
    /// Группы 
    /// </summary>
    public class StructureView
    {
        /// <summary>
        /// Вид списка групп
        /// </summary>
        public enum NodeListKind : int
        {
            Source = 1,
            Grouped = 2,
        }

        /// <summary>
        /// Конструктор
        /// </summary>
        public StructureView()
        {
            // Field initializers run before this body, so the source list already exists and
            // becomes the current list.
            this.SetMode(NodeListKind.Source);
        }

        /// <summary>
        /// Выбрать текущий список групп
        /// </summary>
        public void SetMode(NodeListKind value)
        {
            // Any value other than Source, including an undefined number, selects the grouped
            // list.
            if (value == NodeListKind.Source)
                this.hierarchyGroupBase = this.hierarchyGroupDefinitiveBase;
            else
                this.hierarchyGroupBase = this.hierarchyGroupDefinitiveTyped;
        }

        /// <summary>
        /// Добавить группу в текущий список
        /// </summary>
        internal void AddNode(ElementGroup value)
        {
            this.hierarchyGroupBase.Add(value);
        }

        /// <summary>
        /// Найти группу по идентификатору объекта модели
        /// </summary>
        internal ElementGroup FindNodeById(TP.ObjectId value)
        {
            TP.ObjectId dt1 = value;
            // Returns the first group whose representative's model has this object id, or null;
            // each group checked must have a representative with a model.
            return this.hierarchyGroupBase.Find(x => (x.Representative.Model.ObjectId == dt1));
        }

        /// <summary>
        /// Найти группу по условию
        /// </summary>
        internal ElementGroup FindNode(Predicate<ElementGroup> value)
        {
            return this.hierarchyGroupBase.Find(value);
        }

        /// <summary>
        /// Выполнить действие для каждой группы
        /// </summary>
        public void ForEachNode(Action<ElementGroup> value)
        {
            this.hierarchyGroupBase.ForEach(value);
        }
        /// <summary>
        /// Количество <see cref="ElementGroup"/> в текущем списке
        /// </summary>
        internal Int32 NodeCount
        {
            get { return this.hierarchyGroupBase.Count; }
        }

        /// <summary>
        /// Выборка полей из текущего списка <see cref="ElementGroup"/>
        /// </summary>
        internal IEnumerable<TReturn> SelectNodes<TReturn>(Func<ElementGroup, TReturn> value)
        {
            // Select is lazy: the selector runs when the result is enumerated, against the current
            // list as it is at that time.
            return this.hierarchyGroupBase.Select(value);
        }

        /// <summary>
        /// Сгруппировать исходный список
        /// </summary>
        public void BuildGroups()
        {
            List<ElementGroup> hierarchyGroupDefinitiveTyped = new List<ElementGroup>();
            List<ElementGroup> hierarchyGroupDefinitive = new List<ElementGroup>();
            List<ElementGroup> hierarchyGroupOriginalList = new List<ElementGroup>();
            //Составные части
            foreach (var item in this.hierarchyGroupDefinitiveBase)
            {
                // Groups whose category is neither Pending nor Unknown are kept as they are, apart
                // from the BuildGroups call below.
                if (item.Category != StatusCode.Pending && item.Category != StatusCode.Unknown)
                {
                    hierarchyGroupOriginalList.Add(item);
                    continue;
                }

                if (!String.IsNullOrEmpty(item.Representative.ParentName))
                    hierarchyGroupDefinitive.Add(item);
                else
                {
                    // A Pending or Unknown group with no parent name gets its item list replaced
                    // by its representative alone; this changes the same group object that sits in
                    // the source list.
                    ElementCollection test = new ElementCollection();
                    test.AddElement(item.Representative);
                    item.ItemList(test);
                    hierarchyGroupOriginalList.Add(item);
                }
            }
            //Наименование
            var list2 = from post in hierarchyGroupDefinitive
                        group post by post.Representative.ParentName into myGroup
                        select myGroup;

            // Example: Pending groups G1 (representative a) and G2 (representative b), both with
            // parent name X, give one duplicate of G1 with items a and b; its BuildGroups then
            // makes one subgroup X holding a and b.
            foreach (var item in list2)
            {
                var list = item.ToArray();
                var f = list[0].Duplicate();
                var ssGroup = new ElementCollection();
                //Элемент
                foreach (var one in list)
                    ssGroup.AddElement(one.Representative);
                f.ItemList(ssGroup);

                f.BuildGroups();
                hierarchyGroupDefinitiveTyped.Add(f);
            }

            foreach (var three in hierarchyGroupOriginalList)
            {
                // These are the source group objects themselves, so their subgroups are rebuilt in
                // the source list as well; merged groups come before them in the result.
                three.BuildGroups();
                hierarchyGroupDefinitiveTyped.Add(three);
            }

            this.hierarchyGroupDefinitiveTyped = hierarchyGroupDefinitiveTyped;
        }

        /// <summary>
        /// Получить позиции для отчёта
        /// </summary>
        public IProductItem[] GetNodeResults(NodeListKind value)
        {
            List<ElementGroup> result = this.hierarchyGroupDefinitiveBase;
            if (value == NodeListKind.Grouped)
                result = this.hierarchyGroupDefinitiveTyped;
                        
            List<IProductItem> items = new List<IProductItem>();
            result.ForEach(x =>
            {
                var node = new ItemNode(x.Representative);
                // Example: three items and category Ok give position 3, and the same group with
                // Warning or Error gives 1; no items with a representative gives 1, and no items
                // without one gives 0.
                int count = x.Items.Length;
                if (count == 0 && x.Representative != null)
                    count = 1;
                node.Position(x.Category == StatusCode.Warning || x.Category == StatusCode.Error ? 1 : count);

                foreach (var xx in x.Items)
                    node.AddChild(new ItemNode(xx));

                items.Add((IProductItem)node);
            });

            return items.ToArray();
        }

        /// <summary>
        /// Исходный список
        /// </summary>
        private List<ElementGroup> hierarchyGroupDefinitiveBase = new List<ElementGroup>();

        /// <summary>
        /// Сгруппированный список
        /// </summary>
        private List<ElementGroup> hierarchyGroupDefinitiveTyped = new List<ElementGroup>();

        /// <summary>
        /// Текущий список
        /// </summary>
        private List<ElementGroup> hierarchyGroupBase = new List<ElementGroup>();
    }
}
