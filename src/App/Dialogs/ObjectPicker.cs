/*
 * Wraps a single-selection object list so callers work with model objects rather than list rows.
 * The constructor fixes the list's toolbar so users can only remove entries, and it subscribes to
 * the control's highlight and state events. Those handlers turn the control's row-based events
 * into two callback chains: one receives the highlighted model object, and the other receives the
 * array of objects the user removed. Callers fill the list with AddObject and read it back with
 * GetControl, which gives the highlighted object, or with GetObjects, which gives all of them.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using TFlex.Dialogs;
using TFlex.Model;

namespace App.Dialogs
{
    /// <summary>
    /// Вид управления - список объектов
    /// </summary>
    public class ObjectPicker : ControlHolder<ObjectSelectControl>
    {
        /// <summary>
        /// Chain filled by the EventHandler&lt;ModelObject&gt; overload of AddHighlightHandler and
        /// invoked from OnItemHighlighted with the highlighted row's model object.
        /// </summary>
        private EventHandler<ModelObject> removeObject;

        /// <summary>
        /// Chain filled by the EventHandler&lt;ModelObject[]&gt; overload of AddHighlightHandler
        /// and invoked from OnStateUpdated with the objects the user removed.
        /// </summary>
        EventHandler<ModelObject[]> stateUpdated;

        /// <summary>Конструктор</summary>
        /// <param name="name">Имя элемента управления</param>
        public ObjectPicker(string name) : base(name)
        {
            // Only the remove tool stays visible, so removal is the one list change users can make
            // and the only change OnStateUpdated reports.
            base.GetControl().AllowUserAdd = ToolVisibility.Hidden;
            base.GetControl().AllowUserClear = ToolVisibility.Hidden;
            base.GetControl().AllowUserRemove = ToolVisibility.Visible;
            base.GetControl().Mode = ObjectSelectControlMode.SelectOne;

            base.GetControl().ItemHighlighted += this.OnItemHighlighted;
            base.GetControl().StateUpdated += OnStateUpdated;
        }

        /// <summary>Подписаться на выделение объекта в списке</summary>
        public void AddHighlightHandler(EventHandler<ModelObject> value)
        {
            removeObject = (EventHandler<ModelObject>)Delegate.Combine(removeObject, value);
        }

        /// <summary>Отписаться от выделения объекта в списке</summary>
        public void RemoveHighlightHandler(EventHandler<ModelObject> value)
        {
            removeObject = (EventHandler<ModelObject>)Delegate.Remove(removeObject, value);
        }

        /// <summary>Подписаться на удаление объектов из списка пользователем</summary>
        public void AddHighlightHandler(EventHandler<ModelObject[]> value)
        {
            stateUpdated = (EventHandler<ModelObject[]>)Delegate.Combine(stateUpdated, value);
        }

        /// <summary>Отписаться от удаления объектов из списка пользователем</summary>
        public void RemoveHighlightHandler(EventHandler<ModelObject[]> value)
        {
            stateUpdated = (EventHandler<ModelObject[]>)Delegate.Remove(stateUpdated, value);
        }

        /// <summary>Обработчик изменения объектов в списке</summary>
        /// <param name="sender">Отправитель</param>
        /// <param name="e">Аргумент события</param>
        private void OnStateUpdated(object sender, ObjectSelectControlStateUpdateEventArgs e)
        {
            // Updates that only change the selection end here without notifying anyone.
            if (!e.HasRemovedObjects)
            {
                return;
            }

            List<ModelObject> removed = new List<ModelObject>();

            foreach (ObjectSelectControlChange rmo in e.RemovedObjects)
            {
                // Each entry is read inside its own try, so an entry whose object cannot be read
                // is skipped without losing the others.
                try
                {
                    var removedobj = rmo.PlainObject;
                    removed.Add(removedobj.ModelObject);
                }
                catch (Exception) { }
            }

            // An update whose removed entries all failed to read raises nothing.
            if (removed.Count > 0 && stateUpdated != null)
            {
                stateUpdated(this, removed.ToArray());                
            }
        }

        /// <summary>Обработчик - при изменении выделенного объекта</summary>
        /// <param name="sender">Отправитель</param>
        /// <param name="e">Аргумент события</param>
        private void OnItemHighlighted(object sender, ObjectSelectControlHighlightEventArgs e)
        {
            // With no subscribers the row lookup is skipped entirely.
            if (this.removeObject == null)
            {
                return;
            }

            try
            {
                // HighlightedRow is used as a position in Objects. A row outside the list, such as
                // -1 with nothing highlighted, makes ElementAt throw; the exception is swallowed
                // and no handler runs.
                var obj = base.GetControl().Objects.ElementAt(base.GetControl().HighlightedRow);
                if (obj != null)
                {
                    removeObject(this, obj.ModelObject);
                }
            }
            catch (System.Exception) { }
        }

        /// <summary>Добавить объект в список</summary>
        /// <param name="obj">Объект</param>
        public void AddObject(ModelObject obj)
        {
            base.GetControl().Objects.Add(obj);
        }

        /// <summary>
        /// Получить выбранный объект
        /// </summary>
        /// <returns></returns>
        public new ModelObject GetControl()
        {
            // Hides the inherited GetControl from outside callers, who get the highlighted model
            // object instead of the control. The result stays null when no row is highlighted or
            // the lookup throws.
            ModelObject result = default;
            try
            {
                if (base.GetControl().HighlightedRow >= 0)
                {
                    result = base.GetControl().Objects.ElementAt(base.GetControl().HighlightedRow).ModelObject;
                }
            }
            catch (Exception) { }

            return result;
        }

        /// <summary>
        /// Получить все объекты списка
        /// </summary>
        /// <returns></returns>
        public ReadOnlyCollection<ModelObject> GetObjects()
        {
            List<ModelObject> modelObjects = new List<ModelObject>();
            // Items are copied by index into a new list, so the read-only result is a snapshot
            // that later AddObject or ClearObjects calls do not change. Entries whose object
            // cannot be read are left out.
            for(var i = 0; i < base.GetControl().Objects.Count; i++)
            {
                try
                {
                    modelObjects.Add(base.GetControl().Objects[i].ModelObject);
                }
                catch (Exception) { }
            }

            return modelObjects.AsReadOnly();
        }

        /// <summary>Очистить список объектов</summary>
        public void ClearObjects()
        {
            base.GetControl().Objects.Clear();
        }
    }
}
