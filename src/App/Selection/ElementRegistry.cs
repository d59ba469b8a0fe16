using System.Collections.Generic;
using System.Reflection;
using System.Collections.ObjectModel;

using App.Commands;

namespace App.Selection
{
    using H;
    
    /// <summary>
    /// Управляет параметрами списков выбора объектов.
    /// </summary>
    [Obfuscation(Exclude = false)]
    public class ElementRegistry : IValidatable, ISelectionService
    {
        /// <summary>
        /// Null until Validate runs; every other public method assumes it has been created.
        /// </summary>
        private Dictionary<string, ObservableCollection<ISelectionItem>> _choice;

        #region Дочерняя реализация

        public bool Validate() {
            // Validate replaces the whole dictionary, so any lists filled earlier are dropped.
            _choice = new Dictionary<string, ObservableCollection<ISelectionItem>>();
            return true;
        }
        
        public void Reset() { }

        #endregion

        /// <summary>
        /// Заполняет список выбора объектов <see cref="ObservableCollection{T}"/> объектами <see cref="ISelectionItem"/>,
        /// которые получаются на основании массива элементов из массива параметра <typeparamref name="TSource"/>
        /// с помощью прийнятой <paramref name="pattern"/> методом <see cref="ISelectionItemFactory{TSource, TItem}.Create"/>.
        /// </summary>
        /// <typeparam name="TSource">Тип объекта, на основании которого получается объект списка.</typeparam>
        /// <typeparam name="TItem">Тип объекта списка. Должен наследовать интерфейс <see cref="ISelectionItem"/>.</typeparam>
        /// <param name="row">Имя списка выбора объектов.</param>
        /// <param name="what">Ссылка на массив объектов, на основании которых будут созданны и заполнен список выбора объектов <typeparamref name="TItem"/>.</param>
        /// <param name="pattern">Фабрика объектов списка выбора.</param>
        public void SetElements<TSource, TItem>(string row, TSource[] what, ISelectionItemFactory<TSource, TItem> pattern) where TItem : class, ISelectionItem {
            // A missing list is created, so SetElements can always fill a new name.
            if (!_choice.ContainsKey(row)) {
                _choice.Add(row, new ObservableCollection<ISelectionItem>());
            }

            ObservableCollection<ISelectionItem> selections = _choice[row];
            if (selections == null) {
                return;
            }

            // The list is cleared and refilled in place, so anyone holding this
            // ObservableCollection sees the change.
            selections.Clear();

            foreach (TSource value in what) {
                // Items for which the factory returns null are skipped.
                TItem item = pattern.Create(value);
                if (item == null) {
                    continue;
                }

                // Two source values that give the same id leave only the last item in the list.
                this.AddOrReplace(selections, item);
            }
        }

        /// <summary>
        /// Добавляет <paramref name="item"/> в <paramref name="selections"/> список выбора объектов.
        /// 
        /// Если объект <paramref name="item"/> существует в списке выбора - то он будет выполенен замене
        /// Если не существует - то объект <paramref name="item"/> будет добавлен в <paramref name="selections"/> список выбора объектов.
        /// </summary>
        /// <param name="selections">Список выбора объектов.</param>
        /// <param name="item">Объект, который необходимо добавить в список выбора объектов.</param>
        private void AddOrReplace(ObservableCollection<ISelectionItem> selections, ISelectionItem item) {
            bool has = false;

            for (int i = 0; i < selections.Count; i++) {
                // Ids are compared with ==; for string ids this compares values, for boxed object
                // ids it compares references.
                if (selections[i].GetId() == item.GetId()) {
                    // Replacing keeps the position in the list, so the order does not change.
                    selections[i] = item;
                    has = true;
                    break;
                }
            }
                        
            if (has) {
                return;
            }

            selections.Add(item);
        }

        /// <summary>
        /// Добавляет <paramref name="item"/> объект в <paramref name="row"/> список выбора объектов.
        /// 
        /// Если объект <paramref name="row"/> не существует - создает новый список выбора, 
        /// после чего в этот <paramref name="row"/> список выбора объектов добавляет объект <paramref name="item"/>.
        /// </summary>
        /// <param name="row">Имя списка выбора объектов.</param>
        /// <param name="item">Объект, который необходимо добавить в список выбора объектов.</param>
        public void AddElement(string row, ISelectionItem item) {
            // A list added here exists until Validate replaces the dictionary.
            if (!_choice.ContainsKey(row)) {
                _choice.Add(row, new ObservableCollection<ISelectionItem>());
            }

            AddOrReplace(_choice[row], item);
        }

        /// <summary>
        /// Удаляет объект <paramref name="target"/> из списка выбора объектов <paramref name="row"/> в случае, если список выбора объектов <paramref name="row"/> существует.
        /// 
        /// Если объект <paramref name="target"/> существует в списке выбора - то он будет удален.
        /// </summary>
        /// <param name="row">Имя списка выбора объектов. Объект <paramref name="target"/> будет удален из этого списка выбора объектов.</param>
        /// <param name="target">Объект, который необходимо удалить из списка выбора объектов <paramref name="row"/>.</param>
        public void RemoveElement(string row, ISelectionItem target) {
            if (!_choice.ContainsKey(row)) {
                return;
            }

            ObservableCollection<ISelectionItem> selections = _choice[row];
            for (int i = 0; i < selections.Count; i++) {
                if (selections[i].GetId() == target.GetId()) {
                    // Only the first item with a matching id is removed.
                    selections.RemoveAt(i);
                    return;
                }
            }
        }

        /// <summary>
        /// Получает все объекты списка выбора <paramref name="row"/>.
        /// </summary>
        /// <typeparam name="T">Тип объекта, который должен быть в списке выбора объектов.</typeparam>
        /// <param name="row">Имя списка выбора объектов.</param>
        /// <returns>Объекты списка выбора объектов. Только те, что имеют тип <typeparamref name="T"/>.</returns>
        public T[] GetElements<T>(string row) where T : class, ISelectionItem {
            List<T> results = new List<T>();

            if (_choice.ContainsKey(row)) {
                foreach (ISelectionItem item in _choice[row]) {
                    // Items of other types stay in the list but are left out of the result.
                    if (!(item is T)) {
                        continue;
                    }

                    T target = item as T;
                    if (target != null) {
                        results.Add(target);
                    }
                }
            }

            return results.ToArray();
        }

        /// <summary>
        /// Returns the full count only when every item is a T; a single item of another type gives
        /// 0, and so does a missing list.
        /// </summary>
        int ISelectionService.CountOf<T>(string row) {
            int value = 0;

            if (_choice.ContainsKey(row)) {
                value = _choice[row].Count;

                if (value > 0) {
                    foreach (var item in _choice[row]) {
                        if (!(item is T)) {
                            value = 0;
                            break;
                        }
                    }                    
                }
            }

            return value;
        }
    }

}
