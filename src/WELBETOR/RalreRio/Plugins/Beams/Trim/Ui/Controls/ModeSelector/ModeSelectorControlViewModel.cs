/*
 * Backs the mode selector with two WPF dependency properties, Items and Selected, plus a
 * ChangeModeCommand. Executing the command stores the chosen mode in Selected and then raises
 * selectionChanged, which TrimPropertiesWindow subscribes to. SetSelected and SelectMode change
 * Selected without raising that event.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using System.Windows;
using A;
using FaceDecoration;
using FavoriteContracts;
using Localization;

namespace WELBETOR.RalreRio.Plugins.Beams.Trim.Ui.Controls.ModeSelector
{
	internal class ModeSelectorControlViewModel : DependencyObject
	{
		public ModeSelectorControlViewModel()
		{
			// The can-execute predicate accepts only an int, while OnChangeMode also handles a
			// SwitchState passed straight to Execute.
			this.ChangeModeCommand = new RelayCommand(OnChangeMode, (object value) => value is int);
		}

		[Obfuscation(Exclude = true)]
		public IEnumerable<ModeItem> Items
		{
			get
			{
				// Falls back to an empty array when the property is unset or holds another type,
				// so this getter never returns null.
				return GetValue(ItemsProperty) as IEnumerable<ModeItem> ?? Array.Empty<ModeItem>();
			}
			set
			{
				SetValue(ItemsProperty, value);
			}
		}

		[Obfuscation(Exclude = true)]
		public int Selected
		{
			get
			{
				// Reads as 0 whenever the stored value is not an int.
				object value = GetValue(SelectedProperty);
				if (value is int)
				{
					return (int)value;
				}
				return 0;
			}
			private set
			{
				SetValue(SelectedProperty, value);
			}
		}

		[Obfuscation(Exclude = true)]
		public RelayCommand ChangeModeCommand { get; private set; }

		public void SetItems(IEnumerable<ModeItem> items)
		{
			this.Items = items;
		}

		// The selection under the names 039's mode dialogs use.
		public event EventHandler SelectionChanged
		{
			add => AddSelectionChanged(value);
			remove => RemoveSelectionChanged(value);
		}

		/// <summary>
		/// Because no event is raised here, TrimPropertiesWindow's OnModeSelected does not run for
		/// these calls.
		/// </summary>
		public void SetSelected(int mode) => SelectMode(mode);

		public void AddSelectionChanged(EventHandler handler)
		{
			EventHandler eventHandler = selectionChanged;
			EventHandler eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				EventHandler eventHandler3 = (EventHandler)Delegate.Combine(eventHandler2, handler);
				eventHandler = Interlocked.CompareExchange<EventHandler>(ref selectionChanged, eventHandler3, eventHandler2);
			}
			while (eventHandler != eventHandler2);
		}

		public void RemoveSelectionChanged(EventHandler handler)
		{
			EventHandler eventHandler = selectionChanged;
			EventHandler eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				EventHandler eventHandler3 = (EventHandler)Delegate.Remove(eventHandler2, handler);
				eventHandler = Interlocked.CompareExchange<EventHandler>(ref selectionChanged, eventHandler3, eventHandler2);
			}
			while (eventHandler != eventHandler2);
		}

		public void SelectMode(int mode)
		{
			this.Selected = mode;
		}

		/// <summary>
		/// Both branches store the value before raising selectionChanged, so subscribers that read
		/// Selected see the new mode. The SwitchState branch converts to int because Selected is an
		/// int property, and any other parameter type is ignored.
		/// </summary>
		private void OnChangeMode(object parameter)
		{
			if (parameter is SwitchState)
			{
				SwitchState value = (SwitchState)parameter;
				this.Selected = (int)value;
				EventHandler eventHandler = this.selectionChanged;
				if (eventHandler != null)
				{
					eventHandler(this, EventArgs.Empty);
				}
				return;
			}
			if (parameter is int)
			{
				int selected = (int)parameter;
				this.Selected = selected;
				EventHandler eventHandler2 = this.selectionChanged;
				if (eventHandler2 == null)
				{
					return;
				}
				eventHandler2(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Both properties are registered on this type under names taken from StringPool.
		/// DependencyProperty.Register throws if the same name is registered twice for one owner
		/// type.
		/// </summary>
		public static readonly DependencyProperty SelectedProperty = DependencyProperty.Register(StringPool.LookupString22(), typeof(int), typeof(ModeSelectorControlViewModel));

		public static readonly DependencyProperty ItemsProperty = DependencyProperty.Register(StringPool.LookupString21(), typeof(IEnumerable<ModeItem>), typeof(ModeSelectorControlViewModel));

		private EventHandler selectionChanged;
	}
}
