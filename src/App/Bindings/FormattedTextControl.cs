/*
 * Shows a value of any type as read-only dialog text by running a caller-supplied converter over
 * it and writing the result into the control's Text. The converter is stored and re-run by
 * UpdateText, so a new value from SetValue, or a change made inside the held value, shows only
 * after one of those calls. Change subscriptions are kept in delegate fields: the ChangeEventArgs
 * list is updated with lock-free compare-and-swap loops, while the detail-changed list uses plain
 * +=.
 */
using System;
using A;
using a;
using c;
using m;
using TFlex.Dialogs;

namespace App.Bindings
{
	public class FormattedTextControl<TValue> : ObservableControlBase, PanelBase, IControlPanel
	{
		private TValue _value;

		private readonly Func<TValue, string> _convertValueToTitle;

		private EventHandler<ChangeEventArgs> _changed;

		public FormattedTextControl(TValue value, ServiceLocator serviceLocator, Func<TValue, string> convertValueToTitle)
			: base(serviceLocator)
		{
			_value = value;
			_convertValueToTitle = convertValueToTitle;
			// The initial text comes from the converter at construction, so a converter that
			// throws makes construction fail.
			BaseDialogControl.Text = convertValueToTitle(_value);
		}

		/// <summary>
		/// Adds a handler without a lock: it combines the snapshot with the new handler and stores
		/// the result only if _changed still equals that snapshot, retrying when another thread
		/// swapped it first.
		/// </summary>
		public void AddChanged(EventHandler<ChangeEventArgs> value)
		{
			EventHandler<ChangeEventArgs> eventHandler = _changed;
			EventHandler<ChangeEventArgs> eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				EventHandler<ChangeEventArgs> value2 = (EventHandler<ChangeEventArgs>)Delegate.Combine(eventHandler2, value);
				eventHandler = System.Threading.Interlocked.CompareExchange(ref _changed, value2, eventHandler2);
			}
			while (eventHandler != eventHandler2);
		}

		/// <summary>
		/// Same compare-and-swap retry as AddChanged, but with Delegate.Remove; removing a handler
		/// that is not in the list leaves it unchanged.
		/// </summary>
		public void RemoveChanged(EventHandler<ChangeEventArgs> value)
		{
			EventHandler<ChangeEventArgs> eventHandler = _changed;
			EventHandler<ChangeEventArgs> eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				EventHandler<ChangeEventArgs> value2 = (EventHandler<ChangeEventArgs>)Delegate.Remove(eventHandler2, value);
				eventHandler = System.Threading.Interlocked.CompareExchange(ref _changed, value2, eventHandler2);
			}
			while (eventHandler != eventHandler2);
		}

		// The name line's other subscriptions and its control, under the names the panels use:
		// a detail changed is what the line reports when its text is edited; this line shows a text and is not edited.
		private EventHandler<L.DetailChangedEventArgs> _detailChanged;

		/// <summary>
		/// This overload and AddDetailChanged append to the same list, so a handler passed to both
		/// is held twice.
		/// </summary>
		public void AddChanged(EventHandler<L.DetailChangedEventArgs> value) => _detailChanged += value;

		public void AddDetailChanged(EventHandler<L.DetailChangedEventArgs> value) => _detailChanged += value;

		public BaseControl Control => GetControl();

		public void UpdateText()
		{
			// UpdateText can be called when no dialog control exists; the write is then skipped
			// instead of failing.
			if (BaseDialogControl != null)
			{
				BaseDialogControl.Text = _convertValueToTitle(_value);
			}
		}

		public void SetValue(TValue value)
		{
			_value = value;
			UpdateText();
		}

		/// <summary>
		/// Both explicit interface members defer to the base class GetControl.
		/// </summary>
		BaseControl PanelBase.GetControl()
		{
			return base.GetControl();
		}

		BaseControl IControlPanel.GetControl()
		{
			return base.GetControl();
		}
	}
}
