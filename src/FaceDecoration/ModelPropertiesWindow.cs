/*
 * Base properties window that ties a ParameterModel to two forms: an object list built around an
 * ObjectPanel, and a parameters form. The parameters form holds the subclass's controls followed
 * by one numeric value input. Panel notifications are re-raised as this window's objectsChanged,
 * objectsPicked and valueChanged delegates, with the window as sender. Value edits go to the
 * model's Parameter before valueChanged fires. Subclasses supply their controls through
 * CreateControls, which runs while this constructor is still executing.
 */
using ValueBinder = App.Fragments.ParameterValues;
using System;
using System.Collections.Generic;
using System.Threading;
using a;
using m;
using TFlex.Command;
using TFlex.Dialogs;
using TFlex.Model;

namespace FaceDecoration
{
	internal abstract class ModelPropertiesWindow<TModel> : 
		PropertiesWindow
		where TModel : ParameterModel
	{
		/// <summary>
		/// The model must be stored before either form is built, because CreateValueControl reads
		/// model.GetParameter() during this constructor. CreateControls is also called from here,
		/// so a subclass sees its field initializers already run but not its constructor body.
		/// </summary>
		protected ModelPropertiesWindow(string caption, TModel model)
		{
			this.model = model;
			base.Caption = caption;
			base.AppendBaseForm(CreateObjectsForm());
			base.AppendBaseForm(CreateParametersForm());
		}

		protected abstract IEnumerable<BaseControl> CreateControls();

		/// <summary>
		/// This is a lock-free subscribe. It reads the delegate, builds the combined one, and swaps
		/// it in only if the field still holds what was read. If another thread changed the field
		/// in the meantime, CompareExchange returns the newer value and the loop retries. The other
		/// Add/Remove pairs in this class follow the same pattern.
		/// </summary>
		public void AddObjectsChanged(EventHandler handler)
		{
			EventHandler eventHandler = objectsChanged;
			EventHandler eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				EventHandler eventHandler3 = (EventHandler)Delegate.Combine(eventHandler2, handler);
				eventHandler = Interlocked.CompareExchange<EventHandler>(ref objectsChanged, eventHandler3, eventHandler2);
			}
			while (eventHandler != eventHandler2);
		}

