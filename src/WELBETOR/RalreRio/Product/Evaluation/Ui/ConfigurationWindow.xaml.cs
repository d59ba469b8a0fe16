/*
 * WPF dialog that edits a UnitSettingsPanel bound as its DataContext. Combo box handlers pass the
 * first newly selected item to the matching panel setter. Text box handlers pass the text only
 * when it parses as an int. OK sets DialogResult to true.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using App.Units;

namespace WELBETOR.RalreRio.Product.Evaluation.Ui
{
	public partial class ConfigurationWindow : Window
	{
		private readonly UnitSettingsPanel settingsPanel;

		public ConfigurationWindow(UnitSettingsPanel viewModel)
		{
			InitializeComponent();
			settingsPanel = viewModel;
			base.DataContext = settingsPanel;
		}

		private void OnOkClick(object sender, RoutedEventArgs e)
		{
			// On a window opened with ShowDialog, setting DialogResult closes it and makes
			// ShowDialog return true.
			base.DialogResult = true;
		}

		private void OnWeightUnitChanged(object sender, SelectionChangedEventArgs e)
		{
			ApplySelection(e, (UnitSettingsPanel viewModel, ComboBoxItem item) => viewModel.SetWeightUnit(item));
		}

		/// <summary>
		/// Selection events with no added items, such as a cleared selection, are ignored. An added
		/// item that is not a ComboBoxItem reaches the setter as null.
		/// </summary>
		private void ApplySelection(SelectionChangedEventArgs e, Action<UnitSettingsPanel, ComboBoxItem> apply)
		{
			if (e.AddedItems.Count > 0)
			{
				apply(settingsPanel, e.AddedItems[0] as ComboBoxItem);
			}
		}

		private void OnLengthUnitChanged(object sender, SelectionChangedEventArgs e)
		{
			ApplySelection(e, (UnitSettingsPanel viewModel, ComboBoxItem item) => viewModel.SetLengthUnit(item));
		}

		private void OnSurfaceUnitChanged(object sender, SelectionChangedEventArgs e)
		{
			ApplySelection(e, (UnitSettingsPanel viewModel, ComboBoxItem item) => viewModel.SetSurfaceUnit(item));
		}

		private void OnSortingColumnChanged(object sender, SelectionChangedEventArgs e)
		{
			ApplySelection(e, (UnitSettingsPanel viewModel, ComboBoxItem item) => viewModel.SetSortingColumn(item));
		}

		private void OnSortingDirectionChanged(object sender, SelectionChangedEventArgs e)
		{
			ApplySelection(e, (UnitSettingsPanel viewModel, ComboBoxItem item) => viewModel.SetSortingDirection(item));
		}

		private void OnWeightDigitsChanged(object sender, TextChangedEventArgs e)
		{
			// Non-numeric or empty text is skipped, so the panel keeps its last valid value while
			// the user types.
			if (TryGetNumber(sender, out var propertyValue))
			{
				settingsPanel.SetWeightDecimalDigits(propertyValue);
			}
		}

		private void OnLengthDigitsChanged(object sender, TextChangedEventArgs e)
		{
			if (TryGetNumber(sender, out var propertyValue))
			{
				settingsPanel.SetLengthDecimalDigits(propertyValue);
			}
		}

		private void OnSurfaceDigitsChanged(object sender, TextChangedEventArgs e)
		{
			if (TryGetNumber(sender, out var propertyValue))
			{
				settingsPanel.SetSurfaceDecimalDigits(propertyValue);
			}
		}

		private void OnAngleDigitsChanged(object sender, TextChangedEventArgs e)
		{
			if (TryGetNumber(sender, out var propertyValue))
			{
				settingsPanel.SetAngleDecimalDigits(propertyValue);
			}
		}

		private static bool TryGetNumber(object sender, out int propertyValue)
		{
			// Parses with the current culture. A sender that is not a TextBox gives null text,
			// which fails parsing and returns false.
			return int.TryParse((sender as TextBox)?.Text, out propertyValue);
		}
	}
}
