/*
 * Maps bool to WPF Visibility for bindings: true gives Visible and false gives Collapsed. The
 * reverse conversion yields true only when the value parses as Visible.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace WELBETOR.RalreRio.Shared.Folders.Ui.Converters
{
    /// <summary>
    /// конвертор
    /// </summary>
    [System.Reflection.Obfuscation(Exclude = true)]
    public class BooleanToVisibilityConverter : IValueConverter
    {
        /// <summary>
        /// метод конвертации
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The target type must be exactly bool, otherwise an exception is thrown.
            if (targetType != typeof(bool))
            {
                throw new InvalidOperationException(Constants.Converter.TargetBool);
            }

            var result = Visibility.Collapsed;
            // Parses the string form of the value, so either a Visibility value or its name works.
            // A null value fails at ToString.
            Enum.TryParse(value.ToString(), out result);
            return result == Visibility.Visible;
        }

        /// <summary>
        /// метод конвертации
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Only Visibility targets are accepted.
            if (targetType != typeof(Visibility))
            {
                throw new InvalidOperationException(Constants.Converter.TargetVisibility);
            }

            // The cast unboxes the value, so anything other than a boxed bool throws.
            return (bool)value ? Visibility.Visible : Visibility.Collapsed;
        }
    }
}
