/*
 * Keeps one grid per ItemKey alongside a toggle selector of keys. When the selector reports a new
 * item, the matching grid is set as the selector's extra control and the key is recorded.
 * Subscribers are then told through a ConfigHolder built from that key, unless notification is
 * suppressed. A zero-size grid is registered for the default key at construction. ClearAllExcept
 * walks the selection entries and processes each attached ItemHolder or ObjectSlot that is not in
 * the skip list.
 */
using Adapters;
using App.BeamSpacing;
using Selection.Modes;
using System;
using System.Collections.Generic;
using System.Threading;
using TFlex.Dialogs;
using TFlex.Model;
namespace Measurement
{
    public class GridControlGroup
    {
        public ItemKey SelectedKey()
        {
            return this.selectedKey;
        }

        private void SetSelectedKey(ItemKey key)
        {
            this.selectedKey = key;
        }

        /// <summary>
        /// Lock-free subscription: the current delegate list is read and a combined list is built.
        /// CompareExchange stores it only if the field still holds what was read. If another thread
        /// changed the field in between, the newer list it returns is used for the next try, so no
        /// concurrent subscription is lost.
        /// </summary>
        public void AddSelectionChanged(EventHandler<ConfigHolder> handler)
        {
            EventHandler<ConfigHolder> eventHandler = this.selectionChanged;
            for (;;)
            {
                EventHandler<ConfigHolder> eventHandler2 = eventHandler;
                EventHandler<ConfigHolder> value = (EventHandler<ConfigHolder>)Delegate.Combine(eventHandler2, handler);
                eventHandler = Interlocked.CompareExchange<EventHandler<ConfigHolder>>(ref this.selectionChanged, value, eventHandler2);
                if (eventHandler == eventHandler2)
                {
                    break;
                }
            }
        }

        /// <summary>
        /// Same retry loop as AddSelectionChanged, but with Delegate.Remove, which drops the last
        /// occurrence of the handler and returns the list unchanged if the handler was never added.
        /// </summary>
        public void RemoveSelectionChanged(EventHandler<ConfigHolder> handler)
        {
            EventHandler<ConfigHolder> eventHandler = this.selectionChanged;
            for (;;)
            {
                EventHandler<ConfigHolder> eventHandler2 = eventHandler;
                EventHandler<ConfigHolder> value = (EventHandler<ConfigHolder>)Delegate.Remove(eventHandler2, handler);
                eventHandler = Interlocked.CompareExchange<EventHandler<ConfigHolder>>(ref this.selectionChanged, value, eventHandler2);
                if (eventHandler == eventHandler2)
                {
                    break;
                }
            }
        }

        public GridControl CurrentGrid()
        {
            return this.keyedSelector.Grid;
        }

        public GridControlGroup()
        {
            // The default key gets an empty 0 by 0 grid, so OnSelectorChanged, which indexes
            // gridsByKey without a check, finds an entry when the default key is selected.
            GridControl gridControl = new GridControl();
            gridControl.SetDimensions(0, 0);
            this.gridsByKey.Add(default(ItemKey), gridControl);
            this.keyedSelector = new ToggleGroup<ItemKey>(false, null, null);
            this.keyedSelector.AddSelectionHandler(new EventHandler<object>(this.OnSelectorChanged));
        }

        protected void OnSelectorChanged(object sender, object item)
        {
            // Items that are not ItemKey values are ignored, leaving the shown grid, the stored
            // key and subscribers untouched.
            if (!(item is ItemKey))
            {
                return;
            }
            ItemKey key = (ItemKey)item;
            // The key must already be in gridsByKey; the dictionary indexer throws
            // KeyNotFoundException otherwise.
            this.keyedSelector.SetExtraControl(this.gridsByKey[key]);
            this.SetSelectedKey(key);
            // Grid and selected key are updated before this check, so SelectedKey stays in step
            // with the selector even while notifications are suppressed.
            if (this.suppressNotify)
            {
                return;
            }
            // Copying the field to a local means a handler removed on another thread between the
            // null test and the call cannot cause a NullReferenceException.
            EventHandler<ConfigHolder> handler = this.selectionChanged;
            if (handler == null)
            {
                return;
            }
            // The selector's sender is passed through unchanged, and the key is wrapped in a new
            // ConfigHolder for each notification.
            handler(sender, new ConfigHolder(key));
        }

        protected void ReplaceItems(ObjectSlot slot, ModelObject modelObject)
        {
            // Calls b() repeatedly and hands each non-null result to a(), stopping at the first
            // null; only after the loop is modelObject passed to A().
            for (ModelObject current = ((IObjectCollection<ModelObject>)slot).b(); current != null; current = ((IObjectCollection<ModelObject>)slot).b())
            {
                ((IObjectCollection<ModelObject>)slot).a(current);
            }
            ((IObjectCollection<ModelObject>)slot).A(modelObject);
        }

        public void SelectKey(ItemKey key)
        {
            this.keyedSelector.SelectItem(key);
        }

        public void ClearAllExcept(params object[] skip)
        {
            // The skip set uses each object's default equality, so an attached object is left
            // alone only if it, or one equal to it, was passed.
            HashSet<object> hashSet = new HashSet<object>(skip);
            foreach (SelectionItem<ItemKey> entry in this.entries)
            {
                foreach (object attached in entry.AttachedObjects)
                {
                    if (!hashSet.Contains(attached))
                    {
                        // Attached objects are tested as ItemHolder first, then as ObjectSlot; any
                        // other type is left alone.
                        ItemHolder holder = attached as ItemHolder;
                        if (holder != null)
                        {
                            foreach (ModelObject modelObject in ((IObjectCollection<ModelObject[]>)holder).A())
                            {
                                ((IObjectCollection<ModelObject[]>)holder).a(modelObject);
                            }
                        }
                        else
                        {
                            ObjectSlot slot = attached as ObjectSlot;
                            if (slot != null)
                            {
                                // A() is read twice per pass, once for the test and once as the
                                // argument to a(); the loop runs until A() returns null.
                                while (((IObjectCollection<ModelObject>)slot).A() != null)
                                {
                                    ((IObjectCollection<ModelObject>)slot).a(((IObjectCollection<ModelObject>)slot).A());
                                }
                            }
                        }
                    }
                }
            }
        }

        public void ClearAll()
        {
            // An empty skip list means every ItemHolder and ObjectSlot attached to an entry is
            // processed.
            this.ClearAllExcept(new object[0]);
        }

        /// <summary>
        /// OnSelectorChanged looks keys up here, so every key the selector can report needs an
        /// entry.
        /// </summary>
        protected Dictionary<ItemKey, GridControl> gridsByKey = new Dictionary<ItemKey, GridControl>();

        protected List<SelectionItem<ItemKey>> entries = new List<SelectionItem<ItemKey>>();

        private ItemKey selectedKey;

        private EventHandler<ConfigHolder> selectionChanged;

        /// <summary>
        /// When true, OnSelectorChanged still updates the grid and the selected key but raises no
        /// selectionChanged event.
        /// </summary>
        protected bool suppressNotify;

        protected ToggleGroup<ItemKey> keyedSelector;
    }
}