		/// <summary>
		/// Delegate.Remove drops the last matching registration, and removing a handler that was
		/// never added leaves the list unchanged.
		/// </summary>
		public void RemoveObjectsChanged(EventHandler handler)
		{
			EventHandler eventHandler = objectsChanged;
			EventHandler eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				EventHandler eventHandler3 = (EventHandler)Delegate.Remove(eventHandler2, handler);
				eventHandler = Interlocked.CompareExchange<EventHandler>(ref objectsChanged, eventHandler3, eventHandler2);
			}
			while (eventHandler != eventHandler2);
		}

		public void AddObjectsPicked(EventHandler<ObjectsEventArgs> handler)
		{
			EventHandler<ObjectsEventArgs> eventHandler = objectsPicked;
			EventHandler<ObjectsEventArgs> eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				EventHandler<ObjectsEventArgs> eventHandler3 = (EventHandler<ObjectsEventArgs>)Delegate.Combine(eventHandler2, handler);
				eventHandler = Interlocked.CompareExchange<EventHandler<ObjectsEventArgs>>(ref objectsPicked, eventHandler3, eventHandler2);
			}
			while (eventHandler != eventHandler2);
		}

		public void RemoveObjectsPicked(EventHandler<ObjectsEventArgs> handler)
		{
			EventHandler<ObjectsEventArgs> eventHandler = objectsPicked;
			EventHandler<ObjectsEventArgs> eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				EventHandler<ObjectsEventArgs> eventHandler3 = (EventHandler<ObjectsEventArgs>)Delegate.Remove(eventHandler2, handler);
				eventHandler = Interlocked.CompareExchange<EventHandler<ObjectsEventArgs>>(ref objectsPicked, eventHandler3, eventHandler2);
			}
			while (eventHandler != eventHandler2);
		}

		public void AddValueChangedHandler(EventHandler handler)
		{
			EventHandler eventHandler = valueChanged;
			EventHandler eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				EventHandler eventHandler3 = (EventHandler)Delegate.Combine(eventHandler2, handler);
				eventHandler = Interlocked.CompareExchange<EventHandler>(ref valueChanged, eventHandler3, eventHandler2);
			}
			while (eventHandler != eventHandler2);
		}

		public void RemoveValueChangedHandler(EventHandler handler)
		{
			EventHandler eventHandler = valueChanged;
			EventHandler eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				EventHandler eventHandler3 = (EventHandler)Delegate.Remove(eventHandler2, handler);
				eventHandler = Interlocked.CompareExchange<EventHandler>(ref valueChanged, eventHandler3, eventHandler2);
			}
			while (eventHandler != eventHandler2);
		}

		/// <summary>
		/// Does nothing when the object panel has not been created.
		/// </summary>
		/// <summary>The objects removed from the list, under the name 039's trim command adds the handler by.</summary>
		public void AddObjectsChanged(EventHandler<ObjectsEventArgs> handler) => AddObjectsPicked(handler);

		public void AddObject(ModelObject modelObject)
		{
			objectPanel?.Add(modelObject);
		}

		public void RemoveObject(ModelObject modelObject)
		{
			objectPanel?.Remove(modelObject);
		}

		private ControlsWindowForm CreateObjectsForm()
		{
			objectPanel = new ObjectPanel();
			// The panel's removed notifications are routed to OnObjectsPicked, so subscribers of
			// objectsPicked receive them.
			objectPanel.AddChangedHandler(new EventHandler(OnObjectsChanged));
			objectPanel.AddRemovedHandler(new EventHandler<ObjectsEventArgs>(OnObjectsPicked));
			return new ControlsWindowForm
			{
				Caption = TrimResources.GetDescriptionText(),
				Controls = 
				{
					objectPanel.GetControl()
				}
			};
		}

		private ControlsWindowForm CreateParametersForm()
		{
			ControlsWindowForm controlsWindowForm = new ControlsWindowForm
			{
				Caption = TrimResources.GetHeaderText()
			};
			// CreateControls is an iterator, so the subclass's control factories run here, one per
			// element, in the order they are yielded. The value input is always appended after
			// them.
			foreach (BaseControl value in CreateControls())
			{
				controlsWindowForm.Controls.Add(value);
			}
			controlsWindowForm.Controls.Add(CreateValueControl());
			return controlsWindowForm;
		}

		private BaseControl CreateValueControl()
		{
			// The ValuePanel is built on the model's Parameter, and only its input control is
			// placed in the form.
			valuePanel = new ValuePanel(model.GetParameter());
			valuePanel.AddValueChangedHandler(new EventHandler<ValueChangedEventArgs>(OnValueChanged));
			return valuePanel.GetInput();
		}

		private void OnValueChanged(object sender, ValueChangedEventArgs e)
		{
			// The model's Parameter and the sending input are handed to SetFromInput before
			// valueChanged fires, so listeners run after that call. The sender is cast with as, so
			// a sender that is not a NumericInputControl arrives there as null.
			ValueBinder.SetFromInput(model.GetParameter(), sender as NumericInputControl);
			// The delegate is copied into a local first, so a concurrent unsubscribe cannot null
			// the field between the check and the call.
			EventHandler eventHandler = valueChanged;
			if (eventHandler == null)
			{
				return;
			}
			eventHandler(this, EventArgs.Empty);
		}

		private void OnObjectsChanged(object sender, EventArgs e)
		{
			EventHandler eventHandler = objectsChanged;
			if (eventHandler == null)
			{
				return;
			}
			eventHandler(this, e);
		}

		private void OnObjectsPicked(object sender, ObjectsEventArgs e)
		{
			EventHandler<ObjectsEventArgs> eventHandler = objectsPicked;
			if (eventHandler == null)
			{
				return;
			}
			eventHandler(this, e);
		}

		protected readonly TModel model;

		private ObjectPanel objectPanel;

		private ValuePanel valuePanel;

		private EventHandler objectsChanged;

		private EventHandler<ObjectsEventArgs> objectsPicked;

		private EventHandler valueChanged;
	}
}
