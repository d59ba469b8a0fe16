/*
 * Keeps an ordered list of named sections, each holding a list of structure nodes. Nodes are added
 * by section name, which creates the section on first use, and are read back as array copies by
 * index or by name. Clone copies every section through CloneSection.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace App.Reports
{
    /// <summary>
    /// Разделы спецификации
    /// </summary>
    public class SectionCollection : IEnumerable<StructureSection>
    {
        /// <summary>
        /// Список разделов
        /// </summary>
        private List<StructureSection> _part = new List<StructureSection>();

        /// <summary>
        /// Конструктор
        /// </summary>
        public SectionCollection()
        {
            this._part = new List<StructureSection>();
        }

        /// <summary>
        /// Количество разделов
        /// </summary>
        public Int32 Count
        {
            get { return this._part.Count; }
        }

        /// <summary>
        /// Получить узлы раздела по номеру
        /// </summary>
        public StructureNode[] this[Int32 value]
        {
            get
            {
                // An index outside 0..Count-1 yields an empty array instead of an exception.
                if (value < 0 || value >= this._part.Count)
                    return new StructureNode[] { };

                var item11 = this._part[value];
                if (item11.Nodes == null)
                    return new StructureNode[] { };

                // ToArray gives the caller a copy, so changing the array does not change the
                // section.
                return item11.Nodes.ToArray();
            }
        }

        /// <summary>
        /// Получить узлы раздела по имени
        /// </summary>
        public StructureNode[] this[String value]
        {
            get
            {
                // Name matching uses string equality, which is case-sensitive; an unknown name
                // yields an empty array.
                var result = this._part.Find(x => x.Name == value);
                if (result == null)
                    return new StructureNode[] { };

                return result.Nodes.ToArray();
            }
        }
        /// <summary>
        /// Добавить узел в раздел
        /// </summary>
        public void AddNode(String subGroup, StructureNode data)
        {
            // Sections are kept in order of first use. Example: AddNode("B", n1), AddNode("A",
            // n2), AddNode("B", n3) give B [n1, n3], then A [n2].
            var result = this._part.Find(x => x.Name == subGroup);
            if (result == null)
            {
                result = new StructureSection();
                result.Name = subGroup;
                this._part.Add(result);
            }
            result.Nodes.Add(data);
        }
        /// <summary>
        /// Добавить все узлы другой коллекции
        /// </summary>
        public void AddAll(SectionCollection value)
        {
            // Merges by section name: each node of the other collection is appended to the
            // same-named section here, which is created if absent; nodes are added by reference,
            // not cloned.
            value._part.ForEach(item2 =>
            {
                item2.Nodes.ForEach(item1 => this.AddNode(item2.Name, item1));
            });
        }
        /// <summary>
        /// Клонировать
        /// </summary>
        public SectionCollection Clone()
        {
            var result = new SectionCollection();
            var list = new List<StructureSection>();
            this._part.ForEach(item =>
            {
                list.Add(item.CloneSection());
            });
            result._part = list;
            return result;
        }

        public IEnumerator<StructureSection> GetEnumerator()
        {
            return this._part.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this._part.GetEnumerator();
        }
    }
}
