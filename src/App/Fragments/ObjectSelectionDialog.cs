/*
 * Builds a dialog window around a three-row grid. The rows hold a model object list, a
 * multi-object picker that mirrors the owner builder's first and second objects, and a parameter
 * panel run by a ParameterDialogController. Changes flow both ways: removing items from the picker
 * clears the matching object and fragment on the owner, and the owner's property-changed
 * notifications swap items in the picker. Events from the lists and the controller are passed on
 * to subscribers registered through the Add/Remove method pairs. The builder given to the
 * constructor must be non-null, because Initialize reads its parameters and subscribes to it
 * before anything else runs.
 */
using System;
using System.Threading;
using TFlex.Dialogs;
using TFlex.Model;
using A;
using Localization;
using a;
using App.Text.Railings;
using StringTable = App.Text.Railings.StringTable;

namespace App.Fragments
{
    using Resources2 = global::Localization.Resources2;
	public class ObjectSelectionDialog
	{
		private TFlex.Dialogs.ControlsWindowForm controlsForm;

		private TFlex.Dialogs.GridControl grid;

		private ParameterDialogs.ParameterDialogController parameterController;

		private ConnectorFragmentBuilder owner;

		private ModelCollection objectCollection;

		private MultiObjectPicker pathPicker;

		/// <summary>
		/// Set while the picker is refilled from the owner, or while removals are pushed to the
		/// owner. While it is set, OnPathObjectsRemoved ignores removal events, so changes this
		/// class makes itself are not written back to the owner a second time.
		/// </summary>
		private bool isRemoving;

		/// <summary>
		/// Each delegate field below backs one Add/Remove method pair. It is null until a handler
		/// is added, and it is raised with a null-conditional invoke, so having no subscribers is
		/// harmless.
		/// </summary>
		private EventHandler activated;

		private EventHandler cancelled;

		private EventHandler<ItemEventArgs> pathObjectsRemoved;

		private EventHandler<EditArgs> pathObjectsEdited;

		private EventHandler dismissed;

		private EventHandler<ActivationEventArgs> objectActivated;

		private EventHandler<ItemEventArgs> objectRemoved;

		public TFlex.Dialogs.ControlsWindowForm ControlsForm
		{
			get
			{
				return controlsForm;
			}
			set
			{
				controlsForm = value;
			}
		}

		public ConnectorFragmentBuilder Owner
		{
			get
			{
				return owner;
			}
			set
			{
				// A different builder moves the property-changed subscription from the old builder
				// to the new one and rebuilds the picker from the new builder's objects. Assigning
				// the same builder skips all of that but still reloads the parameter panel below.
				if (owner != value)
				{
					owner.RemovePropertyChangedHandler(new ConnectorFragmentBuilder.PropertyChangedHandler(OnOwnerPropertyChanged));
					owner = value;
					owner.AddPropertyChangedHandler(new ConnectorFragmentBuilder.PropertyChangedHandler(OnOwnerPropertyChanged));
					// The picker is cleared and refilled with the flag raised, so any removal
					// notifications this causes do not reach OnPathObjectsRemoved and null out the
					// new owner's objects.
					isRemoving = true;
					((IObjectList<ModelObject[]>)pathPicker).Clear();
					if (owner.FirstObject != null)
					{
						((IObjectList<ModelObject[]>)pathPicker).Add(owner.FirstObject);
					}
					if (owner.SecondObject != null)
					{
						((IObjectList<ModelObject[]>)pathPicker).Add(owner.SecondObject);
					}
					isRemoving = false;
				}
				// The controller is reloaded on every set. The main parameters are set before
				// OriginY and OriginX because the origin values are written onto the object that
				// GetMainParameters returns after SetMainParameters.
				parameterController.SetMainParameters(owner.GetParameters().GetMainParameters());
				parameterController.SetFirstSet(owner.GetParameters().GetFirstSet());
				parameterController.SetSecondSet(owner.GetParameters().GetSecondSet());
				parameterController.GetMainParameters().OriginY = owner.GetParameters().GetOriginY();
				parameterController.GetMainParameters().OriginX = owner.GetParameters().GetOriginX();
				// The panel is read-only only when the parameters have a profile whose settings
				// use BendKind.Fixed. For example, Profile() returning null gives false, so the
				// panel stays editable.
				parameterController.SetReadOnly(owner.GetParameters().Profile() != null && owner.GetParameters().Profile().GetSettings().BendKind == Gui.BendKind.Fixed);
			}
		}

