/*
 * Lays out three labelled numeric editors in a grid and turns their ValueChanged notifications
 * into EventHandler<double> events carrying the new number. The constructor builds the grid,
 * creates each label and editor, places each pair in its own row, and subscribes the editor
 * handlers last, once every editor exists. Each handler unwraps ValueChangedEventArgs.Value and
 * raises the matching event with the editor as sender. SetSecondValue and SetThirdValue let
 * outside code push values into the second and third editors.
 */
using System;
using System.Threading;
using A;
using App.Codes;
using App.Codes.Localization;
using TFlex.Dialogs;
using TFlex.Model;
using NumericEditX = App.Commands.ParameterEditor;

namespace BeamDialogs
{
	public class ParameterPanel
	{
		#region Fields

		private EventHandler<bool> activeChanged;

		/// <summary>
		/// Raised by OnFirstValueChanged. Its subscribe methods are named AddActiveChanged and
		/// RemoveActiveChanged, and only the delegate type tells them apart from the bool pair.
		/// </summary>
		private EventHandler<double> firstValueChanged;

		private EventHandler<double> secondValueChanged;

		private EventHandler<double> thirdValueChanged;

		private StaticTextControl firstLabel;

		private NumericEditX firstEdit;

		private StaticTextControl secondLabel;

		private NumericEditX secondEdit;

		private StaticTextControl thirdLabel;

		private NumericEditX thirdEdit;

		private GridControl rowGrid;

		#endregion



		/// <summary>
		/// Uses the same compare-and-swap loop as the other Add/Remove methods, retrying until the
		/// field still holds the delegate that was read, so concurrent subscriptions are not
		/// overwritten. This overload takes EventHandler&lt;bool&gt; and targets activeChanged.
		/// </summary>
		public void AddActiveChanged(EventHandler<bool> handler)
		{
			var eventHandler = activeChanged;
			EventHandler<bool> eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				var value2 = (EventHandler<bool>)Delegate.Combine(eventHandler2, handler);
				eventHandler = Interlocked.CompareExchange(ref activeChanged, value2, eventHandler2);
			}
			while ((object)eventHandler != eventHandler2);
		}

