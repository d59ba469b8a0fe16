/*
 * Turns a bound value into a Visibility: a boxed true gives Visible, while false, null or any
 * non-bool gives Collapsed, so the element also gives up its layout space. Converting back throws
 * NotSupportedException.
 */
namespace WELBETOR.RalreRio.Plugins.BoltConnections.ConfigurationUi.Converters
{
    using System;
    using System.Globalization;
    using System.Windows;
    using System.Windows.Data;

    public sealed class BoolToVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            => value is bool val && val ? Visibility.Visible : Visibility.Collapsed;

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            => throw new NotSupportedException();
    }
}
