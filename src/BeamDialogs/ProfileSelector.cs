/*
 * Offers a two-item selector of ContourEditor.ContourMode values and reports changes as events
 * carrying a ServiceHolder that wraps the chosen mode. SetSelectedItem sets isUpdatingUi around
 * its SetValue call, so a programmatic selection can keep that report from being raised.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using App.Codes;
using i;
using m;
using N;
using TFlex.Dialogs;

namespace BeamDialogs
{
	public class ProfileSelector
	{
		#region Fields

		private bool isUpdatingUi;

		private EventHandler<ServiceHolder> selectionChanged;

		private GridModel<ContourEditor.ContourMode?> selector;

		#endregion



		public void AddSelectionChanged(EventHandler<ServiceHolder> handler)
		{
			var eventHandler = selectionChanged;
			EventHandler<ServiceHolder> eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				var value2 = (EventHandler<ServiceHolder>)Delegate.Combine(eventHandler2, handler);
				eventHandler = Interlocked.CompareExchange(ref selectionChanged, value2, eventHandler2);
			}
			while ((object)eventHandler != eventHandler2);
		}

		public void RemoveSelectionChanged(EventHandler<ServiceHolder> handler)
		{
			var eventHandler = selectionChanged;
			EventHandler<ServiceHolder> eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				var value2 = (EventHandler<ServiceHolder>)Delegate.Remove(eventHandler2, handler);
				eventHandler = Interlocked.CompareExchange(ref selectionChanged, value2, eventHandler2);
			}
			while ((object)eventHandler != eventHandler2);
		}

		public GridControl GetSelectorGrid()
		{
			return selector.Control;
		}

		/// <summary>
		/// Field initializers run before the constructor body, so this list is already filled when
		/// SetItems is called.
		/// </summary>
		private List<SelectionItem> tabItems = new List<SelectionItem>
		{
			new SelectionItem(ContourEditor.ContourMode.Weld, CommandIcons.aZ(), CommandIcons.bH()),
			new SelectionItem(ContourEditor.ContourMode.Threaded, CommandIcons.ay(), CommandIcons.BA())
		};

		public ProfileSelector()
		{
			selector = new GridModel<ContourEditor.ContourMode?>(false, default(double?), default(double?));
			selector.SetItems(tabItems);
			selector.ValueChanged += ControlOnValueChanged;
		}

		/// <summary>
		/// value arrives as an object. A null or non-mode value fails the is test, so nothing is
		/// raised for it, and a mode is forwarded only while isUpdatingUi is false.
		/// </summary>
		private void ControlOnValueChanged(object sender, object value)
		{
			if (value is ContourEditor.ContourMode)
			{
				var connectionType = (ContourEditor.ContourMode)value;
				if (!isUpdatingUi)
				{
					selectionChanged?.Invoke(sender, new ServiceHolder(connectionType));
				}
			}
		}

		/// <summary>
		/// With isFilling true, a ValueChanged raised during SetValue is not forwarded. The flag
		/// goes back to false afterwards either way.
		/// </summary>
		public void SetSelectedItem(ContourEditor.ContourMode? value, bool isFilling)
		{
			isUpdatingUi = isFilling;
			selector.SetValue(value);
			isUpdatingUi = false;
		}
	}
}