		public void RemoveActiveChanged(EventHandler<bool> handler)
		{
			var eventHandler = activeChanged;
			EventHandler<bool> eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				var value2 = (EventHandler<bool>)Delegate.Remove(eventHandler2, handler);
				eventHandler = Interlocked.CompareExchange(ref activeChanged, value2, eventHandler2);
			}
			while ((object)eventHandler != eventHandler2);
		}

		/// <summary>
		/// The EventHandler&lt;double&gt; overload, which targets firstValueChanged despite the
		/// name.
		/// </summary>
		public void AddActiveChanged(EventHandler<double> handler)
		{
			var eventHandler = firstValueChanged;
			EventHandler<double> eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				var value2 = (EventHandler<double>)Delegate.Combine(eventHandler2, handler);
				eventHandler = Interlocked.CompareExchange(ref firstValueChanged, value2, eventHandler2);
			}
			while ((object)eventHandler != eventHandler2);
		}

		public void RemoveActiveChanged(EventHandler<double> handler)
		{
			var eventHandler = firstValueChanged;
			EventHandler<double> eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				var value2 = (EventHandler<double>)Delegate.Remove(eventHandler2, handler);
				eventHandler = Interlocked.CompareExchange(ref firstValueChanged, value2, eventHandler2);
			}
			while ((object)eventHandler != eventHandler2);
		}

		public void AddSecondValueChanged(EventHandler<double> handler)
		{
			var eventHandler = secondValueChanged;
			EventHandler<double> eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				var value2 = (EventHandler<double>)Delegate.Combine(eventHandler2, handler);
				eventHandler = Interlocked.CompareExchange(ref secondValueChanged, value2, eventHandler2);
			}
			while ((object)eventHandler != eventHandler2);
		}

		public void RemoveSecondValueChanged(EventHandler<double> handler)
		{
			var eventHandler = secondValueChanged;
			EventHandler<double> eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				var value2 = (EventHandler<double>)Delegate.Remove(eventHandler2, handler);
				eventHandler = Interlocked.CompareExchange(ref secondValueChanged, value2, eventHandler2);
			}
			while ((object)eventHandler != eventHandler2);
		}

		public void AddThirdValueChanged(EventHandler<double> handler)
		{
			var eventHandler = thirdValueChanged;
			EventHandler<double> eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				var value2 = (EventHandler<double>)Delegate.Combine(eventHandler2, handler);
				eventHandler = Interlocked.CompareExchange(ref thirdValueChanged, value2, eventHandler2);
			}
			while ((object)eventHandler != eventHandler2);
		}

		public void RemoveThirdValueChanged(EventHandler<double> handler)
		{
			var eventHandler = thirdValueChanged;
			EventHandler<double> eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				var value2 = (EventHandler<double>)Delegate.Remove(eventHandler2, handler);
				eventHandler = Interlocked.CompareExchange(ref thirdValueChanged, value2, eventHandler2);
			}
			while ((object)eventHandler != eventHandler2);
		}

		public GridControl GetRowGrid()
		{
			return rowGrid;
		}

		private void SetRowGrid(GridControl value)
		{
			rowGrid = value;
		}

		public ParameterPanel()
		{
			SetRowGrid(new GridControl());
			// Four rows by one column. The constructor fills rows 0 to 2 with one label-and-editor
			// pair each.
			GetRowGrid().SetDimensions(4, 1);
			// Each label appends GetString28 to its resource text, and each editor receives
			// GetString16 for both constructor arguments.
			firstLabel = new StaticTextControl
			{
				Text = ResourceStrings.GetResourceText9() + LocalizedStrings.GetString28()
			};
			firstEdit = new NumericEditX(LocalizedStrings.GetString16(), LocalizedStrings.GetString16());
			GetRowGrid().SetControl(0, 0, CreateRow(firstLabel, firstEdit));
			secondLabel = new StaticTextControl
			{
				Text = ResourceStrings.GetResourceText10() + LocalizedStrings.GetString28()
			};
			secondEdit = new NumericEditX(LocalizedStrings.GetString16(), LocalizedStrings.GetString16());
			GetRowGrid().SetControl(1, 0, CreateRow(secondLabel, secondEdit));
			thirdLabel = new StaticTextControl
			{
				Text = ResourceStrings.GetResourceText4() + LocalizedStrings.GetString28()
			};
			thirdEdit = new NumericEditX(LocalizedStrings.GetString16(), LocalizedStrings.GetString16());
			GetRowGrid().SetControl(2, 0, CreateRow(thirdLabel, thirdEdit));
			// The handlers are attached only after all three editors are built and placed, so any
			// ValueChanged raised during that setup is not forwarded.
			firstEdit.ValueChanged += OnFirstValueChanged;
			secondEdit.ValueChanged += OnSecondValueChanged;
			thirdEdit.ValueChanged += OnThirdValueChanged;
		}

		/// <summary>
		/// Wraps one pair in a two-row grid, with the label in row 0 and the editor's own grid in
		/// row 1. It is called once per editor.
		/// </summary>
		private GridControl CreateRow(StaticTextControl staticTextControl, NumericEditX numericEditX)
		{
			var gridControl = new GridControl();
			gridControl.SetDimensions(2, 1);
			gridControl.SetControl(0, 0, staticTextControl);
			gridControl.SetControl(1, 0, numericEditX.GetGrid());
			return gridControl;
		}

		/// <summary>
		/// Writes into the second editor. Whether this raises secondValueChanged depends on whether
		/// the editor fires ValueChanged for SetValue; this class adds no guard of its own.
		/// </summary>
		public void SetSecondValue(double value)
		{
			secondEdit.SetValue(value);
		}

		public void SetThirdValue(double value)
		{
			thirdEdit.SetValue(value);
		}

		/// <summary>
		/// The sender is passed through unchanged, and only e.Value, a double, reaches subscribers.
		/// </summary>
		private void OnFirstValueChanged(object value, ValueChangedEventArgs e)
		{
			firstValueChanged?.Invoke(value, e.Value);
		}

		private void OnSecondValueChanged(object value, ValueChangedEventArgs e)
		{
			secondValueChanged?.Invoke(value, e.Value);
		}

		private void OnThirdValueChanged(object value, ValueChangedEventArgs e)
		{
			thirdValueChanged?.Invoke(value, e.Value);
		}
	}
}
