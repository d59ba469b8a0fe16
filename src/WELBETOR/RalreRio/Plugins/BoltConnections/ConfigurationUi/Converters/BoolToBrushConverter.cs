namespace WELBETOR.RalreRio.Plugins.BoltConnections.ConfigurationUi.Converters
{
    using System;
    using System.Globalization;
    using System.Reflection;
    using System.Windows.Data;
    using System.Windows.Media;

    [Obfuscation(Exclude = true)]
    public sealed class BoolToBrushConverter : IValueConverter
    {
        /// <summary>
        /// These are WPF Media brushes, so a WPF Brush property bound
        /// to this converter accepts them directly.
        /// </summary>
        public Brush Selected { get; set; } = Brushes.DeepSkyBlue;
        public Brush Normal { get; set; } = Brushes.Transparent;

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Only a boxed true selects; false, null and any non-bool value give Normal.
            if (value is true) return Selected;
            return Normal;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => Binding.DoNothing;

    }
}
