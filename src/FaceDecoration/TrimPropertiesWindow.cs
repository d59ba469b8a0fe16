/*
 * Trim properties window over a SelectionList model, made of a mode selector with two ModeItems
 * plus a primary and a secondary ModelObjectPanel. Choosing a mode passes it to
 * model.SelectedMode. Panel visibility is then recomputed from model.GetItems(): the primary panel
 * shows for Inactive and the secondary for Active, and modeChanged is raised unless ApplyMode
 * asked for silence. Each panel's picked and settings notifications are re-raised through this
 * class's own delegate fields, with the panel as sender, kept apart from the base class's fields.
 * All three controls are created inside the base constructor through CreateControls.
 */
using ModelObjectPanel = App.Fragments.ModelObjectPanel;
using IconLoader = c.IconProvider;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using A;
using a;
using c;
using E;
using WELBETOR.RalreRio.Plugins.Beams.Trim.Ui.Controls.ModeSelector;
using Localization;
using N;
using TFlex.Dialogs;
using TFlex.Model;

namespace FaceDecoration
{
	internal class TrimPropertiesWindow : ModelPropertiesWindow<SelectionList>
	{
		/// <summary>
		/// The body is empty because the base constructor builds every control.
		/// </summary>
		public TrimPropertiesWindow(SelectionList model) : base(TrimResources.GetWarningText(), model)
		{
		}

		/// <summary>
		/// These subscriptions go to primaryObjectsPicked, not to the base class's objectsPicked
		/// field. A caller holding the window through a ModelPropertiesWindow reference therefore
		/// reaches the base method instead, and the same split applies to the other same-named
		/// methods below.
		/// </summary>
		public void AddObjectsPicked(EventHandler<ObjectsEventArgs> handler)
		{
			EventHandler<ObjectsEventArgs> eventHandler = primaryObjectsPicked;
			EventHandler<ObjectsEventArgs> eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				EventHandler<ObjectsEventArgs> eventHandler3 = (EventHandler<ObjectsEventArgs>)Delegate.Combine(eventHandler2, handler);
				eventHandler = Interlocked.CompareExchange<EventHandler<ObjectsEventArgs>>(ref primaryObjectsPicked, eventHandler3, eventHandler2);
			}
			while (eventHandler != eventHandler2);
		}

