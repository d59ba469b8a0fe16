/*
 * Maps a bool to Visibility for WPF bindings and back: true gives Visible, while false, null or
 * any non-bool gives Collapsed. Both directions throw InvalidOperationException when the binding's
 * target type is not the expected one.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using WELBETOR.RalreRio.Localization;

namespace WELBETOR.RalreRio.Materials.Ui.Converters
{
	public class BooleanToVisibilityConverter: IValueConverter
	{
		/// <inheritdoc/>
		public object Convert (object value, Type targetType, object parameter, CultureInfo culture)
		{
			if (targetType != typeof (Visibility))
			{
				throw new InvalidOperationException (StringTable.StringEntry24 ());
			}

			if (value is bool isVisible)
			{
				return isVisible ? Visibility.Visible : Visibility.Collapsed;
			}

			return Visibility.Collapsed;
		}

		/// <inheritdoc/>
		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			if (targetType != typeof (bool))
			{
				throw new InvalidOperationException (StringTable.StringEntry25 ());
			}

			if (value is Visibility visibility)
			{
				return visibility == Visibility.Visible;
			}
			
			// Hidden, Collapsed and any non-Visibility value all map back to false.
			return false;
		}
	}
}