		public TFlex.Dialogs.GridControl Grid
		{
			get
			{
				return grid;
			}
			set
			{
				grid = value;
			}
		}

		/// <summary>
		/// Passes the flag straight to the controller's ApplyChange, which decides what enabling
		/// means.
		/// </summary>
		public void SetEnabled(bool value)
		{
			parameterController.ApplyChange(value);
		}

		/// <summary>
		/// Lock-free subscribe: it reads the delegate, combines it with the new handler, and
		/// publishes the result with CompareExchange only if the field still holds what was read.
		/// If another thread changed the field in between, the loop retries with the newer value,
		/// so no subscription is lost. Every Add/Remove pair below follows this pattern.
		/// </summary>
		public void AddActivated(EventHandler handler)
		{
			EventHandler eventHandler = activated;
			EventHandler eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				EventHandler eventHandler3 = (EventHandler)Delegate.Combine(eventHandler2, handler);
				eventHandler = Interlocked.CompareExchange(ref activated, eventHandler3, eventHandler2);
			}
			while (eventHandler != eventHandler2);
		}

		/// <summary>
		/// Delegate.Remove drops the last matching entry. Removing a handler that was never added
		/// leaves the list unchanged, and removing the only handler sets the field back to null.
		/// </summary>
		public void RemoveActivated(EventHandler handler)
		{
			EventHandler eventHandler = activated;
			EventHandler eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				EventHandler value = (EventHandler)Delegate.Remove(eventHandler2, handler);
				eventHandler = Interlocked.CompareExchange(ref activated, value, eventHandler2);
			}
			while (eventHandler != eventHandler2);
		}

		public void AddCancelled(EventHandler handler)
		{
			EventHandler eventHandler = cancelled;
			EventHandler eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				EventHandler eventHandler3 = (EventHandler)Delegate.Combine(eventHandler2, handler);
				eventHandler = Interlocked.CompareExchange(ref cancelled, eventHandler3, eventHandler2);
			}
			while (eventHandler != eventHandler2);
		}

		public void RemoveCancelled(EventHandler handler)
		{
			EventHandler eventHandler = cancelled;
			EventHandler eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				EventHandler value = (EventHandler)Delegate.Remove(eventHandler2, handler);
				eventHandler = Interlocked.CompareExchange(ref cancelled, value, eventHandler2);
			}
			while (eventHandler != eventHandler2);
		}

		public void AddPathObjectsRemoved(EventHandler<ItemEventArgs> handler)
		{
			EventHandler<ItemEventArgs> eventHandler = pathObjectsRemoved;
			EventHandler<ItemEventArgs> eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				EventHandler<ItemEventArgs> value = (EventHandler<ItemEventArgs>)Delegate.Combine(eventHandler2, handler);
				eventHandler = Interlocked.CompareExchange(ref pathObjectsRemoved, value, eventHandler2);
			}
			while (eventHandler != eventHandler2);
		}

		public void RemovePathObjectsRemoved(EventHandler<ItemEventArgs> handler)
		{
			EventHandler<ItemEventArgs> eventHandler = pathObjectsRemoved;
			EventHandler<ItemEventArgs> eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				EventHandler<ItemEventArgs> value = (EventHandler<ItemEventArgs>)Delegate.Remove(eventHandler2, handler);
				eventHandler = Interlocked.CompareExchange(ref pathObjectsRemoved, value, eventHandler2);
			}
			while (eventHandler != eventHandler2);
		}

		public void AddPathObjectsEdited(EventHandler<EditArgs> handler)
		{
			EventHandler<EditArgs> eventHandler = pathObjectsEdited;
			EventHandler<EditArgs> eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				EventHandler<EditArgs> value = (EventHandler<EditArgs>)Delegate.Combine(eventHandler2, handler);
				eventHandler = Interlocked.CompareExchange(ref pathObjectsEdited, value, eventHandler2);
			}
			while (eventHandler != eventHandler2);
		}

		public void RemovePathObjectsEdited(EventHandler<EditArgs> handler)
		{
			EventHandler<EditArgs> eventHandler = pathObjectsEdited;
			EventHandler<EditArgs> eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				EventHandler<EditArgs> value = (EventHandler<EditArgs>)Delegate.Remove(eventHandler2, handler);
				eventHandler = Interlocked.CompareExchange(ref pathObjectsEdited, value, eventHandler2);
			}
			while (eventHandler != eventHandler2);
		}

		public void AddDismissed(EventHandler handler)
		{
			EventHandler eventHandler = dismissed;
			EventHandler eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				EventHandler eventHandler3 = (EventHandler)Delegate.Combine(eventHandler2, handler);
				eventHandler = Interlocked.CompareExchange(ref dismissed, eventHandler3, eventHandler2);
			}
			while (eventHandler != eventHandler2);
		}

		public void RemoveDismissed(EventHandler handler)
		{
			EventHandler eventHandler = dismissed;
			EventHandler eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				EventHandler value = (EventHandler)Delegate.Remove(eventHandler2, handler);
				eventHandler = Interlocked.CompareExchange(ref dismissed, value, eventHandler2);
			}
			while (eventHandler != eventHandler2);
		}

		public void AddObjectActivated(EventHandler<ActivationEventArgs> handler)
		{
			EventHandler<ActivationEventArgs> eventHandler = objectActivated;
			EventHandler<ActivationEventArgs> eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				EventHandler<ActivationEventArgs> value = (EventHandler<ActivationEventArgs>)Delegate.Combine(eventHandler2, handler);
				eventHandler = Interlocked.CompareExchange(ref objectActivated, value, eventHandler2);
			}
			while (eventHandler != eventHandler2);
		}

		public void RemoveObjectActivated(EventHandler<ActivationEventArgs> handler)
		{
			EventHandler<ActivationEventArgs> eventHandler = objectActivated;
			EventHandler<ActivationEventArgs> eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				EventHandler<ActivationEventArgs> value = (EventHandler<ActivationEventArgs>)Delegate.Remove(eventHandler2, handler);
				eventHandler = Interlocked.CompareExchange(ref objectActivated, value, eventHandler2);
			}
			while (eventHandler != eventHandler2);
		}

		public void AddObjectRemoved(EventHandler<ItemEventArgs> handler)
		{
			EventHandler<ItemEventArgs> eventHandler = objectRemoved;
			EventHandler<ItemEventArgs> eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				EventHandler<ItemEventArgs> eventHandler3 = (EventHandler<ItemEventArgs>)Delegate.Combine(eventHandler2, handler);
				eventHandler = Interlocked.CompareExchange(ref objectRemoved, eventHandler3, eventHandler2);
			}
			while (eventHandler != eventHandler2);
		}

		public void RemoveObjectRemoved(EventHandler<ItemEventArgs> handler)
		{
			EventHandler<ItemEventArgs> eventHandler = objectRemoved;
			EventHandler<ItemEventArgs> eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				EventHandler<ItemEventArgs> value = (EventHandler<ItemEventArgs>)Delegate.Remove(eventHandler2, handler);
				eventHandler = Interlocked.CompareExchange(ref objectRemoved, value, eventHandler2);
			}
			while (eventHandler != eventHandler2);
		}

		/// <summary>
		/// The owner field is assigned directly instead of through the setter. The setter
		/// unsubscribes from the current owner and calls into the controller and picker, which do
		/// not exist until Initialize creates them.
		/// </summary>
		public ObjectSelectionDialog(ConnectorFragmentBuilder builder)
		{
			owner = builder;
			Initialize();
		}

		/// <summary>
		/// Both lists always get the same visibility. Initialize passes false, so both start
		/// visible.
		/// </summary>
		private void SetObjectListsHidden(bool hidden)
		{
			if (hidden)
			{
				((IObjectList<ModelObject>)objectCollection).GetControl().IsVisible = false;
				((IObjectList<ModelObject[]>)pathPicker).GetControl().IsVisible = false;
			}
			else
			{
				((IObjectList<ModelObject>)objectCollection).GetControl().IsVisible = true;
				((IObjectList<ModelObject[]>)pathPicker).GetControl().IsVisible = true;
			}
		}

		/// <summary>
		/// Order matters here. The controller and picker must exist before the owner subscription
		/// and the grid are set up, because the grid rows take their controls. The grid is 3 rows
		/// by 1 column: row 0 is the object list, row 1 is the picker, row 2 is the controller's
		/// root grid.
		/// </summary>
		private void Initialize()
		{
			ControlsForm = new TFlex.Dialogs.ControlsWindowForm();
			ControlsForm.Caption = Resources2.CaptionText();
			parameterController = new ParameterDialogs.ParameterDialogController(Owner.GetParameters().GetFirstSet(), Owner.GetParameters().GetMainParameters(), Owner.GetParameters().GetSecondSet(), false);
			// The controller's Changed notification is routed to the cancelled event, and its
			// ValueChanged notification to the activated event. These are what AddCancelled and
			// AddActivated subscribers receive.
			parameterController.AddChanged(RaiseCancelled);
			parameterController.AddValueChanged(RaiseActivated);
			pathPicker = new MultiObjectPicker(ParameterDialogs.Railings.ResourceStrings.TextEleven, null, true, 0.0);
			((IObjectList<ModelObject[]>)pathPicker).AddEdited(new EventHandler<EditArgs>(OnPathObjectsEdited));
			((IObjectList<ModelObject[]>)pathPicker).AddItemsRemoved(new EventHandler<ItemEventArgs>(OnPathObjectsRemoved));
			// The dialog follows the owner's property changes until the Owner setter replaces the
			// owner, so the owner keeps this dialog reachable until then.
			Owner.AddPropertyChangedHandler(new ConnectorFragmentBuilder.PropertyChangedHandler(OnOwnerPropertyChanged));
			objectCollection = new ModelCollection(Resources2.ObjectsText(), null, true, 0.0);
			((IObjectList<ModelObject>)objectCollection).AddActivated(new EventHandler<ActivationEventArgs>(OnObjectActivated));
			((IObjectList<ModelObject>)objectCollection).AddItemsRemoved(new EventHandler<ItemEventArgs>(OnObjectRemoved));
			((IObjectList<ModelObject>)objectCollection).AddEdited(new EventHandler<EditArgs>(OnObjectEdited));
			// The grid's title comes from the string table, and its size matches the three
			// SetControl rows below.
			Grid = new TFlex.Dialogs.GridControl(StringTable.GetString324(), 3, 1);
			Grid.SetControl(0, 0, ((IObjectList<ModelObject>)objectCollection).GetControl());
			Grid.SetControl(1, 0, ((IObjectList<ModelObject[]>)pathPicker).GetControl());
			Grid.SetControl(2, 0, parameterController.GetRootGrid());
			ControlsForm.Controls.Add(Grid);
			SetObjectListsHidden(false);
		}

		/// <summary>
		/// For each removed picker item that is the owner's first or second object, that object and
		/// its matching fragment are cleared. An item equal to both clears both. Subscribers hear
		/// about the removal only after the owner has been updated.
		/// </summary>
		private void OnPathObjectsRemoved(object sender, ItemEventArgs args)
		{
			if (!isRemoving)
			{
				// The flag stays raised while owner objects are cleared, so any removal event that
				// comes back into this handler is ignored. Removals that arrive while the flag is
				// already set are dropped without notifying subscribers.
				isRemoving = true;
				// The args must actually be an ObjectList. Any other ItemEventArgs makes this cast
				// throw InvalidCastException.
				foreach (ModelObject item in ((ObjectList)args).GetObjects())
				{
					if (item == Owner.FirstObject)
					{
						Owner.FirstObject = null;
						Owner.FirstFragment = null;
					}
					if (item == Owner.SecondObject)
					{
						Owner.SecondObject = null;
						Owner.SecondFragment = null;
					}
				}
				isRemoving = false;
				pathObjectsRemoved?.Invoke(sender, args);
			}
		}

		private void RaiseActivated(object sender, EventArgs args)
		{
			activated?.Invoke(sender, args);
		}

		private void RaiseCancelled(object sender, EventArgs args)
		{
			cancelled?.Invoke(sender, args);
		}

		/// <summary>
		/// Makes the controller refresh every control from its current parameter values.
		/// </summary>
		public void Reset()
		{
			parameterController.RefreshAllControls();
		}

		/// <summary>
		/// Hands off to the controller's ReleaseResources.
		/// </summary>
		public void CommitSettings()
		{
			parameterController.ReleaseResources();
		}

		/// <summary>
		/// Removes the current selection one item at a time until GetSelected returns null, then
		/// adds the given object. The loop ends only because each Remove changes what GetSelected
		/// returns. Items that were not selected stay in the list.
		/// </summary>
		public void SetSelectedObject(ModelObject selected)
		{
			IObjectList<ModelObject> list = objectCollection;
			while (list.GetSelected() != null)
			{
				list.Remove(list.GetSelected());
			}
			list.Add(selected);
		}

		/// <summary>
		/// Handles two owner property names from the string table: the first is paired with
		/// FirstObject, the second with SecondObject. For either one, the old value carried in args
		/// is removed from the picker, and the owner's current object for that slot is added back
		/// if it is not null. A value that is not a ModelObject becomes null in the Remove call.
		/// </summary>
		private void OnOwnerPropertyChanged(object sender, ConnectorFragmentBuilder.PropertyValueChangedArgs args)
		{
			if (args.PropertyName == StringTable.GetString467())
			{
				((IObjectList<ModelObject[]>)pathPicker).Remove(args.GetValue() as ModelObject);
				if (Owner.FirstObject != null)
				{
					((IObjectList<ModelObject[]>)pathPicker).Add(Owner.FirstObject);
				}
			}
			if (args.PropertyName == StringTable.GetString468())
			{
				((IObjectList<ModelObject[]>)pathPicker).Remove(args.GetValue() as ModelObject);
				if (Owner.SecondObject != null)
				{
					((IObjectList<ModelObject[]>)pathPicker).Add(Owner.SecondObject);
				}
			}
		}

		/// <summary>
		/// Clears only the picker. The object list keeps its items.
		/// </summary>
		public void ClearSelection()
		{
			((IObjectList<ModelObject[]>)pathPicker).Clear();
		}

		/// <summary>
		/// Returns null when nothing is selected, which is the state SetSelectedObject loops until
		/// it reaches.
		/// </summary>
		public ModelObject GetSelectedObject()
		{
			return ((IObjectList<ModelObject>)objectCollection).GetSelected();
		}

		/// <summary>
		/// These forwarding handlers pass the original sender and args through unchanged.
		/// </summary>
		private void OnPathObjectsEdited(object sender, EditArgs args)
		{
			pathObjectsEdited?.Invoke(sender, args);
		}

		private void OnObjectActivated(object sender, ActivationEventArgs args)
		{
			objectActivated?.Invoke(sender, args);
		}

		private void OnObjectRemoved(object sender, ItemEventArgs args)
		{
			objectRemoved?.Invoke(sender, args);
		}

		/// <summary>
		/// Edits in the object list are reported through the dismissed event, so AddDismissed
		/// subscribers receive EditArgs typed as plain EventArgs.
		/// </summary>
		private void OnObjectEdited(object sender, EditArgs args)
		{
			dismissed?.Invoke(sender, args);
		}
	}
}
