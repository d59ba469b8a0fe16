/*
 * Wraps an ItemHolder as a dialog element: model objects are added, removed or cleared through the
 * holder, and the holder's control is exposed as content. The constructor passes the holder three
 * private handlers, one each for selection changes, data changes and closing. Each handler
 * re-raises the matching public event with this selector as sender. Subscriptions to those three
 * events go through lock-free add and remove methods that retry until their swap succeeds.
 */
using a;
using Adapters;
using App.BeamSpacing;
using Resources;
using System;
using System.Collections.Generic;
using System.Threading;
using TFlex.Dialogs;
using TFlex.Model;
namespace Measurement
{
    public class ModelObjectSelector : DialogElement
    {
        /// <summary>
        /// Delegates to the holder's a() member; nothing is built here.
        /// </summary>
        public BaseControl Content()
        {
            return ((IObjectCollection<ModelObject[]>)this.holder).a();
        }

        public ModelObjectSelector()
        {
            // The caption is two resource strings joined: the first from UiResources, the second
            // from the BeamPanels string table. The other arguments are passed as given.
            this.holder = new ItemHolder(UiResources.ResourceText011() + global::Resources.BeamPanels.StringTable.ResourceString005(), null, true, 100.0);
            ((IObjectCollection<ModelObject[]>)this.holder).A(new EventHandler<SelectionChangedEventArgs>(this.OnSelectionChanged));
            ((IObjectCollection<ModelObject[]>)this.holder).A(new EventHandler<DataChangedEventArgs>(this.OnDataChanged));
            ((IObjectCollection<ModelObject[]>)this.holder).A(new EventHandler<ClosedEventArgs>(this.OnClosed));
        }

        /// <summary>
        /// Objects go straight to the holder; no duplicate or null check is made here.
        /// </summary>
        public void AddObject(ModelObject modelObject)
        {
            ((IObjectCollection<ModelObject[]>)this.holder).A(modelObject);
        }

        /// <summary>
        /// The null-conditional skips the call when holder is null; holder is readonly and assigned
        /// in the constructor.
        /// </summary>
        public void RemoveObject(ModelObject modelObject)
        {
            ((IObjectCollection<ModelObject[]>)this.holder)?.a(modelObject);
        }

        public void ClearObjects()
        {
            ((IObjectCollection<ModelObject[]>)this.holder)?.C();
        }

        /// <summary>
        /// This compare-and-swap loop is used for every event in this class. It reads the list,
        /// builds a combined one and stores it only if the field is unchanged; otherwise it retries
        /// with the value another thread wrote.
        /// </summary>
        public void AddSelectionChanged(EventHandler<SelectionChangedEventArgs> handler)
        {
            EventHandler<SelectionChangedEventArgs> eventHandler = this.selectionChanged;
            for (;;)
            {
                EventHandler<SelectionChangedEventArgs> eventHandler2 = eventHandler;
                EventHandler<SelectionChangedEventArgs> value = (EventHandler<SelectionChangedEventArgs>)Delegate.Combine(eventHandler2, handler);
                eventHandler = Interlocked.CompareExchange<EventHandler<SelectionChangedEventArgs>>(ref this.selectionChanged, value, eventHandler2);
                if (eventHandler == eventHandler2)
                {
                    break;
                }
            }
        }

        /// <summary>
        /// Delegate.Remove drops the last occurrence of handler; if the handler is absent, the list
        /// comes back unchanged and the swap still succeeds.
        /// </summary>
        public void RemoveSelectionChanged(EventHandler<SelectionChangedEventArgs> handler)
        {
            EventHandler<SelectionChangedEventArgs> eventHandler = this.selectionChanged;
            for (;;)
            {
                EventHandler<SelectionChangedEventArgs> eventHandler2 = eventHandler;
                EventHandler<SelectionChangedEventArgs> value = (EventHandler<SelectionChangedEventArgs>)Delegate.Remove(eventHandler2, handler);
                eventHandler = Interlocked.CompareExchange<EventHandler<SelectionChangedEventArgs>>(ref this.selectionChanged, value, eventHandler2);
                if (eventHandler == eventHandler2)
                {
                    break;
                }
            }
        }

