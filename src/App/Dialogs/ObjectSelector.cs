using System;
using System.Collections.Generic;
using System.Linq;
using TFlex.Dialogs;
using TFlex.Model;

namespace App.Dialogs
{
    /// <summary>
    /// Вид управления - список объектов
    /// </summary>
    public class ObjectSelector : ControlHolder<ObjectSelectControl>
    {
        /// <summary>Фильтр объектов</summary>
        private readonly Func<ModelObject, bool> filter;

        /// <summary>Обработчики выбора объекта в списке</summary>
        private EventHandler<IEnumerable<ModelObject>> selectionChanged;

        /// <param name="filter">Фильтр объектов</param>
        /// <param name="doc">Документ T-Flex DCAD</param>
        /// <param name="name">Имя элемента управления</param>
        public ObjectSelector(Func<ModelObject, bool> filter, Document doc, string name)
            : base(name)
        {
            this.filter = filter;
            // Populate is virtual and is called from the constructor, so an override runs before
            // any derived constructor body has run.
            this.Populate(doc);
        }

        /// <param name="objectType">Тип объекта, который должен отображаться в списке</param>
        /// <param name="doc">Документ T-Flex DCAD</param>
        /// <param name="name">Имя элемента управления</param>
        public ObjectSelector(ObjectType objectType, Document doc, string name)
            : base(name)
        {
            // Only objects whose GroupType exactly equals objectType are listed. The list is taken
            // once and is not refreshed later.
            filter = obj => obj.GroupType == objectType;
            this.Populate(doc);
        }

        /// <summary>
        /// Подписаться на выбор объекта в списке
        /// </summary>
        public void AddSelectionChanged(EventHandler<IEnumerable<ModelObject>> handler)
        {
            selectionChanged = (EventHandler<IEnumerable<ModelObject>>)Delegate.Combine(selectionChanged, handler);
        }

        /// <summary>
        /// Отписаться от выбора объекта в списке
        /// </summary>
        public void RemoveSelectionChanged(EventHandler<IEnumerable<ModelObject>> handler)
        {
            selectionChanged = (EventHandler<IEnumerable<ModelObject>>)Delegate.Remove(selectionChanged, handler);
        }

        /// <summary>
        /// Объекты в списке и в дизайн-документе
        /// </summary>
        public new IEnumerable<ModelObject> GetControl()
        {
            // Empty entries and entries without a model object are skipped, so the result can have
            // fewer items than the list.
            foreach (var selectControlItem in base.GetControl().Objects)
            {
                if (selectControlItem.IsEmpty || selectControlItem.ModelObject == null)
                {
                    continue;
                }

                yield return selectControlItem.ModelObject;
            }
        }

        /// <summary>Инициализация</summary>
        /// <param name="doc">Документ T-Flex DCAD</param>
        protected virtual void Populate(Document doc)
        {
            base.GetControl().Mode = ObjectSelectControlMode.SelectOne;

            // With a null filter the list stays empty but is still configured and wired up.
            if (filter != null)
            {
                foreach (var obj in doc.GetObjects())
                {
                    if (filter(obj))
                    {
                        base.GetControl().Objects.Add(obj);
                    }
                }
            }

            // Users cannot add, remove or clear entries; the list only changes through Populate.
            base.GetControl().AllowUserClear = ToolVisibility.Hidden;
            base.GetControl().AllowUserAdd = ToolVisibility.Hidden;
            base.GetControl().AllowUserRemove = ToolVisibility.Hidden;

            base.GetControl().StateUpdated += this.OnStateUpdated;
        }

        /// <summary>Обработчик изменения выбранного объкта в списке ObjectSelectControl</summary>
        /// <param name="sender">Отправитель</param>
        /// <param name="e">Информация, связанная с событием</param>
        private void OnStateUpdated(object sender, ObjectSelectControlStateUpdateEventArgs e)
        {
            // Handlers are called only when a non-empty selection changes, not when the selection
            // is cleared.
            if (e.HasSelectionChanged && e.NewSelection != null && e.NewSelection.Count > 0)
            {
                List<ModelObject> erroridslist = new List<ModelObject>();
                for (int i = 0; i < e.NewSelection.Count; i++)
                {
                    var index = e.NewSelection[i];
                    // Out-of-range indices and empty entries are dropped, so handlers may receive
                    // an empty list.
                    if (index < 0 || index >= base.GetControl().Objects.Count)
                    {
                        continue;
                    }

                    var item = base.GetControl().Objects[index];
                    if (item.IsEmpty || item.ModelObject == null)
                    {
                        continue;
                    }

                    erroridslist.Add(item.ModelObject);
                }

                selectionChanged?.Invoke(this, erroridslist);
            }
        }
    }
}
