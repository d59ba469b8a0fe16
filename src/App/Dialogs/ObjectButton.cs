using System;
using App.Controls;
using App.Fragments;
using App.Model.Processing;
using Localization;
using Localization2;
using ResourceStrings = Localization2.ResourceStrings;
using TFlex.Dialogs;
using TFlex.Model;

namespace App.Dialogs
{
    /// <summary>
    /// Control presenting button element.
    /// </summary>
    public class ObjectButton : ButtonControl
    {
        private FragmentBase item;

        private ChangedHandler changed;

        /// <summary>
        /// Gets element value.
        /// </summary>
        public FragmentBase GetItem()
        {
            return item;
        }

        /// <summary>
        /// Sets element value.
        /// </summary>
        public void SetItem(FragmentBase value)
        {
            // Setting the item also makes it the current fragment and refreshes the caption, and
            // the caption refresh raises changed.
            item = value;
            FragmentBase.SetCurrent(value);
            this.UpdateCaption();
        }

        public delegate void ChangedHandler(ObjectButton sender);

        /// <summary>
        /// Подписаться на изменение значения
        /// </summary>
        public void AddChanged(ChangedHandler handler)
        {
            changed = (ChangedHandler)Delegate.Combine(changed, handler);
        }

        /// <summary>
        /// Отписаться от изменения значения
        /// </summary>
        public void RemoveChanged(ChangedHandler handler)
        {
            changed = (ChangedHandler)Delegate.Remove(changed, handler);
        }

        private void raiseEvent(object sender, BaseEventArgs e)
        {
            // The provider's resource is disposed after use. The button is rebound only when the
            // result reports true and has a current target.
            using (IResource<FragmentBase> obj = ModelProviders.GetFragmentProvider().Invoke())
            {
                // The old item's display name is read before rebinding and carried over to the
                // newly picked fragment, when there is an old item.
                string currentSectionName = this.GetItem()?.GetDisplayName();

                if (obj != null)
                {
                    if (obj.GetNullable().GetValueOrDefault() && obj.GetCurrentTarget() != null )
                    {
                        if (this.GetItem() != null)
                            obj.GetCurrentTarget().SetDisplayName(currentSectionName);
                        // The next line calls SetItem, which sets the current fragment again, so
                        // this call is repeated.
                        FragmentBase.SetCurrent(obj.GetCurrentTarget());
                        this.SetItem(obj.GetCurrentTarget());
                    }
                    
                }
            }
        }

        /// <summary>Initializes a new instance of the class</summary>
        /// <param name="name">Name identifying the control</param>
        public ObjectButton(string name) : base(name)
        {
            // The button starts bound to the current fragment. This raises changed before any
            // handler can subscribe, so that first raise reaches nobody.
            this.SetItem(FragmentBase.GetCurrent());
            base.Clicked += raiseEvent;
        }
        /// <summary>
        /// Обновить надпись на кнопке
        /// </summary>
        private void UpdateCaption()
        {
            if (item != null)
            {
                // The caption is shown as category, separator, label text. Without an item a fixed
                // message is shown.
                var name = item.GetCategory() + ResourceStrings.aDY() + item.GetLabelText();
                Text = name;
            }
            else
            {
                Text = ResourceStrings2.Message047();
            }

            this.Caption();
        }
        /// <summary>
        /// Caption
        /// </summary>
        private void Caption()
        {
            // Every caption refresh notifies subscribers, including the refresh done by SetItem.
            changed?.Invoke(this);
        }
    }
}
