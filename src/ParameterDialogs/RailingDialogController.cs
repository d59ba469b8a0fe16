/*
 * Wraps a parameter-editing controller in a dialog window for one railing item and relays its
 * events. The constructor stores the item and runs Initialize. Initialize builds the window, a
 * one-cell grid and a ParameterDialogController seeded from the item's current segment, and places
 * that controller's root grid in the grid. It also forwards the controller's change events to this
 * class's ApplyRequested and ValueChanged subscribers. Setting RailingItem later pushes the new
 * item's values into the same controller rather than rebuilding it. The enable, refresh and commit
 * methods delegate to that controller, so they rely on Initialize having created it.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading;
using App.Fragments;
using App.Text.Railings;
using TFlex.Dialogs;

namespace ParameterDialogs;
using Resources2 = Localization.Resources2;

public class RailingDialogController
{
	/// <summary>Its values as the railing page reads and sets them (their Get/Set methods).</summary>
	public PathFragmentBuilder RailingItem { get => GetRailingItem(); set => SetRailingItem(value); }
	/// <summary>
	/// Replacing the grid through this setter only swaps the field; the grid already added to the
	/// window's Controls in Initialize stays there.
	/// </summary>
	public GridControl GridControl { get => GetGridControl(); set => SetGridControl(value); }

	/// <summary>The events under the names the railing page subscribes by (their Add/Remove accessors).</summary>
	public event EventHandler ApplyRequested { add => AddApplyRequested(value); remove => RemoveApplyRequested(value); }
	/// <summary>
	/// Subscribers run when the parameter controller raises its value-changed event, as wired in
	/// Initialize; ApplyRequested fires from its Changed event instead.
	/// </summary>
	public event EventHandler ValueChanged { add => AddValueChanged(value); remove => RemoveValueChanged(value); }
	public event EventHandler CancelRequested { add => AddCancelRequested(value); remove => RemoveCancelRequested(value); }
	public event EventHandler CloseRequested { add => AddCloseRequested(value); remove => RemoveCloseRequested(value); }

	/// <summary>
	/// Created in Initialize with a localized caption, with gridControl as a child; reached only
	/// through GetDialogWindow and SetDialogWindow, since no property wraps it.
	/// </summary>
	private ControlsWindowForm dialogWindow;

	private GridControl gridControl;

	/// <summary>
	/// Built once in Initialize and never replaced here; SetRailingItem, both enable methods,
	/// RefreshSettings and CommitSettings all act on this instance.
	/// </summary>
	private ParameterDialogController parameterController;

	/// <summary>
	/// Source of the three value sets read from CurrentSegment.Markers().A(); the constructor
	/// stores it before Initialize reads it.
	/// </summary>
	private PathFragmentBuilder railingItem;

	/// <summary>
	/// Backing delegate for ValueChanged; it is null while nobody subscribes, which is why the
	/// Raise methods use ?.Invoke.
	/// </summary>
	private EventHandler valueChanged;

	private EventHandler applyRequested;

	private EventHandler cancelRequested;

	private EventHandler closeRequested;

	[SpecialName]
	public ControlsWindowForm GetDialogWindow()
	{
		return dialogWindow;
	}

	[SpecialName]
	public void SetDialogWindow(ControlsWindowForm value)
	{
		dialogWindow = value;
	}

	[SpecialName]
	public PathFragmentBuilder GetRailingItem()
	{
		return railingItem;
	}

	[SpecialName]
	public void SetRailingItem(PathFragmentBuilder value)
	{
		// The field is assigned first, then the existing controller is fed from the new item's
		// current segment instead of being rebuilt; a null value is stored and then throws at
		// CurrentSegment.
		railingItem = value;
		parameterController.SetFirstSet(railingItem.CurrentSegment.Markers().A().d());
		parameterController.SetMainParameters(railingItem.CurrentSegment.Markers().A().D());
		parameterController.SetSecondSet(railingItem.CurrentSegment.Markers().A().e());
	}

	[SpecialName]
	public void SetControlsEnabled(bool value)
	{
		// Enabled maps to not read-only: SetControlsEnabled(true) calls SetReadOnly(false).
		parameterController.SetReadOnly(!value);
	}

	[SpecialName]
	public GridControl GetGridControl()
	{
		return gridControl;
	}

	[SpecialName]
	public void SetGridControl(GridControl value)
	{
		gridControl = value;
	}

	[SpecialName]
	public void SetSettingsEnabled(bool value)
	{
		// The flag goes unchanged to ApplyChange, with no inversion, unlike SetControlsEnabled.
		parameterController.ApplyChange(value);
	}

	[SpecialName]
	public void AddValueChanged(EventHandler handler)
	{
		// Subscribes without a lock. It reads the current delegate, builds a combined copy and
		// swaps it in only if the field still holds what was read. If another thread changed the
		// field meanwhile, CompareExchange returns the newer value and the loop retries with it,
		// so no concurrent subscription is lost.
		EventHandler eventHandler = valueChanged;
		EventHandler eventHandler2;
		do
		{
			eventHandler2 = eventHandler;
			EventHandler value = (EventHandler)Delegate.Combine(eventHandler2, handler);
			eventHandler = Interlocked.CompareExchange(ref valueChanged, value, eventHandler2);
		}
		while (eventHandler != eventHandler2);
	}

	[SpecialName]
	public void RemoveValueChanged(EventHandler handler)
	{
		// Same compare-and-swap retry as AddValueChanged, using Delegate.Remove. Removing a
		// handler that isn't subscribed leaves the list as it is, and removing the last one leaves
		// the field null.
		EventHandler eventHandler = valueChanged;
		EventHandler eventHandler2;
		do
		{
			eventHandler2 = eventHandler;
			EventHandler value = (EventHandler)Delegate.Remove(eventHandler2, handler);
			eventHandler = Interlocked.CompareExchange(ref valueChanged, value, eventHandler2);
		}
		while (eventHandler != eventHandler2);
	}

	[SpecialName]
	public void AddApplyRequested(EventHandler handler)
	{
		// Same retry pattern for applyRequested, which Initialize feeds from the parameter
		// controller's Changed event.
		EventHandler eventHandler = applyRequested;
		EventHandler eventHandler2;
		do
		{
			eventHandler2 = eventHandler;
			EventHandler value = (EventHandler)Delegate.Combine(eventHandler2, handler);
			eventHandler = Interlocked.CompareExchange(ref applyRequested, value, eventHandler2);
		}
		while (eventHandler != eventHandler2);
	}

	[SpecialName]
	public void RemoveApplyRequested(EventHandler handler)
	{
		EventHandler eventHandler = applyRequested;
		EventHandler eventHandler2;
		do
		{
			eventHandler2 = eventHandler;
			EventHandler value = (EventHandler)Delegate.Remove(eventHandler2, handler);
			eventHandler = Interlocked.CompareExchange(ref applyRequested, value, eventHandler2);
		}
		while (eventHandler != eventHandler2);
	}

	[SpecialName]
	public void AddCancelRequested(EventHandler handler)
	{
		// Cancel and close handlers use the same compare-and-swap loop; their fields start null
		// and only these four add and remove methods change them.
		EventHandler eventHandler = cancelRequested;
		EventHandler eventHandler2;
		do
		{
			eventHandler2 = eventHandler;
			EventHandler value = (EventHandler)Delegate.Combine(eventHandler2, handler);
			eventHandler = Interlocked.CompareExchange(ref cancelRequested, value, eventHandler2);
		}
		while (eventHandler != eventHandler2);
	}

	[SpecialName]
	public void RemoveCancelRequested(EventHandler handler)
	{
		EventHandler eventHandler = cancelRequested;
		EventHandler eventHandler2;
		do
		{
			eventHandler2 = eventHandler;
			EventHandler value = (EventHandler)Delegate.Remove(eventHandler2, handler);
			eventHandler = Interlocked.CompareExchange(ref cancelRequested, value, eventHandler2);
		}
		while (eventHandler != eventHandler2);
	}

	[SpecialName]
	public void AddCloseRequested(EventHandler handler)
	{
		EventHandler eventHandler = closeRequested;
		EventHandler eventHandler2;
		do
		{
			eventHandler2 = eventHandler;
			EventHandler value = (EventHandler)Delegate.Combine(eventHandler2, handler);
			eventHandler = Interlocked.CompareExchange(ref closeRequested, value, eventHandler2);
		}
		while (eventHandler != eventHandler2);
	}

	[SpecialName]
	public void RemoveCloseRequested(EventHandler handler)
	{
		EventHandler eventHandler = closeRequested;
		EventHandler eventHandler2;
		do
		{
			eventHandler2 = eventHandler;
			EventHandler value = (EventHandler)Delegate.Remove(eventHandler2, handler);
			eventHandler = Interlocked.CompareExchange(ref closeRequested, value, eventHandler2);
		}
		while (eventHandler != eventHandler2);
	}

	public RailingDialogController(PathFragmentBuilder railingItem)
	{
		// The item must be stored before Initialize, which reads its current segment to seed the
		// parameter controller; a null item throws there.
		this.railingItem = railingItem;
		Initialize();
	}

	private void Initialize()
	{
		dialogWindow = new ControlsWindowForm();
		dialogWindow.Caption = Resources2.Es();
		// One row and one column: the parameter controller's root grid goes into cell (0,0) below,
		// and this grid is the only control added to the window here.
		gridControl = new GridControl(StringTable.GetString324(), 1, 1);
		// The constructor takes the first set (the coating), the main parameters (the profile), then the second set.
		parameterController = new ParameterDialogController(railingItem.CurrentSegment.Markers().A().d(), railingItem.CurrentSegment.Markers().A().D(), railingItem.CurrentSegment.Markers().A().e(), true);
		// Changed is routed to ApplyRequested and ValueChanged to ValueChanged, so subscribers to
		// this class receive the controller's events without holding a reference to it.
		parameterController.AddChanged(RaiseApplyRequested);
		parameterController.AddValueChanged(RaiseValueChanged);
		gridControl.SetControl(0, 0, parameterController.GetRootGrid());
		dialogWindow.Controls.Add(gridControl);
	}

	private void RaiseCloseRequested(object sender, EventArgs e)
	{
		// The null-conditional call skips raising when no handler is attached; sender and args
		// pass through unchanged.
		closeRequested?.Invoke(sender, e);
	}

	private void RaiseCancelRequested(object sender, EventArgs e)
	{
		cancelRequested?.Invoke(sender, e);
	}

	private void RaiseValueChanged(object sender, EventArgs e)
	{
		valueChanged?.Invoke(sender, e);
	}

	private void RaiseApplyRequested(object sender, EventArgs e)
	{
		applyRequested?.Invoke(sender, e);
	}

	public void RefreshSettings()
	{
		// Delegates to the parameter controller to reload all of its controls.
		parameterController.RefreshAllControls();
	}

	public void CommitSettings()
	{
		// Calls ReleaseResources on the parameter controller and does nothing else.
		parameterController.ReleaseResources();
	}
}
