/*
 * Turns a bound value into an opacity: a boxed true gives 1, while false, null or any non-bool
 * gives 0.5. Converting back throws NotSupportedException.
 */
namespace WELBETOR.RalreRio.Plugins.BoltConnections.ConfigurationUi.Converters
{
    using System;
    using System.Globalization;
    using System.Windows.Data;

    public sealed class BoolToOpacityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            => value is bool val && val ? 1 : 0.5;

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            => throw new NotSupportedException();
    }
}
