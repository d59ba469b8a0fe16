using System.Collections.Generic;
using TFlex.CadReportGenerator;

namespace App.Units
{
    /// <summary>
    /// Класс состояния группировки строк отчета
    /// </summary>
    internal class GroupingState
    {
        /// <summary>
        /// Переменная коллекции строк
        /// </summary>
        private readonly List<ItemInfo> items = new List<ItemInfo>();
        /// <summary>
        /// The live list is returned; callers clear, fill and sort it in place.
        /// </summary>
        public List<ItemInfo> GetItems() { return items; }

        /// <summary>
        /// Имя группы, в которой выполняется сортировка
        /// </summary>
        private string groupName;
        /// <summary>
        /// The name of the group whose call triggers sorting; null between runs.
        /// </summary>
        public string GetGroupName() { return groupName; }
        public void SetGroupName(string c) { groupName = c; }

        /// <summary>
        /// Переменная оригинальных групп
        /// </summary>
        private readonly List<GroupItemInfo> groups = new List<GroupItemInfo>();
        /// <summary>
        /// Groups rebuilt from the item map when rows are regrouped by their original groups.
        /// </summary>
        public List<GroupItemInfo> GetGroups() { return groups; }

        /// <summary>
        /// Переменная коллекции строк с оригинальной группой
        /// </summary>
        private readonly Dictionary<ItemInfo, GroupItemInfo> itemGroups = new Dictionary<ItemInfo, GroupItemInfo>();
        /// <summary>
        /// Keyed by row instance, so each row maps back to exactly one group, the last one
        /// assigned.
        /// </summary>
        public Dictionary<ItemInfo, GroupItemInfo> GetItemGroups() { return itemGroups; }
    }
}
