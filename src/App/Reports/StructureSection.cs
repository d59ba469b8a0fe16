using System;
using System.Collections.Generic;

namespace App.Reports
{
    /// <summary>
    /// Раздел спецификации
    /// </summary>
    public class StructureSection
    {
        /// <summary>
        /// Имя раздела
        /// </summary>
        public String Name { get; internal set; }

        /// <summary>
        /// Узлы раздела
        /// </summary>
        public List<StructureNode> Nodes { get; internal set; }

        /// <summary>
        /// Конструктор
        /// </summary>
        internal StructureSection()
        {
            this.Nodes = new List<StructureNode>();
        }

        /// <summary>
        /// Клонировать
        /// </summary>
        public StructureSection CloneSection()
        {
            var result = new StructureSection();
            result.Name = this.Name;
            this.Nodes.ForEach(item => result.Nodes.Add(item.CloneNode()));
            return result;
        }
    }
}
