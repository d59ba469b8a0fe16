using System;

namespace App.Reports
{
    /// <summary>
    /// Список элементов с поиском по вложенным элементам
    /// </summary>
    public class DeepElementList : ElementCollection
    {
        /// <summary>
        /// Получить все элементы списка
        /// </summary>
        public new StructureNode2[] Items
        {
            get { return base.Items; }
        }

        /// <summary>
        /// Найти первый элемент, модель которого имеет тип <typeparamref name="T"/>
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public StructureNode2 FindType<T>()
        {
            // A direct match at this level wins over any nested one. The search into Attributes is
            // depth-first, and the first match is returned.
            StructureNode2 result = null;
            foreach (var item in Items)
                if (item.Model != null && item.Model is T)
                {
                    result = item;
                    break;
                }
            if (result == null)
            {
                foreach (var item in Items)
                {
                    result = item.Attributes.FindType<T>();
                    if (result != null)
                        break;
                }
            }
            return result;
        }

        /// <summary>
        /// Собрать все элементы, модель которых имеет тип <typeparamref name="T"/>
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="dataGroup"></param>
        public void CollectOfType<T>(ref ElementCollection dataGroup)
        {
            foreach (var item in Items)
                if (item.Model != null && item.Model is T)
                    dataGroup.AddElement(item);

            // Matches at this level are added before nested matches, so the result is not in tree
            // order.
            foreach (var item in Items)
                item.Attributes.CollectOfType<T>(ref dataGroup);
        }

        /// <summary>
        /// Найти элемент по ключу
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public StructureNode2 FindByName(string name)
        {
            // Key is compared with ordinal, case-sensitive equality.
            StructureNode2 result = null;
            foreach (var item in Items)
                if (item.Key == name)
                {
                    result = item;
                    break;
                }

            if (result == null)
            {
                foreach (var item in Items)
                {
                    result = item.Attributes.FindByName(name);
                    if (result != null)
                        break;
                }
            }
            return result;
        }

        /// <summary>
        /// Собрать все элементы с заданным ключом
        /// </summary>
        /// <param name="name"></param>
        /// <param name="data"></param>
        public void CollectByName(string name, ref ElementCollection data)
        {
            foreach (var item in Items)
                if (item.Key == name)
                    data.AddElement(item);
            
            foreach (var item in Items)
                item.Attributes.CollectByName(name, ref data);
        }

        /// <summary>
        /// Собрать элементы, удовлетворяющие условию
        /// </summary>
        /// <param name="name"></param>
        /// <param name="result"></param>
        public void CollectMatching(Predicate<StructureNode2> name, ref ElementCollection result)
        {
            // Predicate matches at this level come first, then each item's own Collect adds
            // further matches.
            foreach (var item in base.Items)
            {
                if (name.Invoke(item))
                    result.AddElement(item);
            }
            
            foreach (var item in Items)
            {
                item.Collect(name, ref result);
            }
        }

        /// <summary>
        /// Собрать вложенные элементы, удовлетворяющие условию
        /// </summary>
        /// <param name="name"></param>
        /// <param name="result"></param>
        public void CollectMatchingInChildren(Predicate<StructureNode2> name, ref ElementCollection result)
        {
            // Only descendants are gathered; the top-level items themselves are not tested.
            foreach (var item in base.Items)
            {
                var items = new ElementCollection();
                item.CollectDescendants(name, ref items);
                if (items.Items.Length != 0)
                {
                    foreach (var found in items.Items)
                    {
                        result.AddElement(found);
                    }
                }
            }
        }

        /// <summary>
        /// Копия списка с копиями элементов
        /// </summary>
        public new DeepElementList Clear()
        {
            var result = new DeepElementList();
            foreach (var item in base.Items)
                result.AddElement(item.Clone());

            return result;
        }
    }
}
