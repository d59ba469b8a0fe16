/*
 * Combines two bound values into one bool that is true when both are equal integers; ConvertBack
 * is not supported.
 */
namespace WELBETOR.RalreRio.Plugins.Railings.Plugins.Rails.PostsTab.ModeControl
{
    using System;
    using System.Globalization;
    using System.Windows.Data;

    public class PostsModeConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type _, object parameter, CultureInfo culture)
        {
            if (values.Length != 2)
            {
                return false;
            }

            var value = values[0];
            var param = values[1];
            // Any count other than two gives false, and a value that is not a boxed int makes the
            // cast throw.
            return (int)value == (int)param;
        }

        public object[] ConvertBack(object value, Type[] types, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