		public void RemoveObjectsPicked(EventHandler<ObjectsEventArgs> handler)
		{
			EventHandler<ObjectsEventArgs> eventHandler = primaryObjectsPicked;
			EventHandler<ObjectsEventArgs> eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				EventHandler<ObjectsEventArgs> eventHandler3 = (EventHandler<ObjectsEventArgs>)Delegate.Remove(eventHandler2, handler);
				eventHandler = Interlocked.CompareExchange<EventHandler<ObjectsEventArgs>>(ref primaryObjectsPicked, eventHandler3, eventHandler2);
			}
			while (eventHandler != eventHandler2);
		}

		/// <summary>
		/// Despite sharing the base method's name, this feeds primarySettingsChanged, which is
		/// raised from the primary panel's settings notifications.
		/// </summary>
		public void AddObjectsChanged(EventHandler handler)
		{
			EventHandler eventHandler = primarySettingsChanged;
			EventHandler eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				EventHandler eventHandler3 = (EventHandler)Delegate.Combine(eventHandler2, handler);
				eventHandler = Interlocked.CompareExchange<EventHandler>(ref primarySettingsChanged, eventHandler3, eventHandler2);
			}
			while (eventHandler != eventHandler2);
		}

		public void RemoveObjectsChanged(EventHandler handler)
		{
			EventHandler eventHandler = primarySettingsChanged;
			EventHandler eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				EventHandler eventHandler3 = (EventHandler)Delegate.Remove(eventHandler2, handler);
				eventHandler = Interlocked.CompareExchange<EventHandler>(ref primarySettingsChanged, eventHandler3, eventHandler2);
			}
			while (eventHandler != eventHandler2);
		}

		public void AddSecondaryObjectsPicked(EventHandler<ObjectsEventArgs> handler)
		{
			EventHandler<ObjectsEventArgs> eventHandler = secondaryObjectsPicked;
			EventHandler<ObjectsEventArgs> eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				EventHandler<ObjectsEventArgs> eventHandler3 = (EventHandler<ObjectsEventArgs>)Delegate.Combine(eventHandler2, handler);
				eventHandler = Interlocked.CompareExchange<EventHandler<ObjectsEventArgs>>(ref secondaryObjectsPicked, eventHandler3, eventHandler2);
			}
			while (eventHandler != eventHandler2);
		}

		public void RemoveSecondaryObjectsPicked(EventHandler<ObjectsEventArgs> handler)
		{
			EventHandler<ObjectsEventArgs> eventHandler = secondaryObjectsPicked;
			EventHandler<ObjectsEventArgs> eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				EventHandler<ObjectsEventArgs> eventHandler3 = (EventHandler<ObjectsEventArgs>)Delegate.Remove(eventHandler2, handler);
				eventHandler = Interlocked.CompareExchange<EventHandler<ObjectsEventArgs>>(ref secondaryObjectsPicked, eventHandler3, eventHandler2);
			}
			while (eventHandler != eventHandler2);
		}

		/// <summary>
		/// This shares the base value-handler name but subscribes to secondarySettingsChanged,
		/// which is fed by the secondary panel's settings notifications rather than by the value
		/// input.
		/// </summary>
		public void AddValueChangedHandler(EventHandler handler)
		{
			EventHandler eventHandler = secondarySettingsChanged;
			EventHandler eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				EventHandler eventHandler3 = (EventHandler)Delegate.Combine(eventHandler2, handler);
				eventHandler = Interlocked.CompareExchange<EventHandler>(ref secondarySettingsChanged, eventHandler3, eventHandler2);
			}
			while (eventHandler != eventHandler2);
		}

		public void RemoveValueChangedHandler(EventHandler handler)
		{
			EventHandler eventHandler = secondarySettingsChanged;
			EventHandler eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				EventHandler eventHandler3 = (EventHandler)Delegate.Remove(eventHandler2, handler);
				eventHandler = Interlocked.CompareExchange<EventHandler>(ref secondarySettingsChanged, eventHandler3, eventHandler2);
			}
			while (eventHandler != eventHandler2);
		}

		public void AddModeChanged(EventHandler handler)
		{
			EventHandler eventHandler = modeChanged;
			EventHandler eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				EventHandler eventHandler3 = (EventHandler)Delegate.Combine(eventHandler2, handler);
				eventHandler = Interlocked.CompareExchange<EventHandler>(ref modeChanged, eventHandler3, eventHandler2);
			}
			while (eventHandler != eventHandler2);
		}

		public void RemoveModeChanged(EventHandler handler)
		{
			EventHandler eventHandler = modeChanged;
			EventHandler eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				EventHandler eventHandler3 = (EventHandler)Delegate.Remove(eventHandler2, handler);
				eventHandler = Interlocked.CompareExchange<EventHandler>(ref modeChanged, eventHandler3, eventHandler2);
			}
			while (eventHandler != eventHandler2);
		}

		// The handlers under the names 039's trim command adds them by: the objects picked into the first (points) and
		// the second (planes) list.
		public void AddObjectsChanged(EventHandler<ObjectsEventArgs> handler) => AddObjectsPicked(handler);

		/// <summary>
		/// Overload resolution picks this method over the EventHandler version only when the
		/// argument is an EventHandler&lt;ObjectsEventArgs&gt;. The handler's delegate type
		/// therefore decides which list it joins.
		/// </summary>
		public void AddValueChangedHandler(EventHandler<ObjectsEventArgs> handler) => AddSecondaryObjectsPicked(handler);

		public void AddObject(ModelObject modelObject)
		{
			((IModelObjectCollection<ModelObject[]>)primaryPanel).A(modelObject);
		}

		public void RemoveObject(ModelObject modelObject)
		{
			((IModelObjectCollection<ModelObject[]>)secondaryPanel).A(modelObject);
		}

		public ModelObject[] GetAllObjects()
		{
			// Primary objects come first in the result, then secondary ones; each part is whatever
			// A() returns for that panel.
			return Enumerable.ToArray<ModelObject>(Enumerable.Concat<ModelObject>(GetPrimaryObjects(), GetSecondaryObjects()));
		}

		public ModelObject GetFirstAvailableObject()
		{
			// Falls back to the secondary panel only when the primary panel's b() returns null.
			return ((IModelObjectCollection<ModelObject[]>)primaryPanel).b() ?? ((IModelObjectCollection<ModelObject[]>)secondaryPanel).b();
		}

		public ModelObject[] GetPrimaryObjects()
		{
			return ((IModelObjectCollection<ModelObject[]>)primaryPanel).A();
		}

		public ModelObject[] GetSecondaryObjects()
		{
			return ((IModelObjectCollection<ModelObject[]>)secondaryPanel).A();
		}

		protected override IEnumerable<BaseControl> CreateControls()
		{
			// The yield order sets the control order in the form: selector, primary panel,
			// secondary panel. modeItems is a field initializer, so it is already filled when this
			// runs from inside the base constructor.
			yield return this.CreateModeSelector();
			yield return this.CreatePrimaryPanel();
			yield return this.CreateSecondaryPanel();
			yield break;
		}

		private NativeControl CreateModeSelector()
		{
			modeSelector = new ModeSelectorControl();
			// OnModeSelected uses both panels, so selection events are only expected after
			// CreatePrimaryPanel and CreateSecondaryPanel have run.
			modeSelector.viewModel.AddSelectionChanged(OnModeSelected);
			modeSelector.viewModel.SetItems(modeItems);
			return new NativeControl
			{
				Window = new WPFWindow(modeSelector)
			};
		}

		/// <summary>
		/// silent mutes only modeChanged; the selector, the model and panel visibility still
		/// update. The flag is reset as soon as Execute returns, so only notifications raised
		/// synchronously within that call are muted. For example, when Execute reaches
		/// OnChangeMode, ApplyMode(SwitchState.Active, true) sets Selected and runs OnModeSelected,
		/// which skips modeChanged.
		/// </summary>
		public void ApplyMode(SwitchState mode, bool silent)
		{
			suppressModeChanged = silent;
			modeSelector.viewModel.ChangeModeCommand.Execute(mode);
			suppressModeChanged = false;
		}

		private void ClearHiddenPanel()
		{
			// The two checks are independent ifs: the secondary panel's B() runs for
			// default(SwitchState), and the primary panel's B() runs for Active.
			if (model.GetItems() == default(SwitchState))
			{
				((IModelObjectCollection<ModelObject[]>)secondaryPanel).B();
			}
			if (model.GetItems() == SwitchState.Active)
			{
				((IModelObjectCollection<ModelObject[]>)primaryPanel).B();
			}
		}

		private BaseControl CreatePrimaryPanel()
		{
			// The caption joins GetMessageText() with a pooled suffix. The panel starts visible
			// only when the model state is Inactive, matching what OnModeSelected sets later.
			primaryPanel = new ModelObjectPanel(TrimResources.GetMessageText() + StringPool.LookupString19(), null, true, 100.0);
			((IModelObjectCollection<ModelObject[]>)primaryPanel).A(new EventHandler<ObjectsEventArgs>(OnPrimaryObjectsPicked));
			((IModelObjectCollection<ModelObject[]>)primaryPanel).A(new EventHandler<SettingsEventArgs>(OnPrimarySettingsChanged));
			((IModelObjectCollection<ModelObject[]>)primaryPanel).a().IsVisible = (model.GetItems() == SwitchState.Inactive);
			return ((IModelObjectCollection<ModelObject[]>)primaryPanel).a();
		}

		private BaseControl CreateSecondaryPanel()
		{
			// Built like the primary panel, but shown only when the model state is Active.
			secondaryPanel = new ModelObjectPanel(TrimResources.GetFooterText() + StringPool.LookupString19(), null, true, 100.0);
			((IModelObjectCollection<ModelObject[]>)secondaryPanel).A(new EventHandler<ObjectsEventArgs>(OnSecondaryObjectsPicked));
			((IModelObjectCollection<ModelObject[]>)secondaryPanel).A(new EventHandler<SettingsEventArgs>(OnSecondarySettingsChanged));
			((IModelObjectCollection<ModelObject[]>)secondaryPanel).a().IsVisible = (model.GetItems() == SwitchState.Active);
			return ((IModelObjectCollection<ModelObject[]>)secondaryPanel).a();
		}

		private void OnModeSelected(object sender, EventArgs e)
		{
			// The int-to-enum cast is unchecked, so the ModeItem codes 0 and 1 pass through
			// unchanged. Visibility is recomputed from the model afterwards, so it reflects
			// whatever SelectedMode stored.
			model.SelectedMode((SwitchState)modeSelector.viewModel.Selected);
			((IModelObjectCollection<ModelObject[]>)primaryPanel).a().IsVisible = (model.GetItems() == SwitchState.Inactive);
			((IModelObjectCollection<ModelObject[]>)secondaryPanel).a().IsVisible = (model.GetItems() == SwitchState.Active);
			this.ClearHiddenPanel();
			// suppressModeChanged is true only during ApplyMode, so selections made outside it
			// raise modeChanged whenever there are subscribers.
			if (!suppressModeChanged)
			{
				EventHandler eventHandler = modeChanged;
				if (eventHandler != null)
				{
					eventHandler(this, EventArgs.Empty);
				}
			}
		}

		private void OnPrimaryObjectsPicked(object sender, ObjectsEventArgs e)
		{
			EventHandler<ObjectsEventArgs> eventHandler = primaryObjectsPicked;
			if (eventHandler == null)
			{
				return;
			}
			// Unlike the base class, these forwarders pass the panel as sender rather than the
			// window.
			eventHandler(sender, e);
		}

		private void OnPrimarySettingsChanged(object sender, SettingsEventArgs e)
		{
			EventHandler eventHandler = primarySettingsChanged;
			if (eventHandler == null)
			{
				return;
			}
			// SettingsEventArgs is passed on as plain EventArgs, because primarySettingsChanged is
			// a non-generic EventHandler.
			eventHandler(sender, e);
		}

		private void OnSecondaryObjectsPicked(object sender, ObjectsEventArgs e)
		{
			EventHandler<ObjectsEventArgs> eventHandler = secondaryObjectsPicked;
			if (eventHandler == null)
			{
				return;
			}
			eventHandler(sender, e);
		}

		private void OnSecondarySettingsChanged(object sender, SettingsEventArgs e)
		{
			EventHandler eventHandler = secondarySettingsChanged;
			if (eventHandler == null)
			{
				return;
			}
			eventHandler(sender, e);
		}

		private bool suppressModeChanged;

		private EventHandler<ObjectsEventArgs> primaryObjectsPicked;

		private EventHandler primarySettingsChanged;

		private EventHandler<ObjectsEventArgs> secondaryObjectsPicked;

		private EventHandler secondarySettingsChanged;

		private EventHandler modeChanged;

		private ModelObjectPanel primaryPanel;

		private ModelObjectPanel secondaryPanel;

		private ModeSelectorControl modeSelector;

		/// <summary>
		/// Two modes, with codes 0 and 1, each carrying its icon and tooltip; the list order is the
		/// order given to the selector.
		/// </summary>
		private readonly List<ModeItem> modeItems = new List<ModeItem>
		{
			new ModeItem(0, IconLoader.A(IconIds.BC()), TooltipResources.iE()),
			new ModeItem(1, IconLoader.A(IconIds.BV()), TooltipResources.iX())
		};
	}
}