        /// <summary>
        /// Same loop as AddSelectionChanged, applied to the dataChanged field.
        /// </summary>
        public void AddDataChanged(EventHandler<DataChangedEventArgs> handler)
        {
            EventHandler<DataChangedEventArgs> eventHandler = this.dataChanged;
            for (;;)
            {
                EventHandler<DataChangedEventArgs> eventHandler2 = eventHandler;
                EventHandler<DataChangedEventArgs> value = (EventHandler<DataChangedEventArgs>)Delegate.Combine(eventHandler2, handler);
                eventHandler = Interlocked.CompareExchange<EventHandler<DataChangedEventArgs>>(ref this.dataChanged, value, eventHandler2);
                if (eventHandler == eventHandler2)
                {
                    break;
                }
            }
        }

        public void RemoveDataChanged(EventHandler<DataChangedEventArgs> handler)
        {
            EventHandler<DataChangedEventArgs> eventHandler = this.dataChanged;
            for (;;)
            {
                EventHandler<DataChangedEventArgs> eventHandler2 = eventHandler;
                EventHandler<DataChangedEventArgs> value = (EventHandler<DataChangedEventArgs>)Delegate.Remove(eventHandler2, handler);
                eventHandler = Interlocked.CompareExchange<EventHandler<DataChangedEventArgs>>(ref this.dataChanged, value, eventHandler2);
                if (eventHandler == eventHandler2)
                {
                    break;
                }
            }
        }

        /// <summary>
        /// Closed uses the non-generic EventHandler, so subscribers receive the holder's
        /// ClosedEventArgs typed only as EventArgs.
        /// </summary>
        public void AddClosed(EventHandler handler)
        {
            EventHandler eventHandler = this.closed;
            for (;;)
            {
                EventHandler eventHandler2 = eventHandler;
                EventHandler value = (EventHandler)Delegate.Combine(eventHandler2, handler);
                eventHandler = Interlocked.CompareExchange<EventHandler>(ref this.closed, value, eventHandler2);
                if (eventHandler == eventHandler2)
                {
                    break;
                }
            }
        }

        public void RemoveClosed(EventHandler handler)
        {
            EventHandler eventHandler = this.closed;
            for (;;)
            {
                EventHandler eventHandler2 = eventHandler;
                EventHandler value = (EventHandler)Delegate.Remove(eventHandler2, handler);
                eventHandler = Interlocked.CompareExchange<EventHandler>(ref this.closed, value, eventHandler2);
                if (eventHandler == eventHandler2)
                {
                    break;
                }
            }
        }

        private void OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The local copy keeps the call from failing if the last handler is removed on another
            // thread after the null test.
            EventHandler<SelectionChangedEventArgs> handler = this.selectionChanged;
            if (handler == null)
            {
                return;
            }
            // The holder's sender is dropped and this selector is passed instead. GridControlGroup
            // and NumericParameterPanel, by contrast, pass the original sender through.
            handler(this, e);
        }

        private void OnDataChanged(object sender, DataChangedEventArgs e)
        {
            EventHandler<DataChangedEventArgs> handler = this.dataChanged;
            if (handler == null)
            {
                return;
            }
            handler(this, e);
        }

        private void OnClosed(object sender, ClosedEventArgs e)
        {
            EventHandler handler = this.closed;
            if (handler == null)
            {
                return;
            }
            // ClosedEventArgs is passed where EventArgs is expected, so it must derive from
            // EventArgs; a subscriber needing its members has to cast.
            handler(this, e);
        }

        private EventHandler<SelectionChangedEventArgs> selectionChanged;

        private EventHandler<DataChangedEventArgs> dataChanged;

        private EventHandler closed;

        /// <summary>
        /// Readonly and set only in the constructor, so every method here works on the same holder
        /// for the selector's lifetime.
        /// </summary>
        private readonly ItemHolder holder;
    }
}
